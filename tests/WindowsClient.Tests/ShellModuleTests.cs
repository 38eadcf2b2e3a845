using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MilaRo;
using StandInServer;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.SAConfig;
using Xunit;

namespace WindowsClient.Tests
{
	/// <summary>
	/// The shell jobs that need the core module, through
	/// MainWindow as Program runs it, after a real login as admin.
	/// </summary>
	[Collection("UI")]
	public class ShellModuleTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture myServer;

		public ShellModuleTests(ServerFixture server)
		{
			myServer = server;
		}

		/// <summary>Runs one main window logged in as admin on port, runs atMain on it and exits.</summary>
		private static void Run(int port, Action<MainWindow> atMain)
		{
			Harness.InMainWindow(port, "admin", delegate(MainWindow m, Robot robot) { atMain(m); });
		}

		private static SidebarItem Item(MainWindow main, string name)
		{
			foreach (SidebarItem item in Harness.Get<Sidebar>(main, "Sidebar").GetItems())
				if (item.Name == name)
					return item;
			return null;
		}

		[Fact]
		public void TheCoreModuleShowsAndEachOfItsSidebarLinksLandsOnTheLicenceScreen()
		{
			List<string> landed = new List<string>();
			int links = 0, items = 0;
			bool button = false, menu = false, overflows = false, lastReached = false;
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				Run(myServer.Port, delegate(MainWindow main)
				{
					foreach (ToolStripItem t in Harness.Get<ToolStrip>(main, "ToolBar").Items)
						button |= t is ModuleButton && ((ModuleButton)t).ModuleName == "norlalor" && ((ModuleButton)t).Checked;
					menu = Harness.Get<MenuStrip>(main, "MenuBar").Items["mnunorlalor"] != null;
					// Sections that outgrow the sidebar scroll into view.
					Sidebar sidebar = Harness.Get<Sidebar>(main, "Sidebar");
					SidebarItem[] sections = sidebar.GetItems();
					SidebarItem last = Array.FindLast(sections, delegate(SidebarItem s) { return s.Visible; });
					overflows = last.Bottom > sidebar.ClientSize.Height;
					sidebar.ScrollControlIntoView(last);
					lastReached = last.Bottom <= sidebar.ClientSize.Height;
					foreach (SidebarItem item in sections)
					{
						if (!item.Visible)
							continue;
						items++;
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
					}
				});
			});
			Assert.True(button);
			Assert.True(menu);
			Assert.True(overflows);
			Assert.True(lastReached);
			Assert.Equal(5, items);
			Assert.Equal(15, links);
			Assert.Equal(links, landed.Count);
		}

		[Fact]
		public void SavingTheConfigurationOnTheServerWritesItsDataFile()
		{
			string data = Path.GetTempFileName();
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin.xml"), data, true);
			StandIn server = new StandIn(data);
			int port = server.Start(0);
			try
			{
				RemoteServer other = new RemoteServer(true);
				other.Connect("localhost", port, "admin", "admin");
				User added = new User();
				added.Name = "gravado";
				other.Users.Add(added, "senha");
				other.Disconnect();
				Assert.DoesNotContain("gravado", File.ReadAllText(data));
				Harness.OnUiThread(delegate
				{
					Program.LoadConfig();
					Run(port, delegate(MainWindow main) { Harness.Call(main, "DoCommit"); });
				});
				Assert.Contains("gravado", File.ReadAllText(data));
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void ToolbarLabelsToggleAndAreKeptForTheNextWindow()
		{
			ToolStripItemDisplayStyle shown = ToolStripItemDisplayStyle.None, next = ToolStripItemDisplayStyle.None;
			int saved = 0;
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				Program.Configuration.UI.Toolbar.DisplayMode = 0;
				Run(myServer.Port, delegate(MainWindow main)
				{
					Harness.Call(main, "ShowLabels_Click", null, EventArgs.Empty);
					shown = Harness.Get<ToolStripButton>(main, "NavigationHome").DisplayStyle;
				});
				saved = Program.Configuration.UI.Toolbar.DisplayMode;
				Run(myServer.Port, delegate(MainWindow main)
				{
					next = Harness.Get<ToolStripButton>(main, "NavigationHome").DisplayStyle;
					Harness.Call(main, "ShowLabels_Click", null, EventArgs.Empty);
				});
			});
			Assert.Equal(ToolStripItemDisplayStyle.ImageAndText, shown);
			Assert.Equal(1, saved);
			Assert.Equal(ToolStripItemDisplayStyle.ImageAndText, next);
		}

		[Fact]
		public void ACollapsedSidebarSectionStaysCollapsedInTheNextWindow()
		{
			bool before = false, after = true, other = false;
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				Run(myServer.Port, delegate(MainWindow main)
				{
					SidebarItem rules = Item(main, "SidebarSARules");
					Harness.Call(rules, "titleLabel_Click", null, EventArgs.Empty);
					before = rules.State;
				});
				Run(myServer.Port, delegate(MainWindow main)
				{
					after = Item(main, "SidebarSARules").State;
					other = Item(main, "SidebarSAPlugins").State;
					Harness.Call(Item(main, "SidebarSARules"), "titleLabel_Click", null, EventArgs.Empty);
				});
			});
			Assert.False(before);
			Assert.False(after);
			Assert.True(other);
		}

		[Fact]
		public void HelpTopicsWithoutTheHelpFileDoNotFail()
		{
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				Run(myServer.Port, delegate(MainWindow main)
				{
					Harness.Call(main, "itmHelpTopics_Click", null, EventArgs.Empty);
					Harness.Call(main, "NavigationHelp_Click", null, EventArgs.Empty);
				});
			});
		}
	}
}
