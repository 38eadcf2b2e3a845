using System.Windows.Forms;

namespace MsnpClient.Views.MsnpConfig
{
    /// <summary>
    /// Hosts the basic settings page; its lifecycle matches the advanced settings view.
    /// </summary>
    public class MsnpUsrOptView : WindowsClient.Presentation.Views.SinglePanelView<MsnpUsrOptHeader, MsnpUsrOptConfigView>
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

        public MsnpUsrOptView()
            : base()
        {
            this.InitializeComponent();
        }
        public override void Initialize()
        {
            base.Initialize();

            this.ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_configuracoes.html#basicas");
        }
        public override void Terminate()
        {
            this.ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }
    }
}
