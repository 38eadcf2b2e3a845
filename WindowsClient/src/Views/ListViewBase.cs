using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MilaRo;
using WindowsClient.Presentation.Controls;
using WindowsClient.Report;

namespace WindowsClient.Presentation.Views
{
	/// <summary>
	/// The list panel of the two-panel views: one row per server object, keyed by its name, with
	/// the add, clone, remove and selection events the enclosing view listens to. New rows are
	/// highlighted and removed rows fade out for 5 seconds.
	/// </summary>
	public class ListViewBase : ViewBase
	{
		public event EventHandler ActionAdd;

		public event EventHandler SelectionChanged;

		public event EventHandler ActionClone;

		public event EventHandler ActionRemove;

		protected CustomPanel Item;
		protected CustomListView ItemList;
		protected Timer tmrUpdate;
		private System.ComponentModel.IContainer components;

		protected ExcelProvider myExcel;

		public ListViewBase() : base() {
			InitializeComponent();
			myExcel = new ExcelProvider();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.Item = new CustomPanel();
			this.ItemList = new CustomListView();
			this.tmrUpdate = new Timer(components);
			this.Item.SuspendLayout();
			this.SuspendLayout();
			this.Item.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Item.BackColor = System.Drawing.Color.Transparent;
			this.Item.Controls.Add(this.ItemList);
			this.Item.Location = new System.Drawing.Point(10, 10);
			this.Item.Name = "Item";
			this.Item.Padding = new Padding(11);
			this.Item.Size = new System.Drawing.Size(780, 286);
			this.Item.UsePageBackground = true;
			this.ItemList.Dock = DockStyle.Fill;
			this.ItemList.FullRowSelect = true;
			this.ItemList.GridLines = true;
			this.ItemList.HideSelection = false;
			this.ItemList.Name = "ItemList";
			this.ItemList.Sorting = SortOrder.Ascending;
			this.ItemList.View = View.Details;
			this.ItemList.SelectedIndexChanged += new EventHandler(this.ItemList_SelectedIndexChanged);
			this.tmrUpdate.Interval = 1000;
			this.tmrUpdate.Tick += new EventHandler(this.tmrUpdate_Tick);
			this.Controls.Add(this.Item);
			this.Name = "ListViewBase";
			this.Size = new System.Drawing.Size(800, 346);
			this.Item.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected virtual void EnableOrDisableActions() {
		}

		#region Callbacks
		protected virtual void OnActionAdd(EventArgs e) {
			if (ActionAdd != null)
				ActionAdd(this, e);
			this.EnableOrDisableActions();
		}

		protected virtual void OnSelectionChanged(EventArgs e) {
			if (SelectionChanged != null)
				SelectionChanged(this, e);
			this.EnableOrDisableActions();
		}

		protected virtual void OnActionClone(EventArgs e) {
			if (ActionClone != null)
				ActionClone(this, e);
			this.EnableOrDisableActions();
		}

		protected virtual void OnActionRemove(EventArgs e) {
			if (ActionRemove != null)
				ActionRemove(this, e);
			this.EnableOrDisableActions();
		}

		private void ItemList_SelectedIndexChanged(object sender, EventArgs e) {
			OnSelectionChanged(e);
		}
		#endregion

		#region Internals
		/// <summary>
		/// Null for a multi-selection or for a row that is fading out.
		/// </summary>
		public string SelectedItemName {
			get {
				if (ItemList.SelectedItems.Count == 1 &&
					(((CustomListViewItem)ItemList.SelectedItems[0]).State != ItemStates.Removed))
					return ItemList.SelectedItems[0].Name;
				else
					return null;
			}
		}

		public virtual int SelectedItemIndex {
			get {
				if (ItemList.SelectedItems.Count > 0)
					return ItemList.SelectedItems[0].Index;
				else
					return -1;
			}
		}

		public virtual ListView.SelectedIndexCollection SelectedItemIndices {
			get {
				return ItemList.SelectedIndices;
			}
		}

		public virtual ListView.SelectedListViewItemCollection SelectedItemNames {
			get {
				return ItemList.SelectedItems;
			}
		}
		#endregion

		#region Methods
		public override void EnterView(object[] parameters) {
			if (!IsActive) {
				// With no parameters, the previous selection is dropped before the list is
				// rebuilt.
				if ((parameters == null) || (parameters.Length == 0)) {
					ItemList.SelectedItems.Clear();
				}
				tmrUpdate.Enabled = true;
			}
			ItemList.LoadConfig();
			base.EnterView(parameters);
			this.EnableOrDisableActions();
		}

		public override object[] LeaveView() {
			tmrUpdate.Enabled = false;
			return base.LeaveView();
		}

		/// <summary>
		/// Grid lines are shown only while the search box holds a filter; the rows are then
		/// rebuilt through it.
		/// </summary>
		public override void FilterChanged() {
			base.FilterChanged();
			ItemList.GridState = !string.IsNullOrEmpty(ParentContainer.GetFilter());
			RefreshView();
		}

		public override void ResetView() {
			base.ResetView();
			ItemList.Items.Clear();
		}

		/// <summary>
		/// Adds or updates the row named after the object (case-sensitive match), keeping it only
		/// while it passes the search filter. A new row is highlighted when highlightIfNew is set.
		/// Returns null when the view is inactive.
		/// </summary>
		protected virtual CustomListViewItem AddToList(MilaRoObjectBase item, bool highlightIfNew, int numColumns) {
			if (!IsActive) {
				return null;
			}

			CustomListViewItem NewItem;
			bool IsNew = false;
			ListViewItem[] items = ItemList.CaseSensitiveFind(item.Name, false);
			if (items.Length > 0) {
				NewItem = (CustomListViewItem)items[0];
			} else {
				IsNew = true;
				NewItem = new CustomListViewItem(new string[numColumns]);
				NewItem.Name = item.Name;
			}
			ApplyData(item, NewItem);

			if (ParentContainer.CheckFilter(NewItem)) {
				if (IsNew) {
					ItemList.Items.Add(NewItem);
					if (highlightIfNew) {
						NewItem.State = ItemStates.Added;
						NewItem.Stamp = DateTime.Now;
					}
				}
			} else {
				ItemList.Items.Remove(NewItem);
			}
			return NewItem;
		}

		protected virtual void ApplyData(MilaRoObjectBase instance, CustomListViewItem item) {
		}

		/// <summary>
		/// With highlight set, the row is marked Removed and the timer drops it after 5 seconds;
		/// otherwise it goes at once. An unknown name is ignored.
		/// </summary>
		protected virtual void RemoveFromList(string name, bool highlight) {
			ListViewItem[] found = ItemList.CaseSensitiveFind(name, false);
			if (found.Length > 0) {
				CustomListViewItem item = (CustomListViewItem)found[0];
				if (highlight) {
					if (item.State != ItemStates.Removed) {
						item.Stamp = DateTime.Now;
						item.State = ItemStates.Removed;
					}
				} else {
					ItemList.Items.Remove(item);
				}
			}
		}

		protected virtual void ExportToExcel() {
			myExcel.ExportToExcel(ItemList);
			this.EnableOrDisableActions();
		}
		#endregion

		/// <summary>
		/// Drops the rows whose objects are not among the names (the server no longer has them).
		/// </summary>
		protected void RemoveRowsNotIn(List<string> names) {
			for (int i = ItemList.Items.Count - 1; i >= 0; i--)
				if (!names.Contains(ItemList.Items[i].Name))
					ItemList.Items.RemoveAt(i);
		}

		#region Events
		/// <summary>
		/// Every second: rows Removed for more than 5 seconds leave the list, rows Added for
		/// more than 5 seconds lose their highlight.
		/// </summary>
		private void tmrUpdate_Tick(object sender, EventArgs e) {
			List<ListViewItem> RemoveList = new List<ListViewItem>();
			foreach (CustomListViewItem Item in ItemList.Items) {
				if (Item.Stamp.AddSeconds(5) < DateTime.Now) {
					if (Item.State == ItemStates.Removed) {
						RemoveList.Add(Item);
					} else if (Item.State == ItemStates.Added) {
						Item.State = ItemStates.None;
					}
				}
			}
			foreach (ListViewItem Item in RemoveList) {
				ItemList.Items.Remove(Item);
			}
			this.EnableOrDisableActions();
		}
		#endregion
	}
}
