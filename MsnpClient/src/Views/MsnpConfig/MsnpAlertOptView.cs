/*
 * Hosts the alert-options screen as a single-panel view made of a header type and a config panel
 * type, and links a help topic to it for as long as it is active: Initialize registers the topic
 * after base setup, and Terminate removes it before base teardown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MsnpClient.Views.MsnpConfig
{
    public class MsnpAlertOptView : WindowsClient.Presentation.Views.SinglePanelView<MsnpAlertOptHeader, MsnpAlertOptConfigView>
    {
        private System.ComponentModel.IContainer components;

        public MsnpAlertOptView() : base()
        {
            this.InitializeComponent();
        }
        public override void Initialize()
        {
            base.Initialize();

            this.ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_configuracoes.html#alertas");
        }
        public override void Terminate()
        {
            // Unregistering before base.Terminate keeps the reverse of the order used in
            // Initialize.
            this.ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
