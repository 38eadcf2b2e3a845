using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using MilaRo;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Sidebar;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.FObjects;
using WindowsClient.Presentation.Views.ProxyUsers;
using WindowsClient.Presentation.Views.Rules;
using Xunit;

namespace WindowsClient.Tests
{
	/// <summary>
	/// Rules, network objects and proxy users, each view opened behind the
	/// licence gate with NavigateTo(IView) in a main window logged in as admin.
	/// </summary>
	[Collection("UI")]
	public class RulesObjectsTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture myServer;
		private MainWindow myMain;

		public RulesObjectsTests(ServerFixture server)
		{
			myServer = server;
		}

		/// <summary>Logs in, registers and opens the view as the container does, runs act, exits.</summary>
		private void InView(IView view, Action<Robot> act)
		{
			Harness.InView(myServer.Port, "admin", view, delegate(MainWindow m, Robot robot) { myMain = m; act(robot); });
		}

		private RemoteServer Client()
		{
			RemoteServer client = new RemoteServer(true);
			client.Connect("127.0.0.1", myServer.Port, "admin", "admin");
			return client;
		}

		private static void Do(object view, string action)
		{
			Assert.True(Harness.Get<ActionBarBase>(view, "ActionBar").DoAction(action), action);
		}

		private static void SelectRow(object list, string text)
		{
			ListView items = Harness.Get<ListView>(list, "ItemList");
			items.SelectedItems.Clear();
			foreach (ListViewItem row in items.Items)
				foreach (ListViewItem.ListViewSubItem cell in row.SubItems)
					if (cell.Text == text)
						row.Selected = true;
		}

		private bool RuleExists(string name)
		{
			RemoteServer client = Client();
			client.Rules.List();
			bool found = client.Rules[name] != null;
			client.Disconnect();
			return found;
		}

		/// <summary>The object's entries as "name:type", sorted.</summary>
		private static string[] Entries(FilterObject filterObject)
		{
			List<string> entries = new List<string>();
			foreach (FilterObject.EntryData e in filterObject)
				entries.Add(e.Name + ":" + e.Type);
			entries.Sort();
			return entries.ToArray();
		}

		private static void Type(object view, string box, string text)
		{
			Harness.Get<TextBox>(view, box).Text = text;
			Harness.Call(view, box + "_Leave", view, EventArgs.Empty);
		}

