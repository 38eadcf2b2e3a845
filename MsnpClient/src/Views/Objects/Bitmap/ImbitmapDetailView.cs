using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MilaRo.Plugins.Msnp;
using MilaRo;

namespace MsnpClient.Views.Objects.Bitmap
{
    /// <summary>
    /// Detailing view for choosing the instant messaging resources a user may send and receive.
    /// </summary>
    public partial class ImbitmapDetailView : ObjectDetailView
    {
        /// <summary>
        /// Initialize a <see cref="ImbitmapDetailView"/>.
        /// </summary>
        public ImbitmapDetailView() : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Performs the initialization of the view.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Removing and re-adding the tab moves ReferenceTab to the end. This keeps the tab
            // order in line with the help-topic indexes used in Info_SelectedIndexChanged, where
            // index 4 is the reference tab.
            this.Info.TabPages.Remove(this.ReferenceTab);
            this.Info.TabPages.Add(this.ReferenceTab);
        }
        /// <summary>
        /// Event triggered when the object has changed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        protected override void Server_ObjectChanged(object sender, ObjectEventArgs e)
        {
            // Server events can arrive on a non-UI thread. The call is marshalled to the UI thread
            // and returns, so the rest runs only once, on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(myChangedEventHandler, sender, e);
                return;
            }

            // The view reloads only when the change is for the object shown here and the
            // response's From header equals its Event-From header. e.Message is assumed to be a
            // ResponseMessage; any other message type gives a NullReferenceException.
            if (e.Instance == myObject && (e.Message as ResponseMessage).Header.From == (e.Message as ResponseMessage).Header.GetHeaderInfo("Event-From"))
                this.LoadData();

