using System;
using System.Windows.Forms;
using MilaRo;
using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Group;
using MsnpClient.Views.Person;
using MsnpClient.Sidebar;
using MsnpClient.Views;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.SAConfig;
using Xunit;

namespace WindowsClient.Tests
{
	/// <summary>
	/// The msnp module and its people screens, each screen opened behind the licence
	/// gate with NavigateTo(IView) in a main window logged in as admin; every change is read back
	/// by a second session.
	/// </summary>
	[Collection("UI")]
	public class MsnpPeopleTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture myServer;
		private MainWindow myMain;

		public MsnpPeopleTests(ServerFixture server)
		{
			myServer = server;
		}

		private void InView(IView view, Action<Robot> act)
		{
			Harness.InView(myServer.Port, "admin", view, delegate(MainWindow m, Robot robot) { myMain = m; act(robot); });
		}

		/// <summary>The object as a second session reads it, null when it does not exist.</summary>
		private MsnpObjectBase Read(string name)
		{
			RemoteServer client = new RemoteServer(true);
			client.Connect("127.0.0.1", myServer.Port, "admin", "admin");
			MsnpObjectBase found = ((MsnpPlugin)client.Plugins["msnp"].Interface).Objects[name];
			client.Disconnect();
			return found;
		}

		private static bool Do(object view, string action)
		{
			return Harness.Get<ActionBarBase>(view, "ActionBar").DoAction(action);
		}

		private static void Type(object view, string box, string text)
		{
			Harness.Get<TextBox>(view, box).Text = text;
			Harness.Call(view, box + "_Leave", view, EventArgs.Empty);
		}

		/// <summary>Selects the row of that name, after the server's events have reached the list.</summary>
		private static void Select(object list, string name)
		{
			ListView items = Harness.Get<ListView>(list, "ItemList");
			DateTime end = DateTime.Now.AddSeconds(5);
			while (items.Items.Find(name, false).Length == 0 && DateTime.Now < end)
			{
				Application.DoEvents();
				((ViewBase)list).RefreshView();
			}
			items.SelectedItems.Clear();
			items.Items.Find(name, false)[0].Selected = true;
		}

