using System.Windows.Forms;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation;
using System.ComponentModel;
using System.Drawing;

namespace MsnpClient.Views.MsnpActivity
{
    public class MsnpActivityView : DualPanelView<MsnpActivityHeader, MsnpThreadsView, MsnpGraphStatsView>
    {
        private System.ComponentModel.IContainer components;

        public MsnpActivityView()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
            listView1.UserSelected += new UserSelectedEventHandler(listView1_UserSelected);
        }

        private void listView1_UserSelected(object sender, UserSelectedEventArgs e)
        {

            detailView1.LeftPanel.LeaveView();
            detailView1.RightPanel.LeaveView();
            detailView1.LeftPanel.EnterView(new object[] { e.User });
            detailView1.RightPanel.EnterView(new object[] { e.User });
        }

        public override void Initialize()
        {
            base.Initialize();
            this.ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_atividades.html");
        }

        public override void Terminate()
        {
            this.ParentContainer.UnregisterHelpSupport(this);
            base.Terminate();
        }

        #region Component Designer generated code
        /// Clean up any resources being used.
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
