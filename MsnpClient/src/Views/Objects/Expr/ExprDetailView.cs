/*
 * Detail view for an expression object: the form controls describe one expression entry, which Add
 * turns into an MsnpExprData and appends both to the object and to ItemList. The Reference tab
 * links other expressions by name. The inherited myIsLoading flag keeps handlers such as
 * RefList_ItemCheck from editing the object while the view fills itself. ValidateEntryData drives
 * the Apply and Rollback actions, and ValidateData drives the Add and Remove buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MilaRo.Plugins.Msnp;

using WindowsClient.Presentation;

namespace MsnpClient.Views.Objects.Expr
{
    public partial class ExprDetailView : ObjectDetailView
    {
        public ExprDetailView()
        {
            this.InitializeComponent();
        }

        public override void Initialize()
        {
            base.Initialize();

            // The designer's two items are replaced with four localized ones. AddData casts
            // SelectedIndex straight to ExprType, so the order of these items must match the
            // ExprType values.
            this.cboType.Items.Clear();
            this.cboType.Items.Add(LocalizationProvider.GetToken("GlobExpression"));
            this.cboType.Items.Add(LocalizationProvider.GetToken("LiteralExpression"));
            this.cboType.Items.Add(LocalizationProvider.GetToken("SimpleRegExp"));
            this.cboType.Items.Add(LocalizationProvider.GetToken("ExtendedRegExp"));
        }

        protected override void Server_ObjectChanged(object sender, ObjectEventArgs e)
        {
            // Server events can come from another thread, so the call is re-raised on the UI
            // thread through Invoke and the background call stops here.
            if (this.InvokeRequired)
            {
                this.Invoke(this.myChangedEventHandler, new object[] { sender, e });
                return;
            }
            // The view reloads only when the changed instance is the one shown and the message's
            // From header equals its Event-From header info.
            if (e.Instance == this.myObject && e.Message.Header.From == e.Message.Header.GetHeaderInfo("Event-From"))
            {
                this.LoadData();
            }
            base.Server_ObjectChanged(sender, e);
        }
        protected override void SetControlEnabled(bool enabled)
        {
            base.SetControlEnabled(enabled);
            this.cboType.Enabled = enabled;
            this.txtContent.Enabled = enabled;
            this.FileName.Enabled = enabled;
            this.CaseSensitive.Enabled = enabled;
            this.Body.Enabled = enabled;
            this.Invert.Enabled = enabled;
            this.NewLine.Enabled = enabled;
        }

        protected override bool ValidateEntryData()
        {
            bool isValid = base.ValidateEntryData();
            if (isValid)
            {
                // Apply needs both valid base data and something to save, either an unapplied edit
                // in this view or pending changes on the object.
                if (this.hasChanges == true || (this.myObject != null && this.myObject.HasPendingChanges == true))
                {
                    this.ActionBar.EnableAction("Apply");
                }
                else
                {
                    this.ActionBar.DisableAction("Apply");
                }
            }
            else
            {
                this.ActionBar.DisableAction("Apply");
            }
            // Rollback needs an attached object and some change to undo, even when the data is
            // invalid.
            if (this.myObject != null && this.myObject.IsAttached)
            {
                if (this.hasChanges == true || (this.myObject != null && this.myObject.HasPendingChanges == true))
                {
                    this.ActionBar.EnableAction("Rollback");
                }
                else
                {
                    this.ActionBar.DisableAction("Rollback");
                }
            }
            else
            {
                this.ActionBar.DisableAction("Rollback");
            }
            return isValid;
        }
        public override void ResetView()
        {
            base.ResetView();

            // The flag keeps RefList_ItemCheck from treating the resets below as user edits.
            this.myIsLoading = true;

            this.cboType.SelectedIndex = (int)ExprType.Glob;
            this.txtContent.Text = "";
            this.FileName.Checked = false;
            this.CaseSensitive.Checked = false;
            this.Body.Checked = true;
            this.Invert.Checked = false;
            this.NewLine.Checked = false;

            this.myIsLoading = false;
            
            this.cboType.SelectedIndex = (int)ExprType.Glob;
        }
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override bool IncludeRefInList(MsnpRelationObject instance)
        {
            // An expression may not list itself, and only other expressions can be referenced.
            bool isSelf = (this.myObject != null && instance.Name == this.myObject.Name);
            bool isExpr = instance is MsnpExpr;
            return (!isSelf && isExpr);
        }
        private bool ValidateData()
        {
            bool result = true;
            if (result)
            {
                // An empty content box or no selected type blocks Add.
                if (this.txtContent.Text == "")
                {
                    result = false;
                }
                if (this.cboType.SelectedIndex == -1)
                {
                    result = false;
                }
            }
            if (result == false)
            {
                this.Add.Enabled = false;
            }
            else
            {
                this.Add.Enabled = true;
            }
            // Remove is usable only while an entry is selected, because RemoveData indexes by
            // SelectedIndex.
            if (this.ItemList.SelectedIndex != -1)
            {
                this.Remove.Enabled = true;
            }
            else
            {
                this.Remove.Enabled = false;
            }
            return result;
        }
        private void Add_Click(object sender, EventArgs e)
        {
            this.AddData();
        }

        protected void AddData()
        {
            MsnpExprData item = new MsnpExprData();
            item.Type = (ExprType)this.cboType.SelectedIndex;
            item.Literal = this.txtContent.Text;
            item.FileName = this.FileName.Checked;
            // The checkbox asks for case sensitivity while the data stores the opposite. For
            // example, a checked box gives IgnoreCase = false.
            item.IgnoreCase = !this.CaseSensitive.Checked;
            item.Body = this.Body.Checked;
            item.Inverse = this.Invert.Checked;
            item.NewLine = this.NewLine.Checked;
            ((MsnpExpr)this.myObject).Add(item);
            this.ItemList.Items.Add(new EntryInfo(item));

            // The inputs return to the same defaults ResetView uses. Clearing txtContent raises
            // TextChanged, so ValidateData disables Add again until new content is typed.
            this.cboType.SelectedIndex = (int)ExprType.Glob;
            this.txtContent.Text = "";
            this.FileName.Checked = false;
            this.CaseSensitive.Checked = false;
            this.Body.Checked = true;
            this.Invert.Checked = false;
            this.NewLine.Checked = false;

            // Marking the change lets ValidateEntryData enable Apply and Rollback.
            this.hasChanges = true;
            this.ValidateEntryData();
        }

        private void Remove_Click(object sender, EventArgs e)
        {
            this.RemoveData();
        }
        private void RemoveData()
        {
            // ItemList can hold EntryInfo wrappers, plain strings or raw MsnpExprData, and each
            // kind goes to the matching Remove overload. This path needs a selected entry.
            if (this.ItemList.Items[this.ItemList.SelectedIndex] is EntryInfo)
            {
                ((MsnpExpr)this.myObject).Remove((MsnpExprData)((EntryInfo)this.ItemList.Items[this.ItemList.SelectedIndex]).Value);
            }
            else if (this.ItemList.Items[this.ItemList.SelectedIndex] is string)
            {
                ((MsnpExpr)this.myObject).Remove((string)this.ItemList.Items[this.ItemList.SelectedIndex]);
            }
            else if (this.ItemList.Items[this.ItemList.SelectedIndex] is MsnpExprData)
            {
                ((MsnpExpr)this.myObject).Remove((MsnpExprData)this.ItemList.Items[this.ItemList.SelectedIndex]);
            }
            // The list entry is removed after the object is updated, while SelectedIndex still
            // points at it.
            this.ItemList.Items.RemoveAt(this.ItemList.SelectedIndex);
            this.hasChanges = true;
            this.ValidateEntryData();
            this.ValidateData();
        }
        private void cboType_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            this.ValidateData();
        }

        private void txtContent_TextChanged(object sender, EventArgs e)
        {
            this.ValidateData();
        }

        private void RefList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so e.NewValue gives the state being
            // set. During loading, LoadData's SetItemChecked calls must not add the references to
            // the object a second time.
            if (this.myIsLoading == false)
            {
                this.hasChanges = true;
                if (e.NewValue == CheckState.Checked)
                {
                    ((MsnpExpr)this.myObject).Add(Plugin.Objects[this.RefList.Items[e.Index] as string] as MsnpExpr);
                }
                else
                {
                    ((MsnpExpr)this.myObject).Remove(Plugin.Objects[this.RefList.Items[e.Index] as string] as MsnpExpr);
                }
                this.ValidateEntryData();
            }
        }

        private void Info_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab index points the help at its own anchor: 1 goes to the types section, 2 to
            // references, and any other tab to the general page.
            switch (this.Info.SelectedIndex)
            {
                case 1:
                    this.ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_expressoes.html#tipos");
                    break;
                case 2:
                    this.ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_expressoes.html#referencias");
                    break;
                default:
                    this.ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_expressoes.html");
                    break;
            }
        }
    }
}
