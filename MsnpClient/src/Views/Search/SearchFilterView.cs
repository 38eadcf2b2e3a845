/*
 * Provides a filter form for searching logs, built on FilterViewBase with a Search button on its
 * action bar. EnterView loads the saved search settings from
 * MsnpClientModule.Configuration.UI.Search. A SearchParameters passed as the first parameter can
 * override them, and a true third parameter runs the search at once. Search turns the controls
 * into a SearchParameters and raises ActionSearch with it. LeaveView saves the settings and
 * returns the current filter as a SearchParameters.
 */
using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Search
{
    public class SearchFilterView : FilterViewBase
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised by OnActionSearch; the SearchParameters instance is itself the event argument.
        /// </summary>
        public event EventHandler<SearchParameters> ActionSearch;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Only resizes inherited controls and wires the action bar's Action event; no controls are
        /// added here.
        /// </summary>
        private void InitializeComponent()
        {
            this.Item.SuspendLayout();
            this.SearchTabs.SuspendLayout();
            this.ChatTab.SuspendLayout();
            this.ActivityTab.SuspendLayout();
            this.BlockTab.SuspendLayout();
            this.ChatGroup.SuspendLayout();
            this.UserGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Size = new System.Drawing.Size(721, 240);
            // 
            // ItemHeader
            // 
            this.ItemHeader.Size = new System.Drawing.Size(718, 24);
            // 
            // SearchTabs
            // 
            this.SearchTabs.Size = new System.Drawing.Size(699, 197);
            // 
            // ChatTab
            // 
            this.ChatTab.Size = new System.Drawing.Size(691, 171);
            // 
            // ActionBar
            // 
            this.ActionBar.Size = new System.Drawing.Size(721, 36);
            this.ActionBar.Action += new EventHandler<ActionEventArgs>(this.ActionBar_Action);
            // 
            // SearchFilterView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "SearchFilterView";
            this.Size = new System.Drawing.Size(741, 300);
            this.Item.ResumeLayout(false);
            this.SearchTabs.ResumeLayout(false);
            this.ChatTab.ResumeLayout(false);
            this.ActivityTab.ResumeLayout(false);
            this.ActivityTab.PerformLayout();
            this.BlockTab.ResumeLayout(false);
            this.BlockTab.PerformLayout();
            this.ChatGroup.ResumeLayout(false);
            this.UserGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The Search action is added after InitializeComponent has set up ActionBar, and Configure
        /// runs once it is in place.
        /// </summary>
        public SearchFilterView()
        {
            InitializeComponent();
            this.ActionBar.AddAction("Search", "Pesquisar");
            this.ActionBar.Configure();
        }

        /// <summary>
        /// Raises ActionSearch only if something is subscribed; otherwise the search request is
        /// dropped.
        /// </summary>
        protected virtual void OnActionSearch(SearchParameters e)
        {
            if (ActionSearch != null)
                ActionSearch(this, e);
        }

        private void Item_Resize(object sender, EventArgs e)
        {
            this.ItemHeader.Width = this.Item.Width - 3;
        }

        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "Search":

                    this.Search();
                    break;
            }
        }

        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);

            MsnpClient.Configuration.MsnpSearchConfig config = MsnpClientModule.Configuration.UI.Search;
            this.dtpStart.Value = config.StartDate;
            this.dtpEnd.Value = config.EndDate;
            this.cboUser.Text = config.User;
            this.cboContact.Text = config.Contact;
            this.AllAllowedActivities = config.AllAllowedActivities;
            this.AllBlockedActivities = config.AllBlockedActivities;
            this.AllowedActivities = config.AllowedActivities;
            this.BlockedActivities = config.BlockedActivities;

            // Message and File select their own radio buttons; All, None or any other value
            // selects AnyOption.
            switch (config.SearchContentType)
            {
                case MsnpLogType.Message:
                    this.MessageOption.Checked = true;
                    break;

                case MsnpLogType.File:
                    this.FileOption.Checked = true;
                    break;

                default:
                    this.AnyOption.Checked = true;
                    break;
            }

            this.MessageContent.Text = config.MessageContent;
            this.FileContent.Text = config.FileContent;

            // Passed values override the saved ones only where present. A null user or contact, or
            // a DateTime.MinValue date, keeps the configured value, while both activity selections
            // are always replaced.
            if (parameters != null && parameters.Length > 0)
            {
                if (parameters[0] is SearchParameters)
                {
                    SearchParameters p = (SearchParameters)parameters[0];

                    if (p.User != null)
                        this.cboUser.Text = p.User;

                    if (p.Contact != null)
                        this.cboContact.Text = p.Contact;

                    if (p.Start != DateTime.MinValue)
                        this.dtpStart.Value = p.Start;

                    if (p.End != DateTime.MinValue)
                        this.dtpEnd.Value = p.End;

                    this.AllowedActivities = p.AllowedActivities;
                    this.BlockedActivities = p.BlockedActivities;
                }

                // parameters[1] is never read. A true Boolean at index 2 starts a search
                // immediately, using the controls as just filled.
                if (parameters.Length > 2 && parameters[2] is Boolean && ((Boolean)parameters[2]))
                    this.Search();
            }
        }

        public override object[] LeaveView()
        {
            MsnpClient.Configuration.MsnpSearchConfig config = MsnpClientModule.Configuration.UI.Search;
            config.StartDate = this.dtpStart.Value;
            config.EndDate = this.dtpEnd.Value;
            config.User = this.cboUser.Text;
            config.Contact = this.cboContact.Text;
            config.AllAllowedActivities = this.AllAllowedActivities;
            config.AllBlockedActivities = this.AllBlockedActivities;
            config.AllowedActivities = this.AllowedActivities;
            config.BlockedActivities = this.BlockedActivities;

            // A later checked option wins; with none checked the type stays All. content is set
            // only for Message or File, so an Any search carries null content.
            MsnpLogType type = MsnpLogType.All;
            String content = null;

            if (AnyOption.Checked)
                type = MsnpLogType.All;

            if (MessageOption.Checked)
            {
                type = MsnpLogType.Message;
                content = MessageContent.Text;
            }

            if (FileOption.Checked)
            {
                type = MsnpLogType.File;
                content = FileContent.Text;
            }

            config.SearchContentType = type;
            config.MessageContent = this.MessageContent.Text;
            config.FileContent = this.FileContent.Text;

            // The base result is discarded; this view returns its own one-element array holding
            // the current filter with the raw activity selections.
            base.LeaveView();

            return new object[] { new SearchParameters(cboUser.Text, cboContact.Text, dtpStart.Value, dtpEnd.Value, this.AllowedActivities, this.BlockedActivities, type, MsnpLogBlockedType.None, content) };
        }

        /// <summary>
        /// Unlike LeaveView, the "all" flags here replace the selections with Activities.All. The
        /// options form an else-if chain, so with nothing checked the type is None rather than All,
        /// and content stays null.
        /// </summary>
        public void Search()
        {
            Activities allowed = this.AllAllowedActivities ? Activities.All : this.AllowedActivities;
            Activities blocked = this.AllBlockedActivities ? Activities.All : this.BlockedActivities;

            MsnpLogType type = MsnpLogType.None;
            String content = null;

            if (AnyOption.Checked)
                type = MsnpLogType.All;
            else if (MessageOption.Checked)
            {
                type = MsnpLogType.Message;
                content = MessageContent.Text;
            }
            else if (FileOption.Checked)
            {
                type = MsnpLogType.File;
                content = FileContent.Text;
            }

            OnActionSearch(new SearchParameters(cboUser.Text, cboContact.Text, dtpStart.Value, dtpEnd.Value, allowed, blocked, type, MsnpLogBlockedType.None, content));
        }
    }
}
