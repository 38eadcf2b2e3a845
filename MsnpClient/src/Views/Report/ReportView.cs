using System;

using System.Windows.Forms;

using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Report
{
    public class ReportView : DualPanelView<ReportHeader, ReportFilterView, ReportDetailView>
    {
        private System.ComponentModel.IContainer components;

        public ReportView()
        {
            InitializeComponent();

            listView1.ActionReport +=
                new EventHandler<ReportEventArgs>(listView1_ActionReport);
        }

        #region DualPanelView<ReportHeader,ReportFilterView,ReportDetailView> 成员

        public override void Initialize()
        {
            base.Initialize();

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_relatorios.html#relatorios");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);
            
            base.Terminate();
        }

        #endregion

        private void listView1_ActionReport(object sender, ReportEventArgs e)
        {
            detailView1.EnterView(e.Report);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
