using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using MilaRo;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.Plugins;
using WindowsClient.Presentation.Views.SAConfig;
using WindowsClient.Presentation.Views.Users;
using WindowsClient.Presentation.Views.Welcome;
using Xunit;

namespace WindowsClient.Tests
{
	/// <summary>
	/// Admin users, plug-ins, server information and the welcome page, each opened behind the
	/// licence gate with MainWindow.NavigateTo(IView) after a real login.
	/// </summary>
	[Collection("UI")]
	public class CoreUsersTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture myServer;

		public CoreUsersTests(ServerFixture server)
		{
			myServer = server;
		}

		/// <summary>Logs in as user (password = user name), opens view and runs act on it.</summary>
		private void Open(string user, IView view, Action<Robot> act)
		{
			Harness.InView(myServer.Port, user, view, delegate(MainWindow m, Robot robot) { act(robot); });
		}

		private RemoteServer Connect(string user, string password)
		{
			RemoteServer s = new RemoteServer(true);
			s.Connect("localhost", myServer.Port, user, password);
			return s;
		}

		private static ActionBarBase Bar(object view)
		{
			return Harness.Get<ActionBarBase>(view, "ActionBar");
		}

		private static void Select(UserListView list, string name)
		{
			CustomListView items = Harness.Get<CustomListView>(list, "ItemList");
			items.SelectedItems.Clear();
			items.CaseSensitiveFind(name, false)[0].Selected = true;
		}

		/// <summary>Types into a field of the user editor and leaves it, as a user does.</summary>
		private static void Type(UserItemView item, string field, string text)
		{
			Harness.Get<TextBox>(item, field).Text = text;
			Harness.Call(item, field + "_Leave", null, EventArgs.Empty);
		}

		private static void Password(Robot robot, string password)
		{
			robot.When(delegate(ChangePasswordWindow w)
			{
				w.Controls["txtPassword"].Text = password;
				w.Controls["txtConfirm"].Text = password;
				((Button)w.AcceptButton).PerformClick();
			});
		}

		[Fact]
		public void AnAddedAdminUserGetsThePasswordTypedInThePasswordWindow()
		{
			UserView view = new UserView();
			Open("admin", view, delegate(Robot robot)
			{
				UserListView list = Harness.Get<UserListView>(view, "listView1");
				UserItemView item = Harness.Get<UserItemView>(view, "detailView1");
				Bar(list).DoAction("Add");
				Type(item, "txtUser", "novo");
				Type(item, "txtRealName", "Novo Usuário");
				Password(robot, "segredo");
				Assert.True(Bar(item).DoAction("Apply"));
				Assert.Single(Harness.Get<CustomListView>(list, "ItemList").CaseSensitiveFind("novo", false));
			});
			Assert.Equal("Novo Usuário", Connect("novo", "segredo").Users["novo"].RealName);
		}

		[Fact]
		public void ACloneCarriesRealNameLevelAndPluginsToANewLogin()
		{
			UserView view = new UserView();
			Open("admin", view, delegate(Robot robot)
			{
				UserListView list = Harness.Get<UserListView>(view, "listView1");
				UserItemView item = Harness.Get<UserItemView>(view, "detailView1");
				Select(list, "admin");
				Assert.Equal("Administrador do servidor", Harness.Get<TextBox>(item, "txtDescription").Text);
				Bar(list).DoAction("Clone");
				Type(item, "txtUser", "copia");
				Password(robot, "copia");
				Assert.True(Bar(item).DoAction("Apply"));
			});
			User copy = Connect("copia", "copia").Users["copia"];
			Assert.Equal("Administrador", copy.RealName);
			Assert.Equal(1, copy.Level);
			Assert.Equal(new string[] { "msnp", "rfc1929" }, copy.Plugins);
		}

		[Fact]
		public void ChangePasswordSendsTheNewPassword()
		{
			RemoteServer admin = Connect("admin", "admin");
			User u = new User();
			u.Name = "trocasenha";
			admin.Users.Add(u, "antiga");
			UserView view = new UserView();
			Open("admin", view, delegate(Robot robot)
			{
				Select(Harness.Get<UserListView>(view, "listView1"), "trocasenha");
				Password(robot, "nova");
				Assert.True(Bar(Harness.Get<UserItemView>(view, "detailView1")).DoAction("ChangePassword"));
			});
			Assert.True(Connect("trocasenha", "nova").IsConnected);
		}

