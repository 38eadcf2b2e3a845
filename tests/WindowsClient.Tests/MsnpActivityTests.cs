using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using MilaRo;
using MilaRo.Plugins.Msnp;
using MsnpClient;
using MsnpClient.Views;
using MsnpClient.Views.MsnpActivity;
using MsnpClient.Views.MsnpConfig;
using MsnpClient.Views.Report;
using MsnpClient.Views.Search;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using Xunit;

namespace WindowsClient.Tests
{
	/// <summary>
	/// The msnp activity and settings screens, each opened behind the licence gate with
	/// NavigateTo(IView) in a main window logged in as admin, against the seeded stand-in.
	/// </summary>
	[Collection("UI")]
	public class MsnpActivityTests : IClassFixture<ServerFixture>
	{
		private const string Ana = "ana@example.com";
		private readonly ServerFixture myServer;

		public MsnpActivityTests(ServerFixture server)
		{
			myServer = server;
			// Some views look up their texts when they are made, before Run logs in.
			Program.LoadConfig();
		}

		private void Run<T>(T view, Action<MainWindow, T, Robot> atView) where T : ViewBase
		{
			Harness.InView(myServer.Port, "admin", view, delegate(MainWindow m, Robot robot) { atView(m, view, robot); });
		}

		private static bool Do(object view, string action)
		{
			return Harness.Get<ActionBarBase>(view, "ActionBar").DoAction(action);
		}

		private MsnpPlugin Other(out RemoteServer other)
		{
			other = new RemoteServer(true);
			other.Connect("localhost", myServer.Port, "admin", "admin");
			return (MsnpPlugin)other.Plugins["msnp"].Interface;
		}

		/// <summary>Ana's logs since yesterday, allowed activities as given, no blocked ones.</summary>
		private static SearchParameters AnasLogs(Activities allowed)
		{
			return new SearchParameters(Ana, null, DateTime.Today.AddDays(-1), DateTime.Now.AddHours(1), allowed, Activities.None, MsnpLogType.All, MsnpLogBlockedType.None, null);
		}

		private static DetailedReport AnasReport()
		{
			return new DetailedReport(DateTime.Today.AddDays(-1), DateTime.Now.AddHours(1), Ana, null, MsnpClient.Configuration.SearchContentTypes.None, null, Activities.All, Activities.All, true, false);
		}

