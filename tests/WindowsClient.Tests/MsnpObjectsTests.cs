using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MilaRo;
using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Node;
using MsnpClient.Views.Objects;
using MsnpClient.Views.Relation;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using Xunit;
using DetailViewBase = MsnpClient.Views.DetailViewBase;
using ListViewBase = MsnpClient.Views.ListViewBase;

namespace WindowsClient.Tests
{
	/// <summary>
	/// Sectors, relations, time objects, expressions and resources, each view registered
	/// with the main window and entered through NavigateTo(IView), behind the invalid licence.
	/// </summary>
	[Collection("UI")]
	public class MsnpObjectsTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture myServer;

		public MsnpObjectsTests(ServerFixture server)
		{
			myServer = server;
		}

		/// <summary>
		/// Logs in as admin, makes the view and shows it as the container does (parameters from
		/// its msnp plug-in), runs act, exits.
		/// </summary>
		private void Open<T>(Func<MsnpPlugin, object[]> parameters, Action<T, Robot> act) where T : ViewBase, new()
		{
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				Harness.InMainWindow(myServer.Port, "admin", delegate(MainWindow m, Robot robot)
				{
					T view = new T();
					m.RegisterView(view);
					MsnpPlugin msnp = (MsnpPlugin)Harness.Get<RemoteServer>(m, "myConnection").Plugins["msnp"].Interface;
					m.NavigateTo(view, parameters == null ? null : parameters(msnp));
					act(view, robot);
				});
			});
		}

		/// <summary>A second session's fresh view of the msnp objects.</summary>
		private MsnpPlugin Second()
		{
			RemoteServer other = new RemoteServer(true);
			other.Connect("localhost", myServer.Port, "admin", "admin");
			MsnpPlugin msnp = (MsnpPlugin)other.Plugins["msnp"].Interface;
			msnp.Objects.List();
			return msnp;
		}

		private static void Click(Control owner, string action)
		{
			((Button)Harness.Get<ActionBarBase>(owner, "ActionBar").Controls.Find(action, true)[0]).PerformClick();
		}

		private static bool Enabled(Control owner, string action)
		{
			return Harness.Get<ActionBarBase>(owner, "ActionBar").Controls.Find(action, true)[0].Enabled;
		}

		/// <summary>Answers Yes to the next message box.</summary>
		private static void Yes(Robot robot)
		{
			robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm"; }, delegate(Form f) { f.DialogResult = DialogResult.Yes; });
		}

		private static void Type(Control view, string box, string text)
		{
			Harness.Get<TextBox>(view, box).Text = text;
			Harness.Call(view, box + "_Leave", view, EventArgs.Empty);
		}

		/// <summary>Opens the editor's entries tab, as a user clicks it.</summary>
		private static void ShowEntries(Control detail)
		{
			Harness.Get<TabControl>(detail, "Info").SelectedTab = Harness.Get<TabPage>(detail, "DataTab");
		}

		private static List<string> Members(MsnpNode node)
		{
			List<string> names = new List<string>();
			for (int i = 0; i < node.Count; i++)
				names.Add(node[i].Name);
			return names;
		}

		[Fact]
		public void SectorsAreAddedMovedByDragAndDropAndRemoved()
		{
			bool refusedTopLevel = true;
			List<string> afterMove = null, rootAfterMove = null;
			Open<NodeView>(null, delegate(NodeView view, Robot robot)
			{
				NodeListView tree = view.Detail.LeftPanel;
				NodeDetailView detail = view.Detail.RightPanel;
				Click(tree, "Add");
				Type(detail, "txtName", "vendas");
				Click(detail, "Apply");
				tree.RefreshView();

				CustomTreeView control = Harness.Get<CustomTreeView>(tree, "treeView1");
				MsnpPlugin msnp = (MsnpPlugin)Harness.Call(tree, "get_Plugin");
				MoveOutsideRequestEventArgs outside = new MoveOutsideRequestEventArgs(msnp.Objects["/vendas"]);
				Harness.Call(tree, "treeView1_MoveOusideRequest", control, outside);
				refusedTopLevel = !outside.Result;
				Harness.Call(tree, "treeView1_ItemMoved", control, new TreeItemMovedEventArgs(msnp.Objects["/vendas"], control.Nodes.Find("/comercial", true)[0]));
				MsnpPlugin second = Second();
				afterMove = Members((MsnpNode)second.Objects["/comercial"]);
				rootAfterMove = Members(second.Root);

				tree.RefreshView();
				TreeNode moved = control.Nodes.Find("/comercial/vendas", true)[0];
				Harness.Call(tree, "treeView1_MouseUp", control, new MouseEventArgs(MouseButtons.Left, 1, moved.Bounds.X + 1, moved.Bounds.Y + 1, 0));
				Yes(robot);
				Click(tree, "Remove");
			});
			Assert.True(refusedTopLevel);
			Assert.Contains("/comercial/vendas", afterMove);
			Assert.DoesNotContain("/vendas", rootAfterMove);
			Assert.Null(Second().Objects["/comercial/vendas"]);
		}

		[Fact]
		public void RelationsAreAddedWithContactActionDirectionAndRestrictions()
		{
			bool applyBeforeFields = true;
			Open<RelationView>(delegate(MsnpPlugin msnp) { return new object[] { msnp.Objects["carla"] }; }, delegate(RelationView view, Robot robot)
			{
				RelationDetailView detail = Harness.Get<RelationDetailView>(view, "detailView1");
				Click(Harness.Get<RelationListView>(view, "listView1"), "Add");
				applyBeforeFields = Enabled(detail, "Apply");
				ComboBox contact = Harness.Get<ComboBox>(detail, "cboContact");
				contact.SelectedIndex = contact.FindString("bruno");
				Harness.Get<ComboBox>(detail, "cboAction").SelectedIndex = (int)RelationActionType.Block;
				Harness.Get<ComboBox>(detail, "cboDirection").SelectedIndex = (int)RelationDirectionType.Out;
				foreach (string box in new string[] { "cboContact", "cboAction", "cboDirection" })
					Harness.Call(detail, box + "_Leave", detail, EventArgs.Empty);
				CheckedListBox restrictions = Harness.Get<CheckedListBox>(detail, "RestrictionList");
				restrictions.SetItemChecked(restrictions.FindString("horario_comercial"), true);
				Click(detail, "Apply");
			});
			Assert.False(applyBeforeFields);
			MsnpRelation added = null;
			foreach (MsnpRelation r in ((MsnpPerson)Second().Objects["carla"]).Relations)
				added = r;
			Assert.Equal("bruno", added.ContactName);
			Assert.Equal(RelationActionType.Block, added.Action);
			Assert.Equal(RelationDirectionType.Out, added.Direction);
			Assert.Equal("horario_comercial", added[0].Name);
		}

		/// <summary>Adds "name" through the view's editor (addEntry fills one entry), clones it, removes the clone's source.</summary>
		private void AddCloneRemove<TView>(string name, Action<Control> addEntry) where TView : ViewBase, new()
		{
			int added = 0;
			Open<TView>(null, delegate(TView view, Robot robot)
			{
				ListViewBase list = Harness.Get<ListViewBase>(view, "listView1");
				DetailViewBase detail = Harness.Get<DetailViewBase>(view, "detailView1");
				Click(list, "Add");
				Type(detail, "txtName", name);
				addEntry(detail);
				Click(detail, "Apply");
				added = ((MsnpRelationObject)Second().Objects[name]).Count;

				list.RefreshView();
				list.SelectedItemName = name;
				Click(list, "Clone");
				Type(detail, "txtName", name + "_copia");
				Click(detail, "Apply");
				list.SelectedItemName = name;
				Yes(robot);
				Click(list, "Remove");
			});
			Assert.Equal(1, added);
			MsnpPlugin second = Second();
			Assert.Null(second.Objects[name]);
			Assert.Equal(1, ((MsnpRelationObject)second.Objects[name + "_copia"]).Count);
		}

		[Fact]
		public void TimeObjectsNeedATimeADayOrAMonthPerRelativeEntry()
		{
			AddCloneRemove<TimeView>("plantao", delegate(Control detail)
			{
				Button add = Harness.Get<Button>(detail, "Add");
				ShowEntries(detail);
				Harness.Get<Control>(detail, "txtStartTime").Text = "";
				CheckedListBox days = Harness.Get<CheckedListBox>(detail, "cblDays");
				Assert.False(add.Enabled);
				days.SetItemChecked(6, true);
				Assert.True(add.Enabled);
				add.PerformClick();
				Assert.False(add.Enabled);
				Harness.Get<CheckBox>(detail, "AllMonths").Checked = true;
				Assert.True(add.Enabled);
			});
		}

		[Fact]
		public void ExpressionsNeedContentPerEntry()
		{
			AddCloneRemove<ExprView>("proibidas", delegate(Control detail)
			{
				Button add = Harness.Get<Button>(detail, "Add");
				ShowEntries(detail);
				Harness.Get<TextBox>(detail, "txtContent").Text = "x";
				Harness.Get<TextBox>(detail, "txtContent").Text = "";
				Assert.False(add.Enabled);
				Harness.Get<TextBox>(detail, "txtContent").Text = "*senha*";
				Assert.True(add.Enabled);
				add.PerformClick();
			});
		}

		[Fact]
		public void ResourcesAreAddedClonedAndRemoved()
		{
			AddCloneRemove<ImbitmapView>("so_texto", delegate(Control detail)
			{
				Harness.Get<CheckBox>(detail, "message_plaintext").Checked = true;
			});
		}

		[Fact]
		public void ObjectListsExportToExcel()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() + ".xlsx");
			Open<TimeView>(null, delegate(TimeView view, Robot robot)
			{
				ListViewBase list = Harness.Get<ListViewBase>(view, "listView1");
				list.RefreshView();
				robot.ChooseFile(file);
				Click(list, "ExportToExcel");
			});
			Assert.True(new System.IO.FileInfo(file).Length > 0);
		}
	}
}
