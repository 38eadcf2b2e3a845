using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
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

		/// <summary>
		/// Runs one main window as Program.Main does; each time its login window is up, the
		/// first pending step acts on it, and once the main window shows, the next step does.
		/// </summary>
		private static MainWindow Run(Action<LoginWindow> atLogin, Action<MainWindow> atMain)
		{
			MainWindow main = new MainWindow(new string[0]);
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					LoginWindow login = form as LoginWindow;
					if (login != null && login.Visible && atLogin != null)
					{
						Action<LoginWindow> step = atLogin;
						atLogin = null;
						step(login);
						return;
					}
				}
				if (main.Visible && atLogin == null && atMain != null)
				{
					Action<MainWindow> step = atMain;
					atMain = null;
					step(main);
				}
			};
			timer.Start();
			Application.Run(main);
			timer.Dispose();
			return main;
		}

		private static void TypeAndConnect(LoginWindow login, string server, string user, string password)
		{
			Harness.Get<ComboBox>(login, "cboServerName").Text = server;
			Harness.Get<TextBox>(login, "txtUsername").Text = user;
			Harness.Get<TextBox>(login, "txtPassword").Text = password;
			Harness.Call(login, "Connect_Click", login, EventArgs.Empty);
		}

		[Fact]
		public void LoginOpensTheMainWindowAndLogoutOffersTheServerAgain()
		{
			string config = AppDomain.CurrentDomain.BaseDirectory + "config.xml";
			File.Delete(config);
			string server = "localhost:" + myServer.Port;
			List<string> splash = new List<string>();
			string statusUser = null, statusServer = null, offeredServer = null, offeredUser = null;
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				MainWindow first = Run(
					delegate(LoginWindow login)
					{
						Harness.Get<Label>(login, "SAVersionInfo").TextChanged += delegate(object s, EventArgs e) { splash.Add(((Label)s).Text); };
						Harness.Get<Label>(login, "LicenseInfo").TextChanged += delegate(object s, EventArgs e) { splash.Add(((Label)s).Text); };
						TypeAndConnect(login, server, "admin", "admin");
					},
					delegate(MainWindow main)
					{
						main.UpdateStatusBar();
						statusUser = Harness.Get<ToolStripStatusLabel>(main, "StatusUsername").Text;
						statusServer = Harness.Get<ToolStripStatusLabel>(main, "StatusServer").Text;
						Harness.Call(main, "DoLogout", true);
					});
				Assert.True(first.LoginAgain);
				MainWindow second = Run(
					delegate(LoginWindow login)
					{
						offeredServer = Harness.Get<ComboBox>(login, "cboServerName").Text;
						offeredUser = Harness.Get<TextBox>(login, "txtUsername").Text;
						TypeAndConnect(login, server, "admin", "admin");
					},
					delegate(MainWindow main) { Harness.Call(main, "DoExit", true); });
				Assert.False(second.LoginAgain);
				Program.SaveConfig();
			});
			Assert.Contains(string.Format(LocalizationProvider.GetToken("SAVersionInfo"), "1.21.0"), splash);
			Assert.Contains(LocalizationProvider.GetToken("InvalidLicense"), splash);
			Assert.Equal(string.Format(LocalizationProvider.GetToken("StatusUser"), "Administrador"), statusUser);
			Assert.Equal(string.Format(LocalizationProvider.GetToken("StatusServer"), "127.0.0.1", "1.21.0"), statusServer);
			Assert.Equal(server, offeredServer);
			Assert.Equal("admin", offeredUser);
			Assert.Contains("host=\"" + server + "\" user=\"admin\"", File.ReadAllText(config));
		}

		[Fact]
		public void EveryViewRequestGoesToTheLicenceScreenWhileTheLicenceIsInvalid()
		{
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				Run(
					delegate(LoginWindow login) { TypeAndConnect(login, "localhost:" + myServer.Port, "admin", "admin"); },
					delegate(MainWindow main)
					{
						SALicenseView licence = new SALicenseView();
						main.RegisterView(new SAConfigView1());
						main.RegisterView(licence);
						((IViewContainer)main).NavigateTo(typeof(SAConfigView1));
						Assert.Same(licence, main.CurrentView);
						Harness.Call(main, "DoExit", true);
					});
			});
		}
	}
}
