/*
 * Provides the editor panel for one messenger person, adding options, a fixed status, messages and
 * sector membership to the inherited profile editor. Initialize fills the status combo. LoadData
 * copies the person's fields into the controls while myIsLoading is set, so those assignments do
 * not count as edits. After that, each change handler sets hasChanges and calls ValidateEntryData,
 * which decides whether the Apply and Rollback actions are enabled. Check boxes write to the
 * person at once, while the text boxes and the combo write when focus leaves them. Apply compares
 * the checked sectors with the person's stored back references, adds or removes the person on each
 * affected node, and then runs the base apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;


using MsnpClient.Views.Person.Profile;

using MilaRo;
using MilaRo.Plugins.Msnp;


namespace MsnpClient.Views.Person.User
{
    public class UserDetailView : MsnpClient.Views.Person.Profile.ProfileDetailView
    {
        #region Properties

        #region FixedStateLabel

        protected Label FixedStateLabel;

        #endregion


        #region PSMLabel

        protected Label PSMLabel;

        #endregion


        #region UsernameLabel

        protected Label UsernameLabel;

        #endregion


        #region PMMLabel

        protected Label PMMLabel;

        #endregion


        #region AutoReplyLabel

        protected Label AutoReplyLabel;

        #endregion


        #region NodesLabel

        protected Label NodesLabel;

        #endregion


        #region NodeList

        /// <summary>
        /// Each item is a NodeInfo whose display text is the indented last path segment and whose
        /// Value is the full sector path. Apply, LoadBackReferences and ClearNodeList all read the
        /// check states by item index.
        /// </summary>
        protected CheckedListBox NodeList;

        #endregion


        #endregion


        #region Constructors

        public UserDetailView() : base()
        {
            InitializeComponent();
            // The flag is cleared after InitializeComponent so that later user edits are tracked.
            myIsLoading = false;
            this.Name = "UserDetailView";
        }

        #endregion


        #region Initializer

        /// <summary>
        /// Base setup runs first, so the inherited tabs and controls exist before they are
        /// reordered and filled here.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // adjust tabbing order
            Info.Controls.SetChildIndex(ProfileTab, 0);
            // Each SetChildIndex call moves a tab to index 0, so the tab moved last ends up first.
            // The final order is ObjectTab at 0, OptionsTab at 1 and ProfileTab at 2.
            Info.Controls.SetChildIndex(OptionsTab, 0);
            Info.Controls.SetChildIndex(ObjectTab, 0);

            // The empty entry lets a person with no fixed state match an item. The combo is
            // Sorted, so items are ordered by display text, not by the order they are added here.
            this.cmbFixedState.Items.Add(new PrivacyInfo("", ""));
            // The caption and meaning of NoLogs flip with the global log setting. LoadData repeats
            // this so that Tag matches the current setting.
            this.NoLogs.Text = Plugin.Variables.LogDisabled ? "Forçar log para este usuário" : "Desabilita log para este usuário";
            this.NoLogs.Tag = Plugin.Variables.LogDisabled;

            string PrivacyStatus;
            PrivacyInfo pi;
            // Each code becomes an item's Value, which LoadData compares with person.FixedState
            // and cmbFixedState_Leave writes back. The display text is the LocalizationProvider
            // token of the same name.
            string[] arrStatus = new string[] { "NLN", "BSY", "IDL", "BRB", "AWY", "PHN", "LUN" };

            for (int i = 0; i < arrStatus.Length; i++)
            {
                PrivacyStatus = arrStatus[i];
                pi = new PrivacyInfo(LocalizationProvider.GetToken(PrivacyStatus), PrivacyStatus);

                this.cmbFixedState.Items.Add(pi);
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// The cast assumes the view holds an MsnpPerson. If it does not, the cast throws before
        /// any node is changed.
        /// </summary>
        protected override void Apply()
        {
            // BackReferences is a working copy of the sector paths the person already belongs to.
            // Each checked path found in it is removed, so after the loop it holds only the
            // sectors to leave, while Additions holds the newly checked ones. For example, with
            // references {A, B} and checked {B, C}, Additions becomes {C} and BackReferences ends
            // as {A}.
            MsnpPerson person = (MsnpPerson)myObject;
            List<string> BackReferences = new List<string>(person.BackReferences);

            List<string> Additions = new List<string>();

            // get lists of additions and deletions
            for (int i = 0; i < NodeList.Items.Count; i++)
            {
                if (NodeList.GetItemChecked(i))
                {
                    string CurrentValue = ((NodeInfo)NodeList.Items[i]).Value;

                    if (!BackReferences.Contains(CurrentValue))
                    {
                        Additions.Add(CurrentValue);
                    }
                    else
                    {
                        BackReferences.Remove(CurrentValue);
                    }
                }
            }

            // process deletions
            for (int i = 0; i < BackReferences.Count; i++)
            {
                // Each path is looked up in Plugin.Objects and used as an MsnpNode. All removals
                // run before any additions.
                MsnpNode node = Plugin.Objects[BackReferences[i]] as MsnpNode;
                node.Remove(person);
            }

            // process additions
            for (int i = 0; i < Additions.Count; i++)
            {
                MsnpNode node = Plugin.Objects[Additions[i]] as MsnpNode;
                node.Add(person);
            }

            // A person who is not yet attached and gains no sector in this apply gets a warning.
            // The apply still goes ahead.
            if (!person.IsAttached && Additions.Count == 0)
            {
                MessageBox.Show(WindowsClient.Presentation.LocalizationProvider.GetToken("NewPersonWithNoSectors"),
                    "Norlalor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Sector membership is changed before the base apply runs.
            base.Apply();
        }

        /// <summary>
        /// The base call handles the inherited controls, and the lines below extend the same
        /// enabled state to the controls this view adds, including the sector list.
        /// </summary>
        protected override void SetControlEnabled(bool enabled)
        {
            base.SetControlEnabled(enabled);
            this.UserEnabled.Enabled = enabled;
            this.FixedPrivacy.Enabled = enabled;
            this.FixedFriendly.Enabled = enabled;
            this.NoLogs.Enabled = enabled;
            this.NoWarnings.Enabled = enabled;
            this.cmbFixedState.Enabled = enabled;
            this.txtPSM.Enabled = enabled;
            this.txtPMM.Enabled = enabled;
            this.txtAutoReply.Enabled = enabled;
            this.txtNetworkSource.Enabled = enabled;
            this.txtUsername.Enabled = enabled;
            this.NodeList.Enabled = enabled;
        }

        /// <summary>
        /// Only the option and text controls are cleared here. The sector list keeps its items and
        /// checks until LoadData rebuilds it.
        /// </summary>
        public override void ResetView()
        {
            base.ResetView();
            // The reset values are assigned under the loading flag so that they do not count as
            // edits.
            myIsLoading = true;
            this.UserEnabled.Checked = false;
            this.FixedPrivacy.Checked = false;
            this.FixedFriendly.Checked = false;
            this.NoLogs.Checked = false;
            this.NoWarnings.Checked = false;
            this.cmbFixedState.SelectedIndex = -1;
            this.txtPSM.Text = "";
            this.txtPMM.Text = "";
            this.txtAutoReply.Text = "";
            this.txtNetworkSource.Text = "";
            this.txtUsername.Text = "";
            myIsLoading = false;
        }

        protected override void LoadData()
        {
            base.LoadData();

            // While myIsLoading is set, the change handlers do not mark the view dirty or write to
            // the person. Every programmatic assignment to a control must stay inside this
            // bracket.
            myIsLoading = true;
            // Repainting is suspended while the list is cleared, refilled and checked. The
            // EndUpdate call at the end of the method must stay paired with this one.
            this.NodeList.BeginUpdate();

            MsnpPerson person = (MsnpPerson)myObject;

            // The list is rebuilt before back references are checked, because checking matches
            // paths against the items that are present.
            LoadNodeList();
            LoadBackReferences();

            this.NoLogs.Text = Plugin.Variables.LogDisabled ? "Forçar log para este usuário" : "Desabilita log para este usuário";
            this.NoLogs.Tag = Plugin.Variables.LogDisabled;

            // The check box shows the opposite of the Disabled field, and
            // UserEnabled_CheckedChanged writes the opposite back.
            this.UserEnabled.Checked = !person.Disabled;
            // Any FixedPrivacy value other than "AL" shows as checked. Unchecking writes "AL" and
            // checking writes "BL".
            this.FixedPrivacy.Checked = (person.FixedPrivacy != "AL" ? true : false);
            this.FixedFriendly.Checked = person.FixedFriendly;
            // This read must use the same flag as the Tag set above, so the box shows the field
            // that NoLogs_CheckedChanged will write.
            this.NoLogs.Checked = Plugin.Variables.LogDisabled ? person.ForceLogs : person.NoLogs;
            this.NoWarnings.Checked = person.NoWarnings;
            this.txtPMM.Text = person.PMM;
            this.txtPSM.Text = person.PSM;
            this.txtAutoReply.Text = person.AutoReply;
            this.txtNetworkSource.Text = person.NetworkSource;
            this.txtUsername.Text = person.Username;

            // Because the combo is sorted, the item is found by Value rather than by a known
            // index. If nothing matches, the selection stays as it was.
            for (int i = 0; i < cmbFixedState.Items.Count; i++)
            {
                if (((PrivacyInfo)cmbFixedState.Items[i]).Value == person.FixedState)
                {
                    cmbFixedState.SelectedIndex = i;
                    break;
                }
            }

            this.NodeList.EndUpdate();
            myIsLoading = false;
        }

        /// <summary>
        /// Clearing the items also drops their check states, so LoadBackReferences must run after
        /// this to restore membership. The root is read inside the delegate passed to
        /// WrapServerCall, and the tree is walked after that call returns.
        /// </summary>
        protected void LoadNodeList()
        {
            NodeList.Items.Clear();

            MsnpNode root = null;

            WrapServerCall(
                delegate()
                {
                    root = Plugin.Root;
                }
            );

            // recursive generator using a preordered traversal
            // of the tree structure, building a list of all
            // available sectors.
            this.RecurseNode(root, 0);
        }

        /// <summary>
        /// This is a preorder walk, so each parent comes just before its children. Each level adds
        /// two spaces. The display text is the last '/' segment and the Value is the full path. For
        /// example, "A/B/C" at level 2 shows as "    C".
        /// </summary>
        private void RecurseNode(MsnpNode node, int level)
        {
            // The loop builds the indent, so level 0 gets no spaces and level 3 gets six.
            string Indent = "";

            for (int i = 0; i < level; i++)
            {
                Indent += "  ";
            }

            // A name with no '/' yields a single part, so the whole name is shown.
            string[] parts = node.Name.Split('/');
            string name = parts[parts.Length - 1];

            NodeInfo ni = new NodeInfo(
                Indent + name, node.Name);
            NodeList.Items.Add(ni);

            for (int i = 0; i < node.Count; i++)
            {
                // Children that are not MsnpNode are skipped, so only sectors are listed.
                if (node[i] is MsnpNode)
                {
                    RecurseNode((MsnpNode)node[i], level + 1);
                }
            }
        }

        /// <summary>
        /// If myObject is not an MsnpPerson, the method returns and leaves every check as it was.
        /// Matching is exact string equality between a reference path and an item's Value, and only
        /// the first matching item is checked.
        /// </summary>
        protected void LoadBackReferences()
        {
            MsnpPerson user = this.myObject as MsnpPerson;
            if (user == null)
            {
                return;
            }

            string[] BackReferences = user.BackReferences;

            // All items are cleared first, so checks left from a previous person do not remain. A
            // reference with no matching item is ignored.
            for (int i = 0; i < NodeList.Items.Count; i++)
            {
                NodeList.SetItemChecked(i, false);
            }

            for (int i = 0; i < BackReferences.Length; i++)
            {
                for (int j = 0; j < NodeList.Items.Count; j++)
                {
                    if (((NodeInfo)NodeList.Items[j]).Value == BackReferences[i])
                    {
                        NodeList.SetItemChecked(j, true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only unchecked items are removed, and checked ones stay. This leaves the result of Apply
        /// the same, because Apply looks only at checked items.
        /// </summary>
        protected void ClearNodeList()
        {
            // Items are removed from the end so that each removal does not shift the indices still
            // to be visited.
            for (int i = NodeList.Items.Count - 1; i >= 0; i--)
            {
                if (!NodeList.GetItemChecked(i))
                {
                    NodeList.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Called after every edit by the change handlers. It combines the base result with a
        /// handle check and a network source check, and then uses that result to set the Apply and
        /// Rollback actions.
        /// </summary>
        protected override bool ValidateEntryData()
        {
            bool ret = base.ValidateEntryData();

            if (ret)
            {
                Regex EmailMask = new Regex("^[a-zA-Z][\\w\\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\\w\\.-]*[a-zA-Z0-9]\\.[a-zA-Z][a-zA-Z\\.]*[a-zA-Z]$");

                // If the handle does not match, ret is false and the network source checks below
                // cannot make it true again.
                ret = EmailMask.IsMatch(this.txtHandle.Text);

                // if the network source is blank, allow it.
                if (this.txtNetworkSource.Text != "")
                {
                    // check for multiple entries and validate each
                    string[] values = this.txtNetworkSource.Text.Split('/');
                    // The network source allows one address or a pair separated by '/'. Three or
                    // more parts fail. Split on a non-empty string always returns at least one
                    // part.
                    if (values.Length > 0 && values.Length < 3)
                    {
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (!validateIpAddr(values[i]))
                            {
                                ret = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // fail, allow only single value or pair
                        ret = false;
                    }
                }
            }

            // Apply needs valid data and either local edits (hasChanges) or changes already
            // pending on the object. A freshly loaded, untouched person leaves Apply disabled.
            if (ret && (hasChanges || myObject != null && myObject.HasPendingChanges))
            {
                this.ActionBar.EnableAction("Apply");
            }
            else
            {
                this.ActionBar.DisableAction("Apply");
            }

            // Rollback is offered only for an object that is already attached and has local or
            // pending changes.
            if (myObject != null && myObject.IsAttached && (hasChanges || myObject != null && myObject.HasPendingChanges))
            {
                this.ActionBar.EnableAction("Rollback");
            }
            else
            {
                this.ActionBar.DisableAction("Rollback");
            }

            return ret;
        }

        private bool validateIpAddr(string address)
        {
            string[] octets = address.Split('.');
            if (octets.Length != 4)
            {
                return false;
            }

            byte test;
            for (int i = 0; i < 4; i++)
            {
                if (!Byte.TryParse(octets[i], out test))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Check box handlers write straight to the person when the state changes. The text box
        /// handlers only mark the view dirty and leave the write to their Leave handlers.
        /// </summary>
        private void UserEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                ((MsnpPerson)myObject).Disabled = !this.UserEnabled.Checked;
                ValidateEntryData();
            }
        }

        private void FixedFriendly_CheckedChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                ((MsnpPerson)myObject).FixedFriendly = this.FixedFriendly.Checked;
                ValidateEntryData();
            }
        }

        private void FixedPrivacy_CheckedChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                ((MsnpPerson)myObject).FixedPrivacy = this.FixedPrivacy.Checked ? "BL" : "AL";
                ValidateEntryData();
            }
        }

        private void NoWarnings_CheckedChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                ((MsnpPerson)myObject).NoWarnings = this.NoWarnings.Checked;
                ValidateEntryData();
            }
        }

        private void NoLogs_CheckedChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                // Tag holds the global LogDisabled flag as it was when the view was set up or
                // loaded. When global logging is off, the box means "force logs" and writes
                // ForceLogs. Otherwise it means "no logs" and writes NoLogs.
                if ((bool)NoLogs.Tag)
                {
                    ((MsnpPerson)myObject).ForceLogs = this.NoLogs.Checked;
                }
                else
                {
                    ((MsnpPerson)myObject).NoLogs = this.NoLogs.Checked;
                }
                ValidateEntryData();
            }
        }

        /// <summary>
        /// person.PSM is not written here. txtPSM_Leave writes it, so the dirty flag can be set
        /// before the person holds the new text.
        /// </summary>
        private void txtPSM_TextChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        private void txtPSM_Leave(object sender, EventArgs e)
        {
            // The person is written only when the text differs, so leaving an untouched field does
            // not assign the property.
            MsnpPerson person = (MsnpPerson)myObject;

            if (!txtPSM.Text.Equals(person.PSM))
            {
                person.PSM = this.txtPSM.Text;
            }
        }

        /// <summary>
        /// Uses the same compare-then-write rule as txtPSM_Leave, for PMM. Like the other Leave
        /// handlers, it runs whether or not myIsLoading is set.
        /// </summary>
        private void txtPMM_Leave(object sender, EventArgs e)
        {
            MsnpPerson person = (MsnpPerson)myObject;

            if (!txtPMM.Text.Equals(person.PMM))
            {
                person.PMM = this.txtPMM.Text;
            }
        }

        private void txtPMM_TextChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        private void txtAutoReply_TextChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        private void txtAutoReply_Leave(object sender, EventArgs e)
        {
            MsnpPerson person = (MsnpPerson)myObject;

            if (!txtAutoReply.Text.Equals(person.AutoReply))
            {
                person.AutoReply = this.txtAutoReply.Text;
            }
        }

        /// <summary>
        /// Uses the same compare-then-write rule, for Username. An empty text box writes "" when
        /// the stored value differs from it.
        /// </summary>
        private void txtUsername_Leave(object sender, EventArgs e)
        {
            MsnpPerson person = (MsnpPerson)myObject;

            if (!txtUsername.Text.Equals(person.Username))
            {
                person.Username = this.txtUsername.Text;
            }
        }

        private void txtUsername_TextChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        private void cmbFixedState_Leave(object sender, EventArgs e)
        {
            MsnpPerson user = (MsnpPerson)myObject;

            // With no selection the person's FixedState is left unchanged. The empty item selects
            // "".
            if (cmbFixedState.SelectedIndex != -1)
            {
                string state = ((PrivacyInfo)cmbFixedState.Items[cmbFixedState.SelectedIndex]).Value;

                if (user.FixedState != state)
                {
                    user.FixedState = state;
                }
            }
        }

        /// <summary>
        /// Only marks the view dirty and validates. The selected Value reaches the person in
        /// cmbFixedState_Leave.
        /// </summary>
        private void cmbFixedState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        /// <summary>
        /// When all sectors are shown again, the checks come from the person's stored back
        /// references. Any sector checks changed in the view since the last load are replaced.
        /// </summary>
        private void SelectedNodesOnly_CheckedChanged(object sender, EventArgs e)
        {
            NodeList.BeginUpdate();

            // Hiding removes the unchecked items. Showing all rebuilds the list from the tree and
            // re-checks it from the person's stored back references.
            if (SelectedNodesOnly.Checked)
            {
                ClearNodeList();
            }
            else
            {
                LoadNodeList();
                LoadBackReferences();
            }

            NodeList.EndUpdate();
        }

        private void Info_Resize(object sender, EventArgs e)
        {
            // The list keeps 87 px below the Info area's height for the label and the check box.
            // No resize happens at or below 77 px.
            if (Info.Height > 77)
            {
                // For example, an Info height of 200 gives a list height of 113.
                NodeList.Height = Info.Height - 87;
            }
        }

        #endregion

		private void NodeList_ItemCheck(object sender, ItemCheckEventArgs e)
		{
            // ItemCheck fires before the new check state is applied, so validation here runs
            // against the previous state.
            if (!myIsLoading)
            {
                this.hasChanges = true;
                this.ValidateEntryData();
            }
		}




        #region Designer Generated

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-created controls added by this view. InitializeComponent places them on the
        /// inherited tabs and wires their change and Leave handlers.
        /// </summary>
        private System.Windows.Forms.CheckBox UserEnabled;
        private System.Windows.Forms.CheckBox NoLogs;
        private System.Windows.Forms.CheckBox NoWarnings;
        private System.Windows.Forms.CheckBox FixedPrivacy;
        private System.Windows.Forms.CheckBox FixedFriendly;
        /// <summary>
        /// Set up as a sorted DropDownList, which is why LoadData searches for the person's state
        /// by Value instead of using a fixed index.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbFixedState;
        private System.Windows.Forms.TextBox txtPSM;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.TextBox txtAutoReply;
        private System.Windows.Forms.TextBox txtPMM;
        /// <summary>
        /// Holds NodesLabel, NodeList and SelectedNodesOnly. It is added to Info in
        /// InitializeComponent and then ordered among the other tabs.
        /// </summary>
        private System.Windows.Forms.TabPage NodesTab;
        private System.Windows.Forms.CheckBox SelectedNodesOnly;


        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UserEnabled = new System.Windows.Forms.CheckBox();
            this.FixedFriendly = new System.Windows.Forms.CheckBox();
            this.FixedPrivacy = new System.Windows.Forms.CheckBox();
            this.NoWarnings = new System.Windows.Forms.CheckBox();
            this.NoLogs = new System.Windows.Forms.CheckBox();
            this.FixedStateLabel = new System.Windows.Forms.Label();
            this.cmbFixedState = new System.Windows.Forms.ComboBox();
            this.PSMLabel = new System.Windows.Forms.Label();
            this.txtPSM = new System.Windows.Forms.TextBox();
            this.txtPMM = new System.Windows.Forms.TextBox();
            this.PMMLabel = new System.Windows.Forms.Label();
            this.txtAutoReply = new System.Windows.Forms.TextBox();
            this.AutoReplyLabel = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.UsernameLabel = new System.Windows.Forms.Label();
            this.NodesTab = new System.Windows.Forms.TabPage();
            this.SelectedNodesOnly = new System.Windows.Forms.CheckBox();
            this.NodeList = new System.Windows.Forms.CheckedListBox();
            this.NodesLabel = new System.Windows.Forms.Label();
            this.OptionsTab.SuspendLayout();
            this.ProfileTab.SuspendLayout();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.NodesTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNetworkSource
            // 
            this.txtNetworkSource.Location = new System.Drawing.Point(290, 96);
            // 
            // NetworkSourceLabel
            // 
            this.NetworkSourceLabel.Location = new System.Drawing.Point(290, 80);
            // 
            // OptionsTab
            // 
            this.OptionsTab.Controls.Add(this.FixedStateLabel);
            this.OptionsTab.Controls.Add(this.cmbFixedState);
            this.OptionsTab.Controls.Add(this.PSMLabel);
            this.OptionsTab.Controls.Add(this.txtUsername);
            this.OptionsTab.Controls.Add(this.txtPSM);
            this.OptionsTab.Controls.Add(this.UsernameLabel);
            this.OptionsTab.Controls.Add(this.PMMLabel);
            this.OptionsTab.Controls.Add(this.txtAutoReply);
            this.OptionsTab.Controls.Add(this.txtPMM);
            this.OptionsTab.Controls.Add(this.AutoReplyLabel);
            this.OptionsTab.Controls.SetChildIndex(this.AutoReplyLabel, 0);
            this.OptionsTab.Controls.SetChildIndex(this.txtPMM, 0);
            this.OptionsTab.Controls.SetChildIndex(this.txtAutoReply, 0);
            this.OptionsTab.Controls.SetChildIndex(this.PMMLabel, 0);
            this.OptionsTab.Controls.SetChildIndex(this.UsernameLabel, 0);
            this.OptionsTab.Controls.SetChildIndex(this.txtPSM, 0);
            this.OptionsTab.Controls.SetChildIndex(this.txtUsername, 0);
            this.OptionsTab.Controls.SetChildIndex(this.PSMLabel, 0);
            this.OptionsTab.Controls.SetChildIndex(this.cmbFixedState, 0);
            this.OptionsTab.Controls.SetChildIndex(this.FixedStateLabel, 0);
            this.OptionsTab.Controls.SetChildIndex(this.NetworkSourceLabel, 0);
            this.OptionsTab.Controls.SetChildIndex(this.txtNetworkSource, 0);
            // 
            // txtHandle
            // 
            this.txtHandle.Location = new System.Drawing.Point(80, 72);
            this.txtHandle.Visible = true;
            // 
            // HandleLabel
            // 
            this.HandleLabel.Location = new System.Drawing.Point(8, 72);
            this.HandleLabel.Visible = true;
            // 
            // txtFriendly
            // 
            this.txtFriendly.Enabled = true;
            this.txtFriendly.Location = new System.Drawing.Point(80, 40);
            this.txtFriendly.Visible = true;
            // 
            // FriendlyLabel
            // 
            this.FriendlyLabel.Enabled = true;
            this.FriendlyLabel.Location = new System.Drawing.Point(8, 40);
            this.FriendlyLabel.Visible = true;
            // 
            // ProfileLabel
            // 
            this.ProfileLabel.Size = new System.Drawing.Size(257, 13);
            this.ProfileLabel.Text = "Selecione os Perfis dos quais este usuário faz parte:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(80, 104);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(8, 104);
            // 
            // ItemHeader
            // 
            this.ItemHeader.Text = "Editar dados do usuário";
            // 
            // Info
            // 
            this.Info.Controls.Add(this.NodesTab);
            this.Info.Resize += new System.EventHandler(this.Info_Resize);
            this.Info.Controls.SetChildIndex(this.OptionsTab, 0);
            this.Info.Controls.SetChildIndex(this.NodesTab, 0);
            this.Info.Controls.SetChildIndex(this.ProfileTab, 0);
            this.Info.Controls.SetChildIndex(this.ObjectTab, 0);
            // 
            // ObjectTab
            // 
            this.ObjectTab.Controls.Add(this.NoLogs);
            this.ObjectTab.Controls.Add(this.NoWarnings);
            this.ObjectTab.Controls.Add(this.UserEnabled);
            this.ObjectTab.Controls.Add(this.FixedPrivacy);
            this.ObjectTab.Controls.Add(this.FixedFriendly);
            this.ObjectTab.Controls.SetChildIndex(this.FixedFriendly, 0);
            this.ObjectTab.Controls.SetChildIndex(this.FixedPrivacy, 0);
            this.ObjectTab.Controls.SetChildIndex(this.UserEnabled, 0);
            this.ObjectTab.Controls.SetChildIndex(this.NoWarnings, 0);
            this.ObjectTab.Controls.SetChildIndex(this.NoLogs, 0);
            this.ObjectTab.Controls.SetChildIndex(this.NameLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.HandleLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtHandle, 0);
            this.ObjectTab.Controls.SetChildIndex(this.FriendlyLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtFriendly, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtName, 0);
            this.ObjectTab.Controls.SetChildIndex(this.DescriptionLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtDescription, 0);
            // 
            // UserEnabled
            // 
            this.UserEnabled.AutoSize = true;
            this.UserEnabled.Location = new System.Drawing.Point(286, 8);
            this.UserEnabled.Name = "UserEnabled";
            this.UserEnabled.Size = new System.Drawing.Size(111, 17);
            this.UserEnabled.TabIndex = 9;
            this.UserEnabled.Text = "Usuário habilitado";
            this.UserEnabled.UseVisualStyleBackColor = true;
            this.UserEnabled.CheckedChanged += new System.EventHandler(this.UserEnabled_CheckedChanged);
            // 
            // FixedFriendly
            // 
            this.FixedFriendly.AutoSize = true;
            this.FixedFriendly.Location = new System.Drawing.Point(286, 32);
            this.FixedFriendly.Name = "FixedFriendly";
            this.FixedFriendly.Size = new System.Drawing.Size(198, 17);
            this.FixedFriendly.TabIndex = 10;
            this.FixedFriendly.Text = "Permitir apenas este nome amigável";
            this.FixedFriendly.UseVisualStyleBackColor = true;
            this.FixedFriendly.CheckedChanged += new System.EventHandler(this.FixedFriendly_CheckedChanged);
            // 
            // FixedPrivacy
            // 
            this.FixedPrivacy.AutoSize = true;
            this.FixedPrivacy.Location = new System.Drawing.Point(286, 56);
            this.FixedPrivacy.Name = "FixedPrivacy";
            this.FixedPrivacy.Size = new System.Drawing.Size(254, 17);
            this.FixedPrivacy.TabIndex = 11;
            this.FixedPrivacy.Text = "Recebe mensagens apenas de contatos da lista";
            this.FixedPrivacy.UseVisualStyleBackColor = true;
            this.FixedPrivacy.CheckedChanged += new System.EventHandler(this.FixedPrivacy_CheckedChanged);
            // 
            // NoWarnings
            // 
            this.NoWarnings.AutoSize = true;
            this.NoWarnings.Location = new System.Drawing.Point(286, 80);
            this.NoWarnings.Name = "NoWarnings";
            this.NoWarnings.Size = new System.Drawing.Size(177, 17);
            this.NoWarnings.TabIndex = 12;
            this.NoWarnings.Text = "Suprime alertas de monitoração";
            this.NoWarnings.UseVisualStyleBackColor = true;
            this.NoWarnings.CheckedChanged += new System.EventHandler(this.NoWarnings_CheckedChanged);
            // 
            // NoLogs
            // 
            this.NoLogs.AutoSize = true;
            this.NoLogs.Location = new System.Drawing.Point(286, 104);
            this.NoLogs.Name = "NoLogs";
            this.NoLogs.Size = new System.Drawing.Size(176, 17);
            this.NoLogs.TabIndex = 13;
            this.NoLogs.Text = "Desabilita log para este usuário";
            this.NoLogs.UseVisualStyleBackColor = true;
            this.NoLogs.CheckedChanged += new System.EventHandler(this.NoLogs_CheckedChanged);
            // 
            // FixedStateLabel
            // 
            this.FixedStateLabel.Location = new System.Drawing.Point(8, 16);
            this.FixedStateLabel.Name = "FixedStateLabel";
            this.FixedStateLabel.Size = new System.Drawing.Size(72, 20);
            this.FixedStateLabel.TabIndex = 30;
            this.FixedStateLabel.Text = "Status:";
            this.FixedStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFixedState
            // 
            this.cmbFixedState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFixedState.FormattingEnabled = true;
            this.cmbFixedState.Location = new System.Drawing.Point(80, 16);
            this.cmbFixedState.Name = "cmbFixedState";
            this.cmbFixedState.Size = new System.Drawing.Size(192, 21);
            this.cmbFixedState.Sorted = true;
            this.cmbFixedState.TabIndex = 31;
            this.cmbFixedState.Leave += new System.EventHandler(this.cmbFixedState_Leave);
            this.cmbFixedState.SelectedIndexChanged += new System.EventHandler(this.cmbFixedState_SelectedIndexChanged);
            // 
            // PSMLabel
            // 
            this.PSMLabel.Location = new System.Drawing.Point(8, 40);
            this.PSMLabel.Name = "PSMLabel";
            this.PSMLabel.Size = new System.Drawing.Size(264, 16);
            this.PSMLabel.TabIndex = 32;
            this.PSMLabel.Text = "Mensagem Pessoal:";
            this.PSMLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPSM
            // 
            this.txtPSM.Location = new System.Drawing.Point(8, 56);
            this.txtPSM.Name = "txtPSM";
            this.txtPSM.Size = new System.Drawing.Size(264, 20);
            this.txtPSM.TabIndex = 33;
            this.txtPSM.Leave += new System.EventHandler(this.txtPSM_Leave);
            this.txtPSM.TextChanged += new System.EventHandler(this.txtPSM_TextChanged);
            // 
            // txtPMM
            // 
            this.txtPMM.Location = new System.Drawing.Point(8, 96);
            this.txtPMM.Name = "txtPMM";
            this.txtPMM.Size = new System.Drawing.Size(264, 20);
            this.txtPMM.TabIndex = 37;
            this.txtPMM.Leave += new System.EventHandler(this.txtPMM_Leave);
            this.txtPMM.TextChanged += new System.EventHandler(this.txtPMM_TextChanged);
            // 
            // PMMLabel
            // 
            this.PMMLabel.Location = new System.Drawing.Point(8, 80);
            this.PMMLabel.Name = "PMMLabel";
            this.PMMLabel.Size = new System.Drawing.Size(264, 16);
            this.PMMLabel.TabIndex = 36;
            this.PMMLabel.Text = "Mensagem Multimídia:";
            this.PMMLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAutoReply
            // 
            this.txtAutoReply.Location = new System.Drawing.Point(8, 136);
            this.txtAutoReply.Name = "txtAutoReply";
            this.txtAutoReply.Size = new System.Drawing.Size(264, 20);
            this.txtAutoReply.TabIndex = 41;
            this.txtAutoReply.Leave += new System.EventHandler(this.txtAutoReply_Leave);
            this.txtAutoReply.TextChanged += new System.EventHandler(this.txtAutoReply_TextChanged);
            // 
            // AutoReplyLabel
            // 
            this.AutoReplyLabel.Location = new System.Drawing.Point(8, 120);
            this.AutoReplyLabel.Name = "AutoReplyLabel";
            this.AutoReplyLabel.Size = new System.Drawing.Size(264, 16);
            this.AutoReplyLabel.TabIndex = 40;
            this.AutoReplyLabel.Text = "Auto-Resposta:";
            this.AutoReplyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(288, 56);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(264, 20);
            this.txtUsername.TabIndex = 35;
            this.txtUsername.Leave += new System.EventHandler(this.txtUsername_Leave);
            this.txtUsername.TextChanged += new System.EventHandler(this.txtUsername_TextChanged);
            // 
            // UsernameLabel
            // 
            this.UsernameLabel.Location = new System.Drawing.Point(288, 40);
            this.UsernameLabel.Name = "UsernameLabel";
            this.UsernameLabel.Size = new System.Drawing.Size(264, 16);
            this.UsernameLabel.TabIndex = 34;
            this.UsernameLabel.Text = "Usuário de Proxy:";
            this.UsernameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NodesTab
            // 
            this.NodesTab.Controls.Add(this.SelectedNodesOnly);
            this.NodesTab.Controls.Add(this.NodeList);
            this.NodesTab.Controls.Add(this.NodesLabel);
            this.NodesTab.Location = new System.Drawing.Point(4, 22);
            this.NodesTab.Name = "NodesTab";
            this.NodesTab.Padding = new System.Windows.Forms.Padding(3);
            this.NodesTab.Size = new System.Drawing.Size(750, 171);
            this.NodesTab.TabIndex = 2;
            this.NodesTab.Text = "Setores";
            this.NodesTab.UseVisualStyleBackColor = true;
            // 
            // SelectedNodesOnly
            // 
            this.SelectedNodesOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectedNodesOnly.Location = new System.Drawing.Point(10, 146);
            this.SelectedNodesOnly.Name = "SelectedNodesOnly";
            this.SelectedNodesOnly.Size = new System.Drawing.Size(330, 20);
            this.SelectedNodesOnly.TabIndex = 24;
            this.SelectedNodesOnly.Text = "Exibir apenas itens selecionados";
            this.SelectedNodesOnly.UseVisualStyleBackColor = true;
            this.SelectedNodesOnly.CheckedChanged += new System.EventHandler(this.SelectedNodesOnly_CheckedChanged);
            // 
            // NodeList
            // 
            this.NodeList.CheckOnClick = true;
            this.NodeList.FormattingEnabled = true;
            this.NodeList.IntegralHeight = false;
            this.NodeList.Location = new System.Drawing.Point(10, 30);
            this.NodeList.Name = "NodeList";
            this.NodeList.Size = new System.Drawing.Size(330, 110);
            this.NodeList.TabIndex = 23;
            this.NodeList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.NodeList_ItemCheck);
            // 
            // NodesLabel
            // 
            this.NodesLabel.Location = new System.Drawing.Point(10, 10);
            this.NodesLabel.Name = "NodesLabel";
            this.NodesLabel.Size = new System.Drawing.Size(730, 20);
            this.NodesLabel.TabIndex = 22;
            this.NodesLabel.Text = "Selecione os Setores dos quais este usuário faz parte:";
            this.NodesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserDetailView";
            this.OptionsTab.ResumeLayout(false);
            this.OptionsTab.PerformLayout();
            this.ProfileTab.ResumeLayout(false);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.NodesTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
