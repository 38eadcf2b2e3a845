using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using MilaRo;

namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// List of the filter objects of one kind (the subclass picks it), with the add, clone, remove
	/// and export actions.
	/// </summary>
	public class FObjectListView : ListViewBase {
		private DynamicActionBar ActionBar;
		private ColumnHeader NameColumn;
		private ColumnHeader DescriptionColumn;
		private ColumnHeader EntriesColumn;
		private ColumnHeader ReferencesColumn;

		public FObjectListView()
			: base() {
			InitializeComponent();
			NameColumn.Name = "NameColumn";
			DescriptionColumn.Name = "DescriptionColumn";
			EntriesColumn.Name = "EntriesColumn";
			ReferencesColumn.Name = "ReferencesColumn";
			// Objects applied in the detail panel show up on the next tick.
			tmrUpdate.Tick += delegate { RefreshView(); };
		}

		/// <summary>
		/// Whether the object is of the kind this list shows.
		/// </summary>
		protected virtual bool ShowsObject(FilterObject instance) {
			return true;
		}

		/// <summary>
		/// Adds or updates a row per object of this kind and drops the rows of objects the server
		/// no longer has.
		/// </summary>
		public override void RefreshView() {
			List<FilterObject> objects = new List<FilterObject>();
			WrapServerCall(delegate() { objects.AddRange(Server.FilterObjects); });

			List<string> names = new List<string>();
			foreach (FilterObject instance in objects) {
				if (ShowsObject(instance)) {
					names.Add(instance.Name);
					AddToList(instance, false, ItemList.Columns.Count);
				}
			}
			RemoveRowsNotIn(names);
		}

		protected override void ApplyData(MilaRoObjectBase instance, CustomListViewItem item) {
			FilterObject obj = (FilterObject)instance;
			List<string> entries = new List<string>();
			List<string> references = new List<string>();
			foreach (FilterObject.EntryData entry in obj) {
				if (entry.Type == FilterObjectTypes.Innate)
					entries.Add(entry.Name);
				else references.Add(entry.Name);
			}
			item.Name = obj.Name;
			item.Text = obj.Name;
			item.SubItems[1].Text = obj.Description;
			item.SubItems[2].Text = string.Join(", ", entries.ToArray());
			item.SubItems[3].Text = string.Join(", ", references.ToArray());
		}

		public override void EnterView(object[] parameters) {
			base.EnterView(parameters);
			EnableOrDisableActions();
		}

		protected override void ExportToExcel() {
			ActionBar.DisableAction("ExportToExcel");
			myExcel.Title = this.Parent.Parent.Parent.Controls[1].Controls[0].Text;
			myExcel.ShowHeader = true;
			base.ExportToExcel();
		}

		/// <summary>
		/// Add is always enabled. Clone needs exactly one row, Remove at least one.
		/// </summary>
		protected override void EnableOrDisableActions() {
			if (ItemList.Items.Count > 0)
				ActionBar.EnableAction("ExportToExcel");
			else ActionBar.DisableAction("ExportToExcel");

			if (ItemList.SelectedItems.Count == 1)
				ActionBar.EnableAction("Clone");
			else ActionBar.DisableAction("Clone");

			if (ItemList.SelectedItems.Count > 0)
				ActionBar.EnableAction("Remove");
			else ActionBar.DisableAction("Remove");
		}

		private void ActionBar_Action(object sender, ActionEventArgs e) {
			switch (e.ActionName) {
				case "Add":
					OnActionAdd(new EventArgs());
					break;
				case "Clone":
					OnActionClone(new EventArgs());
					break;
				case "Remove":
					OnActionRemove(new EventArgs());
					break;
				case "ExportToExcel":
					ExportToExcel();
					break;
			}
		}

		private void ItemList_SelectedIndexChanged(object sender, EventArgs e) {
			OnSelectionChanged(new EventArgs());
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.ActionBar = new DynamicActionBar();
			this.NameColumn = new ColumnHeader();
			this.DescriptionColumn = new ColumnHeader();
			this.EntriesColumn = new ColumnHeader();
			this.ReferencesColumn = new ColumnHeader();
			this.Item.SuspendLayout();
			this.SuspendLayout();
			// 
			// ItemList
			// 
			this.ItemList.Columns.AddRange(new ColumnHeader[] {
			this.NameColumn,
			this.DescriptionColumn,
			this.EntriesColumn,
			this.ReferencesColumn});
			this.ItemList.SelectedIndexChanged += new EventHandler(this.ItemList_SelectedIndexChanged);
			// 
			// ActionBar
			// 
			this.ActionBar.AddAction("Add", "Adicionar");
			this.ActionBar.AddAction("Clone", "Duplicar");
			this.ActionBar.AddAction("Remove", "Remover");
			this.ActionBar.AddAction("ExportToExcel", "Exportar para o Excel");
			this.ActionBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.ActionBar.BackColor = System.Drawing.Color.Transparent;
			this.ActionBar.FillColor = System.Drawing.Color.Empty;
			this.ActionBar.Location = new System.Drawing.Point(10, 300);
			this.ActionBar.Name = "ActionBar";
			this.ActionBar.Padding = new Padding(8);
			this.ActionBar.Size = new System.Drawing.Size(780, 36);
			this.ActionBar.TabIndex = 1;
			this.ActionBar.UsePageBackground = true;
			this.ActionBar.Action += new EventHandler<ActionEventArgs>(this.ActionBar_Action);
			this.ActionBar.ResizeButtons();
			// 
			// Columns
			// 
			this.NameColumn.Text = "Nome";
			this.NameColumn.Width = 150;
			this.DescriptionColumn.Text = "Descrição";
			this.DescriptionColumn.Width = 200;
			this.EntriesColumn.Text = "Entradas";
			this.EntriesColumn.Width = 200;
			this.ReferencesColumn.Text = "Referências";
			this.ReferencesColumn.Width = 200;
			// 
			// FObjectListView
			// 
			this.Controls.Add(this.ActionBar);
			this.Name = "FObjectListView";
			this.Controls.SetChildIndex(this.ActionBar, 0);
			this.Controls.SetChildIndex(this.Item, 0);
			this.Item.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