		[Fact]
		public void RemovePromptsDefaultingToNoAndRemovesOnYes()
		{
			User u = new User();
			u.Name = "removido";
			Connect("admin", "admin").Users.Add(u, "x");
			UserView view = new UserView();
			string prompt = null;
			bool keptAfterNo = false;
			Open("admin", view, delegate(Robot robot)
			{
				UserListView list = Harness.Get<UserListView>(view, "listView1");
				Select(list, "removido");
				// Enter answers the prompt with the button that has the focus, its default.
				robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm"; }, delegate(Form f) { prompt = MessageText(f); ((Button)f.ActiveControl).PerformClick(); });
				Bar(list).DoAction("Remove");
				keptAfterNo = Connect("admin", "admin").Users["removido"] != null;
				Select(list, "removido");
				robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm"; }, delegate(Form f) { ClickButton(f, "Yes"); });
				Bar(list).DoAction("Remove");
			});
			Assert.Equal(string.Format(LocalizationProvider.GetToken("UserRemovePrompt"), "removido"), prompt);
			Assert.True(keptAfterNo);
			Assert.Null(Connect("admin", "admin").Users["removido"]);
		}

		[Fact]
		public void AReadOnlyUserIsAskedToAuthenticateAgainWhenRemoving()
		{
			UserView view = new UserView();
			bool asked = false;
			Open("operador", view, delegate(Robot robot)
			{
				UserListView list = Harness.Get<UserListView>(view, "listView1");
				Select(list, "admin");
				robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm"; }, delegate(Form f) { ClickButton(f, "Yes"); });
				robot.When(delegate(LoginWindow login) { asked = true; login.DialogResult = DialogResult.Cancel; });
				Bar(list).DoAction("Remove");
			});
			Assert.True(asked);
			Assert.NotNull(Connect("admin", "admin").Users["admin"]);
		}

