using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MilaRo;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views.Rules
{
	/// <summary>
	/// The rules in the server's order (column 0 is the place in that order), with the add, clone,
	/// remove, move and export actions.
	/// </summary>
	public class RuleListView : ListViewBase
	{
		public event EventHandler ActionMoveFirst;
		public event EventHandler ActionMoveUp;
		public event EventHandler ActionMoveDown;
		public event EventHandler ActionMoveLast;

		private RuleListActions ActionBar;
		private ColumnHeader PriorityColumn;
		private ColumnHeader DescriptionColumn;
		private ColumnHeader SourceAddressColumn;
		private ColumnHeader SourcePortColumn;
		private ColumnHeader DestinationAddressColumn;
		private ColumnHeader DestinationPortColumn;
		private ColumnHeader ActionColumn;
		private ColumnHeader PluginColumn;

		public RuleListView()
			: base()
		{
			InitializeComponent();
			ItemList.Name = "RuleList";
			PriorityColumn.Name = "PriorityColumn";
			DescriptionColumn.Name = "DescriptionColumn";
			SourceAddressColumn.Name = "SourceAddressColumn";
			SourcePortColumn.Name = "SourcePortColumn";
			DestinationAddressColumn.Name = "DestinationAddressColumn";
			DestinationPortColumn.Name = "DestinationPortColumn";
			ActionColumn.Name = "ActionColumn";
			PluginColumn.Name = "PluginColumn";
			ItemList.ListViewItemSorter = new RuleItemSorter();
			// Rules applied, moved or removed in the panels below show up on the next tick.
			tmrUpdate.Tick += delegate { RefreshView(); };
		}

		/// <summary>
		/// Adds or updates a row per rule and drops the rows of rules the server no longer has.
		/// </summary>
		public override void RefreshView()
		{
			List<Rule> rules = new List<Rule>();
			WrapServerCall(delegate { rules.AddRange(Server.Rules); });

			List<string> names = new List<string>();
			for (int i = 0; i < rules.Count; i++)
			{
				names.Add(rules[i].Name);
				CustomListViewItem item = AddToList(rules[i], false, ItemList.Columns.Count);
				if (item != null)
					item.Text = (i + 1).ToString();
			}
			RemoveRowsNotIn(names);
			ItemList.Sort();
		}

		protected override void ApplyData(MilaRoObjectBase instance, CustomListViewItem item)
		{
			Rule rule = (Rule)instance;
			item.Name = rule.Name;
			item.SubItems[1].Text = rule.Description;
			item.SubItems[2].Text = rule.SourceAddress;
			item.SubItems[3].Text = rule.SourcePort;
			item.SubItems[4].Text = rule.DestinationAddress;
			item.SubItems[5].Text = rule.DestinationPort;
			item.SubItems[6].Text = LocalizationProvider.GetToken("RuleAction" + rule.Action);
			item.SubItems[7].Text = rule.Action == RuleActions.Plugin ? rule.Plugin : "";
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
		/// Add is always enabled. Clone and the moves need exactly one row, Remove at least one.
		/// </summary>
		protected override void EnableOrDisableActions()
		{
			if (ItemList.Items.Count > 0)
				ActionBar.EnableAction("ExportToExcel");
			else
				ActionBar.DisableAction("ExportToExcel");

			string[] single = new string[] { "Clone", "MoveFirst", "MoveUp", "MoveDown", "MoveLast" };
			foreach (string action in single)
			{
				if (ItemList.SelectedItems.Count == 1)
					ActionBar.EnableAction(action);
				else
					ActionBar.DisableAction(action);
			}
			if (ItemList.SelectedItems.Count > 0)
				ActionBar.EnableAction("Remove");
			else
				ActionBar.DisableAction("Remove");
		}

		private void ActionBar_Action(object sender, ActionEventArgs e)
		{
			switch (e.ActionName)
			{
				case "Add":
					OnActionAdd(new EventArgs());
					break;
				case "Clone":
					OnActionClone(new EventArgs());
					break;
				case "Remove":
					OnActionRemove(new EventArgs());
					break;
				case "MoveFirst":
					OnAction(ActionMoveFirst);
					break;
				case "MoveUp":
					OnAction(ActionMoveUp);
					break;
				case "MoveDown":
					OnAction(ActionMoveDown);
					break;
				case "MoveLast":
					OnAction(ActionMoveLast);
					break;
				case "ExportToExcel":
					ExportToExcel();
					break;
			}
		}

		private void OnAction(EventHandler handler)
		{
			if (handler != null)
				handler(this, new EventArgs());
			EnableOrDisableActions();
		}

		private void ItemList_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectionChanged(new EventArgs());
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.ActionBar = new RuleListActions();
			this.PriorityColumn = new ColumnHeader();
			this.DescriptionColumn = new ColumnHeader();
			this.SourceAddressColumn = new ColumnHeader();
			this.SourcePortColumn = new ColumnHeader();
			this.DestinationAddressColumn = new ColumnHeader();
			this.DestinationPortColumn = new ColumnHeader();
			this.ActionColumn = new ColumnHeader();
			this.PluginColumn = new ColumnHeader();
			this.Item.SuspendLayout();
			this.SuspendLayout();
			// 
			// ItemList
			// 
			this.ItemList.Columns.AddRange(new ColumnHeader[] {
			this.PriorityColumn,
			this.DescriptionColumn,
			this.SourceAddressColumn,
			this.SourcePortColumn,
			this.DestinationAddressColumn,
			this.DestinationPortColumn,
			this.ActionColumn,
			this.PluginColumn});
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
			this.PriorityColumn.Text = "Prioridade";
			this.PriorityColumn.Width = 70;
			this.DescriptionColumn.Text = "Descrição";
			this.DescriptionColumn.Width = 200;
			this.SourceAddressColumn.Text = "Origem";
			this.SourceAddressColumn.Width = 100;
			this.SourcePortColumn.Text = "Porta de Origem";
			this.SourcePortColumn.Width = 100;
			this.DestinationAddressColumn.Text = "Destino";
			this.DestinationAddressColumn.Width = 100;
			this.DestinationPortColumn.Text = "Porta de Destino";
			this.DestinationPortColumn.Width = 100;
			this.ActionColumn.Text = "Ação";
			this.ActionColumn.Width = 80;
			this.PluginColumn.Text = "Plugin";
			this.PluginColumn.Width = 80;
			// 
			// RuleListView
			// 
			this.Controls.Add(this.ActionBar);
			this.Name = "RuleListView";
			this.Controls.SetChildIndex(this.ActionBar, 0);
			this.Controls.SetChildIndex(this.Item, 0);
			this.Item.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
