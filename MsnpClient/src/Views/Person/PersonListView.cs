/*
 * Base list view for people: it keeps ItemList in step with server object events, fills rows from
 * MsnpPerson data and drives the action bar. Subclasses narrow the rows through IncludeInList,
 * reshape columns in their constructors, and override ApplyData where sub-item positions change.
 * Server events may arrive off the UI thread, so each handler re-invokes itself on the control's
 * thread before touching the list. ActionBar_Action dispatches bar actions by name, and
 * EnableOrDisableActions recomputes which actions are available from the current selection.
 */
namespace MsnpClient.Views.Person
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using MilaRo;
    using MilaRo.Plugins.Msnp;
    using WindowsClient.Presentation;
    using WindowsClient.Presentation.Controls;
    using WindowsClient.Presentation.Views;

    public partial class PersonListView : MsnpClient.Views.ListViewBase
    {
        #region Custom Members

        /// <summary>
        /// These are protected so subclasses can remove them from ItemList.Columns. The designer
        /// adds them in the order Name, Handle, Profile, Description, Friendly, which fixes the
        /// sub-item indices used in ApplyData.
        /// </summary>
        protected ColumnHeader NameColumn;
        protected ColumnHeader HandleColumn;
        protected ColumnHeader ProfileColumn;
        protected ColumnHeader DescriptionColumn;

        private ColumnHeader FriendlyColumn;

        #region PersonListActions...

        private PersonListActions ActionBar;

        #endregion

        #endregion

        #region Custom Events...

        /// <summary>
        /// When called off the UI thread, this re-dispatches through myCreatedEventHandler with
        /// Invoke and returns, so only the marshalled call touches the list. New people are added
        /// highlighted, and AddToList still applies the subclass filter.
        /// </summary>
        protected override void Server_ObjectCreated(object sender, ObjectEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(myCreatedEventHandler, new object[] { sender, e });
                return;
            }
            
            if (e.Instance is MsnpPerson)
                AddToList((MsnpPerson)e.Instance, true);
        }

        /// <summary>
        /// Removal goes by the object's name, which ApplyData also stores as the row's Name.
        /// </summary>
        protected override void Server_ObjectCollected(object sender, ObjectEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(myCollectedEventHandler, new object[] { sender, e });
                return;
            }

            if (e.Instance is MsnpPerson)
                RemoveFromList(e.Instance.Name, true);
        }

        /// <summary>
        /// Looks up the row by name with a case-sensitive find and refreshes only the first match;
        /// a person without a row is ignored here, not added.
        /// </summary>
        protected override void Server_ObjectChanged(object sender, ObjectEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(myChangedEventHandler, new object[] { sender, e });
                return;
            }

            if (e.Instance is MsnpPerson)
            {
                ListViewItem[] Items = ItemList.CaseSensitiveFind((e.Instance).Name, false);
                if (Items.Length > 0)
                    ApplyData((MsnpPerson)e.Instance, (CustomListViewItem)Items[0]);
            }
        }

        /// <summary>
        /// tmrUpdate is held off while the two lookups and the update run, and is turned back on
        /// afterwards.
        /// </summary>
        protected override void Server_ObjectRenamed(object sender, ObjectRenameEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(myRenamedEventHandler, new object[] { sender, e });
                return;
            }

            tmrUpdate.Enabled = false;

            ListViewItem[] oldItems = ItemList.CaseSensitiveFind(e.OldName, false);
            ListViewItem[] newItems = ItemList.CaseSensitiveFind(e.NewName, false);
            // If a row already exists under the new name, the old row is dropped so one person
            // does not get two rows; otherwise the old row is refreshed, and ApplyData sets its
            // Name to the new name. A rename with no old row does nothing.
            if (oldItems.Length > 0)
            {
                if ((newItems != null) && (newItems.Length > 0))
                    RemoveFromList(e.OldName, false);
                else
                    ApplyData(e.Instance, (CustomListViewItem)oldItems[0]);
            }

            tmrUpdate.Enabled = true;
        }

        public override void RefreshView()
        {
            base.RefreshView();

            // Starts as an empty array, so if the delegate never assigns People, or PersonObjects
            // is null or empty, the loop is skipped.
            MsnpPerson[] People = new MsnpPerson[0];
            WrapServerCall(delegate { People = Plugin.Objects.PersonObjects; });
            // A refresh adds rows without highlighting, unlike ObjectCreated.
            if ((People != null) && (People.Length > 0))
                foreach (MsnpPerson item in People)
                    AddToList(item, false);
        }

        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);

            // Recomputes the action states once the base class has entered the view.
            EnableOrDisableActions();
        }

        #endregion

        #region Code Behind

        public PersonListView()
        {
            InitializeComponent();

            // The columns and the list get their names here, after InitializeComponent has created
            // them.
            NameColumn.Name = "NameColumn";
            HandleColumn.Name = "HandleColumn";
            ProfileColumn.Name = "ProfileColumn";
            DescriptionColumn.Name = "DescriptionColumn";

            ItemList.Name = "PersonList";
        }

        #region Items...

        /// <summary>
        /// Skips people the subclass filter rejects, then passes the current column count, which
        /// reflects any columns the subclass constructor removed or added.
        /// </summary>
        private void AddToList(MsnpPerson item, bool highlightIfNew)
        {
            // Verifica se deve incluir na lista
            if (!IncludeInList(item))
                return;

            AddToList(item, highlightIfNew, ItemList.Columns.Count);
        }

        /// <summary>
        /// Filter state is set before the version check, so rows switch between Filtered and
        /// Synchronized even when their data is unchanged; a non-empty filter marks every row
        /// written here as Filtered. Sub-items follow the designer order: 1 Handle, 2 Supers joined
        /// by ", ", 3 Description, 4 Friendly.
        /// </summary>
        protected override void ApplyData(MilaRoObjectBase instance, CustomListViewItem item)
        {
            if ((ParentContainer.GetFilter() != null) && (ParentContainer.GetFilter() != ""))
                item.State = ItemStates.Filtered;
            else if (item.State == ItemStates.Filtered)
                item.State = ItemStates.Synchronized;

            // Stops and leaves the cells as they are when CheckVersionNumber rejects the instance;
            // an instance that is not an MsnpPerson also leaves them unchanged.
            if (!item.CheckVersionNumber(instance))
                return;

            MsnpPerson Item = instance as MsnpPerson;
            if (Item == null) return;

            item.Text = Item.Name;
            item.SubItems[1].Text = Item.Handle;
            item.SubItems[2].Text = string.Join(", ", Item.Supers);
            item.ToolTipText = LocalizationProvider.GetToken("Profiles") + "\n" + string.Join("\n", Item.Supers);
            item.SubItems[3].Text = Item.Description;
            item.SubItems[4].Text = Item.Friendly;
            // The row's Name is the person's name, which the name-based find and remove calls
            // above rely on.
            item.Name = Item.Name;
        }

        /// <summary>
        /// By default every person is accepted; the Contact, Profile and User views override this
        /// to match a single PersonType.
        /// </summary>
        protected virtual bool IncludeInList(MsnpPerson item) { return true; }

        #endregion

        #region Action Bar Actions...

        protected virtual void Add()
        {  
            // Action
            OnActionAdd(new EventArgs());
        }

        /// <summary>
        /// Edit only raises the selection-changed event; any editing is left to its listeners.
        /// </summary>
        protected virtual void Edit()
        {   
            OnSelectionChanged(new EventArgs());
        }

        /// <summary>
        /// Removes the selected people after a Yes/No prompt whose default button is No.
        /// </summary>
        protected virtual void Remove()
        {
            DialogResult answer;
            TaskHandler removeHandler = null;

            // tmrUpdate stays off for the whole method and is re-enabled on both the early return
            // and the normal end.
            tmrUpdate.Enabled = false;

            answer = DialogResult.No;
            // With no selection there is nothing to confirm; one item uses the single-item prompt,
            // and several use the plural prompt.
            if (ItemList.SelectedItems.Count == 0)
            {
                tmrUpdate.Enabled = true;
                return;
            }
            else if (ItemList.SelectedItems.Count == 1)
                answer = MessageBox.Show(string.Format(GetRemovePrompt(), ""), "Norlalor", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            else
                answer = MessageBox.Show(string.Format(GetRemoveManyPrompt(), ""), "Norlalor", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            // Action
            if (answer == DialogResult.Yes)
            {
                OnActionRemove(new EventArgs());

                if (removeHandler == null)
                    removeHandler = delegate
                                        {
                                            // Walks the selection from the end, skips rows in the
                                            // Inconsistent state, and uses each remaining row's
                                            // Name to look up and remove the server object.
                                            for (int i = ItemList.SelectedItems.Count - 1; i >= 0; i--)
                                                if (((CustomListViewItem)ItemList.SelectedItems[i]).State != ItemStates.Inconsistent)
                                                {
                                                    string item = ItemList.SelectedItems[i].Name;
                                                    Plugin.Objects.Remove(Plugin.Objects[item]);
                                                }
                                        };
                // The server calls run inside WrapServerCall, and the selection is cleared
                // afterwards.
                WrapServerCall(removeHandler);
                ItemList.SelectedItems.Clear();
            }

            tmrUpdate.Enabled = true;
        }

        /// <summary>
        /// These are virtual so subclasses can supply their own prompt tokens.
        /// </summary>
        protected virtual string GetRemovePrompt() { return LocalizationProvider.GetToken("PersonRemovePrompt"); }

        protected virtual string GetRemoveManyPrompt() { return LocalizationProvider.GetToken("PersonRemoveManyPrompt"); }

        /// <summary>
        /// Clone is raised only for exactly one selected row that is not Inconsistent, which is the
        /// same condition that enables the Clone action.
        /// </summary>
        protected virtual void Clone()
        {
            // Action
            if ((ItemList.SelectedItems.Count == 1) &&
                (((CustomListViewItem)ItemList.SelectedItems[0]).State != ItemStates.Inconsistent))
                OnActionClone(new EventArgs());
        }

        #endregion

        #region Action Delegates...

        /// <summary>
        /// Disables the export action before exporting; EnableOrDisableActions turns it back on
        /// whenever the list has rows. The title comes from the text of a control three parents up
        /// (second child, then its first child), so it depends on the hosting layout.
        /// </summary>
        protected override void ExportToExcel()
        {
            ActionBar.DisableAction("ExportToExcel");
            myExcel.Title = this.Parent.Parent.Parent.Controls[1].Controls[0].Text;
            myExcel.ShowHeader = true;
            base.ExportToExcel();
        }

        /// <summary>
        /// Unknown action names fall through without effect.
        /// </summary>
        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "Add":
                    Add();
                    break;

                case "Edit":
                    Edit();
                    break;

                case "Clone":
                    Clone();
                    break;

                case "Remove":
                    Remove();
                    break;

                case "ExportToExcel":
                    ExportToExcel();
                    break;

            }

        }

        private void ItemList_DoubleClick(object sender, System.EventArgs e)
        {
            // Opens edit only when exactly one row is selected.
            if (ItemList.SelectedItems.Count == 1)
                Edit();
        }
        
        #endregion

        #region Implicit Events...

        private void ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectionChanged(new EventArgs());
        }

        #endregion

        /// <summary>
        /// With one consistent row selected, all four actions are on; with several rows, only Add
        /// and Remove; with none, or one Inconsistent row, only Add. Export is on only while the
        /// list has rows.
        /// </summary>
        protected override void EnableOrDisableActions()
        {
            if (ItemList.Items.Count > 0)
                ActionBar.EnableAction("ExportToExcel");
            else
                ActionBar.DisableAction("ExportToExcel");

            if ((ItemList.SelectedItems.Count == 1) &&
                (((CustomListViewItem)ItemList.SelectedItems[0]).State != ItemStates.Inconsistent))
            {
                ActionBar.EnableAction("Add");
                ActionBar.EnableAction("Edit");
                ActionBar.EnableAction("Clone");
                ActionBar.EnableAction("Remove");
            }
            else if (ItemList.SelectedItems.Count > 1)
            {
                ActionBar.EnableAction("Add");
                ActionBar.DisableAction("Edit");
                ActionBar.DisableAction("Clone");
                ActionBar.EnableAction("Remove");
            }
            else
            {
                ActionBar.EnableAction("Add");
                ActionBar.DisableAction("Edit");
                ActionBar.DisableAction("Clone");
                ActionBar.DisableAction("Remove");
            }
        }
        private void ItemList_Click(object sender, EventArgs e)
        {
            // A click with one selected row raises selection changed again, even when the
            // selection itself did not change.
            if (ItemList.SelectedItems.Count == 1)
                OnSelectionChanged(new EventArgs());
        }

        #endregion
    }
}