		[Fact]
		public void TheUserListExportsToAnXlsxWithItsRows()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xlsx");
			UserView view = new UserView();
			List<string> shown = new List<string>();
			Open("admin", view, delegate(Robot robot)
			{
				UserListView list = Harness.Get<UserListView>(view, "listView1");
				foreach (ListViewItem i in Harness.Get<CustomListView>(list, "ItemList").Items)
					shown.Add(i.SubItems[0].Text + "|" + i.SubItems[1].Text);
				robot.ChooseFile(file);
				Bar(list).DoAction("ExportToExcel");
			});
			List<string> read = new List<string>();
			using (XLWorkbook book = new XLWorkbook(file))
			{
				IXLWorksheet sheet = book.Worksheet(1);
				Assert.Equal("Usuários Administrativos", sheet.Cell(1, 1).GetString());
				for (int r = 4; !sheet.Cell(r, 1).IsEmpty(); r++)
					read.Add(sheet.Cell(r, 1).GetString() + "|" + sheet.Cell(r, 2).GetString());
			}
			Assert.Contains("admin|Administrador", shown);
			Assert.Equal(shown, read);
		}

		[Fact]
		public void ApplyNeedsALoginOfLettersDigitsAndUnderscores()
		{
			UserView view = new UserView();
			bool bad = true, good = false;
			Open("admin", view, delegate(Robot robot)
			{
				UserItemView item = Harness.Get<UserItemView>(view, "detailView1");
				Bar(Harness.Get<UserListView>(view, "listView1")).DoAction("Add");
				Harness.Get<TextBox>(item, "txtUser").Text = "a-1";
				bad = Bar(item).IsActionEnabled("Apply");
				Harness.Get<TextBox>(item, "txtUser").Text = "a_1";
				good = Bar(item).IsActionEnabled("Apply");
			});
			Assert.False(bad);
			Assert.True(good);
		}

		[Fact]
		public void PluginsUnloadLoadAndReload()
		{
			PluginView view = new PluginView();
			List<string> states = new List<string>();
			Open("admin", view, delegate(Robot robot)
			{
				PluginListView list = Harness.Get<PluginListView>(view, "DetailView");
				CustomListView items = Harness.Get<CustomListView>(list, "ItemList");
				list.SelectedItemName = "rfc1929";
				foreach (string action in new string[] { "Unload", "Load", "Reload" })
				{
					Assert.True(Bar(list).DoAction(action));
					states.Add(items.CaseSensitiveFind("rfc1929", false)[0].SubItems[1].Text + "/" + Connect("admin", "admin").Plugins["rfc1929"].InUse);
				}
			});
			string loaded = LocalizationProvider.GetToken("Loaded"), unloaded = LocalizationProvider.GetToken("NotLoaded");
			Assert.Equal(new string[] { unloaded + "/False", loaded + "/True", loaded + "/True" }, states);
		}

		[Fact]
		public void ServerInformationNamesHostVersionUserAndSessions()
		{
			InfoView view = new InfoView();
			string text = null;
			Open("admin", view, delegate(Robot robot)
			{
				text = Harness.Get<Label>(Harness.Get<InfoDetailView>(view, "DetailView"), "Info").Text;
			});
			Assert.Contains(string.Format(LocalizationProvider.GetToken("StatusServer"), System.Net.Dns.GetHostName(), "1.21.0"), text);
			Assert.Contains(string.Format(LocalizationProvider.GetToken("StatusUser"), "admin"), text);
		}

		[Fact]
		public void TheWelcomePageGreetsByRealNameTellsTheLicenceAndShowsATip()
		{
			string tips = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tips.xml");
			WelcomeView view = new WelcomeView();
			string greeting = null, licence = null, tip = null;
			bool trial = false;
			Open("admin", view, delegate(Robot robot)
			{
				greeting = Harness.Get<Label>(view, "lblUsername").Text;
				licence = Harness.Get<Label>(view, "LicenseInfo").Text;
				trial = Harness.Get<LinkLabel>(view, "TaskLicenseTrial").Visible;
				tip = Harness.Get<Label>(view, "lblTip").Text;
			});
			Assert.Equal("Administrador", greeting);
			Assert.Equal(LocalizationProvider.GetToken("InvalidLicenseEx"), licence);
			Assert.True(trial);
			Assert.Contains("<tip>" + tip + "</tip>", File.ReadAllText(tips));
		}

		[Fact]
		public void TheSearchBoxFiltersTheOpenList()
		{
			UserView view = new UserView();
			List<string> rows = new List<string>();
			Open("admin", view, delegate(Robot robot)
			{
				MainWindow main = (MainWindow)view.FindForm();
				Harness.Get<ToolStripComboBox>(main, "Search").Text = "oper";
				Harness.Call(main, "tmrDispatchFilterChange_Tick", null, EventArgs.Empty);
				foreach (ListViewItem i in Harness.Get<CustomListView>(Harness.Get<UserListView>(view, "listView1"), "ItemList").Items)
					rows.Add(i.Name);
				Harness.Get<ToolStripComboBox>(main, "Search").Text = "";
			});
			Assert.Equal(new string[] { "operador" }, rows);
		}

		[Fact]
		public void AListKeepsItsColumnWidthsAndSortInTheConfiguration()
		{
			string sorted = null;
			int width = 0;
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				using (Form f = new Form())
				{
					CustomListView first = NewList(f), second = NewList(f);
					f.Show();
					first.LoadConfig();
					first.Columns[1].Width = 77;
					Harness.Call(first, "OnColumnClick", new ColumnClickEventArgs(1));
					Harness.Call(first, "OnColumnClick", new ColumnClickEventArgs(1));
					second.LoadConfig();
					width = second.Columns[1].Width;
					sorted = second.Items[0].Text;
				}
			});
			Assert.Equal(77, width);
			// Two clicks sort the second column downwards, by number: 10 before 2.
			Assert.Equal("b", sorted);
		}

		private static CustomListView NewList(Form f)
		{
			CustomListView list = new CustomListView();
			list.Name = "TestList";
			list.View = View.Details;
			list.Columns.Add("NameColumn", "Nome").Name = "NameColumn";
			list.Columns.Add("RankColumn", "Ordem").Name = "RankColumn";
			list.Items.Add(new ListViewItem(new string[] { "a", "2" }));
			list.Items.Add(new ListViewItem(new string[] { "b", "10" }));
			f.Controls.Add(list);
			return list;
		}

		/// <summary>The text of Mono's message box, which paints it rather than using a label.</summary>
		private static string MessageText(Form f)
		{
			return (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
		}

		private static void ClickButton(Form f, string text)
		{
			foreach (Control c in f.Controls)
				if (c is Button && c.Text.Replace("&", "") == text)
					((Button)c).PerformClick();
		}
	}
}