		/// <summary>Draws one page of the view's print document on a bitmap, as a printer would get it.</summary>
		private static bool PrintsFirstPage(object view)
		{
			using (Bitmap page = new Bitmap(850, 1100))
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(Color.White);
				PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null);
				Harness.Call(view, "myDocument_PrintPage", null, e);
				for (int y = 50; y < 200; y++)
					for (int x = 50; x < 800; x++)
						if (page.GetPixel(x, y).R < 128)
							return true;
			}
			return false;
		}

		/// <summary>Closes the preview, and the message box in which Mono says that it has no printer to preview for.</summary>
		private static void ClosePreview(Robot robot)
		{
			robot.When(delegate(Form f) { return f.GetType().Name == "MessageBoxForm"; }, delegate(Form f) { f.Close(); });
			robot.When(delegate(Form f) { return f is PrintPreviewDialog; }, delegate(Form f) { f.Close(); });
		}

		[Fact]
		public void TheOnlineListShowsTheSessionsAndDisconnectsOne()
		{
			Run(new MsnpThreadsView(), delegate(MainWindow main, MsnpThreadsView view, Robot robot)
			{
				CustomListView list = Harness.Get<CustomListView>(view, "ItemList");
				Harness.Until(delegate { return list.Items.Count == 2; });
				Assert.Equal(Ana, list.Items.Find("thread_101", false)[0].SubItems[0].Text);
				list.Items.Find("thread_102", false)[0].Selected = true;
				Assert.True(Do(view, "ThreadCancel"));
				Assert.Single(list.Items);
			});
			RemoteServer other;
			Other(out other);
			other.Threads.List();
			Assert.DoesNotContain(new List<MilaRo.Thread>(other.Threads), delegate(MilaRo.Thread t) { return t.Name == "thread_102"; });
			other.Disconnect();
		}

		[Fact]
		public void TheUsersStatisticsJumpFillsTheGraphAndStatsPaneAndTheLogJumpMeetsTheGate()
		{
			Run(new MsnpActivityView(), delegate(MainWindow main, MsnpActivityView view, Robot robot)
			{
				MsnpThreadsView list = Harness.Get<MsnpThreadsView>(view, "listView1");
				CustomListView items = Harness.Get<CustomListView>(list, "ItemList");
				Harness.Until(delegate { return items.Items.Find("thread_101", false).Length == 1; });
				items.Items.Find("thread_101", false)[0].Selected = true;
				Assert.True(Do(list, "FilterGraphAndStats"));
				MsnpGraphStatsView pane = Harness.Get<MsnpGraphStatsView>(view, "detailView1");
				Assert.Equal("Resumo de Movimentação de " + Ana, Harness.Get<Label>(pane.RightPanel, "StatsLabel").Text);
				Assert.Equal(Ana, Harness.Get<string>(pane.LeftPanel, "myUser"));
				main.RegisterView(new WindowsClient.Presentation.Views.SAConfig.SALicenseView());
				Assert.True(Do(list, "SearchLogs"));
				Assert.IsType<WindowsClient.Presentation.Views.SAConfig.SALicenseView>(((IViewContainer)main).CurrentView);
			});
		}

		[Fact]
		public void AUsageChartDrawsForAPeriodForAllUsersAndForOne()
		{
			Run(new MsnpChartView(), delegate(MainWindow main, MsnpChartView view, Robot robot)
			{
				ComboBox graphs = Harness.Get<ComboBox>(view.Detail, "cboGraph");
				ZedGraph.ZedGraphControl graph = Harness.Get<ZedGraph.ZedGraphControl>(view.Detail, "zedGraphControl1");
				Assert.Equal(66, graphs.Items.Count);
				graphs.SelectedIndex = (int)MsnpGraphs.Messages * 3 + (int)MsnpGraphPeriod.Last7Days;
				Harness.Until(delegate { return graph.Visible && graph.GraphPane.CurveList.Count > 0; });
				double all = 0;
				foreach (ZedGraph.CurveItem curve in graph.GraphPane.CurveList)
					for (int i = 0; i < curve.Points.Count; i++)
						all += curve.Points[i].Y;
				Assert.True(all > 0);
				graph.Visible = false;
				view.LeaveView();
				view.EnterView(new object[] { Ana });
				Harness.Until(delegate { return graph.Visible; });
			});
		}

		[Fact]
		public void TheStatisticsSummaryShowsTheDayWeekAndMonthLogins()
		{
			RemoteServer other;
			Statistics statistics = Other(out other).Statistics;
			string key = "msnp:stats-user-login";
			ulong day = statistics.GetAggregatedData(DateTime.Today, DateTime.MinValue, false)[key];
			ulong month = statistics.GetAggregatedData(DateTime.Today.AddDays(-31), DateTime.MinValue, false)[key];
			other.Disconnect();
			Assert.True(month > 0);
			Run(new MsnpStatisticView(), delegate(MainWindow main, MsnpStatisticView view, Robot robot)
			{
				Harness.Until(delegate { return Harness.Get<StatisticsData>(view.Detail, "monthly") != null && Harness.Get<StatisticsData>(view.Detail, "daily") != null; });
				Assert.Equal(day, Harness.Get<StatisticsData>(view.Detail, "daily")[key]);
				Assert.Equal(month, Harness.Get<StatisticsData>(view.Detail, "monthly")[key]);
			});
		}

		[Fact]
		public void ALogSearchByUserAndDateFindsTheConversationFiltersItAndOpensIt()
		{
			SearchView view = new SearchView();
			Run(view, delegate(MainWindow main, SearchView v, Robot robot)
			{
				SearchListView results = Harness.Get<SearchListView>(view, "detailView1");
				ListView rows = Harness.Get<ListView>(results, "ItemList");
				view.EnterView(new object[] { AnasLogs(Activities.Voice), null, true });
				Assert.Empty(rows.Items);
				view.EnterView(new object[] { AnasLogs(Activities.File_Transfer), null, true });
				Assert.Single(rows.Items);
				Assert.Equal(Ana, rows.Items[0].SubItems[2].Text);

				List<MsnpLogItem> chosen = new List<MsnpLogItem>(Harness.Get<MsnpLogSearchResult>(results, "searchData").Items);
				ConversationView conversation = new ConversationView();
				main.RegisterView(conversation);
				((IViewContainer)main).NavigateTo(conversation, null);
				conversation.EnterView(new object[] { chosen, Ana, null, DateTime.Today, DateTime.Today });
				Assert.Contains("Bom dia, segue a proposta.", conversation.ConversationText);
				Assert.True(Do(conversation, "CopyConversation"));
				Assert.Equal(conversation.ConversationText, Clipboard.GetText());
				ClosePreview(robot);
				Assert.True(Do(conversation, "Print"));
				Assert.True(PrintsFirstPage(conversation));
			});
		}

		[Fact]
		public void TheSearchResultsExportToAnExcelWorkbook()
		{
			string file = Path.Combine(Path.GetTempPath(), "msnp-search-" + Guid.NewGuid().ToString("N") + ".xlsx");
			Run(new SearchView(), delegate(MainWindow main, SearchView view, Robot robot)
			{
				view.EnterView(new object[] { AnasLogs(Activities.All), null, true });
				robot.ChooseFile(file);
				Assert.True(Do(Harness.Get<SearchListView>(view, "detailView1"), "ExportToExcel"));
			});
			string text = "";
			using (XLWorkbook book = new XLWorkbook(file))
				foreach (IXLCell cell in book.Worksheet(1).CellsUsed())
					text += cell.GetString() + "\n";
			File.Delete(file);
			Assert.Contains(Ana, text);
		}

		[Fact]
		public void BothReportTypesBuildFromTheLogs()
		{
			Run(new ReportView(), delegate(MainWindow main, ReportView view, Robot robot)
			{
				ReportDetailView detail = Harness.Get<ReportDetailView>(view, "detailView1");
				view.EnterView(new object[] { AnasReport() });
				Assert.Contains("proposta.pdf", detail.Xhtml.OuterXml);
				TimeReport time = new TimeReport();
				time.User = Ana;
				time.StartDate = DateTime.Today.AddDays(-1);
				time.EndDate = DateTime.Now.AddHours(1);
				time.DetailActivities = true;
				view.EnterView(new object[] { time });
				Assert.Contains("report.png", detail.Xhtml.OuterXml);
			});
		}

		[Fact]
		public void AReportPrintsToThePreview()
		{
			Run(new ReportView(), delegate(MainWindow main, ReportView view, Robot robot)
			{
				ReportDetailView detail = Harness.Get<ReportDetailView>(view, "detailView1");
				Assert.False(Harness.Get<ActionBarBase>(detail, "ActionBar").IsActionEnabled("PrintPreview"));
				view.EnterView(new object[] { AnasReport() });
				ClosePreview(robot);
				Assert.True(Do(detail, "PrintPreview"));
				Assert.True(PrintsFirstPage(detail));
			});
		}

		[Fact]
		public void AppliedAlertFlagsLetOnlyAMatchingMsnpEventReachNotify()
		{
			Run(new MsnpAlertView(), delegate(MainWindow main, MsnpAlertView view, Robot robot)
			{
				view.Detail.AllAllowedActivities = false;
				view.Detail.AllowedActivities = Activities.None;
				view.Detail.AllBlockedActivities = false;
				// From all to one, so the choice changes whatever an earlier run left in msnp.xml.
				view.Detail.BlockedActivities = Activities.All;
				view.Detail.BlockedActivities = Activities.Webcam;
				Assert.True(Do(view.Detail, "Apply"));
				Assert.Equal(Activities.Webcam, MsnpClientModule.Configuration.UI.Alerts.BlockedActivities);
				myServer.Server.MsnpTraffic("Message", "<message blocked=\"0\"/>");
				myServer.Server.MsnpTraffic("Invite", "<invite activity=\"webcam\" blocked=\"1\"/>");
				Harness.Until(delegate { return Harness.Get<object[]>(main, "myNotification") != null; });
				Assert.Contains("webcam", (string)Harness.Get<object[]>(main, "myNotification")[1]);
			});
		}

		[Fact]
		public void TheBasicSettingsRefuseAQuoteAndWriteThePluginVariables()
		{
			Run(new MsnpUsrOptView(), delegate(MainWindow main, MsnpUsrOptView view, Robot robot)
			{
				TextBox text = Harness.Get<TextBox>(view.Detail, "personalMessageText");
				text.Text = "Fale \"comigo\"";
				Assert.False(Harness.Get<ActionBarBase>(view.Detail, "ActionBar").IsActionEnabled("Apply"));
				text.Text = "Monitorado pela empresa";
				Assert.True(Do(view.Detail, "Apply"));
			});
			RemoteServer other;
			Assert.Equal("Monitorado pela empresa", Other(out other).Variables.PersonalMessageText);
			other.Disconnect();
		}

		[Fact]
		public void TheAlertSettingsRefuseAQuoteAndWriteThePluginVariables()
		{
			Run(new MsnpAlertOptView(), delegate(MainWindow main, MsnpAlertOptView view, Robot robot)
			{
				TextBox text = Harness.Get<TextBox>(view.Detail, "warningBlockText");
				text.Text = "Bloqueada \"pela\" empresa";
				Assert.False(Harness.Get<ActionBarBase>(view.Detail, "ActionBar").IsActionEnabled("Apply"));
				text.Text = "Bloqueada pela empresa";
				Assert.True(Do(view.Detail, "Apply"));
			});
			RemoteServer other;
			Assert.Equal("Bloqueada pela empresa", Other(out other).Variables.WarningBlockText);
			other.Disconnect();
		}

		[Fact]
		public void TheAdvancedSettingsWriteTheVersionLimitsAndTheLogDays()
		{
			Run(new MsnpAdvOptView(), delegate(MainWindow main, MsnpAdvOptView view, Robot robot)
			{
				Harness.Get<ComboBox>(view.Detail, "msnpLowerVersion").SelectedItem = "MSNP13";
				Harness.Get<ComboBox>(view.Detail, "msnpUpperVersion").SelectedItem = "MSNP8";
				Harness.Get<NumericUpDown>(view.Detail, "LogTime").Value = 30;
				Assert.True(Do(view.Detail, "Apply"));
			});
			RemoteServer other;
			MsnpVariables variables = Other(out other).Variables;
			Assert.Equal("MSNP13", variables.MsnpLowerVersion);
			Assert.Equal("MSNP8", variables.MsnpUpperVersion);
			Assert.Equal(30 * 86400, variables.LogFlushMtime);
			other.Disconnect();
		}

		[Fact]
		public void TheUserLicenceScreenListsThePersonsAndStaysLocked()
		{
			Run(new MsnpLicPersonView(), delegate(MainWindow main, MsnpLicPersonView view, Robot robot)
			{
				ListView unlicensed = Harness.Get<ListView>(view.Detail, "lvUnlicensedPersons");
				Assert.NotEmpty(unlicensed.Items);
				Assert.False(unlicensed.Enabled);
				Assert.False(Harness.Get<Button>(view.Detail, "btnMoveAll").Enabled);
			});
		}
	}
}
