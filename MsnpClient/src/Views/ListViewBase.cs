using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation;
using WindowsClient.Report;

using MilaRo;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views
{
    public partial class ListViewBase : ViewBase
    {
        public event EventHandler ActionAdd;

        public event EventHandler SelectionChanged;

        public event EventHandler ActionClone;

        public event EventHandler ActionRemove;

        protected System.EventHandler<ObjectEventArgs> myCreatedEventHandler;
        protected System.EventHandler<ObjectEventArgs> myCollectedEventHandler;
        protected System.EventHandler<ObjectEventArgs> myChangedEventHandler;
        protected System.EventHandler<ObjectRenameEventArgs> myRenamedEventHandler;

        protected ExcelProvider myExcel;

        public ListViewBase() : base()
        {
            InitializeComponent();
            myCreatedEventHandler = new EventHandler<ObjectEventArgs>(Server_ObjectCreated);
            myCollectedEventHandler = new EventHandler<ObjectEventArgs>(Server_ObjectCollected);
            myChangedEventHandler = new EventHandler<ObjectEventArgs>(Server_ObjectChanged);
            myRenamedEventHandler = new EventHandler<ObjectRenameEventArgs>(Server_ObjectRenamed);
            Item.UsePageBackground = true;
            myExcel = new ExcelProvider();
        }

        protected virtual void EnableOrDisableActions()
        {
        }

        protected MsnpPlugin Plugin
        {
            get
            {
                // Throws rather than returning null when the msnp plugin has no MsnpPlugin
                // interface.
                MsnpPlugin msnp = ((Plugin)Server.Plugins["msnp"]).Interface as MsnpPlugin;
                if (msnp == null)
                {
                    throw new InvalidOperationException(LocalizationProvider.GetToken("PluginNotLoadedException"));
                }
                return msnp;
            }
        }

        /// <summary>
        /// Adds a bare row named name unless a row with that exact name already exists.
        /// </summary>
        public void LocalApply(string name)
        {
            if (ItemList.CaseSensitiveFind(name, false) == null)
            {
                CustomListViewItem item = new CustomListViewItem(name);
                item.Name = name;
                ItemList.Items.Add(item);
            }
        }

        #region Callbacks
        protected virtual void Server_ObjectCreated(object sender, ObjectEventArgs e)
        {
        }

        protected virtual void Server_ObjectCollected(object sender, ObjectEventArgs e)
        {
        }

        protected virtual void Server_ObjectChanged(object sender, ObjectEventArgs e)
        {
        }

        protected virtual void Server_ObjectRenamed(object sender, ObjectRenameEventArgs e)
        {
        }

        /// <summary>
        /// Each raise is followed by EnableOrDisableActions, so subclasses can refresh their
        /// buttons after listeners have run.
        /// </summary>
        protected virtual void OnActionAdd(EventArgs e)
        {
            if (ActionAdd != null)
                ActionAdd(this, e);
            this.EnableOrDisableActions();
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
            this.EnableOrDisableActions();
        }

        protected virtual void OnActionClone(EventArgs e)
        {
            if (ActionClone != null)
                ActionClone(this, e);
            this.EnableOrDisableActions();
        }

        protected virtual void OnActionRemove(EventArgs e)
        {
            if (ActionRemove != null)
                ActionRemove(this, e);
            this.EnableOrDisableActions();
        }
        #endregion

        #region Internals
        public string SelectedItemName
        {
            get
            {
                // Returns null for a multi-selection or for a row that is fading out, so callers
                // never act on an item that is being removed.
                if (ItemList.SelectedItems.Count == 1 &&
                    (((CustomListViewItem)ItemList.SelectedItems[0]).State != ItemStates.Deleting))
                    return ItemList.SelectedItems[0].Name;
                else
                    return null;
            }
            set
            {
                ItemList.SelectedItems.Clear();
                // Every row whose name matches exactly is selected. An unknown name leaves the
                // selection empty.
                ListViewItem[] items = ItemList.CaseSensitiveFind(value, false);
                if (items.Length > 0)
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        items[i].Selected = true;
                    }
                }
            }
        }

        public virtual int SelectedItemIndex
        {
            get
            {
                if (ItemList.SelectedItems.Count > 0)
                    return ItemList.SelectedItems[0].Index;
                else
                    return -1;
            }
            set
            {
                ItemList.SelectedItems.Clear();
                // Throws if the value is outside the range of the current rows.
                ItemList.Items[value].Selected = true;
            }
        }

        public virtual ListView.SelectedIndexCollection SelectedItemIndices
        {
            get
            {
                return ItemList.SelectedIndices;
            }
        }

        public virtual ListView.SelectedListViewItemCollection SelectedItemNames
        {
            get
            {
                return ItemList.SelectedItems;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The handlers are attached only when the view becomes active, so entering an active view
        /// again does not subscribe them twice. LeaveView detaches them using the same delegate
        /// instances created in the constructor.
        /// </summary>
        public override void EnterView(object[] parameters)
        {
            if (!IsActive)
            {
                // With no parameters, the previous selection is dropped before the list is
                // rebuilt.
                if ((parameters == null) || (parameters.Length == 0))
                {
                    ItemList.SelectedItems.Clear();
                }
                Plugin.Objects.ObjectChanged += myChangedEventHandler;
                Plugin.Objects.ObjectCreated += myCreatedEventHandler;
                Plugin.Objects.ObjectCollected += myCollectedEventHandler;
                Plugin.Objects.ObjectRenamed += myRenamedEventHandler;
                tmrUpdate.Enabled = true;
            }
            // The list is cleared while KeepSelection preserves the selection around the clear.
            ViewBase.KeepSelection(ItemList, delegate()
            {
                ItemList.Items.Clear();
            });
            ItemList.LoadConfig();
            base.EnterView(parameters);
        }

        public override object[] LeaveView()
        {
            tmrUpdate.Enabled = false;
            if (Plugin != null)
            {
                Plugin.Objects.ObjectChanged -= myChangedEventHandler;
                Plugin.Objects.ObjectCreated -= myCreatedEventHandler;
                Plugin.Objects.ObjectCollected -= myCollectedEventHandler;
                Plugin.Objects.ObjectRenamed -= myRenamedEventHandler;
            }
            return base.LeaveView();
        }

        public override void FilterChanged()
        {
            base.FilterChanged();
            // Grid lines are shown only when a non-empty filter is active.
            ItemList.GridState = ((ParentContainer.GetFilter() != null) && (ParentContainer.GetFilter() != ""));
            RefreshView();
        }

        public override void ResetView()
        {
            base.ResetView();
            ItemList.Items.Clear();
        }

        /// <summary>
        /// Adds or updates the row whose name matches the object's name. The match is
        /// case-sensitive. A new row is highlighted as Created only when highlightIfNew is set and
        /// the row passes the filter. An existing row that no longer passes the filter is removed.
        /// Returns null when the view is inactive. Otherwise it returns the row, even if the row is
        /// not shown.
        /// </summary>
        protected virtual CustomListViewItem AddToList(MilaRoObjectBase item, bool highlightIfNew, int numColumns)
        {
            // If this is the finished item, return
            if (!IsActive)
            {
                return null;
            }

            bool Show = true;
            bool IsNew = false;
            CustomListViewItem NewItem = null;

            // Check if we already have this item in the list
            ListViewItem[] items = ItemList.CaseSensitiveFind(item.Name, false);
            if (items.Length > 0)
            {
                // Yes, we already have it, let's modify it
                NewItem = ((CustomListViewItem)items[0]);
                ApplyData(item, NewItem);
                // Data is applied before the filter check, so the filter sees the updated values.
                Show = ParentContainer.CheckFilter(NewItem);
            }
            else
            {
                // No, we don't have it yet, let's create it
                IsNew = true;
                NewItem = new CustomListViewItem(new string[numColumns]);
                NewItem.Name = item.Name;

                // Fill the data from the object
                ApplyData(item, NewItem);

                // Check if the item must be shown according to our filter
                Show = ParentContainer.CheckFilter(NewItem);

                // if the item is to be shown, show it
                if (Show)
                {
                    ItemList.Items.Add(NewItem);
                }
            }
            if (Show)
            {
                if (highlightIfNew)
                {
                    if (IsNew)
                    {
                        NewItem.State = ItemStates.Created;
                        NewItem.Stamp = DateTime.Now;
                    }
                }
            }
            else
            {
                // Removing a row that was never added has no effect on the list.
                ItemList.Items.Remove(NewItem);
            }
            ItemList.Sort();
            return NewItem;
        }

        protected virtual void ApplyData(MilaRoObjectBase instance, CustomListViewItem item)
        {
        }

        /// <summary>
        /// With highlight set, the row stays visible and is marked Deleting; the timer removes it
        /// after 5 seconds. The stamp is only set the first time, so repeated removals do not
        /// extend the delay. Without highlight, the row is removed immediately. An unknown name is
        /// ignored.
        /// </summary>
        protected virtual void RemoveFromList(string name, bool highlight)
        {
            CustomListViewItem row = null;
            ListViewItem[] found = ItemList.CaseSensitiveFind(name, false);
            if (found != null &&
                found.Length > 0)
            {
                row = found[0] as CustomListViewItem;
            }
            if (row != null)
            {
                if ((row != null) && (highlight != false))
                {
                    if (row.State != ItemStates.Deleting)
                    {
                        row.Stamp = DateTime.Now;
                        row.State = ItemStates.Deleting;
                    }
                }
                else
                {
                    ItemList.Items.Remove(row);
                }
            }
        }

        protected virtual void ExportToExcel()
        {
            myExcel.ExportToExcel(ItemList);
            this.EnableOrDisableActions();
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs every second while the view is active. Items marked Deleting are removed once their
        /// stamp is more than 5 seconds old. Items marked Created return to None after the same
        /// delay, which ends their highlight.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            ItemList.BeginUpdate();

            // Removals are collected first and applied after the loop, so the index loop is not
            // disturbed by the collection shrinking.
            List<ListViewItem> RemoveList = new List<ListViewItem>();
            for (int i = 0; i < ItemList.Items.Count; i++)
            {
                CustomListViewItem row = ItemList.Items[i] as CustomListViewItem;
                DateTime time = row.Stamp;

                if (row.State == ItemStates.Deleting)
                {
                    if (time.AddSeconds(5) < DateTime.Now)
                    {
                        RemoveList.Add(row);
                    }
                }
                else if (row.State == ItemStates.Created)
                {
                    if (time.AddSeconds(5) < DateTime.Now)
                    {
                        row.State = ItemStates.None;
                    }
                }
            }
            if (RemoveList.Count > 0)
            {
                foreach (ListViewItem row in RemoveList)
                {
                    ItemList.Items.Remove(row);
                }
            }

            this.RefreshView();

            ItemList.EndUpdate();

            this.EnableOrDisableActions();
        }
        #endregion

    }
}
