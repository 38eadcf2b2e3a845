/*
 * Hosts the advanced-options screen as a single-panel view made of a header type and a config
 * panel type, and ties a help topic to it while it is active: Initialize registers the topic after
 * base setup, and Terminate unregisters it before base teardown.
 */
using System.Windows.Forms;

namespace MsnpClient.Views.MsnpConfig
{
    public class MsnpAdvOptView : WindowsClient.Presentation.Views.SinglePanelView<MsnpAdvHeader, MsnpAdvOptConfigView>
    {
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

        private System.ComponentModel.IContainer components;

        public MsnpAdvOptView()
            : base()
        {
            this.InitializeComponent();
        }
        public override void Initialize()
        {
            base.Initialize();

            // ParentContainer is dereferenced here, so it must already be set when Initialize
            // runs.
            this.ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_configuracoes.html#avancadas");
        }
        public override void Terminate()
        {
            this.ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }
    }
}
