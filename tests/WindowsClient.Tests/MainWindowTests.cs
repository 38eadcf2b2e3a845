using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MilaRo;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.SAConfig;
using Xunit;

namespace WindowsClient.Tests
{
	[Collection("UI")]
	public class MainWindowTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture myServer;

		public MainWindowTests(ServerFixture server)
		{
			myServer = server;
		}

		private string Server
		{
			get { return "localhost:" + myServer.Port; }
		}

		/// <summary>
		/// Runs one main window as Program.Main does: logs in as admin, then runs atMain on the
		/// open main window.
		/// </summary>
		private MainWindow Run(Robot robot, Action<MainWindow> atMain)
		{
			MainWindow main = new MainWindow(new string[0]);
			robot.When(delegate(LoginWindow login) { Harness.Login(login, Server, "admin", "admin"); });
			robot.WhenLoggedIn(atMain);
			Application.Run(main);
			return main;
		}

		[Fact]
		public void LoginOpensTheMainWindowAndLogoutOffersTheServerAgain()
		{
			string config = AppDomain.CurrentDomain.BaseDirectory + "config.xml";
			File.Delete(config);
			List<string> splash = new List<string>();
			string statusUser = null, statusServer = null, offeredServer = null, offeredUser = null;
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				using (Robot robot = new Robot())
				{
					robot.When(delegate(LoginWindow login)
					{
						Harness.Get<Label>(login, "SAVersionInfo").TextChanged += delegate(object s, EventArgs e) { splash.Add(((Label)s).Text); };
						Harness.Get<Label>(login, "LicenseInfo").TextChanged += delegate(object s, EventArgs e) { splash.Add(((Label)s).Text); };
					});
					MainWindow first = Run(robot, delegate(MainWindow main)
					{
						main.UpdateStatusBar();
						statusUser = Harness.Get<ToolStripStatusLabel>(main, "StatusUsername").Text;
						statusServer = Harness.Get<ToolStripStatusLabel>(main, "StatusServer").Text;
						Harness.Call(main, "DoLogout", true);
					});
					Assert.True(first.LoginAgain);
					robot.When(delegate(LoginWindow login)
					{
						offeredServer = Harness.Get<ComboBox>(login, "cboServerName").Text;
						offeredUser = Harness.Get<TextBox>(login, "txtUsername").Text;
					});
					MainWindow second = Run(robot, delegate(MainWindow main) { Harness.Call(main, "DoExit", true); });
					Assert.False(second.LoginAgain);
				}
				Program.SaveConfig();
			});
			Assert.Contains(string.Format(LocalizationProvider.GetToken("SAVersionInfo"), "1.21.0"), splash);
			Assert.Contains(LocalizationProvider.GetToken("InvalidLicense"), splash);
			Assert.Equal(string.Format(LocalizationProvider.GetToken("StatusUser"), "Administrador"), statusUser);
			Assert.Equal(string.Format(LocalizationProvider.GetToken("StatusServer"), System.Net.Dns.GetHostName(), "1.21.0"), statusServer);
			Assert.Equal(Server, offeredServer);
			Assert.Equal("admin", offeredUser);
			Assert.Contains("host=\"" + Server + "\" user=\"admin\"", File.ReadAllText(config));
		}

		[Fact]
		public void EveryViewRequestGoesToTheLicenceScreenWhereAnImportedLicenceIsRefused()
		{
			string key = Path.GetTempFileName();
			File.WriteAllText(key, "chave");
			bool refusalShown = false;
			string state = null;
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				using (Robot robot = new Robot())
				{
					Run(robot, delegate(MainWindow main)
					{
						((IViewContainer)main).NavigateTo(typeof(SAConfigView1));
						SALicenseView licence = (SALicenseView)main.CurrentView;
						robot.ChooseFile(key);
						robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm"; }, delegate(Form f) { refusalShown = true; f.Close(); });
						licence.Import();
						state = Harness.Get<Label>(licence, "State").Text;
						Harness.Call(main, "DoExit", true);
					});
				}
			});
			Assert.True(refusalShown);
			Assert.Equal(LocalizationProvider.GetToken("InvalidLicense"), state);
		}

		[Fact]
		public void AnExportedConfigurationImportsBackAndEndsTheSession()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xml");
			RemoteServer other = new RemoteServer(true);
			other.Connect("localhost", myServer.Port, "admin", "admin");
			MainWindow main = null;
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				using (Robot robot = new Robot())
				{
					main = Run(robot, delegate(MainWindow m)
					{
						SAConfigView1 config = new SAConfigView1();
						m.RegisterView(config);
						robot.ChooseFile(file);
						config.Export();
						User added = new User();
						added.Name = "temporario";
						other.Users.Add(added, "senha");
						robot.ChooseFile(file);
						config.Import();
					});
				}
			});
			Assert.True(main.LoginAgain);
			Assert.Contains("admin", File.ReadAllText(file));
			other.Users.List();
			Assert.Null(other.Users["temporario"]);
			Assert.NotNull(other.Users["admin"]);
			other.Disconnect();
		}
	}
}