		/// <summary>Answers the prompt first with its default (focused) button, as Enter does, then with Yes.</summary>
		private static void AnswerDefaultThenYes(Robot robot, Action ask)
		{
			robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm" && f.ActiveControl is Button; }, delegate(Form f) { ((Button)f.ActiveControl).PerformClick(); });
			ask();
			// Mono's message box buttons carry no DialogResult: Yes is the one that is not the default.
			robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm" && f.ActiveControl is Button; }, delegate(Form f)
			{
				foreach (Control c in f.Controls)
					if (c is Button && c != f.ActiveControl)
						((Button)c).PerformClick();
			});
			ask();
		}

		private static void Password(Robot robot, string password)
		{
			robot.When(delegate(ChangePasswordWindow w)
			{
				Harness.Get<TextBox>(w, "txtPassword").Text = password;
				Harness.Get<TextBox>(w, "txtConfirm").Text = password;
				((Button)w.AcceptButton).PerformClick();
			});
		}

		[Fact]
		public void RulesAddCloneApplyMoveAndExport()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xlsx");
			RuleView view = new RuleView();
			InView(view, delegate(Robot robot)
			{
				RuleListView list = Harness.Get<RuleListView>(view, "listView1");
				RuleItemView item = Harness.Get<RuleItemView>(view, "detailView1");
				Do(list, "Add");
				Type(item, "txtDescription", "primeira");
				Harness.Get<RadioButton>(item, "RuleBlock").Checked = true;
				Do(item, "Apply");
				list.RefreshView();
				SelectRow(list, "primeira");
				Do(list, "Clone");
				Type(item, "txtDescription", "segunda");
				Do(item, "Apply");
				list.RefreshView();
				SelectRow(list, "segunda");
				Do(list, "MoveFirst");
				robot.ChooseFile(file);
				Do(list, "ExportToExcel");
			});
			List<Rule> rules = new List<Rule>();
			RemoteServer client = Client();
			client.Rules.List();
			rules.AddRange(client.Rules);
			client.Disconnect();
			rules.RemoveAll(delegate(Rule r) { return r.Description != "primeira" && r.Description != "segunda"; });
			Assert.Equal(new string[] { "segunda", "primeira" }, rules.ConvertAll(delegate(Rule r) { return r.Description; }).ToArray());
			Assert.Equal(RuleActions.Block, rules[0].Action);
			using (XLWorkbook book = new XLWorkbook(file))
				Assert.Contains(book.Worksheet(1).CellsUsed(), delegate(IXLCell c) { return c.GetString() == "segunda"; });
		}

		[Fact]
		public void RuleEditRollBackApplyAndRemoveAfterThePrompt()
		{
			RemoteServer client = Client();
			Rule rule = new Rule(RuleActions.PassThrough, RuleModifiers.None, null, null, null, null, null);
			rule.Description = "antiga";
			client.Rules.Add(rule);
			string name = rule.Name, afterApply = null, afterRollback = null, afterNo = null;
			client.Disconnect();
			RuleView view = new RuleView();
			InView(view, delegate(Robot robot)
			{
				RuleListView list = Harness.Get<RuleListView>(view, "listView1");
				RuleItemView item = Harness.Get<RuleItemView>(view, "detailView1");
				SelectRow(list, "antiga");
				Type(item, "txtDescription", "mudada");
				Do(item, "Rollback");
				afterRollback = Harness.Get<TextBox>(item, "txtDescription").Text;
				Type(item, "txtDescription", "editada");
				Do(item, "Apply");
				RemoteServer other = Client();
				afterApply = other.Rules[name].Description;
				other.Disconnect();
				list.RefreshView();
				AnswerDefaultThenYes(robot, delegate
				{
					SelectRow(list, "editada");
					Do(list, "Remove");
					if (afterNo == null)
						afterNo = RuleExists(name) ? "mantida" : "removida";
				});
			});
			Assert.False(RuleExists(name));
			Assert.Equal("antiga", afterRollback);
			Assert.Equal("editada", afterApply);
			Assert.Equal("mantida", afterNo);
		}

		[Fact]
		public void OnTheFirstVisitTheRuleEditorOffersTheServersNetworkObjects()
		{
			RuleView view = new RuleView();
			string source = null, port = null;
			InView(view, delegate(Robot robot)
			{
				RuleItemView item = Harness.Get<RuleItemView>(view, "detailView1");
				SelectRow(Harness.Get<RuleListView>(view, "listView1"), "Redes internas não acessam as portas altas do servidor");
				source = item.cmbSourceAddr.Text;
				port = item.cmbDestPort.Text;
			});
			Assert.Equal("rede_interna", source);
			Assert.Equal("portas_altas", port);
		}

		[Fact]
		public void RulePluginActionNeedsARealPlugin()
		{
			bool withoutPlugin = true, withPlugin = false;
			RuleView view = new RuleView();
			InView(view, delegate(Robot robot)
			{
				RuleItemView item = Harness.Get<RuleItemView>(view, "detailView1");
				Do(Harness.Get<RuleListView>(view, "listView1"), "Add");
				Harness.Get<RadioButton>(item, "RulePlug").Checked = true;
				ActionBarBase bar = Harness.Get<ActionBarBase>(item, "ActionBar");
				withoutPlugin = bar.IsActionEnabled("Apply");
				item.cmbPlugin.SelectedIndex = 0;
				withPlugin = bar.IsActionEnabled("Apply");
			});
			Assert.False(withoutPlugin);
			Assert.True(withPlugin);
		}

		[Fact]
		public void NetworkObjectsOfEachKindWithEntriesAReferenceAndRemove()
		{
			IView[] views = { new NetrangeView(), new NetmaskView(), new PortView(), new PortrangeView() };
			string[][] data = { new[] { "faixa", "10.0.0.1", "10.0.0.9" }, new[] { "rede", "10.0.0.0", "255.0.0.0" }, new[] { "porta", "80", "" }, new[] { "portas", "1000", "2000" } };
			bool keptAfterNo = false;
			for (int i = 0; i < views.Length; i++)
			{
				object view = views[i];
				string[] d = data[i];
				InView(views[i], delegate(Robot robot)
				{
					object list = Harness.Get<object>(view, "listView1");
					FObjectItemView item = Harness.Get<FObjectItemView>(view, "detailView1");
					Do(list, "Add");
					Type(item, "txtName", d[0]);
					Harness.Get<TextBox>(item, "txtData1").Text = d[1];
					Harness.Get<TextBox>(item, "txtData2").Text = d[2];
					Assert.True(Harness.Get<Button>(item, "Add").Enabled);
					Harness.Call(item, "Add_Click", item, EventArgs.Empty);
					if (d[0] == "rede")
						Harness.Get<ListView>(item, "RefList").Items.Find("faixa", false)[0].Checked = true;
					Do(item, "Apply");
					if (d[0] == "rede")
					{
						// A copy is a new object: the original keeps its name.
						((ViewBase)list).RefreshView();
						SelectRow(list, "rede");
						Do(list, "Clone");
						Type(item, "txtName", "rede_copia");
						Do(item, "Apply");
					}
					if (d[0] == "portas")
					{
						((ViewBase)list).RefreshView();
						AnswerDefaultThenYes(robot, delegate
						{
							SelectRow(list, "portas");
							Do(list, "Remove");
							if (!keptAfterNo)
							{
								RemoteServer other = Client();
								keptAfterNo = other.FilterObjects["portas"] != null;
								other.Disconnect();
							}
						});
					}
				});
			}
			RemoteServer client = Client();
			client.FilterObjects.List();
			Dictionary<string, FilterObject> objects = new Dictionary<string, FilterObject>();
			foreach (FilterObject o in client.FilterObjects)
				objects[o.Name] = o;
			client.Disconnect();
			Assert.Equal(FilterObjectTypes.Netrange, objects["faixa"].FilterObjectType);
			Assert.Equal(FilterObjectTypes.Port, objects["porta"].FilterObjectType);
			Assert.Equal(new[] { "10.0.0.0/255.0.0.0:Innate", "faixa:Netrange" }, Entries(objects["rede"]));
			Assert.Equal(Entries(objects["rede"]), Entries(objects["rede_copia"]));
			Assert.True(keptAfterNo);
			Assert.False(objects.ContainsKey("portas"));
		}

		[Fact]
		public void AViewOpenedFromAPanelViewGetsItsParameters()
		{
			NetmaskView masks = new NetmaskView();
			NetrangeView ranges = new NetrangeView();
			string shown = null;
			InView(masks, delegate(Robot robot)
			{
				myMain.RegisterView(ranges);
				((IViewContainer)masks).NavigateTo(ranges, new object[] { "faixa_dhcp" });
				shown = Harness.Get<TextBox>(Harness.Get<FObjectItemView>(ranges, "detailView1"), "txtName").Text;
			});
			Assert.Equal("faixa_dhcp", shown);
		}

		[Fact]
		public void AddressAndPortChecksGuardTheEntryAddButton()
		{
			bool[] results = null;
			Harness.OnUiThread(delegate
			{
				NetmaskItemView mask = new NetmaskItemView();
				PortItemView port = new PortItemView();
				Func<FObjectItemView, string, string, bool> check = delegate(FObjectItemView v, string a, string b)
				{
					Harness.Get<TextBox>(v, "txtData1").Text = a;
					Harness.Get<TextBox>(v, "txtData2").Text = b;
					return Harness.Get<Button>(v, "Add").Enabled;
				};
				results = new bool[] {
					check(mask, "192.168.0.0", "255.255.255.0"), check(mask, "192.168.0.256", "255.255.255.0"),
					check(mask, "192.168.0", "255.255.255.0"), check(port, "65535", ""), check(port, "0", ""), check(port, "65536", "") };
			});
			Assert.Equal(new[] { true, false, false, true, false, false }, results);
		}

		[Fact]
		public void ProxyUsersAddChangePasswordAndRemove()
		{
			string first = null, second = null;
			bool keptAfterNo = false;
			ProxyUserView view = new ProxyUserView();
			InView(view, delegate(Robot robot)
			{
				ProxyUserListView list = Harness.Get<ProxyUserListView>(view, "listView1");
				ProxyUserItemView item = Harness.Get<ProxyUserItemView>(view, "detailView1");
				Do(list, "Add");
				Harness.Get<TextBox>(item, "txtName").Text = "socks1";
				Password(robot, "um");
				Do(item, "Apply");
				first = ExportedPassword("socks1");
				list.RefreshView();
				SelectRow(list, "socks1");
				Password(robot, "dois");
				Do(list, "ChangePassword");
				second = ExportedPassword("socks1");
				AnswerDefaultThenYes(robot, delegate
				{
					SelectRow(list, "socks1");
					Do(list, "Remove");
					if (!keptAfterNo)
						keptAfterNo = ExportedPassword("socks1") != null;
				});
			});
			Assert.Equal("um", first);
			Assert.Equal("dois", second);
			Assert.True(keptAfterNo);
			Assert.Null(ExportedPassword("socks1"));
		}

		[Fact]
		public void ProxyUsersLinkFollowsTheRfc1929PlugIn()
		{
			List<bool> enabled = new List<bool>();
			InView(new ProxyUserView(), delegate(Robot robot)
			{
				SidebarSAConfiguration bar = new SidebarSAConfiguration();
				Harness.Get<Control>(myMain, "Sidebar").Controls.Add(bar);
				bar.EnterContext();
				LinkLabel link = Harness.Get<LinkLabel>(bar, "ProxyUsers");
				enabled.Add(link.Enabled);
				RemoteServer other = Client();
				List<WatchEventArgs> events = new List<WatchEventArgs>();
				Watch watch = other.Watches.Create();
				watch.Type = WatchTypes.EventMessage;
				watch.ServerEvent += delegate(object s, WatchEventArgs e) { lock (events) events.Add(e); };
				foreach (bool load in new[] { false, true })
				{
					if (load)
						other.Plugins["rfc1929"].Load();
					else
						other.Plugins["rfc1929"].Unload();
					for (int i = 0; i < 50 && events.Count < (load ? 2 : 1); i++)
						System.Threading.Thread.Sleep(100);
					bar.DispatchServerEvent(events[events.Count - 1]);
					enabled.Add(link.Enabled);
				}
				other.Disconnect();
			});
			Assert.Equal(new[] { true, false, true }, enabled.ToArray());
		}

		/// <summary>The proxy user's password as the server's configuration export holds it.</summary>
		private string ExportedPassword(string user)
		{
			RemoteServer client = Client();
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(client.Request("milaro", "config-export", null, null).Content);
			client.Disconnect();
			System.Xml.XmlNode node = doc.SelectSingleNode("//proxyusers/proxyuser[@name='" + user + "']/password");
			return node == null ? null : node.InnerText;
		}
	}
}
