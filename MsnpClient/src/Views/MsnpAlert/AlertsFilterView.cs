using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Controls;

using MsnpClient.Configuration;

namespace MsnpClient.Views.MsnpAlert
{
    public partial class AlertsFilterView : FilterViewBase
    {
        public event EventHandler<ActionApplyEventArgs> ActionApply;

        public event EventHandler ActionRollback;

        public AlertsFilterView()
        {
            InitializeComponent();
            ActionBar.AddAction("Apply", "Aplicar");
            ActionBar.AddAction("Rollback", "Reverter");
            // The content and chat tabs are removed, so this filter only offers the activity and
            // block tabs.
            SearchTabs.TabPages.Remove(ContentTab);
            SearchTabs.TabPages.Remove(ChatTab);
        }

        private void EnableDisableActions()
        {
            MsnpAlertConfig MsnpAlertConfig = MsnpClientModule.Configuration.UI.Alerts;
            // Compares the view's current selections with the stored configuration. Buttons are
            // only enabled here, never disabled; disabling happens in LoadFromConfig.
            if (AllowedActivities != MsnpAlertConfig.AllowedActivities ||
                BlockedActivities != MsnpAlertConfig.BlockedActivities ||
                AllAllowedActivities != MsnpAlertConfig.AllAllowedActivities ||
                AllBlockedActivities != MsnpAlertConfig.AllBlockedActivities)
            {
                ActionBar.EnableAction("Apply");
                ActionBar.EnableAction("Rollback");
            }
        }

        protected virtual void OnActionApply(ActionApplyEventArgs e)
        {
            if (ActionApply != null)
            {
                ActionApply(this, e);
            }
        }

        protected virtual void OnActionRollback(ActionApplyEventArgs e)
        {
            if (ActionRollback != null)
                ActionRollback(this, e);
        }

        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);
            LoadFromConfig();
        }

        public void LoadFromConfig()
        {
            MsnpAlertConfig MsnpAlertConfig = MsnpClientModule.Configuration.UI.Alerts;
            this.AllAllowedActivities = MsnpAlertConfig.AllAllowedActivities;
            this.AllBlockedActivities = MsnpAlertConfig.AllBlockedActivities;
            this.AllowedActivities = MsnpAlertConfig.AllowedActivities;
            this.BlockedActivities = MsnpAlertConfig.BlockedActivities;

            // When an "all" flag is set, the full Activities.All set is published instead of the
            // individual selection, so listeners never need to read the flag themselves.
            Activities FilteredAllowedActivities = MsnpAlertConfig.AllAllowedActivities ? Activities.All : MsnpAlertConfig.AllowedActivities;
            Activities FilteredBlockedActivities = MsnpAlertConfig.AllBlockedActivities ? Activities.All : MsnpAlertConfig.BlockedActivities;

            // turn off the buttons
            ActionBar.DisableAction("Apply");
            ActionBar.DisableAction("Rollback");

            // Raised on every load, including entering the view, Apply and Rollback, so listeners
            // always receive the filter that is now stored in the configuration.
            OnActionApply(new ActionApplyEventArgs(FilteredAllowedActivities,
                                                   FilteredBlockedActivities));
        }

        public override object[] LeaveView()
        {
            // Edits are written to the configuration whenever the view is left, even if Apply was
            // never pressed.
            SaveToConfig();
            return base.LeaveView();
        }

        public void SaveToConfig()
        {
            MsnpAlertConfig MsnpAlertConfig = MsnpClientModule.Configuration.UI.Alerts;
            MsnpAlertConfig.AllAllowedActivities = this.AllAllowedActivities;
            MsnpAlertConfig.AllBlockedActivities = this.AllBlockedActivities;
            MsnpAlertConfig.AllowedActivities = this.AllowedActivities;
            MsnpAlertConfig.BlockedActivities = this.BlockedActivities;
        }

        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "Apply":
                    this.Apply();
                    break;
                case "Rollback":
                    this.Rollback();
                    break;
            }
        }

        /// <summary>
        /// Discards unsaved edits by reloading the stored values.
        /// </summary>
        public void Rollback()
        {
            LoadFromConfig();
        }

        /// <summary>
        /// Saving and then reloading leaves the buttons disabled and republishes the stored filter
        /// through ActionApply.
        /// </summary>
        public void Apply()
        {
            SaveToConfig();
            LoadFromConfig();
        }

        /// <summary>
        /// Any check change counts as an edit; the new state is not compared with the
        /// configuration.
        /// </summary>
        private void clbActivities_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ActionBar.EnableAction("Apply");
            ActionBar.EnableAction("Rollback");
        }

        private void clbBlocks_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ActionBar.EnableAction("Apply");
            ActionBar.EnableAction("Rollback");
        }

        private void AllActivities_Click(object sender, EventArgs e)
        {
            EnableDisableActions();
        }

        private void AllBlocks_Click(object sender, EventArgs e)
        {
            EnableDisableActions();
        }

        private void Item_Resize(object sender, EventArgs e)
        {
            // Keeps the header 3 pixels narrower than its panel when the panel resizes.
            this.ItemHeader.Width = Item.Width - 3;
        }
    }
}
