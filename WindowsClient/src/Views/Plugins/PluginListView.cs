/*
 * Lists the server's plugins in a five-column grid and lets the user load, unload or reload the
 * selected one, or export the grid to Excel. Entering the view subscribes to the server's plugin
 * loaded and unloaded events and starts a one-second timer. Leaving the view unsubscribes and
 * stops the timer. Those events update a row's state text and mark it with a timestamped highlight
 * state, which the timer clears after five seconds. Each action button runs a server call,
 * rebuilds the list while keeping the selection, then raises a matching public event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MilaRo;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views.SAConfig;

namespace WindowsClient.Presentation.Views.Plugins
{
    public class PluginListView : ViewBase
    {
        private PluginActions ActionBar;
        private Timer tmrUpdate;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Panel that hosts ItemList and fills the view above the action bar.
        /// </summary>
        private CustomPanel Item;
        protected CustomListView ItemList;
        private ColumnHeader NameColumn;
        private ColumnHeader StateColumn;

        private ColumnHeader VersionColumn;
        private ColumnHeader AuthorColumn;
        private ColumnHeader DescriptionColumn;

        /// <summary>
        /// Held in fields so the same delegate instances are used to subscribe, to unsubscribe and
        /// to re-dispatch through Invoke onto the UI thread.
        /// </summary>
        private EventHandler<PluginEventArgs> myLoadedHandler;
        private EventHandler<PluginEventArgs> myUnloadedHandler;

        /// <summary>
        /// Backing delegates for the explicit event accessors below; they are raised only by the
        /// On* methods after a null check.
        /// </summary>
        private EventHandler actionLoadHandlers;
        private EventHandler actionUnloadHandlers;
        private EventHandler actionReloadHandlers;

        public event EventHandler ActionLoad
        {
            add { actionLoadHandlers += value; }
            remove { actionLoadHandlers -= value; }
        }

        public event EventHandler ActionUnload
        {
            add { actionUnloadHandlers += value; }
            remove { actionUnloadHandlers -= value; }
        }

        public event EventHandler ActionReload
        {
            add { actionReloadHandlers += value; }
            remove { actionReloadHandlers -= value; }
        }

        public PluginListView()
        {
            InitializeComponent();

            // Overrides the designer-assigned name "ItemList".
            ItemList.Name = "PluginList";

            NameColumn.Name = "NameColumn";
            StateColumn.Name = "StateColumn";
            VersionColumn.Name = "VersionColumn";
            AuthorColumn.Name = "AuthorColumn";
            DescriptionColumn.Name = "DescriptionColumn";

            // Assigned after InitializeComponent; EnterView relies on these fields being set
            // before it subscribes.
            myLoadedHandler = Plugin_Loaded;
            myUnloadedHandler = Plugin_Unloaded;
        }

        /// <summary>
        /// Runs the task while keeping the list's current selected indices.
        /// </summary>
        private void KeepSelection(TaskHandler task)
        {
            KeepSelection(ItemList.SelectedIndices, task);
        }

        /// <summary>
        /// Rebuilds every row from Server.Plugins. Each row's Name is the plugin name so the loaded
        /// and unloaded handlers can find it. The subitem order must match the column order,
        /// because those handlers write the state text into SubItems[1].
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();

            ItemList.Items.Clear();

            foreach(Plugin item in Server.Plugins) {
                CustomListViewItem i = new CustomListViewItem(
                    new string[] {
                        item.Name,
                        item.InUse ? LocalizationProvider.GetToken("Loaded") : LocalizationProvider.GetToken("NotLoaded"),
                        item.Version,
                        item.Author,
                        item.Description,
                    });

                i.Name = item.Name;

                ItemList.Items.Add(i);
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // Loads ItemList's stored settings after the base initialization has run.
            ItemList.LoadConfig();
        }

        public override void EnterView(object[] parameters)
        {
            // Subscribing only when the view is inactive keeps a second EnterView from attaching
            // the plugin handlers twice.
            if(!IsActive) {

                // With no parameters the previous selection is dropped; with parameters it is left
                // as is.
                if(parameters == null || parameters.Length == 0) {
                    ItemList.SelectedItems.Clear();
                }

                tmrUpdate.Enabled = true;

                Server.Plugins.PluginLoaded += myLoadedHandler;
                Server.Plugins.PluginUnloaded += myUnloadedHandler;
            }

            // Runs on every entry, active or not, so the buttons match the current selection.
            EnableOrDisableActions();

            base.EnterView(parameters);
        }

        public override object[] LeaveView()
        {
            // Unsubscribes only when a server is set; the timer is stopped either way.
            if(Server != null) {

                Server.Plugins.PluginLoaded -= myLoadedHandler;
                Server.Plugins.PluginUnloaded -= myUnloadedHandler;
            }

            tmrUpdate.Enabled = false;

            return base.LeaveView();
        }

        public virtual string SelectedItemName
        {
            // Returns null unless exactly one row is selected, so with two selections it is null
            // even though SelectedItemIndex still returns a value.
            get
            {
                if(ItemList.SelectedItems.Count == 1) {
                    return ItemList.SelectedItems[0].Text;
                }

                return null;
            }
            // Selects only the first row whose text equals the value; if none matches, the
            // selection ends up empty.
            set
            {
                ItemList.SelectedItems.Clear();

                foreach(ListViewItem item in ItemList.Items) {
                    if(item.Text == value) {
                        item.Selected = true;
                        break;
                    }
                }
            }
        }

        public virtual int SelectedItemIndex
        {
            get
            {
                if(ItemList.SelectedItems.Count > 0) {
                    return ItemList.SelectedItems[0].Index;
                }

                return -1;
            }
            set
            {
                // An index outside the item range makes the Items indexer throw after the
                // selection has already been cleared.
                ItemList.SelectedItems.Clear();
                ItemList.Items[value].Selected = true;
            }
        }

        public virtual ListView.SelectedIndexCollection SelectedItemIndices
        {
            get { return ItemList.SelectedIndices; }
        }

        public virtual ListView.SelectedListViewItemCollection SelectedItemNames
        {
            get { return ItemList.SelectedItems; }
        }

        /// <summary>
        /// Called on the thread that raised the event; if that is not the UI thread, it re-invokes
        /// itself there and returns.
        /// </summary>
        private void Plugin_Loaded(object sender, PluginEventArgs e)
        {
            if(InvokeRequired) {
                Invoke(myLoadedHandler, sender, e);
                return;
            }

            // Only the first match is used. If the row is not in the list, for example before
            // RefreshView, nothing changes.
            ListViewItem[] list = ItemList.CaseSensitiveFind(e.Instance.Name, false);
            if(list != null && list.Length > 0) {
                CustomListViewItem ivi = list[0] as CustomListViewItem;
                if(ivi != null) {
                    // The Added state plus a fresh Stamp marks the row until tmrUpdate_Tick resets
                    // it five seconds later.
                    ivi.State = ItemStates.Added;
                    ivi.SubItems[1].Text = LocalizationProvider.GetToken("Loaded");
                    ivi.Stamp = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Mirrors Plugin_Loaded but marks the row Removed and shows the not-loaded text.
        /// </summary>
        private void Plugin_Unloaded(object sender, PluginEventArgs e)
        {
            if(InvokeRequired) {
                Invoke(myUnloadedHandler, sender, e);
                return;
            }

            ListViewItem[] list = ItemList.CaseSensitiveFind(e.Instance.Name, false);
            if(list != null && list.Length > 0) {
                CustomListViewItem ivi = list[0] as CustomListViewItem;
                if(ivi != null) {
                    ivi.State = ItemStates.Removed;
                    ivi.SubItems[1].Text = LocalizationProvider.GetToken("NotLoaded");
                    ivi.Stamp = DateTime.Now;
                }
            }
        }

        #region Actions

        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            // Action names not listed here are ignored.
            switch(e.ActionName) {
                case "Load":
                    LoadPlugin();
                    break;
                case "Unload":
                    UnloadPlugin();
                    break;
                case "Reload":
                    ReloadPlugin();
                    break;
                case "ExportToExcel":
                    ExportToExcel();
                    break;
            }
        }
        
        /// <summary>
        /// Only acts with exactly one selected row, which also guarantees SelectedItemName is
        /// non-null inside the task. Order is server call, then list rebuild with the selection
        /// kept, then the ActionReload event.
        /// </summary>
        private void ReloadPlugin()
        {
            if(ItemList.SelectedItems.Count == 1) {
                TaskHandler reloadTask = new TaskHandler(delegate {
                    Server.Plugins[SelectedItemName].Reload();
                });
                WrapServerCall(reloadTask);

                TaskHandler refreshTask = new TaskHandler(delegate {
                    RefreshView();
                });
                KeepSelection(refreshTask);

                OnActionReload(new EventArgs());
            }
        }

        /// <summary>
        /// Same sequence as ReloadPlugin but calls Unload and raises ActionUnload.
        /// </summary>
        private void UnloadPlugin()
        {
            if(ItemList.SelectedItems.Count == 1) {
                TaskHandler unloadTask = new TaskHandler(delegate {
                    Server.Plugins[SelectedItemName].Unload();
                });
                WrapServerCall(unloadTask);

                TaskHandler refreshTask = new TaskHandler(delegate {
                    RefreshView();
                });
                KeepSelection(refreshTask);

                OnActionUnload(new EventArgs());
            }
        }

        /// <summary>
        /// Same sequence as ReloadPlugin but calls Load and raises ActionLoad.
        /// </summary>
        private void LoadPlugin()
        {
            if(ItemList.SelectedItems.Count == 1) {
                TaskHandler loadTask = new TaskHandler(delegate {
                    Server.Plugins[SelectedItemName].Load();
                });

                WrapServerCall(loadTask);

                TaskHandler refreshTask = new TaskHandler(delegate {
                    RefreshView();
                });
                KeepSelection(refreshTask);

                OnActionLoad(new EventArgs());
            }
        }

        /// <summary>
        /// Disables the export button while the export runs, then lets EnableOrDisableActions
        /// restore it.
        /// </summary>
        protected virtual void ExportToExcel()
        {
            ActionBar.DisableAction("ExportToExcel");
            WindowsClient.Report.ExcelProvider excelProvider = new WindowsClient.Report.ExcelProvider();
            // The first argument is the text of the first child of the second control of this
            // view's grandparent.
            excelProvider.ExportToExcel(this.Parent.Parent.Controls[1].Controls[0].Text, ItemList, true);
            EnableOrDisableActions();
        }

        #endregion
        #region Event Handlers

        private void ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableOrDisableActions();
        }

        #endregion
        #region Utility Methods

        /// <summary>
        /// Export is available whenever the list has rows. Load is enabled for a single selected
        /// plugin that is not in use; Reload and Unload are enabled for one that is. With zero or
        /// several rows selected, all three are disabled.
        /// </summary>
        private void EnableOrDisableActions()
        {
            if(ItemList.Items.Count > 0) {
                ActionBar.EnableAction("ExportToExcel");
            } else {
                ActionBar.DisableAction("ExportToExcel");
            }

            if(ItemList.SelectedItems.Count == 1) {
                // Looks the plugin up on the server by the row text, so the button state follows
                // the server's current InUse, not the row's displayed text.
                if(Server.Plugins[ItemList.SelectedItems[0].Text].InUse) {
                    ActionBar.EnableAction("Reload");
                    ActionBar.EnableAction("Unload");
                    ActionBar.DisableAction("Load");
                } else {
                    ActionBar.DisableAction("Reload");
                    ActionBar.DisableAction("Unload");
                    ActionBar.EnableAction("Load");
                }
            } else {
                ActionBar.DisableAction("Reload");
                ActionBar.DisableAction("Unload");
                ActionBar.DisableAction("Load");
            }
        }

        /// <summary>
        /// Fires every 1000 ms while the view is active. The cast assumes every row is a
        /// CustomListViewItem, as RefreshView creates. Example: a row stamped at 10:00:00 still
        /// shows its state at a tick at 10:00:04 and is reset at the first tick after 10:00:05.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            ItemList.BeginUpdate();

            for(int i = 0; i < ItemList.Items.Count; i++) {
                CustomListViewItem item = (CustomListViewItem)ItemList.Items[i];
                if(item.State != ItemStates.Default && item.Stamp.AddSeconds(5) < DateTime.Now) {
                    item.State = ItemStates.Default;
                }
            }

            // BeginUpdate and EndUpdate batch the state resets into one repaint.
            ItemList.EndUpdate();

            // Re-running this each second lets the buttons follow InUse changes made outside this
            // view.
            EnableOrDisableActions();
        }

        #endregion
        #region Event Raisers

        private void OnActionLoad(EventArgs eventArgs)
        {
            if(actionLoadHandlers != null) { actionLoadHandlers(this, eventArgs); }
        }

        private void OnActionUnload(EventArgs eventArgs)
        {
            if(actionUnloadHandlers != null) { actionUnloadHandlers(this, eventArgs); }
        }

        private void OnActionReload(EventArgs eventArgs)
        {
            if(actionReloadHandlers != null) { actionReloadHandlers(this, eventArgs); }
        }

        #endregion
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The components container owns tmrUpdate, so disposing it also disposes the timer.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the action bar below a panel holding the details-mode list. The list sorts rows
        /// ascending and uses full-row selection. The timer is wired at a 1000 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ActionBar = new WindowsClient.Presentation.Views.Plugins.PluginActions();
            this.Item = new CustomPanel();
            this.ItemList = new CustomListView();
            this.NameColumn = (new System.Windows.Forms.ColumnHeader());
            this.StateColumn = (new System.Windows.Forms.ColumnHeader());
            this.VersionColumn = (new System.Windows.Forms.ColumnHeader());
            this.AuthorColumn = (new System.Windows.Forms.ColumnHeader());
            this.DescriptionColumn = (new System.Windows.Forms.ColumnHeader());
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.Item.SuspendLayout();
            this.SuspendLayout();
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
            this.ActionBar.Size = new System.Drawing.Size(380, 36);
            this.ActionBar.TabIndex = 1;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += ActionBar_Action;
            // 
            // Item
            // 
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.ItemList);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Padding = new System.Windows.Forms.Padding(11);
            this.Item.Size = new System.Drawing.Size(380, 240);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            // 
            // ItemList
            // 
            this.ItemList.AllowDrop = true;
            this.ItemList.Columns.AddRange(new ColumnHeader[] {
            this.NameColumn,
            this.StateColumn,
            this.VersionColumn,
            this.AuthorColumn,
            this.DescriptionColumn});

            this.ItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemList.FullRowSelect = true;
            this.ItemList.GridLines = true;
            this.ItemList.HideSelection = false;
            this.ItemList.Location = new System.Drawing.Point(11, 11);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new System.Drawing.Size(358, 218);
            this.ItemList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ItemList.TabIndex = 0;
            this.ItemList.UseCompatibleStateImageBehavior = false;
            this.ItemList.View = System.Windows.Forms.View.Details;
            this.ItemList.SelectedIndexChanged += ItemList_SelectedIndexChanged;
            // 
            // NameColumn
            // 
            this.NameColumn.Text = "Nome";
            this.NameColumn.Width = 150;
            // 
            // StateColumn
            // 
            this.StateColumn.Text = "Status";
            this.StateColumn.Width = 100;
            // 
            // VersionColumn
            // 
            this.VersionColumn.Text = "Versão";
            // 
            // AuthorColumn
            // 
            this.AuthorColumn.Text = "Autor";
            this.AuthorColumn.Width = 150;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.Text = "Descrição";
            this.DescriptionColumn.Width = 200;
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 1000;
            this.tmrUpdate.Tick += tmrUpdate_Tick;
            // 
            // PluginListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Item);
            this.Controls.Add(this.ActionBar);
            this.Name = "PluginListView";
            this.Item.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
