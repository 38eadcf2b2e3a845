using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.SAActivity
{
    /// <summary>
    /// The activity panel: the live connection list above the graph and statistics pair.
    /// </summary>
    public class SAActivityView : DualPanelView<SAActivityHeader, SAThreadsView, SAGraphStatView>
    {
        private System.ComponentModel.IContainer components;

        public SAActivityView()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            base.Initialize();
            this.ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_atividades.html");
        }

        public override void Terminate()
        {
            this.ParentContainer.UnregisterHelpSupport(this);
            base.Terminate();
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion Component Designer generated code
    }
}