		/// <summary>Answers the next prompt with the button of that result (Mono gives it no DialogResult, only its text).</summary>
		private static void Answer(Robot robot, DialogResult answer)
		{
			robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm"; }, delegate(Form f)
			{
				foreach (Control c in f.Controls)
					if (c is Button && (((Button)c).DialogResult == answer || c.Text == answer.ToString()))
						((Button)c).PerformClick();
			});
		}

		/// <summary>Answers the removal prompt No, which keeps the rows, then Yes.</summary>
		private static void RemoveAfterNo(Robot robot, object list, Func<bool> kept)
		{
			Answer(robot, DialogResult.No);
			Do(list, "Remove");
			Assert.True(kept(), "kept after No");
			Answer(robot, DialogResult.Yes);
			Do(list, "Remove");
		}

		[Fact]
		public void TheMsnModuleLoadsFromMsnpClientDllSwitchesAndKeepsItsSettings()
		{
			// MainWindow looks for <plugin>Client.dll at BaseDirectory + name, and the test host's
			// BaseDirectory lacks the final separator, so the library is loaded from beside the
			// program here; MainWindow then finds the module among the loaded assemblies.
			System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "msnpClient.dll"));
			SALicenseView licence = new SALicenseView();
			string context = null, from = null;
			bool sidebarShown = false;
			InView(licence, delegate(Robot robot)
			{
				foreach (ToolStripItem button in Harness.Get<ToolStrip>(myMain, "ToolBar").Items)
					if (button is ModuleButton && ((ModuleButton)button).ModuleName == "msnp")
						button.PerformClick();
				context = Harness.Get<string>(myMain, "currentContext");
				foreach (IClientModule module in Harness.Get<System.Collections.Generic.List<IClientModule>>(myMain, "myLoadedModules"))
					if (module.GetModuleName() == "msnp")
						from = module.GetType().Assembly.Location;
				foreach (SidebarItem item in Harness.Get<WindowsClient.Presentation.Controls.Sidebar>(myMain, "Sidebar").GetItems())
					sidebarShown |= item is MsnpPersonSidebar && item.Visible;
				Assert.IsType<SALicenseView>(myMain.CurrentView);
				MsnpClient.MsnpClientModule.Configuration.UI.Graph.Selected = 7;
				MsnpClient.MsnpClientModule.Configuration.UI.ThreadList.ConversationThresholds.ConversationTime = TimeSpan.FromMinutes(15);
			});
			Assert.Equal("msnp", context);
			Assert.True(sidebarShown);
			Assert.EndsWith("msnpClient.dll", from);
			Assert.Contains("selected=\"7\"", System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "msnp.xml"));
			using (System.IO.StreamReader reader = System.IO.File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "msnp.xml"))
				Assert.Equal(TimeSpan.FromMinutes(15), ((MsnpClient.Configuration.MsnpConfiguration)new System.Xml.Serialization.XmlSerializer(typeof(MsnpClient.Configuration.MsnpConfiguration)).Deserialize(reader)).UI.ThreadList.ConversationThresholds.ConversationTime);
		}

		[Fact]
		public void UsersAreListedAddedWithTheirChecksClonedEditedAndRemoved()
		{
			UserView view = new UserView();
			InView(view, delegate(Robot robot)
			{
				UserListView list = Harness.Get<UserListView>(view, "listView1");
				ViewBase item = Harness.Get<ViewBase>(view, "detailView1");
				Select(list, "carla");
				Do(list, "Add");
				Type(item, "txtName", "diego");
				Type(item, "txtHandle", "diego@");
				Assert.False(CanApply(item));
				Type(item, "txtHandle", "diego@example.com");
				Type(item, "txtNetworkSource", "10.0.0.300");
				Assert.False(CanApply(item));
				Type(item, "txtNetworkSource", "10.0.0.1/10.0.0.9");
				NoSectorsWarning(robot);
				Assert.True(Do(item, "Apply"), "apply 1");
				Select(list, "diego");
				Do(list, "Clone");
				Type(item, "txtName", "diego2");
				Type(item, "txtFriendly", "Diego 2");
				NoSectorsWarning(robot);
				Assert.True(Do(item, "Apply"), "apply 2");
				Select(list, "diego2");
				Type(item, "txtDescription", "editado");
				Assert.True(Do(item, "Apply"), "apply 3");
				Select(list, "diego");
				RemoveAfterNo(robot, list, delegate { return Read("diego") != null; });
			});
			Assert.Null(Read("diego"));
			MsnpPerson clone = (MsnpPerson)Read("diego2");
			Assert.Equal("Diego 2", clone.Friendly);
			Assert.Equal("editado", clone.Description);
			Assert.Equal("10.0.0.1/10.0.0.9", clone.NetworkSource);
			Assert.Equal(MsnpPersonTypes.User, clone.PersonType);
		}

		[Fact]
		public void AUserInAGroupAndASectorIsSavedAndListsOnlyItsSectors()
		{
			UserView view = new UserView();
			InView(view, delegate(Robot robot)
			{
				UserListView list = Harness.Get<UserListView>(view, "listView1");
				ViewBase item = Harness.Get<ViewBase>(view, "detailView1");
				Select(list, "ana");
				Assert.False(Harness.Get<ActionBarBase>(item, "ActionBar").IsActionEnabled("Apply"), "unchanged after load");
				Assert.Equal("comercial", Harness.Get<ListView>(list, "ItemList").SelectedItems[0].SubItems[5].Text);
				CheckedListBox sectors = Harness.Get<CheckedListBox>(item, "NodeList");
				for (int i = 0; i < sectors.Items.Count; i++)
					sectors.SetItemChecked(i, ((NodeInfo)sectors.Items[i]).Value == "/suporte");
				Type(item, "txtDescription", "Ana S.");
				Assert.True(Do(item, "Apply"), "apply");
			});
			Assert.Equal("Ana S.", Read("ana").Description);
			Assert.Equal(new string[] { "/suporte" }, ((MsnpPerson)Read("ana")).BackReferences);
			Assert.Contains("ana", Harness.Get<System.Collections.Generic.List<string>>(Read("equipe_comercial"), "myItems"));
		}

		[Fact]
		public void ProfilesAreListedAddedAndRemoved()
		{
			ProfileView view = new ProfileView();
			InView(view, delegate(Robot robot)
			{
				ProfileListView list = Harness.Get<ProfileListView>(view, "listView1");
				ViewBase item = Harness.Get<ViewBase>(view, "detailView1");
				Select(list, "padrao");
				Do(list, "Clone");
				Type(item, "txtName", "gerencia");
				Type(item, "txtNetworkSource", "10.0.0.1/10.0.0.9");
				Assert.True(Do(item, "Apply"), "apply 4");
				Assert.Equal(new string[0], ((MsnpPerson)Read("gerencia")).Supers);
				Select(list, "padrao");
				Assert.Equal("", Harness.Get<TextBox>(item, "txtNetworkSource").Text);
				Select(list, "gerencia");
				Assert.Equal("10.0.0.1/10.0.0.9", Harness.Get<TextBox>(item, "txtNetworkSource").Text);
				RemoveAfterNo(robot, list, delegate { return Read("gerencia") != null; });
			});
			Assert.Null(Read("gerencia"));
			Assert.NotNull(Read("padrao"));
		}

		[Fact]
		public void AContactNeedsAHandleWithAnAtAndNoSpace()
		{
			ContactView view = new ContactView();
			InView(view, delegate(Robot robot)
			{
				ViewBase item = Harness.Get<ViewBase>(view, "detailView1");
				Do(Harness.Get<ContactListView>(view, "listView1"), "Add");
				Type(item, "txtName", "fornecedor");
				Type(item, "txtHandle", "fornecedor example.net");
				Assert.False(Do(item, "Apply"));
				Type(item, "txtHandle", "fornecedor@example.net");
				Assert.True(Do(item, "Apply"), "apply 5");
			});
			MsnpPerson contact = (MsnpPerson)Read("fornecedor");
			Assert.Equal(MsnpPersonTypes.Contact, contact.PersonType);
			Assert.Contains("fornecedor@example.net", contact.Handle);
		}

		[Fact]
		public void GroupsListTheirMembersAndAreAddedWithMembersAndRemoved()
		{
			GroupView view = new GroupView();
			string members = null;
			MsnpGroup clone = null;
			InView(view, delegate(Robot robot)
			{
				GroupListView list = Harness.Get<GroupListView>(view, "listView1");
				ViewBase item = Harness.Get<ViewBase>(view, "detailView1");
				Select(list, "equipe_comercial");
				members = Harness.Get<ListView>(list, "ItemList").SelectedItems[0].SubItems[1].Text;
				Do(list, "Clone");
				Type(item, "txtName", "equipe_b");
				CheckedListBox member = Harness.Get<CheckedListBox>(item, "MemberList");
				member.SetItemChecked(member.FindStringExact("carla"), true);
				Assert.True(Do(item, "Apply"), "apply 6");
				clone = (MsnpGroup)Read("equipe_b");
				Select(list, "equipe_b");
				RemoveAfterNo(robot, list, delegate { return Read("equipe_b") != null; });
			});
			Assert.Contains("ana", members);
			Assert.Contains("cliente_x", members);
			Assert.Equal(4, clone.Count);
			Assert.Null(Read("equipe_b"));
		}

		private static bool CanApply(ViewBase item)
		{
			return (bool)Harness.Call(item, "ValidateEntryData");
		}

		/// <summary>A new user saved without a sector gets a warning, then is saved.</summary>
		private static void NoSectorsWarning(Robot robot)
		{
			robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm"; }, delegate(Form f) { f.Close(); });
		}
	}
}
