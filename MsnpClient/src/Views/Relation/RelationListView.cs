using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.Rules;

using MilaRo;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Relation {
    /// <summary>
    /// Lists the relations of one user, profile or sector (the first view parameter): contact,
    /// action, direction, enabled and restrictions. The rows are read again on every tick.
    /// </summary>
    public class RelationListView : ListViewBase {
        private System.ComponentModel.IContainer components;
        private RelationListActions ActionBar;
        private IRelationContainer myContainer;

        public RelationListView()
            : base() {
            ActionBar = new RelationListActions();
            string[] columns = { "Contato", "Ação", "Direção", "Habilitada", "Restrições" };
            foreach (string column in columns) {
                ItemList.Columns.Add(column, 120);
            }
            ItemList.Name = "RelationList";
            ItemList.SelectedIndexChanged += new EventHandler(ItemList_SelectedIndexChanged);
            ActionBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ActionBar.Location = new System.Drawing.Point(10, 300);
            ActionBar.Size = new System.Drawing.Size(780, 36);
            ActionBar.UsePageBackground = true;
            ActionBar.Action += new EventHandler<ActionEventArgs>(ActionBar_Action);
            Controls.Add(ActionBar);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The relation of the one selected row, or null.
        /// </summary>
        public MsnpRelation SelectedRelation {
            get {
                if (ItemList.SelectedItems.Count == 1) {
                    return ItemList.SelectedItems[0].Tag as MsnpRelation;
                }
                return null;
            }
        }

        public override void EnterView(object[] parameters) {
            if (parameters != null && parameters.Length > 0 && parameters[0] is IRelationContainer) {
                myContainer = (IRelationContainer)parameters[0];
            }
            base.EnterView(parameters);
            RefreshView();
            EnableOrDisableActions();
        }

        /// <summary>
        /// Adds or updates a row per relation and drops the rows of relations that are gone.
        /// </summary>
        public override void RefreshView() {
            if (myContainer == null) {
                return;
            }
            List<string> names = new List<string>();
            WrapServerCall(delegate() {
                foreach (MsnpRelation relation in myContainer.Relations) {
                    names.Add(relation.Name);
                    AddToList(relation, false, ItemList.Columns.Count);
                }
            });
            for (int i = ItemList.Items.Count - 1; i >= 0; i--) {
                if (!names.Contains(ItemList.Items[i].Name)) {
                    ItemList.Items.RemoveAt(i);
                }
            }
        }

        protected override void ApplyData(MilaRoObjectBase instance, CustomListViewItem item) {
            MsnpRelation relation = (MsnpRelation)instance;
            List<string> restrictions = new List<string>();
            for (int i = 0; i < relation.Count; i++) {
                restrictions.Add(relation[i].Name);
            }
            item.Tag = relation;
            item.Text = relation.ContactName;
            item.SubItems[1].Text = LocalizationProvider.GetToken(relation.Action.ToString());
            item.SubItems[2].Text = LocalizationProvider.GetToken(relation.Direction.ToString());
            item.SubItems[3].Text = LocalizationProvider.GetToken(relation.Disabled ? "No" : "Yes");
            item.SubItems[4].Text = string.Join(", ", restrictions.ToArray());
        }

        /// <summary>
        /// Asks first (No is the default), then takes the relation out of its owner.
        /// </summary>
        private void Remove() {
            MsnpRelation relation = SelectedRelation;
            if (relation == null) {
                return;
            }
            DialogResult result = MessageBox.Show(
                LocalizationProvider.GetToken("RelationRemovePrompt"),
                "Norlalor",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Yes) {
                OnActionRemove(new EventArgs());
                WrapServerCall(delegate() {
                    myContainer.Relations.Remove(relation.Name);
                });
                RefreshView();
            }
        }

        private void ActionBar_Action(object sender, ActionEventArgs e) {
            switch (e.ActionName) {
                case "Add":
                    OnActionAdd(new EventArgs());
                    break;
                case "Remove":
                    Remove();
                    break;
                case "Back":
                    ParentContainer.Back();
                    break;
            }
        }

        private void ItemList_SelectedIndexChanged(object sender, EventArgs e) {
            OnSelectionChanged(new EventArgs());
        }

        /// <summary>
        /// Relations keep no order the list could change, so the move actions stay off.
        /// </summary>
        protected override void EnableOrDisableActions() {
            ActionBar.EnableAction("Add");
            ActionBar.EnableAction("Back");
            if (SelectedRelation != null) {
                ActionBar.EnableAction("Remove");
            }
            else {
                ActionBar.DisableAction("Remove");
            }
            ActionBar.DisableAction("MoveFirst");
            ActionBar.DisableAction("MoveUp");
            ActionBar.DisableAction("MoveDown");
            ActionBar.DisableAction("MoveLast");
        }
    }
}