            base.Server_ObjectChanged(sender, e);
        }
        /// <summary>
        /// Sets the control status to enabled or disabled.
        /// 
        /// Triggers when the view is inactive.
        /// </summary>
        /// <param name="p">A value indicating whether the control is enabled or disabled.</param>
        protected override void SetControlEnabled(bool enabled)
        {
            base.SetControlEnabled(enabled);

            this.SelectAllAdvanced.Enabled = enabled;
            this.SelectAllGames.Enabled = enabled;
            this.SelectAllResources.Enabled = enabled;

            foreach (Control check in this.DataTab.Controls["Basic"].Controls)
            {
                if (check is CheckBox)
                    check.Enabled = enabled;
            }
            foreach (Control check in this.AdvancedTab.Controls["Advanced"].Controls)
            {
                if (check is CheckBox)
                    check.Enabled = enabled;
            }
            foreach (Control check in this.GamesTab.Controls["Games"].Controls)
            {
                if (check is CheckBox)
                    check.Enabled = enabled;
            }
        }
        /// <summary>
        /// Validate the entry data of the detail view.
        /// </summary>
        /// <returns>True if valid, False if invalid</returns>
        protected override bool ValidateEntryData()
        {
            bool ret = base.ValidateEntryData(); // Validate the entry data using the base class first.

            // Enable or disable the apply action
            if (ret && (hasChanges || (myObject != null && myObject.HasPendingChanges)))
                this.ActionBar.EnableAction("Apply");
            else
                this.ActionBar.DisableAction("Apply");

            // Enable or disable the rollback action
            if (myObject != null && myObject.IsAttached && (hasChanges || (myObject != null && myObject.HasPendingChanges)))
                this.ActionBar.EnableAction("Rollback");
            else
                this.ActionBar.DisableAction("Rollback");

            return ret;
        }
        /// <summary>
        /// Reset the view.
        /// </summary>
        public override void ResetView()
        {
            base.ResetView();

            // Clearing with myIsLoading set keeps the object's data intact while the checkboxes
            // are reset.
            myIsLoading = true;
            foreach (Control check in this.DataTab.Controls["Basic"].Controls)
            {
                if (check is CheckBox)
                    (check as CheckBox).Checked = false;
            }
            foreach (Control check in this.AdvancedTab.Controls["Advanced"].Controls)
            {
                if (check is CheckBox)
                    (check as CheckBox).Checked = false;
            }
            foreach (Control check in this.GamesTab.Controls["Games"].Controls)
            {
                if (check is CheckBox)
                    (check as CheckBox).Checked = false;
            }
            myIsLoading = false;
        }
        /// <summary>
        /// Load the data of the detail view.
        /// </summary>
        protected override void LoadData()
        {
            base.LoadData();

            // myIsLoading stops Flag_CheckedChanged and SelectAllResources_CheckedChanged from
            // treating the programmatic resets below as user edits. Without it, every uncheck
            // would remove data from the object and mark the view changed.
            myIsLoading = true;
            MsnpImBitmap _instance = myObject as MsnpImBitmap;

            // The select-all boxes are cleared as well, because a stale ticked box from the
            // previous object would misrepresent this one.
            this.SelectAllAdvanced.Checked = false;
            this.SelectAllGames.Checked = false;
            this.SelectAllResources.Checked = false;

            foreach (Control check in this.DataTab.Controls["Basic"].Controls)
            {
                if (check is CheckBox)
                    (check as CheckBox).Checked = false;
            }
            foreach (Control check in this.AdvancedTab.Controls["Advanced"].Controls)
            {
                if (check is CheckBox)
                    (check as CheckBox).Checked = false;
            }
            foreach (Control check in this.GamesTab.Controls["Games"].Controls)
            {
                if (check is CheckBox)
                    (check as CheckBox).Checked = false;
            }

            // _instance is the result of an "as" cast and is not null-checked, so myObject must be
            // an MsnpImBitmap here. Items that are not MsnpImBitmapData, such as referenced
            // bitmaps, are ignored.
            for (int i = 0; i < _instance.Count; i++)
            {
                if (_instance[i] is MsnpImBitmapData)
                {
                    // The ACL is turned back into a checkbox name by lower-casing its enum text.
                    // Flag combinations such as "None, Invite_Webcam" lose their "none, " and
                    // "default, " prefixes first, so "Invite_Webcam" becomes "invite_webcam" and
                    // matches the designer Name. Any other combined value matches no checkbox and
                    // is skipped.
                    string _type = (_instance[i] as MsnpImBitmapData).ACL.ToString().ToLower().Replace("none, ", "").Replace("default, ", "");
                    bool _found = false;

                    // The three panels are searched in order, and the search stops at the first
                    // checkbox whose name matches.
                    foreach (Control check in this.DataTab.Controls["Basic"].Controls)
                    {
                        if (check is CheckBox)
                        {
                            if (check.Name == _type)
                            {
                                (check as CheckBox).Checked = true;
                                _found = true;
                                break;
                            }
                        }
                    }
                    if (!_found)
                    {
                        foreach (Control check in this.AdvancedTab.Controls["Advanced"].Controls)
                        {
                            if (check is CheckBox)
                            {
                                if (check.Name == _type)
                                {
                                    (check as CheckBox).Checked = true;
                                    _found = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!_found)
                    {
                        foreach (Control check in this.GamesTab.Controls["Games"].Controls)
                        {
                            if (check is CheckBox)
                            {
                                if (check.Name == _type)
                                {
                                    (check as CheckBox).Checked = true;
                                    _found = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            myIsLoading = false;
        }
        /// <summary>
        /// Determines if a instance should be apperas in the relation list of the object.
        /// </summary>
        /// <param name="instance">Instance to be tested.</param>
        /// <returns>True if is to be included in the list, false if not.</returns>
        protected override bool IncludeRefInList(MsnpRelationObject instance)
        {
            // The list offers only other resource sets, which excludes the object itself.
            bool isSelf = myObject != null && instance.Name == myObject.Name;
            bool isResourceSet = instance is MsnpImBitmap;
            return (!isSelf && isResourceSet);
        }
        /// <summary>
        /// Applies the flag options to the object.
        /// 
        /// Triggers when the flag of service is changed by the interface.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e"></param>
        private void Flag_CheckedChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;

                // Each checkbox's Name must match an MsnpImBitmapType member when case is ignored,
                // because the name is parsed straight into the enum. Renaming a checkbox in the
                // designer makes Enum.Parse throw an ArgumentException here.
                MsnpImBitmapType type = (MsnpImBitmapType)Enum.Parse(typeof(MsnpImBitmapType), (sender as CheckBox).Name, true);

                MsnpImBitmapData data = new MsnpImBitmapData();
                data.ACL = type;

                // A new MsnpImBitmapData is built for the removal. Only the ACL value can identify
                // the entry being removed, so the collection has to match by value for Remove to
                // take effect.
                if ((sender as CheckBox).Checked)
                    (myObject as MsnpImBitmap).Add(data);
                else
                    (myObject as MsnpImBitmap).Remove(data);

                // Ticking a feature also ticks the basic features it depends on. Those Checked
                // assignments raise this handler again, nested, and add the dependencies to the
                // object. Unticking never unticks a dependency.
                switch (type)
                {
                    case MsnpImBitmapType.None:
                        // None (Default is the same value) only needs command_receive_message. The guard
                        // stops a redundant set, although setting Checked to its current value
                        // raises no event anyway.
                        if (command_receive_message.Checked)
                            break;
                        command_receive_message.Checked = true;
                        break;
                    case MsnpImBitmapType.Message_Emoticon:
                    case MsnpImBitmapType.Message_Ink:
                    case MsnpImBitmapType.Invite_Webcam:
                    case MsnpImBitmapType.Invite_Voice:
                    case MsnpImBitmapType.Invite_File_Transfer:
                    case MsnpImBitmapType.Invite_Application_Sharing:
                    case MsnpImBitmapType.Invite_Remote_Desktop:
                    case MsnpImBitmapType.Invite_Whiteboard:
                    case MsnpImBitmapType.Invite_Picture:
                    case MsnpImBitmapType.Invite_Foto_Show:
                    case MsnpImBitmapType.Invite_Folder_Sharing:
                    case MsnpImBitmapType.Invite_Netmeeting:
                    case MsnpImBitmapType.Invite_Air_War:
                    case MsnpImBitmapType.Invite_Deep_Space9:
                    case MsnpImBitmapType.Invite_Crimson_Skies:
                    case MsnpImBitmapType.Invite_Crimson_Skies_Trial:
                    case MsnpImBitmapType.Invite_Age_Of_Empires_2:
                    case MsnpImBitmapType.Invite_Jedi_Knight:
                    case MsnpImBitmapType.Invite_Baldur_Gate:
                    case MsnpImBitmapType.Invite_Mech_Warrior:
                        // Invitation-based features, including every game, depend on message
                        // receiving, P2P and invite messages. The dependencies must themselves be
                        // checkboxes, so that each one goes through this handler and is added to
                        // the object.
                        if (!command_receive_message.Checked)
                            command_receive_message.Checked = true;
                        if (!message_p2p.Checked)
                            message_p2p.Checked = true;
                        if (!message_invite.Checked)
                            message_invite.Checked = true;
                        break;
                    // Nudges and winks are sent as datacast messages, so they depend on message
                    // receiving and message_datacast.
                    case MsnpImBitmapType.Datacast_Nudge:
                    case MsnpImBitmapType.Datacast_Wink:
                        if (!command_receive_message.Checked)
                            command_receive_message.Checked = true;
                        if (!message_datacast.Checked)
                            message_datacast.Checked = true;
                        break;
                }

                this.ValidateEntryData();
            }
        }
        /// <summary>
        /// Appends or removes a referenced resource set.
        /// 
        /// Triggers when an item of the reference checklist in the tab Reference changes.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void RefList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;

                // Add or remove the item form the object's relationship list.
                if (e.NewValue == CheckState.Checked)
                    (myObject as MsnpImBitmap).Add(Plugin.Objects[RefList.Items[e.Index] as string] as MsnpImBitmap);
                else
                    (myObject as MsnpImBitmap).Remove(Plugin.Objects[RefList.Items[e.Index] as string] as MsnpImBitmap);

                this.ValidateEntryData();
            }
        }
        /// <summary>
        /// Event triggered when the selected tab changes.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments of the event</param>
        private void Info_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.Info.SelectedIndex)
            {
                // These indexes depend on the tab order set in Initialize: 1 is resources, 2
                // advanced, 3 games and 4 references. Reordering the tabs breaks the help mapping.
                case 1:
                    this.ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_recursos.html#simples");
                    break;
                case 2:
                    this.ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_recursos.html#avancados");
                    break;
                case 3:
                    this.ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_recursos.html#jogos");
                    break;
                case 4:
                    this.ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_recursos.html#referencias");
                    break;
                default:
                    this.ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_recursos.html");
                    break;
            }
        }
        /// <summary>
        /// Selects all avaible resource options.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void SelectAllResources_CheckedChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                string s = null;
                TabPage t = null;

                if (sender == this.SelectAllResources)
                {
                    s = "Basic";
                    t = this.DataTab;
                }
                if (sender == this.SelectAllAdvanced)
                {
                    s = "Advanced";
                    t = this.AdvancedTab;
                }
                if (sender == this.SelectAllGames)
                {
                    s = "Games";
                    t = this.GamesTab;
                }

                // s stays null only for a sender that is not one of the three select-all boxes. In
                // that case nothing happens.
                if (s != null)
                {
                    // Each checkbox that is set raises Flag_CheckedChanged. That adds or removes
                    // its data one by one, and ticking also ticks any dependencies on other tabs.
                    foreach (Control check in t.Controls[s].Controls)
                    {
                        if (check is CheckBox)
                            (check as CheckBox).Checked = (sender as CheckBox).Checked;
                    }
                }
            }
        }
        /// <summary>
        /// Resizes the components of the detailing view.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void Info_Resize(object sender, EventArgs e)
        {
            // The 87 pixels cover the tab headers, the label above each panel and the select-all
            // box below it. Example: Info.Height 197 makes each panel 110 high, its designer size.
            // Heights of 87 or less leave the panels unchanged.
            if (this.Info.Height - 87 > 0)
            {
                Basic.Height = this.Info.Height - 87;
                Advanced.Height = this.Info.Height - 87;
                Games.Height = this.Info.Height - 87;
            }
        }
    }
}
