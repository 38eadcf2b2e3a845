using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MilaRo;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views.Users {
	/// <summary>
	/// The list of administrative users, read from the users the server holds.
	/// </summary>
	public class UserListView : ListViewBase {
		private DynamicActionBar ActionBar;
		private ColumnHeader NameColumn;
		private ColumnHeader RealNameColumn;
		private ColumnHeader LevelColumn;

		public UserListView() {
			NameColumn = new ColumnHeader();
			NameColumn.Name = "NameColumn";
			NameColumn.Text = "Login";
			NameColumn.Width = 150;
			RealNameColumn = new ColumnHeader();
			RealNameColumn.Name = "RealNameColumn";
			RealNameColumn.Text = "Nome";
			RealNameColumn.Width = 250;
			LevelColumn = new ColumnHeader();
			LevelColumn.Name = "LevelColumn";
			LevelColumn.Text = "Nível";
			LevelColumn.Width = 80;
			ItemList.Columns.AddRange(new ColumnHeader[] { NameColumn, RealNameColumn, LevelColumn });
			ItemList.Name = "UserList";

			ActionBar = new DynamicActionBar();
			ActionBar.Name = "ActionBar";
			ActionBar.AddAction("Add", "Adicionar");
			ActionBar.AddAction("Clone", "Duplicar");
			ActionBar.AddAction("Remove", "Remover");
			ActionBar.AddAction("ExportToExcel", "Exportar para o Excel");
			LocalizationProvider.Configure(ActionBar);
			ActionBar.ResizeButtons();
			ActionBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ActionBar.BackColor = System.Drawing.Color.Transparent;
			ActionBar.Location = new System.Drawing.Point(10, 300);
			ActionBar.Padding = new Padding(8);
			ActionBar.Size = new System.Drawing.Size(780, 36);
			ActionBar.UsePageBackground = true;
			ActionBar.Action += new EventHandler<ActionEventArgs>(ActionBar_Action);
			this.Controls.Add(ActionBar);
		}

		/// <summary>
		/// Rows follow Server.Users: new users are added highlighted, gone ones fade out.
		/// </summary>
		public override void RefreshView() {
			base.RefreshView();
			if (!IsActive) {
				return;
			}
			List<string> names = new List<string>();
			foreach (User user in Server.Users) {
				names.Add(user.Name);
				AddToList(user, ItemList.Items.Count > 0, 3);
			}
			foreach (ListViewItem item in ItemList.Items) {
				if (!names.Contains(item.Name)) {
					RemoveFromList(item.Name, true);
				}
			}
			EnableOrDisableActions();
		}

		protected override void ApplyData(MilaRoObjectBase instance, CustomListViewItem item) {
			User user = (User)instance;
			item.SubItems[0].Text = user.Name;
			item.SubItems[1].Text = user.RealName;
			item.SubItems[2].Text = user.Level.ToString();
		}

		protected override void EnableOrDisableActions() {
			if (ItemList.SelectedItems.Count == 1) { ActionBar.EnableAction("Clone"); }
			else { ActionBar.DisableAction("Clone"); }
			if (ItemList.SelectedItems.Count > 0) { ActionBar.EnableAction("Remove"); }
			else { ActionBar.DisableAction("Remove"); }
			if (ItemList.Items.Count > 0) { ActionBar.EnableAction("ExportToExcel"); }
			else { ActionBar.DisableAction("ExportToExcel"); }
		}

		protected override void ExportToExcel() {
			ActionBar.DisableAction("ExportToExcel");
			myExcel.Title = ((IView)ParentContainer).Title;
			myExcel.ShowHeader = true;
			base.ExportToExcel();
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
	}
}
