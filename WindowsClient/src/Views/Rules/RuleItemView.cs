/*
 * Edits one rule's description, source and destination objects, action (pass, block or plugin) and
 * tracking modifiers in a tabbed form. EnterView resolves the rule from a Rule, an index or a name
 * through Server inside WrapServerCall, fills the controls with LoadData and opens a transaction
 * on it. Each control handler writes its change straight into myObject, with myIsLoading muting
 * them while LoadData fills the controls, and then revalidates the Apply button. The action bar
 * routes Apply, Cancel and Rollback: Apply commits and reopens a transaction, while ResetView,
 * Cancel and LeaveView roll back and Rollback rolls back and reloads. Whenever myObject is set,
 * the editing calls expect a transaction to be open on it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MilaRo;
using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.Rules
{
    public class RuleItemView : ViewBase
    {
        /// <summary>
        /// True only inside LoadData, so the handlers can tell changes made by code from user edits
        /// and skip writing into the rule.
        /// </summary>
        private bool myIsLoading = false;
        /// <summary>
        /// The rule being edited. Null means nothing is loaded and the controls are disabled;
        /// EnterView, ResetView and Apply keep a transaction open on it while it is set.
        /// </summary>
        protected Rule myObject;

        #region Controls

        private IContainer components;

        private WindowsClient.Presentation.Controls.CustomPanel Item;
        private TextBox txtDescription;
        private Label DescriptionLabel;
        private Label ItemHeader;
        private RadioButton RulePass;
        private GroupBox Destination;
        private GroupBox Source;
        private RadioButton RulePlug;
        private RadioButton RuleBlock;
        private Label DestinationPortLabel;
        private Label DestinationAddressLabel;
        private Label SourcePortLabel;
        private Label SourceAddressLabel;
        private SimpleActionBar ActionBar;

        public ComboBox cmbPlugin;
        public ComboBox cmbDestPort;
        public ComboBox cmbDestAddr;
        public ComboBox cmbSourcePort;
        public ComboBox cmbSourceAddr;

        #endregion

        /// <summary>
        /// Raised by Apply after its server call returns; ActionCancel is raised by Cancel after
        /// the view has been reset.
        /// </summary>
        public event EventHandler ActionApply;
        public event EventHandler ActionCancel;

        /// <summary>
        /// InitializeComponent builds the controls and attaches every handler; no rule is loaded
        /// yet, so myObject stays null.
        /// </summary>
        public RuleItemView()
        {
            InitializeComponent();
        }

        #region Public Members

        #region Initialize

        /// <summary>
        /// Controls start disabled until EnterView supplies a rule, so no handler can write into a
        /// null myObject.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            SetControlEnabled(false);
        }

        #endregion

        #region LeaveView

        /// <summary>
        /// Uncommitted edits are rolled back on the way out, but myObject is kept, unlike ResetView
        /// which also clears it and disables the controls.
        /// </summary>
        public override object[] LeaveView()
        {
            WrapServerCall(new TaskHandler(() =>
            {
                try
                {
                    // Rollback is skipped when there is no connection, so leaving the view while
                    // offline does not raise a server error.
                    if (myObject != null && Server != null && Server.IsConnected)
                        myObject.RollbackTransaction();
                } catch (MilaRoException e) {
                    // Return code 9 is tolerated and swallowed here; any other server error is
                    // rethrown so WrapServerCall can report it.
                    if (e.Response.Header.ReturnCode != 9)
                        throw;
                }
            }));

            return base.LeaveView();
        }

        #endregion

        #region EnterView

        public override void EnterView(object[] parameters)
        {
            // A null parameter array clears the form; ResetView also rolls back any rule left from
            // a previous entry.
            if (parameters == null)
            {
                ResetView();
                SetControlEnabled(false);
            }
            else if (parameters[0] is Rule)
            {
                // The caller passes an existing Rule object directly; a transaction is opened on
                // it after the controls are filled.
                myObject = parameters[0] as Rule;

                // The controls are filled while myIsLoading mutes the handlers, so no field of the
                // rule is written before its transaction opens.
                LoadData();
                myObject.BeginTransaction();

                // Enabling comes last because it runs ValidateRuleData against the values LoadData
                // has just loaded.
                SetControlEnabled(true);
            }
            else if (parameters[0] is Int32)
            {
                // An integer parameter is looked up by index and a string by name. A failed index
                // lookup leaves myObject null, so the view is cleared and left disabled.
                TaskHandler query = delegate
                {
                    myObject = Server.Rules[(Int32)parameters[0]];
                };

                // Cleared first so that a rule from an earlier entry cannot be taken as the result
                // of this lookup.
                myObject = null;
                WrapServerCall(query);

                if (myObject != null)
                {
                    LoadData();
                    myObject.BeginTransaction();

                    SetControlEnabled(true);
                }
                else
                    ResetView();
            }
            else if (parameters[0] is String)
            {
                TaskHandler query = delegate
                {
                    myObject = Server.Rules[(String)parameters[0]];
                };

                WrapServerCall(query);

                // If the name is not found, the view is cleared and left disabled.
                if (myObject != null)
                {
                    LoadData();
                    myObject.BeginTransaction();

                    SetControlEnabled(true);
                }
                else
                    ResetView();
            }

            // Runs for every parameter form, including null and unknown types.
            base.EnterView(parameters);
        }

        #endregion

        #region ResetView

        /// <summary>
        /// Setting SelectedIndex to -1 and unchecking the radios fires their handlers, but at -1 or
        /// unchecked they only revalidate and never touch the rule.
        /// </summary>
        public override void ResetView()
        {
            cmbSourceAddr.SelectedIndex = -1;
            cmbSourcePort.SelectedIndex = -1;
            cmbDestAddr.SelectedIndex = -1;
            cmbDestPort.SelectedIndex = -1;
            cmbPlugin.SelectedIndex = -1;
            RulePlug.Checked = false;
            RuleBlock.Checked = false;
            RulePass.Checked = false;

            // Discards uncommitted edits on the server before the rule is dropped; return code 9
            // is ignored as in LeaveView.
            WrapServerCall(new TaskHandler(() =>
            {
                try
                {
                    if (myObject != null)
                        myObject.RollbackTransaction();
                }
                catch (MilaRoException e)
                {
                    if (e.Response.Header.ReturnCode != 9)
                        throw;
                }
            }));

            // Cleared only after the rollback attempt, since the rollback needs the rule.
            myObject = null;

            // The radio handlers above may have re-enabled Apply, since with RulePlug unchecked
            // validation passes; disabling here turns Apply, Cancel and Rollback off again.
            SetControlEnabled(false);
        }

        #endregion

        /// <summary>
        /// Only the plugin action has a requirement: a real plugin must be chosen, meaning a
        /// selected entry whose name is not null, empty or "None". Apply is enabled or disabled to
        /// match, and the result is returned.
        /// </summary>
        protected virtual Boolean ValidateRuleData()
        {
            Boolean valid;
            if (RulePlug.Checked == true)
            {
                // The && chain short-circuits: with RulePlug checked and no selection (index -1)
                // the result is false before SelectedItem, which is null then, is cast. Example:
                // selecting an entry named "None" also gives false.
                valid = (
                    this.cmbPlugin.SelectedIndex != -1 &&
                    ((PluginInfo)this.cmbPlugin.SelectedItem).Name != null &&
                    ((PluginInfo)this.cmbPlugin.SelectedItem).Name != "" &&
                    ((PluginInfo)this.cmbPlugin.SelectedItem).Name != "None");
            }
            else
                valid = true;

            // Only Apply follows the result; Cancel and Rollback are set by SetControlEnabled.
            if (valid == true)
                ActionBar.EnableAction("Apply");
            else
                ActionBar.DisableAction("Apply");

            return valid;
        }

        /// <summary>
        /// Returns null while no rule is loaded, for example after ResetView.
        /// </summary>
        public String CurrentObjectName
        {
            get
            {
                if (myObject != null)
                    return myObject.Name;

                return null;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Sets whether the form can be edited, and the action bar state with it; called by
        /// Initialize, EnterView and ResetView.
        /// </summary>
        private void SetControlEnabled(Boolean enabled)
        {
            cmbSourceAddr.Enabled = enabled;
            cmbSourcePort.Enabled = enabled;
            cmbDestAddr.Enabled = enabled;
            cmbDestPort.Enabled = enabled;
            // The plugin list is only enabled when the plugin action is selected, even when the
            // rest of the view is enabled.
            cmbPlugin.Enabled = enabled && RulePlug.Checked;
            RulePass.Enabled = enabled;
            RuleBlock.Enabled = enabled;
            RulePlug.Enabled = enabled;
            txtDescription.Enabled = enabled;
            TrackingRelated.Enabled = enabled;
            TrackingMultishot.Enabled = enabled;

            // With nothing to edit, all three actions are turned off, whatever the validation
            // result would be.
            if (!enabled)
            {
                ActionBar.DisableAction("Apply");
                ActionBar.DisableAction("Cancel");
                ActionBar.DisableAction("Rollback");
            }
            else
            {
                // Apply depends on validation, while Cancel and Rollback are always available
                // during editing.
                ValidateRuleData();
                ActionBar.EnableAction("Cancel");
                ActionBar.EnableAction("Rollback");
            }
        }

        /// <summary>
        /// Rebuilds the four object lists and the plugin list from Server, then copies the rule's
        /// values into the controls.
        /// </summary>
        private void LoadData()
        {
            // These clears happen before myIsLoading is set. Any selection change they raise
            // reaches the handlers with index -1, which they do not write back.
            cmbSourceAddr.Items.Clear();
            cmbSourcePort.Items.Clear();
            cmbDestAddr.Items.Clear();
            cmbDestPort.Items.Clear();

            try
            {
                // Set before any item or selection changes so the SelectedIndexChanged and
                // CheckedChanged handlers ignore them and do not write back into the rule.
                myIsLoading = true;

                // Index 0 of each list is an empty entry meaning no object; the handlers store it
                // as "None". Since the lists are sorted, the empty string stays first.
                cmbSourceAddr.Items.Add("");
                cmbDestAddr.Items.Add("");
                cmbSourcePort.Items.Add("");
                cmbDestPort.Items.Add("");

                // Address lists take Cidir and Host objects and port lists take Port and PortRange
                // objects; other types are left out. Example: a Host object appears in both the
                // source and destination address lists.
                foreach (FilterObject filt in Server.FilterObjects)
                    if (filt.FilterObjectType == FilterObjectTypes.Cidir ||
                        filt.FilterObjectType == FilterObjectTypes.Host)
                    {
                        cmbSourceAddr.Items.Add(filt.Name);
                        cmbDestAddr.Items.Add(filt.Name);
                    }
                    else if (filt.FilterObjectType == FilterObjectTypes.Port ||
                        filt.FilterObjectType == FilterObjectTypes.PortRange)
                    {
                        cmbSourcePort.Items.Add(filt.Name);
                        cmbDestPort.Items.Add(filt.Name);
                    }

                // The plugin list is rebuilt inside the muted section, so clearing it cannot write
                // a plugin into the rule.
                FillPluginTable();

                // With no rule the lists are filled but nothing is selected.
                if (myObject != null)
                {
                    txtDescription.Text = myObject.Description;

                    // Empty or null values keep the cleared selection of -1. A name missing from
                    // the list also yields -1 through IndexOf.
                    if (myObject.SourceAddress != null &&
                        myObject.SourceAddress != "")
                        cmbSourceAddr.SelectedIndex = cmbSourceAddr.Items.IndexOf(myObject.SourceAddress);

                    if (myObject.SourcePort != null &&
                        myObject.SourcePort != "")
                        cmbSourcePort.SelectedIndex = cmbSourcePort.Items.IndexOf(myObject.SourcePort);

                    if (myObject.DestinationAddress != null &&
                        myObject.DestinationAddress != "")
                        cmbDestAddr.SelectedIndex = cmbDestAddr.Items.IndexOf(myObject.DestinationAddress);

                    if (myObject.DestinationPort != null &&
                        myObject.DestinationPort != "")
                        cmbDestPort.SelectedIndex = cmbDestPort.Items.IndexOf(myObject.DestinationPort);

                    // "None" is the stored value for no plugin, so it is never looked up among the
                    // tasklet plugins.
                    if (myObject.Plugin != null && myObject.Plugin != "" && myObject.Plugin != "None")
                        foreach (PluginInfo info in cmbPlugin.Items)
                            if (info.Name == myObject.Plugin)
                            {
                                cmbPlugin.SelectedItem = info;
                                break;
                            }

                    // Any action value other than Block or Plugin is shown as pass-through. The
                    // plugin list's enabled state follows the chosen radio, and checking a radio
                    // here writes nothing because myIsLoading is set.
                    switch (myObject.Action)
                    {
                        case RuleActions.Block:
                            RuleBlock.Checked = true;
                            cmbPlugin.Enabled = false;
                            break;
                        case RuleActions.Plugin:
                            RulePlug.Checked = true;
                            cmbPlugin.Enabled = true;
                            break;
                        case RuleActions.PassThrough:
                        default:
                            RulePass.Checked = true;
                            cmbPlugin.Enabled = false;
                            break;
                    }

                    // Each box reflects one bit. Example: Modifiers holding TrackRelated and
                    // TrackMultishot checks both boxes, while TrackMultishot alone checks
                    // multishot but leaves it disabled.
                    TrackingRelated.Checked = ((myObject.Modifiers & RuleModifiers.TrackRelated) == RuleModifiers.TrackRelated);
                    TrackingMultishot.Checked = ((myObject.Modifiers & RuleModifiers.TrackMultishot) == RuleModifiers.TrackMultishot);
                    // Multishot is only editable while related tracking is on;
                    // TrackingRelated_CheckedChanged keeps the same rule.
                    TrackingMultishot.Enabled = TrackingRelated.Checked;
                }
            }
            finally
            {
                // Cleared in finally so a failing server query cannot leave every handler muted.
                myIsLoading = false;
            }
        }

        /// <summary>
        /// Wraps each tasklet plugin as a PluginInfo built from its description and name;
        /// ValidateRuleData and cmbPlugin_SelectedIndexChanged read the Name back.
        /// </summary>
        private void FillPluginTable()
        {
            cmbPlugin.Items.Clear();

            PluginInfo info;
            // Only plugins flagged as Tasklet can be attached to a rule.
            foreach (Plugin plug in Server.Plugins)
                if (plug.Tasklet)
                {
                    info = new PluginInfo(plug.Description, plug.Name);
                    cmbPlugin.Items.Add(info);
                }
        }
        /// <summary>
        /// Maps the action bar's button names to the three operations; any other name is ignored.
        /// </summary>
        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "Apply":
                    Apply();
                    break;
                case "Cancel":
                    Cancel();
                    break;
                case "Rollback":
                    Rollback();
                    break;
            }
        }

        /// <summary>
        /// The three radio handlers share one pattern. When the action is switched, both affected
        /// handlers fire, but only the one whose button became checked writes the new action; the
        /// other only revalidates.
        /// </summary>
        private void RulePass_CheckedChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                if (RulePass.Checked)
                {
                    cmbPlugin.Enabled = false;

                    // The action is written only when it changes, so a rule is not marked modified
                    // for nothing. The handler of the radio button being unchecked only
                    // revalidates.
                    if (myObject.Action != RuleActions.PassThrough)
                        myObject.Action = RuleActions.PassThrough;
                }

                ValidateRuleData();
            }
        }

        private void RuleBlock_CheckedChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                if (RuleBlock.Checked)
                {
                    cmbPlugin.Enabled = false;

                    if (myObject.Action != RuleActions.Block)
                        myObject.Action = RuleActions.Block;
                }

                ValidateRuleData();
            }
        }

        /// <summary>
        /// Choosing the plugin action enables the plugin list. If no plugin is selected yet,
        /// ValidateRuleData then disables Apply until one is chosen.
        /// </summary>
        private void RulePlug_CheckedChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                if (RulePlug.Checked)
                {
                    cmbPlugin.Enabled = true;

                    if (myObject.Action != RuleActions.Plugin)
                        myObject.Action = RuleActions.Plugin;
                }

                ValidateRuleData();
            }
        }

        /// <summary>
        /// The four object-list handlers follow the same pattern: at index -1 nothing is written,
        /// and otherwise the chosen name is stored if it differs from the rule's value.
        /// </summary>
        private void cmbSourceAddr_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                // A selection of -1 comes from ResetView or a failed lookup and leaves the rule as
                // it is.
                if (cmbSourceAddr.SelectedIndex != -1)
                {
                    // The comparison uses the raw entry, so picking the empty entry while the rule
                    // already holds "None" still writes "None" again.
                    if (myObject.SourceAddress != (String)cmbSourceAddr.Items[cmbSourceAddr.SelectedIndex])
                    {
                        String item = (String)cmbSourceAddr.Items[cmbSourceAddr.SelectedIndex];

                        // The empty first entry is stored as "None", the value the server uses for
                        // no object. LoadData maps it back by leaving the selection at -1.
                        if (item == "")
                            item = "None";

                        myObject.SourceAddress = item;
                    }
                }

                ValidateRuleData();
            }
        }

        /// <summary>
        /// Same steps as the source address handler, writing SourcePort.
        /// </summary>
        private void cmbSourcePort_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                if (cmbSourcePort.SelectedIndex != -1)
                {
                    if (myObject.SourcePort != (String)cmbSourcePort.Items[cmbSourcePort.SelectedIndex])
                    {
                        String item = (String)cmbSourcePort.Items[cmbSourcePort.SelectedIndex];

                        if (item == "")
                            item = "None";

                        myObject.SourcePort = item;
                    }
                }

                ValidateRuleData();
            }
        }

        /// <summary>
        /// Same steps as the source address handler, writing DestinationAddress.
        /// </summary>
        private void cmbDestAddr_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                if (cmbDestAddr.SelectedIndex != -1)
                {
                    if (myObject.DestinationAddress != (String)cmbDestAddr.Items[cmbDestAddr.SelectedIndex])
                    {
                        String item = (String)cmbDestAddr.Items[cmbDestAddr.SelectedIndex];

                        if (item == "")
                            item = "None";

                        myObject.DestinationAddress = item;
                    }
                }

                ValidateRuleData();
            }
        }

        /// <summary>
        /// Same steps as the source address handler, writing DestinationPort.
        /// </summary>
        private void cmbDestPort_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                if (cmbDestPort.SelectedIndex != -1)
                {
                    if (myObject.DestinationPort != (String)cmbDestPort.Items[cmbDestPort.SelectedIndex])
                    {
                        String item = (String)cmbDestPort.Items[cmbDestPort.SelectedIndex];

                        if (item == "")
                            item = "None";

                        myObject.DestinationPort = item;
                    }
                }

                ValidateRuleData();
            }
        }

        /// <summary>
        /// Stores the Name of the chosen PluginInfo; the following validation re-enables Apply once
        /// a real plugin name is selected.
        /// </summary>
        private void cmbPlugin_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                if (cmbPlugin.SelectedIndex != -1)
                {
                    // The name is compared before the "" to "None" mapping, so an empty plugin
                    // name is rewritten even when the rule already holds "None".
                    String item = ((PluginInfo)cmbPlugin.Items[cmbPlugin.SelectedIndex]).Name;
                    if (myObject.Plugin != item)
                    {
                        if (item == "")
                            item = "None";

                        myObject.Plugin = item;
                    }
                }

                ValidateRuleData();
            }
        }

        /// <summary>
        /// The description is committed on Leave rather than on every keystroke, so text typed just
        /// before Apply is only stored once focus leaves the box.
        /// </summary>
        private void txtDescription_Leave(Object sender, EventArgs e)
        {
            // The text is written only when it differs from the stored description, so leaving the
            // box without typing changes nothing.
            if (!myIsLoading)
            {
                if (myObject.Description != txtDescription.Text)
                    myObject.Description = txtDescription.Text;

                ValidateRuleData();
            }
        }

        private void TrackingRelated_CheckedChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                // Turning off related tracking also unchecks multishot. Its own handler then
                // clears the TrackMultishot bit, so multishot is never stored without
                // TrackRelated.
                TrackingMultishot.Enabled = TrackingRelated.Checked;
                if (!TrackingRelated.Checked)
                    TrackingMultishot.Checked = false;

                // XOR flips the bit, so it is applied only when the checkbox and the stored bit
                // differ. Example: Modifiers has TrackRelated set and the box is cleared, so XOR
                // removes just that bit.
                Boolean commit = false;
                if (TrackingRelated.Checked && (myObject.Modifiers & RuleModifiers.TrackRelated) == 0)
                    commit = true;
                if (!TrackingRelated.Checked && (myObject.Modifiers & RuleModifiers.TrackRelated) == RuleModifiers.TrackRelated)
                    commit = true;

                if (commit)
                    myObject.Modifiers = myObject.Modifiers ^ RuleModifiers.TrackRelated;
            }
        }

        /// <summary>
        /// Uses the same XOR rule as TrackingRelated_CheckedChanged. Example: Modifiers holding
        /// TrackRelated and TrackMultishot with the box cleared gives XOR, which leaves only
        /// TrackRelated.
        /// </summary>
        private void TrackingMultishot_CheckedChanged(Object sender, EventArgs e)
        {
            if (!myIsLoading)
            {
                Boolean commit = false;
                if (TrackingMultishot.Checked && (myObject.Modifiers & RuleModifiers.TrackMultishot) == 0)
                    commit = true;
                if (!TrackingMultishot.Checked && (myObject.Modifiers & RuleModifiers.TrackMultishot) == RuleModifiers.TrackMultishot)
                    commit = true;

                if (commit)
                    myObject.Modifiers = myObject.Modifiers ^ RuleModifiers.TrackMultishot;
            }
        }


        /// <summary>
        /// Rolls back through ResetView before telling listeners, so the server state is restored
        /// first.
        /// </summary>
        private void Cancel()
        {
            ResetView();
            OnActionCancel(new EventArgs());
        }

        /// <summary>
        /// keepLoading carries the rollback outcome out of the server call, so the reload below is
        /// skipped when the catch block has already reset the view.
        /// </summary>
        private void Rollback()
        {
            Boolean keepLoading = true;

            WrapServerCall(new TaskHandler(() =>
            {
                try
                {
                    if (myObject != null)
                        myObject.RollbackTransaction();
                }
                catch (MilaRoException e)
                {
                    if (e.Response.Header.ReturnCode != 9)
                        throw;

                    // On return code 9 the edit session is abandoned: the view is reset instead of
                    // reloading, so BeginTransaction is not called on a rule whose rollback was
                    // refused.
                    keepLoading = false;
                    ResetView();
                }
            }));

            // Reopen a transaction after a successful rollback so further edits are tracked, then
            // reload the controls from the rolled-back values.
            if (keepLoading && myObject != null)
            {
                myObject.BeginTransaction();
                LoadData();
            }
        }

        /// <summary>
        /// Two handlers are passed to WrapServerCall: the server work, and a second one that runs
        /// Cancel, which resets the view and raises ActionCancel.
        /// </summary>
        private void Apply()
        {
            WrapServerCall(
                    new TaskHandler(() =>
                    {
                        // A rule that is not yet attached to the server collection is added before
                        // commit, so Apply both creates new rules and updates existing ones.
                        if (!myObject.IsAttached)
                            Server.Rules.Add(myObject);

                        myObject.CommitTransaction();
                        // A new transaction is opened right after commit so the view keeps editing
                        // the same rule; Cancel, Rollback and LeaveView all expect one to be open.
                        myObject.BeginTransaction();
                    })
                , new TaskHandler(() => { Cancel(); })
            );

            // Raised after WrapServerCall returns, including when the second handler ran Cancel,
            // so listeners may see Apply right after a Cancel.
            OnActionApply(new EventArgs());
        }

        /// <summary>
        /// Listeners are called only when at least one is subscribed; the method is virtual so a
        /// subclass can add to or replace the raise.
        /// </summary>
        protected virtual void OnActionApply(EventArgs e)
        {
            if (ActionApply != null)
                ActionApply(this, e);
        }

        protected virtual void OnActionCancel(EventArgs e)
        {
            if (ActionCancel != null)
                ActionCancel(this, e);
        }

        /// <summary>
        /// Runs on every resize of the panel, including anchored resizes when the view itself is
        /// resized.
        /// </summary>
        private void Item_Resize(object sender, EventArgs e)
        {
            // Keeps the header 3 pixels narrower than the panel, matching the designer values 780
            // and 777.
            ItemHeader.Width = Item.Width - 3;
        }

        #endregion

        /// <summary>
        /// The component container is disposed only on explicit disposal; child controls are left
        /// to the base class.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
        }

        private TabControl Info;
        private TabPage ObjectTab;
        private TabPage DataTab;
        private TabPage ActionTab;
        private CheckBox TrackingMultishot;
        private CheckBox TrackingRelated;

        #region Window Designer

        /// <summary>
        /// Builds the tabs (properties, data and action) and wires every handler. RulePass is
        /// checked before its CheckedChanged handler is attached, so no handler runs against a null
        /// rule during construction. The object lists are sorted, which keeps the empty entry that
        /// LoadData adds first at index 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
            this.Info = new System.Windows.Forms.TabControl();
            this.ObjectTab = new System.Windows.Forms.TabPage();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.DataTab = new System.Windows.Forms.TabPage();
            this.Source = new System.Windows.Forms.GroupBox();
            this.cmbSourcePort = new System.Windows.Forms.ComboBox();
            this.cmbSourceAddr = new System.Windows.Forms.ComboBox();
            this.SourcePortLabel = new System.Windows.Forms.Label();
            this.SourceAddressLabel = new System.Windows.Forms.Label();
            this.Destination = new System.Windows.Forms.GroupBox();
            this.cmbDestPort = new System.Windows.Forms.ComboBox();
            this.cmbDestAddr = new System.Windows.Forms.ComboBox();
            this.DestinationPortLabel = new System.Windows.Forms.Label();
            this.DestinationAddressLabel = new System.Windows.Forms.Label();
            this.ActionTab = new System.Windows.Forms.TabPage();
            this.TrackingMultishot = new System.Windows.Forms.CheckBox();
            this.TrackingRelated = new System.Windows.Forms.CheckBox();
            this.RulePass = new System.Windows.Forms.RadioButton();
            this.cmbPlugin = new System.Windows.Forms.ComboBox();
            this.RuleBlock = new System.Windows.Forms.RadioButton();
            this.RulePlug = new System.Windows.Forms.RadioButton();
            this.ItemHeader = new System.Windows.Forms.Label();
            this.ActionBar = new SimpleActionBar();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.DataTab.SuspendLayout();
            this.Source.SuspendLayout();
            this.Destination.SuspendLayout();
            this.ActionTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.Info);
            this.Item.Controls.Add(this.ItemHeader);

            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Size = new System.Drawing.Size(780, 240);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            this.Item.Resize += new System.EventHandler(this.Item_Resize);
            // 
            // Info
            // 
            this.Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Info.Controls.Add(this.ObjectTab);
            this.Info.Controls.Add(this.DataTab);
            this.Info.Controls.Add(this.ActionTab);
            this.Info.Location = new System.Drawing.Point(10, 32);
            this.Info.Name = "Info";
            this.Info.SelectedIndex = 0;
            this.Info.Size = new System.Drawing.Size(757, 198);
            this.Info.TabIndex = 0;
            // 
            // ObjectTab
            // 
            this.ObjectTab.Controls.Add(this.txtDescription);
            this.ObjectTab.Controls.Add(this.DescriptionLabel);
            this.ObjectTab.Location = new System.Drawing.Point(4, 22);
            this.ObjectTab.Name = "ObjectTab";
            this.ObjectTab.Padding = new System.Windows.Forms.Padding(3);
            this.ObjectTab.Size = new System.Drawing.Size(749, 172);
            this.ObjectTab.TabIndex = 0;
            this.ObjectTab.Text = "Propriedades";
            this.ObjectTab.UseVisualStyleBackColor = true;
            //
            // txtDescription
            //
            this.txtDescription.Location = new System.Drawing.Point(68, 8);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(336, 20);
            this.txtDescription.TabIndex = 2;
            this.txtDescription.Leave += new System.EventHandler(this.txtDescription_Leave);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.DescriptionLabel.Location = new System.Drawing.Point(4, 8);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(64, 16);
            this.DescriptionLabel.TabIndex = 1;
            this.DescriptionLabel.Text = "Descrição:";
            this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DataTab
            // 
            this.DataTab.Controls.Add(this.Source);
            this.DataTab.Controls.Add(this.Destination);
            this.DataTab.Location = new System.Drawing.Point(4, 22);
            this.DataTab.Name = "DataTab";
            this.DataTab.Padding = new System.Windows.Forms.Padding(3);
            this.DataTab.Size = new System.Drawing.Size(749, 172);
            this.DataTab.TabIndex = 1;
            this.DataTab.Text = "Dados";
            this.DataTab.UseVisualStyleBackColor = true;
            // 
            // Source
            // 
            this.Source.BackColor = System.Drawing.Color.Transparent;
            this.Source.Controls.Add(this.cmbSourcePort);
            this.Source.Controls.Add(this.cmbSourceAddr);
            this.Source.Controls.Add(this.SourcePortLabel);
            this.Source.Controls.Add(this.SourceAddressLabel);
            this.Source.Location = new System.Drawing.Point(8, 8);
            this.Source.Name = "Source";
            this.Source.Size = new System.Drawing.Size(320, 70);
            this.Source.TabIndex = 3;
            this.Source.TabStop = false;
            this.Source.Text = "Origem";
            // 
            // cmbSourcePort
            // 
            this.cmbSourcePort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourcePort.FormattingEnabled = true;
            this.cmbSourcePort.Location = new System.Drawing.Point(136, 40);
            this.cmbSourcePort.Name = "cmbSourcePort";
            this.cmbSourcePort.Size = new System.Drawing.Size(176, 21);
            this.cmbSourcePort.Sorted = true;
            this.cmbSourcePort.TabIndex = 7;
            this.cmbSourcePort.SelectedIndexChanged += new System.EventHandler(this.cmbSourcePort_SelectedIndexChanged);
            // 
            // cmbSourceAddr
            // 
            this.cmbSourceAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceAddr.FormattingEnabled = true;
            this.cmbSourceAddr.Location = new System.Drawing.Point(136, 16);
            this.cmbSourceAddr.Name = "cmbSourceAddr";
            this.cmbSourceAddr.Size = new System.Drawing.Size(176, 21);
            this.cmbSourceAddr.Sorted = true;
            this.cmbSourceAddr.TabIndex = 5;
            this.cmbSourceAddr.SelectedIndexChanged += new System.EventHandler(this.cmbSourceAddr_SelectedIndexChanged);
            // 
            // SourcePortLabel
            // 
            this.SourcePortLabel.Location = new System.Drawing.Point(8, 40);
            this.SourcePortLabel.Name = "SourcePortLabel";
            this.SourcePortLabel.Size = new System.Drawing.Size(120, 20);
            this.SourcePortLabel.TabIndex = 6;
            this.SourcePortLabel.Text = "Porta de Origem";
            this.SourcePortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SourceAddressLabel
            // 
            this.SourceAddressLabel.Location = new System.Drawing.Point(8, 16);
            this.SourceAddressLabel.Name = "SourceAddressLabel";
            this.SourceAddressLabel.Size = new System.Drawing.Size(120, 20);
            this.SourceAddressLabel.TabIndex = 4;
            this.SourceAddressLabel.Text = "Endereço de Origem";
            this.SourceAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Destination
            // 
            this.Destination.BackColor = System.Drawing.Color.Transparent;
            this.Destination.Controls.Add(this.cmbDestPort);
            this.Destination.Controls.Add(this.cmbDestAddr);
            this.Destination.Controls.Add(this.DestinationPortLabel);
            this.Destination.Controls.Add(this.DestinationAddressLabel);
            this.Destination.Location = new System.Drawing.Point(8, 88);
            this.Destination.Name = "Destination";
            this.Destination.Size = new System.Drawing.Size(320, 70);
            this.Destination.TabIndex = 8;
            this.Destination.TabStop = false;
            this.Destination.Text = "Destino";
            // 
            // cmbDestPort
            // 
            this.cmbDestPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDestPort.FormattingEnabled = true;
            this.cmbDestPort.Location = new System.Drawing.Point(136, 40);
            this.cmbDestPort.Name = "cmbDestPort";
            this.cmbDestPort.Size = new System.Drawing.Size(176, 21);
            this.cmbDestPort.Sorted = true;
            this.cmbDestPort.TabIndex = 12;
            this.cmbDestPort.SelectedIndexChanged += new System.EventHandler(this.cmbDestPort_SelectedIndexChanged);
            // 
            // cmbDestAddr
            // 
            this.cmbDestAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDestAddr.FormattingEnabled = true;
            this.cmbDestAddr.Location = new System.Drawing.Point(136, 16);
            this.cmbDestAddr.Name = "cmbDestAddr";
            this.cmbDestAddr.Size = new System.Drawing.Size(176, 21);
            this.cmbDestAddr.Sorted = true;
            this.cmbDestAddr.TabIndex = 10;
            this.cmbDestAddr.SelectedIndexChanged += new System.EventHandler(this.cmbDestAddr_SelectedIndexChanged);
            // 
            // DestinationPortLabel
            // 
            this.DestinationPortLabel.Location = new System.Drawing.Point(8, 40);
            this.DestinationPortLabel.Name = "DestinationPortLabel";
            this.DestinationPortLabel.Size = new System.Drawing.Size(120, 20);
            this.DestinationPortLabel.TabIndex = 11;
            this.DestinationPortLabel.Text = "Porta de Destino";
            this.DestinationPortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DestinationAddressLabel
            // 
            this.DestinationAddressLabel.Location = new System.Drawing.Point(8, 16);
            this.DestinationAddressLabel.Name = "DestinationAddressLabel";
            this.DestinationAddressLabel.Size = new System.Drawing.Size(120, 20);
            this.DestinationAddressLabel.TabIndex = 9;
            this.DestinationAddressLabel.Text = "Endereço de Destino";
            this.DestinationAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ActionTab
            // 
            this.ActionTab.Controls.Add(this.TrackingMultishot);
            this.ActionTab.Controls.Add(this.TrackingRelated);
            this.ActionTab.Controls.Add(this.RulePass);
            this.ActionTab.Controls.Add(this.cmbPlugin);
            this.ActionTab.Controls.Add(this.RuleBlock);
            this.ActionTab.Controls.Add(this.RulePlug);
            this.ActionTab.Location = new System.Drawing.Point(4, 22);
            this.ActionTab.Name = "ActionTab";
            this.ActionTab.Padding = new System.Windows.Forms.Padding(3);
            this.ActionTab.Size = new System.Drawing.Size(749, 172);
            this.ActionTab.TabIndex = 2;
            this.ActionTab.Text = "Ação";
            this.ActionTab.UseVisualStyleBackColor = true;
            // 
            // TrackingMultishot
            // 
            this.TrackingMultishot.AutoSize = true;
            this.TrackingMultishot.Location = new System.Drawing.Point(32, 132);
            this.TrackingMultishot.Name = "TrackingMultishot";
            this.TrackingMultishot.Size = new System.Drawing.Size(116, 17);
            this.TrackingMultishot.TabIndex = 18;
            this.TrackingMultishot.Text = "Múltiplas conexões";
            this.TrackingMultishot.UseVisualStyleBackColor = true;
            this.TrackingMultishot.CheckedChanged += new System.EventHandler(this.TrackingMultishot_CheckedChanged);
            // 
            // TrackingRelated
            // 
            this.TrackingRelated.AutoSize = true;
            this.TrackingRelated.Location = new System.Drawing.Point(16, 112);
            this.TrackingRelated.Name = "TrackingRelated";
            this.TrackingRelated.Size = new System.Drawing.Size(174, 17);
            this.TrackingRelated.TabIndex = 17;
            this.TrackingRelated.Text = "Permitir conexões relacionadas";
            this.TrackingRelated.UseVisualStyleBackColor = true;
            this.TrackingRelated.CheckedChanged += new System.EventHandler(this.TrackingRelated_CheckedChanged);
            // 
            // RulePass
            // 
            this.RulePass.AutoSize = true;
            this.RulePass.Checked = true;
            this.RulePass.Location = new System.Drawing.Point(16, 16);
            this.RulePass.Name = "RulePass";
            this.RulePass.Size = new System.Drawing.Size(105, 17);
            this.RulePass.TabIndex = 13;
            this.RulePass.TabStop = true;
            this.RulePass.Text = "Permitir conexão";
            this.RulePass.UseVisualStyleBackColor = true;
            this.RulePass.CheckedChanged += new System.EventHandler(this.RulePass_CheckedChanged);
            // 
            // cmbPlugin
            // 
            this.cmbPlugin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlugin.Enabled = false;
            this.cmbPlugin.FormattingEnabled = true;
            this.cmbPlugin.Location = new System.Drawing.Point(32, 84);
            this.cmbPlugin.Name = "cmbPlugin";
            this.cmbPlugin.Size = new System.Drawing.Size(160, 21);
            this.cmbPlugin.Sorted = true;
            this.cmbPlugin.TabIndex = 16;
            this.cmbPlugin.SelectedIndexChanged += new System.EventHandler(this.cmbPlugin_SelectedIndexChanged);
            // 
            // RuleBlock
            // 
            this.RuleBlock.AutoSize = true;
            this.RuleBlock.Location = new System.Drawing.Point(16, 40);
            this.RuleBlock.Name = "RuleBlock";
            this.RuleBlock.Size = new System.Drawing.Size(111, 17);
            this.RuleBlock.TabIndex = 14;
            this.RuleBlock.Text = "Bloquear conexão";
            this.RuleBlock.UseVisualStyleBackColor = true;
            this.RuleBlock.CheckedChanged += new System.EventHandler(this.RuleBlock_CheckedChanged);
            // 
            // RulePlug
            // 
            this.RulePlug.AutoSize = true;
            this.RulePlug.Location = new System.Drawing.Point(16, 64);
            this.RulePlug.Name = "RulePlug";
            this.RulePlug.Size = new System.Drawing.Size(115, 17);
            this.RulePlug.TabIndex = 15;
            this.RulePlug.Text = "Associar ao Plugin:";
            this.RulePlug.UseVisualStyleBackColor = true;
            this.RulePlug.CheckedChanged += new System.EventHandler(this.RulePlug_CheckedChanged);
            // 
            // ItemHeader
            // 
            this.ItemHeader.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ItemHeader.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ItemHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ItemHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ItemHeader.Location = new System.Drawing.Point(1, 1);
            this.ItemHeader.Name = "ItemHeader";
            this.ItemHeader.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ItemHeader.Size = new System.Drawing.Size(777, 23);
            this.ItemHeader.TabIndex = 1;
            this.ItemHeader.Text = "Edição de Regra";
            this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;

            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 254);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(780, 36);
            this.ActionBar.TabIndex = 1;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // RuleItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Controls.Add(this.Item);
            this.Name = "RuleItemView";
            this.Size = new System.Drawing.Size(800, 300);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.DataTab.ResumeLayout(false);
            this.Source.ResumeLayout(false);
            this.Destination.ResumeLayout(false);
            this.ActionTab.ResumeLayout(false);
            this.ActionTab.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
