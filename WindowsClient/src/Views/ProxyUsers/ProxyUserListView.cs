using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MilaRo;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views.ProxyUsers
{
	/// <summary>
	/// List of the proxy users with the add, remove, change password and export actions.
	/// </summary>
	public class ProxyUserListView : ListViewBase
	{
		public event EventHandler ActionChangePassword;

		private ProxyUserListActions ActionBar;
		private ColumnHeader NameColumn;
		private ColumnHeader DescriptionColumn;

		public ProxyUserListView()
			: base()
		{
			InitializeComponent();
			ItemList.Name = "ProxyUserList";
			NameColumn.Name = "NameColumn";
			DescriptionColumn.Name = "DescriptionColumn";
			// Users applied in the detail panel show up on the next tick.
			tmrUpdate.Tick += delegate { RefreshView(); };
		}

		/// <summary>
		/// Adds or updates a row per proxy user and drops the rows of users the server no longer
		/// has.
		/// </summary>
		public override void RefreshView()
		{
			List<ProxyUser> users = new List<ProxyUser>();
			WrapServerCall(delegate () { users.AddRange(Server.ProxyUsers); });

			List<string> names = new List<string>();
			foreach (ProxyUser user in users)
			{
				names.Add(user.Name);
				AddToList(user, false, ItemList.Columns.Count);
			}
			RemoveRowsNotIn(names);
		}

		protected override void ApplyData(MilaRoObjectBase instance, CustomListViewItem item)
		{
			item.Name = instance.Name;
			item.Text = instance.Name;
			item.SubItems[1].Text = instance.Description;
		}

		public override void EnterView(object[] parameters)
		{
			base.EnterView(parameters);
			EnableOrDisableActions();
		}

		protected override void ExportToExcel()
		{
			ActionBar.DisableAction("ExportToExcel");
			myExcel.Title = this.Parent.Parent.Parent.Controls[1].Controls[0].Text;
			myExcel.ShowHeader = true;
			base.ExportToExcel();
		}

		/// <summary>
		/// Add is always enabled. Change password needs exactly one row, Remove at least one.
		/// </summary>
		protected override void EnableOrDisableActions()
		{
			if (ItemList.Items.Count > 0)
				ActionBar.EnableAction("ExportToExcel");
			else
				ActionBar.DisableAction("ExportToExcel");

			if (ItemList.SelectedItems.Count == 1)
				ActionBar.EnableAction("ChangePassword");
			else
				ActionBar.DisableAction("ChangePassword");

			if (ItemList.SelectedItems.Count > 0)
				ActionBar.EnableAction("Remove");
			else
				ActionBar.DisableAction("Remove");
		}

		/// <summary>
		/// Asks first (No is the default), then removes the selected users on the server.
		/// </summary>
		private void Remove()
		{
			List<string> names = new List<string>();
			foreach (ListViewItem item in ItemList.SelectedItems)
				names.Add(item.Name);
			if (names.Count == 0)
				return;

			DialogResult result;
			if (names.Count == 1)
				result = MessageBox.Show(string.Format(LocalizationProvider.GetToken("ProxyUserRemovePrompt"), names[0]), "Norlalor", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			else
				result = MessageBox.Show(string.Format(LocalizationProvider.GetToken("ProxyUserRemoveManyPrompt"), string.Join(", ", names.ToArray())), "Norlalor", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

			if (result == DialogResult.Yes)
			{
				OnActionRemove(new EventArgs());
				WrapServerCall(delegate ()
				{
					foreach (string name in names)
						Server.ProxyUsers.Remove(name);
				});
				ItemList.SelectedItems.Clear();
				RefreshView();
			}
		}

		private void ActionBar_Action(object sender, ActionEventArgs e)
		{
			switch (e.ActionName)
			{
				case "Add":
					OnActionAdd(new EventArgs());
					break;
				case "Remove":
					Remove();
					break;
				case "ChangePassword":
					if (ActionChangePassword != null)
						ActionChangePassword(this, new EventArgs());
					break;
				case "ExportToExcel":
					ExportToExcel();
					break;
			}
		}

		private void ItemList_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectionChanged(new EventArgs());
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.ActionBar = new ProxyUserListActions();
			this.NameColumn = new ColumnHeader();
			this.DescriptionColumn = new ColumnHeader();
			this.Item.SuspendLayout();
			this.SuspendLayout();
			// 
			// ItemList
			// 
			this.ItemList.Columns.AddRange(new ColumnHeader[] {
			this.NameColumn,
			this.DescriptionColumn});
			this.ItemList.SelectedIndexChanged += new EventHandler(this.ItemList_SelectedIndexChanged);
			// 
			// ActionBar
			// 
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
			// 
			// Columns
			// 
			this.NameColumn.Text = "Nome";
			this.NameColumn.Width = 200;
			this.DescriptionColumn.Text = "Descrição";
			this.DescriptionColumn.Width = 300;
			// 
			// ProxyUserListView
			// 
			this.Controls.Add(this.ActionBar);
			this.Name = "ProxyUserListView";
			this.Controls.SetChildIndex(this.ActionBar, 0);
			this.Controls.SetChildIndex(this.Item, 0);
			this.Item.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
