using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MilaRo;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.SAConfig;
using Xunit;

namespace WindowsClient.Tests
{
	/// <summary>
	/// The msnp module in the shell: greyed for a user without the plug-in,
	/// greyed and left when the plug-in is unloaded, enabled when it is loaded again, and each of
	/// its sidebar links behind the licence gate.
	/// </summary>
	[Collection("UI")]
	public class MsnpModuleTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture myServer;

		public MsnpModuleTests(ServerFixture server)
		{
			myServer = server;
			// As in MsnpPeopleTests the library is loaded from beside the program. The login also
			// looks for BaseDirectory + "msnpClient.dll" (no separator in the test host), and only
			// then greys the module of a user without the plug-in, so a copy is put there.
			string library = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "msnpClient.dll");
			System.Reflection.Assembly.LoadFrom(library);
			if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "msnpClient.dll"))
				File.Copy(library, AppDomain.CurrentDomain.BaseDirectory + "msnpClient.dll");
		}

		private void Run(string user, Action<MainWindow, Robot> atMain)
		{
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				Harness.InMainWindow(myServer.Port, user, atMain);
			});
		}

		private static ModuleButton Msn(MainWindow main)
		{
			foreach (ToolStripItem item in Harness.Get<ToolStrip>(main, "ToolBar").Items)
				if (item is ModuleButton && ((ModuleButton)item).ModuleName == "msnp")
					return (ModuleButton)item;
			return null;
		}

		private static void Until(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!done() && DateTime.Now < end)
				Application.DoEvents();
		}

		/// <summary>Loads or unloads msnp from a second session, as another administrator would.</summary>
		private void Other(bool load)
		{
			RemoteServer other = new RemoteServer(true);
			other.Connect("127.0.0.1", myServer.Port, "admin", "admin");
			if (load)
				other.Plugins["msnp"].Load();
			else
				other.Plugins["msnp"].Unload();
			other.Disconnect();
		}

		[Fact]
		public void TheMsnWelcomePageTellsTheInvalidLicenceAndItsTaskLinksGoThroughTheGate()
		{
			string licence = null;
			bool trial = false;
			IView landed = null;
			Run("admin", delegate(MainWindow main, Robot robot)
			{
				Msn(main).PerformClick();
				MsnpClient.Views.Welcome.MsnpWelcome welcome = new MsnpClient.Views.Welcome.MsnpWelcome();
				main.RegisterView(welcome);
				((IViewContainer)main).NavigateTo(welcome, null);
				licence = Harness.Get<Label>(welcome, "LicenseInfo").Text;
				trial = Harness.Get<LinkLabel>(welcome, "TaskLicenseTrial").Visible;
				Harness.Call(welcome, "TaskUsers_LinkClicked", welcome, null);
				landed = main.CurrentView;
			});
			Assert.Equal(LocalizationProvider.GetToken("InvalidLicenseEx"), licence);
			Assert.True(trial);
			Assert.IsType<WindowsClient.Presentation.Views.SAConfig.SALicenseView>(landed);
		}

		[Fact]
		public void AUserWithoutTheMsnpPlugInSeesTheModuleGreyedWhileNorlalorWorks()
		{
			bool found = false, enabled = true, norlalor = false;
			string context = null;
			Run("operador", delegate(MainWindow main, Robot robot)
			{
				found = Msn(main) != null;
				enabled = Msn(main).Enabled;
				foreach (ToolStripItem item in Harness.Get<ToolStrip>(main, "ToolBar").Items)
					norlalor |= item is ModuleButton && ((ModuleButton)item).ModuleName == "norlalor" && item.Enabled;
				context = Harness.Get<string>(main, "currentContext");
			});
			Assert.True(found);
			Assert.False(enabled);
			Assert.True(norlalor);
			Assert.Equal("norlalor", context);
		}

		[Fact]
		public void UnloadingMsnpGreysItAndLeavesItsContextLoadingItEnablesItAgain()
		{
			string message = null, context = null, left = null;
			bool greyed = false, again = false;
			try
			{
				Run("admin", delegate(MainWindow main, Robot robot)
				{
					Msn(main).PerformClick();
					context = Harness.Get<string>(main, "currentContext");
					robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm"; }, delegate(Form f)
					{
						message = Harness.Get<string>(f, "msgbox_text");
						f.Close();
					});
					Other(false);
					Until(delegate { return !Msn(main).Enabled; });
					greyed = !Msn(main).Enabled;
					left = Harness.Get<string>(main, "currentContext");
					Other(true);
					Until(delegate { return Msn(main).Enabled; });
					again = Msn(main).Enabled;
				});
			}
			finally
			{
				if (!again)
					Other(true);
			}
			Assert.Equal("msnp", context);
			Assert.True(greyed);
			Assert.Equal("norlalor", left);
			Assert.Equal(LocalizationProvider.GetToken("PluginContextUnloaded"), message);
			Assert.True(again);
		}

		[Fact]
		public void EachLinkOfTheMsnpSidebarsLandsOnTheLicenceScreen()
		{
			List<string> landed = new List<string>();
			int links = 0;
			Run("admin", delegate(MainWindow main, Robot robot)
			{
				Msn(main).PerformClick();
				// A landing on the licence screen switches the context back to norlalor, so the
				// msnp sidebars are taken while they are shown.
				List<SidebarItem> shown = new List<SidebarItem>();
				foreach (SidebarItem item in Harness.Get<Sidebar>(main, "Sidebar").GetItems())
					if (item.Visible)
						shown.Add(item);
				foreach (SidebarItem item in shown)
					foreach (Control c in item.SidebarPanel.Controls)
					{
						LinkLabel link = c as LinkLabel;
						if (link == null)
							continue;
						links++;
						main.NavigateTo((IView)null, null);
						Harness.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
						if (main.CurrentView is SALicenseView)
							landed.Add(link.Text);
					}
			});
			Assert.True(links >= 8, links + " links");
			Assert.Equal(links, landed.Count);
		}
	}
}
