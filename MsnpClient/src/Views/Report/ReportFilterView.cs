/*
 * Provides a filter form for building usage reports, extending FilterViewBase with a report-type
 * drop-down, a detail checkbox and a highlight checkbox. EnterView copies the saved report
 * settings from MsnpClientModule.Configuration.UI.Report into the controls, and LeaveView writes
 * them back, so the form reopens with the last choices. Pressing the action bar's Report button
 * runs Report, which reads the controls into either a TimeReport or a DetailedReport and raises
 * ActionReport with it. Choosing the second report type disables the activity and content tabs,
 * matching the few fields Report sets for a TimeReport.
 */
using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Report
{
    public class ReportFilterView : FilterViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox DetailActivities;
        private Label ReportTypeLabel;
        private ComboBox cboReportTypes;
        /// <summary>
        /// Protected, so subclasses can read or change it. Its value reaches a DetailedReport only
        /// when a message or file search is chosen.
        /// </summary>
        protected CheckBox ckbHighLightText;

        /// <summary>
        /// Raised by OnActionReport with the built report. The form only builds the report object
        /// and leaves running it to the subscriber.
        /// </summary>
        public event EventHandler<ReportEventArgs> ActionReport;

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base cleanup
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Adjusts controls inherited from FilterViewBase and adds three new ones. The report-type
        /// label and combo go into ChatTab, relabelled as the report tab, DetailActivities goes
        /// into UserGroup, and the highlight checkbox goes into ContentTab. Layout is suspended on
        /// each container first and resumed at the end, so all size and position changes apply in
        /// one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailActivities = new CheckBox();
            this.ReportTypeLabel = new Label();
            this.cboReportTypes = new ComboBox();
            this.ckbHighLightText = new CheckBox();
            this.Item.SuspendLayout();
            this.SearchTabs.SuspendLayout();
            this.ChatTab.SuspendLayout();
            this.ActivityTab.SuspendLayout();
            this.BlockTab.SuspendLayout();
            this.ChatGroup.SuspendLayout();
            this.UserGroup.SuspendLayout();
            this.ContentTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Size = new System.Drawing.Size(720, 240);
            // 
            // ItemHeader
            // 
            this.ItemHeader.Size = new System.Drawing.Size(717, 24);
            this.ItemHeader.Text = "Relatório de uso";
            // 
            // AllActivities
            // 
            this.AllActivities.Checked = true;
            this.AllActivities.CheckState = CheckState.Checked;
            // 
            // AllBlocks
            // 
            this.AllBlocks.Checked = true;
            this.AllBlocks.CheckState = CheckState.Checked;
            // 
            // SearchTabs
            // 
            this.SearchTabs.Size = new System.Drawing.Size(698, 197);
            // 
            // ChatTab
            // 
            this.ChatTab.Controls.Add(this.cboReportTypes);
            this.ChatTab.Controls.Add(this.ReportTypeLabel);
            this.ChatTab.Size = new System.Drawing.Size(690, 171);
            this.ChatTab.Text = "Relatório";
            this.ChatTab.Controls.SetChildIndex(this.ReportTypeLabel, 0);
            this.ChatTab.Controls.SetChildIndex(this.cboReportTypes, 0);
            this.ChatTab.Controls.SetChildIndex(this.UserGroup, 0);
            this.ChatTab.Controls.SetChildIndex(this.ChatGroup, 0);
            // 
            // ActivityTab
            // 
            this.ActivityTab.Size = new System.Drawing.Size(690, 171);
            // 
            // BlockTab
            // 
            this.BlockTab.Size = new System.Drawing.Size(690, 171);
            // 
            // ActionBar
            // 
            this.ActionBar.Size = new System.Drawing.Size(720, 36);
            this.ActionBar.Action += new EventHandler<ActionEventArgs>(this.ActionBar_Action);
            // 
            // ActivityLabel
            // 
            this.ActivityLabel.Size = new System.Drawing.Size(674, 20);
            // 
            // BlocksLabel
            // 
            this.BlocksLabel.Size = new System.Drawing.Size(674, 20);
            // 
            // ChatGroup
            // 
            this.ChatGroup.Location = new System.Drawing.Point(350, 40);
            // 
            // UserGroup
            // 
            this.UserGroup.Controls.Add(this.DetailActivities);
            this.UserGroup.Location = new System.Drawing.Point(10, 40);
            this.UserGroup.Controls.SetChildIndex(this.DetailActivities, 0);
            this.UserGroup.Controls.SetChildIndex(this.cboUser, 0);
            // 
            // ContentTab
            // 
            this.ContentTab.Controls.Add(this.ckbHighLightText);
            this.ContentTab.Size = new System.Drawing.Size(690, 171);
            this.ContentTab.Controls.SetChildIndex(this.MessageContent, 0);
            this.ContentTab.Controls.SetChildIndex(this.FileContent, 0);
            this.ContentTab.Controls.SetChildIndex(this.MessageOption, 0);
            this.ContentTab.Controls.SetChildIndex(this.FileOption, 0);
            this.ContentTab.Controls.SetChildIndex(this.AnyOption, 0);
            this.ContentTab.Controls.SetChildIndex(this.ckbHighLightText, 0);
            // 
            // DetailActivities
            // 
            this.DetailActivities.AutoSize = true;
            this.DetailActivities.Checked = true;
            this.DetailActivities.CheckState = CheckState.Checked;
            this.DetailActivities.Location = new System.Drawing.Point(70, 50);
            this.DetailActivities.Name = "DetailActivities";
            this.DetailActivities.Size = new System.Drawing.Size(119, 17);
            this.DetailActivities.TabIndex = 4;
            this.DetailActivities.Text = "Detalhar atividades";
            this.DetailActivities.UseVisualStyleBackColor = true;
            // 
            // ReportTypeLabel
            // 
            this.ReportTypeLabel.Location = new System.Drawing.Point(10, 13);
            this.ReportTypeLabel.Name = "ReportTypeLabel";
            this.ReportTypeLabel.Size = new System.Drawing.Size(110, 21);
            this.ReportTypeLabel.TabIndex = 13;
            this.ReportTypeLabel.Text = "Tipo de relatório:";
            this.ReportTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboReportTypes
            // 
            this.cboReportTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboReportTypes.FormattingEnabled = true;
            this.cboReportTypes.Items.AddRange(new object[] {
            "Relatório de Atividades e Eventos",
            "Relatório de Tempo de Uso"});
            this.cboReportTypes.Location = new System.Drawing.Point(120, 13);
            this.cboReportTypes.Name = "cboReportTypes";
            this.cboReportTypes.Size = new System.Drawing.Size(220, 21);
            this.cboReportTypes.TabIndex = 14;
            this.cboReportTypes.SelectedIndexChanged += new EventHandler(this.cboReportTypes_SelectedIndexChanged);
            // 
            // ckbHighLightText
            // 
            this.ckbHighLightText.AutoSize = true;
            this.ckbHighLightText.Checked = true;
            this.ckbHighLightText.CheckState = CheckState.Checked;
            this.ckbHighLightText.Location = new System.Drawing.Point(170, 23);
            this.ckbHighLightText.Name = "ckbHighLightText";
            this.ckbHighLightText.Size = new System.Drawing.Size(228, 17);
            this.ckbHighLightText.TabIndex = 8;
            this.ckbHighLightText.Text = "Destacar palavra encontrada no relatório.";
            this.ckbHighLightText.UseVisualStyleBackColor = true;
            // 
            // ReportFilterView
            // 
            this.AllAllowedActivities = true;
            this.AllBlockedActivities = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ReportFilterView";
            this.Size = new System.Drawing.Size(740, 300);
            this.Item.ResumeLayout(false);
            this.SearchTabs.ResumeLayout(false);
            this.ChatTab.ResumeLayout(false);
            this.ActivityTab.ResumeLayout(false);
            this.ActivityTab.PerformLayout();
            this.BlockTab.ResumeLayout(false);
            this.BlockTab.PerformLayout();
            this.ChatGroup.ResumeLayout(false);
            this.UserGroup.ResumeLayout(false);
            this.UserGroup.PerformLayout();
            this.ContentTab.ResumeLayout(false);
            this.ContentTab.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The Report action can only be added after InitializeComponent has created and wired
        /// ActionBar. Configure runs once the action is in place.
        /// </summary>
        public ReportFilterView()
        {
            InitializeComponent();

            this.ActionBar.AddAction("Report", "Gerar relatório");
            this.ActionBar.Configure();
        }

        /// <summary>
        /// Keeps the header 3 pixels narrower than Item. For example, an Item 720 wide gives a 717
        /// header, the same gap InitializeComponent sets.
        /// </summary>
        private void Item_Resize(object sender, EventArgs e)
        {
            this.ItemHeader.Width = this.Item.Width - 3;
        }

        /// <summary>
        /// Only the Report action is handled; any other action name is ignored.
        /// </summary>
        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "Report":

                    this.Report();
                    break;
            }
        }

        /// <summary>
        /// Runs the base entry first, then overwrites the controls with the saved report
        /// configuration.
        /// </summary>
        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);

            MsnpClient.Configuration.MsnpReportConfig config = MsnpClientModule.Configuration.UI.Report;
            this.dtpStart.Value = config.StartDate;
            this.dtpEnd.Value = config.EndDate;
            this.cboUser.Text = config.User;
            this.cboContact.Text = config.Contact;
            this.AllAllowedActivities = config.AllAllowedActivities;
            this.AllBlockedActivities = config.AllBlockedActivities;
            this.AllowedActivities = config.AllowedActivities;
            this.BlockedActivities = config.BlockedActivities;
            this.DetailActivities.Checked = config.DetailActivities;

            // Message and FileName select their own radio buttons; None or any other value selects
            // AnyOption.
            switch (config.SearchContentType)
            {
                case MsnpClient.Configuration.SearchContentTypes.Message:
                    this.MessageOption.Checked = true;
                    break;

                case MsnpClient.Configuration.SearchContentTypes.FileName:
                    this.FileOption.Checked = true;
                    break;

                default:
                    this.AnyOption.Checked = true;
                    break;
            }

            this.MessageContent.Text = config.MessageContent;
            this.ckbHighLightText.Checked = config.HighLightContent;
            this.FileContent.Text = config.FileContent;

            // A saved ReportType is kept only if it is 1 or above and indexes an existing item.
            // Zero, negative or out-of-range values fall back to the first report; with two items,
            // 1 is kept and 2 becomes 0. When the index changes, SelectedIndexChanged fires and
            // enables or disables the tabs to match.
            if (config.ReportType > 0 && config.ReportType < this.cboReportTypes.Items.Count)
            {
                this.cboReportTypes.SelectedIndex = config.ReportType;
            }
            else
            {
                this.cboReportTypes.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Saves every control back into the shared report configuration, the reverse of EnterView,
        /// before handing off to the base.
        /// </summary>
        public override object[] LeaveView()
        {
            MsnpClient.Configuration.MsnpReportConfig config = MsnpClientModule.Configuration.UI.Report;
            config.StartDate = this.dtpStart.Value;
            config.EndDate = this.dtpEnd.Value;
            config.User = this.cboUser.Text;
            config.Contact = this.cboContact.Text;
            config.AllAllowedActivities = this.AllAllowedActivities;
            config.AllBlockedActivities = this.AllBlockedActivities;
            config.AllowedActivities = this.AllowedActivities;
            config.BlockedActivities = this.BlockedActivities;
            config.DetailActivities = this.DetailActivities.Checked;
            config.ReportType = this.cboReportTypes.SelectedIndex;

            // The options are tested in the order Any, Message, File, so a later checked one wins.
            // With none checked the type stays None.
            MsnpClient.Configuration.SearchContentTypes type = MsnpClient.Configuration.SearchContentTypes.None;

            if (AnyOption.Checked)
                type = MsnpClient.Configuration.SearchContentTypes.None;

            if (MessageOption.Checked)
            {
                type = MsnpClient.Configuration.SearchContentTypes.Message;
            }

            if (FileOption.Checked)
            {
                type = MsnpClient.Configuration.SearchContentTypes.FileName;
            }

            config.SearchContentType = type;
            config.MessageContent = this.MessageContent.Text;
            config.HighLightContent = this.ckbHighLightText.Checked;
            config.FileContent = this.FileContent.Text;

            return base.LeaveView();
        }

        /// <summary>
        /// Index 1 builds a TimeReport with only user, contact, dates and the detail flag. Any
        /// other index, including -1 with nothing selected, builds a DetailedReport that also
        /// carries the content search and activity filters.
        /// </summary>
        protected void Report()
        {
            int reportType = this.cboReportTypes.SelectedIndex;

            if (reportType == 1)
            {
                TimeReport report = new TimeReport();
                report.Contact = this.cboContact.Text;
                report.User = this.cboUser.Text;
                report.StartDate = this.dtpStart.Value;
                report.EndDate = this.dtpEnd.Value;
                report.DetailActivities = this.DetailActivities.Checked;

                OnActionReport(new ReportEventArgs(report));
            }
            else
            {
                DetailedReport report = new DetailedReport();
                report.Contact = this.cboContact.Text;
                report.User = this.cboUser.Text;
                report.StartDate = this.dtpStart.Value;
                report.EndDate = this.dtpEnd.Value;
                report.DetailActivities = this.DetailActivities.Checked;

                // File is tested before Message. Content and highlighting are passed only when one
                // of them is checked; otherwise the filter is null and highlighting is off.
                if (FileOption.Checked)
                {
                    report.SearchContentType = MsnpClient.Configuration.SearchContentTypes.FileName;
                    report.ContentFilter = this.FileContent.Text;
                    report.HighLight = this.ckbHighLightText.Checked;
                }
                else if (MessageOption.Checked)
                {
                    report.SearchContentType = MsnpClient.Configuration.SearchContentTypes.Message;
                    report.ContentFilter = this.MessageContent.Text;
                    report.HighLight = this.ckbHighLightText.Checked;
                }
                else
                {
                    report.SearchContentType = MsnpClient.Configuration.SearchContentTypes.None;
                    report.ContentFilter = null;
                    report.HighLight = false;
                }

                // When the "all" flag is set, the individual selection is replaced by
                // Activities.All, so the ticked items do not matter.
                if (!this.AllAllowedActivities)
                {
                    report.AllowedActivities = this.AllowedActivities;
                }
                else
                {
                    report.AllowedActivities = Activities.All;
                }

                if (!this.AllBlockedActivities)
                {
                    report.BlockedActivities = this.BlockedActivities;
                }
                else
                {
                    report.BlockedActivities = Activities.All;
                }

                OnActionReport(new ReportEventArgs(report));
            }
        }

        /// <summary>
        /// Raises ActionReport only when something is subscribed; with no subscriber the built
        /// report is dropped. Subclasses may override this to intercept the report.
        /// </summary>
        protected virtual void OnActionReport(ReportEventArgs e)
        {
            if (ActionReport != null)
            {
                ActionReport(this, e);
            }
        }

        /// <summary>
        /// Mirrors Report: index 1 is the time report, which uses no activity or content filters,
        /// so those tabs and the highlight box are disabled. Any other index re-enables them.
        /// </summary>
        private void cboReportTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int reportType = this.cboReportTypes.SelectedIndex;

            if (reportType == 1)
            {
                this.DisableActivityTabs();
                this.DisableContentTab();
                this.ckbHighLightText.Enabled = false;
            }
            else
            {
                this.EnableActivityTabs();
                this.EnableContentTab();
                this.ckbHighLightText.Enabled = true;
            }
        }
    }
}
