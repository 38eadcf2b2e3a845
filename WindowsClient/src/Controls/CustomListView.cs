using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// The list control of the list views; its columns are localized by name and its layout is
	/// kept in the configuration under the list's name.
	/// </summary>
	public class CustomListView : ListView
	{
		public event EventHandler<ItemAddedEventArgs> ItemAdded;

		public event ListItemMovedEventHandler ItemMoved;

		private ListsConfig myConfig;

		/// <summary>
		/// Grid lines are drawn while the state is set.
		/// </summary>
		public bool GridState
		{
			get { return GridLines; }
			set { GridLines = value; }
		}

		/// <summary>
		/// The rows whose name equals key exactly (and, with searchAllSubItems, whose cells carry
		/// that name); an empty array when none does.
		/// </summary>
		public ListViewItem[] CaseSensitiveFind(string key, bool searchAllSubItems)
		{
			List<ListViewItem> found = new List<ListViewItem>();
			foreach (ListViewItem item in Items) {
				if (string.Equals(item.Name, key, StringComparison.Ordinal)) {
					found.Add(item);
				} else if (searchAllSubItems) {
					foreach (ListViewItem.ListViewSubItem s in item.SubItems) {
						if (string.Equals(s.Name, key, StringComparison.Ordinal)) {
							found.Add(item);
							break;
						}
					}
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Localizes the columns by name and applies the widths and sort kept for this list.
		/// </summary>
		public void LoadConfig()
		{
			LocalizationProvider.Configure(this);
			myConfig = Program.Configuration.UI.GetListConfig(this);
			foreach (ColumnHeader col in Columns) {
				ColumnConfig c = myConfig.GetColumnConfig(col);
				if (c.Width > 0) {
					col.Width = c.Width;
				}
			}
			ApplySort();
		}

		private void ApplySort()
		{
			if (myConfig != null && Columns.ContainsKey(myConfig.SortColumn ?? "")) {
				ListViewItemSorter = new ListViewItemComparer(Columns[myConfig.SortColumn].Index, myConfig.SortAscending);
			}
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);
			if (myConfig != null) {
				string name = Columns[e.Column].Name;
				myConfig.SortAscending = (myConfig.SortColumn == name) ? !myConfig.SortAscending : true;
				myConfig.SortColumn = name;
				ApplySort();
			}
		}

		protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
		{
			base.OnColumnWidthChanged(e);
			if (myConfig != null) {
				myConfig.GetColumnConfig(Columns[e.ColumnIndex]).Width = Columns[e.ColumnIndex].Width;
			}
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			if (AllowDrop) {
				DoDragDrop(e.Item, DragDropEffects.Move);
			}
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// A drop onto a row moves the dragged data there; a drop onto the empty area adds it.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			Point p = PointToClient(new Point(e.X, e.Y));
			ListViewItem destination = GetItemAt(p.X, p.Y);
			if (destination != null) {
				if (ItemMoved != null) {
					ItemMoved(this, new ListItemMovedEventArgs(e.Data, destination));
				}
			} else if (ItemAdded != null) {
				ItemAdded(this, new ItemAddedEventArgs(e.Data));
			}
		}

		protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
			base.OnDrawColumnHeader(e);
		}

		protected override void OnDrawItem(DrawListViewItemEventArgs e)
		{
			e.DrawDefault = View != View.Details;
			base.OnDrawItem(e);
		}

		/// <summary>
		/// An owner-drawn list paints each unselected row in the colour of its state (new rows
		/// green, removed rows red, search results yellow).
		/// </summary>
		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
		{
			CustomListViewItem item = e.Item as CustomListViewItem;
			if (item == null || item.Selected) {
				e.DrawDefault = true;
			} else {
				using (SolidBrush brush = new SolidBrush(item.ColorForItemState())) {
					e.Graphics.FillRectangle(brush, e.Bounds);
				}
				e.DrawText(TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
			}
			base.OnDrawSubItem(e);
		}
	}

	/// <summary>
	/// Carries the data dropped onto the empty area of a list.
	/// </summary>
	public class ItemAddedEventArgs : EventArgs
	{
		private object myData;

		public ItemAddedEventArgs(object data)
		{
			myData = data;
		}

		public object Data
		{
			get { return myData; }
		}
	}
}
