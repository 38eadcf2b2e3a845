using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using MilaRo;
using WindowsClient.Graph;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.SAActivity;
using WindowsClient.Presentation.Views.SAAlerts;
using Xunit;

namespace WindowsClient.Tests
{
	/// <summary>
	/// Live connections, thresholds, disconnect, traffic charts, statistics summary, alerts and
	/// the connection list's Excel export, each on a view opened with NavigateTo(IView).
	/// </summary>
	[Collection("UI")]
	public class ActivityTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture myServer;

		public ActivityTests(ServerFixture server)
		{
			myServer = server;
			// The views are built before Run, and their lists read the configuration when built.
			Program.LoadConfig();
		}

		/// <summary>Logs in as admin, opens view in the main window, runs atView, then exits.</summary>
		private void Run<T>(T view, Action<MainWindow, T, Robot> atView) where T : ViewBase
		{
			Harness.OnUiThread(delegate
			{
				Program.LoadConfig();
				Program.Configuration.UI.ThreadList.Thresholds = new SAThreadListThresholdConfig();
				Harness.InMainWindow(myServer.Port, "admin", delegate(MainWindow m, Robot robot)
				{
					m.RegisterView(view);
					m.NavigateTo(view, null);
					atView(m, view, robot);
				});
			});
		}

		private RemoteServer Other()
		{
			RemoteServer other = new RemoteServer(true);
			other.Connect("localhost", myServer.Port, "admin", "admin");
			return other;
		}

		private static CustomListView ThreadList(SAActivityView view)
		{
			return Harness.Get<CustomListView>(Harness.Get<SAThreadsView>(view, "listView1"), "ItemList");
		}

		[Fact]
		public void LiveConnectionsAreListedAndADisconnectedOneLeavesTheList()
		{
			RemoteServer other = Other();
			other.Threads.List();
			int count = new List<MilaRo.Thread>(other.Threads).Count;
			Assert.True(count > 1);
			Run(new SAActivityView(), delegate(MainWindow main, SAActivityView view, Robot robot)
			{
				CustomListView list = ThreadList(view);
				SAThreadsView threads = Harness.Get<SAThreadsView>(view, "listView1");
				Harness.Until(delegate { return list.Items.Count == count; });
				foreach (MilaRo.Thread t in other.Threads)
				{
					ListViewItem row = list.CaseSensitiveFind(t.Name, false)[0];
					Harness.Until(delegate { return row.SubItems[Harness.Get<ColumnHeader>(threads, "PacketsTxColumn").Index].Text == t.GetStatistics("data-out").ToString(); });
					Assert.Equal(t.GetStatistics("data-in-blocked").ToString(), row.SubItems[Harness.Get<ColumnHeader>(threads, "PacketsRxBlColumn").Index].Text);
				}
				string name = list.Items[0].Name;
				list.Items[0].Selected = true;
				Assert.True(Harness.Get<SAThreadsActions>(Harness.Get<SAThreadsView>(view, "listView1"), "ActionBar").DoAction("ThreadCancel"));
				Harness.Until(delegate { return list.Items.Count == count - 1 && list.CaseSensitiveFind(name, false).Length == 0; });
			});
			other.Threads.List();
			Assert.Equal(count - 1, new List<MilaRo.Thread>(other.Threads).Count);
			other.Disconnect();
		}

		[Fact]
		public void AThresholdHidesTheConnectionsBelowIt()
		{
			RemoteServer other = Other();
			other.Threads.List();
			List<ulong> received = new List<ulong>();
			foreach (MilaRo.Thread t in other.Threads)
				received.Add(t.GetStatistics("bytes-in"));
			received.Sort();
			ulong threshold = received[received.Count - 1];
			int above = received.FindAll(delegate(ulong b) { return b >= threshold; }).Count;
			Assert.True(above < received.Count);
			Run(new SAActivityView(), delegate(MainWindow main, SAActivityView view, Robot robot)
			{
				CustomListView list = ThreadList(view);
				Harness.Until(delegate { return list.Items.Count == received.Count; });
				Harness.Get<NumericUpDown>(Harness.Get<SAThreadsView>(view, "listView1"), "BytesRecv").Value = threshold;
				Harness.Until(delegate { return list.Items.Count == above; });
			});
			other.Disconnect();
		}

		[Fact]
		public void TheFourTrafficChartsDrawForEachPeriodFromTheSummedSamples()
		{
			RemoteServer other = Other();
			SAGraphProvider provider = new SAGraphProvider();
			GraphConfig month = provider.CreateGraphConfig(SAGraphs.BytesInOut, SAGraphPeriod.Last31Days);
			GraphProvider.GraphData data = provider.GetGraphData(other, ref month);
			double sum = 0;
			foreach (ZedGraph.PointPair p in data.Data)
				sum += p.Y;
			ulong total = other.Statistics.GetAggregatedData(month.ReferenceTime.AddDays(-31), month.ReferenceTime, false)["milaro:stats-conn-bytes-in"];
			Assert.True(total > 0);
			Assert.Equal((double)total, sum);
			other.Disconnect();

			Run(new SAChartView(), delegate(MainWindow main, SAChartView view, Robot robot)
			{
				ComboBox graphs = Harness.Get<ComboBox>(view.Detail, "cboGraph");
				ZedGraph.ZedGraphControl graph = Harness.Get<ZedGraph.ZedGraphControl>(view.Detail, "zedGraphControl1");
				Assert.Equal(12, graphs.Items.Count);
				for (int i = 0; i < graphs.Items.Count; i++)
				{
					SAGraphInfo info = (SAGraphInfo)graphs.Items[i];
					GraphConfig config = provider.CreateGraphConfig(info.Graph, info.Period);
					graphs.SelectedIndex = i;
					Harness.Until(delegate { return graph.Visible && graph.GraphPane.Title.Text == config.GraphTitle; });
					Assert.Equal(config.IntervalCount, graph.GraphPane.CurveList[0].Points.Count);
					Assert.Equal(info.Graph == SAGraphs.ProxyThreads ? 1 : 2, graph.GraphPane.CurveList.Count);
				}
			});
		}

		[Fact]
		public void TheStatisticsSummaryShowsTheDayWeekAndMonthTotalsAndExportsThem()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xlsx");
			RemoteServer other = Other();
			string key = "milaro:stats-conn-bytes-in";
			StatisticsData today = other.Statistics.GetAggregatedData(DateTime.Today, DateTime.MinValue, false);
			ulong day = today[key];
			ulong week = other.Statistics.GetAggregatedData(DateTime.Today.AddDays(-7), DateTime.MinValue, false)[key];
			ulong month = other.Statistics.GetAggregatedData(DateTime.Today.AddDays(-31), DateTime.MinValue, false)[key];
			// Received packets, as the panel writes a count.
			string packetsIn = ((double)today["milaro:stats-conn-data-in"]).ToString("#,###,###,##0.##");
			other.Disconnect();
			Assert.True(day < week && week < month);
			string packetsInRow = null;
			Run(new SAStatisticView(), delegate(MainWindow main, SAStatisticView view, Robot robot)
			{
				Harness.Until(delegate { return Harness.Get<StatisticsData>(view.Detail, "daily") != null && Harness.Get<StatisticsData>(view.Detail, "monthly") != null; });
				foreach (Control row in Harness.Get<SAMetricsPanel>(view.Detail, "Metrics").Controls)
					if (row.Text == LocalizationProvider.GetToken("GraphUnitDataRecv"))
						Harness.Until(delegate { return (packetsInRow = Harness.Get<string[]>(Harness.Get<Array>(row, "_columnData").GetValue(0), "data")[0]) != null; });
				Assert.Equal(packetsIn, packetsInRow);
				Assert.Equal(day, Harness.Get<StatisticsData>(view.Detail, "daily")[key]);
				Assert.Equal(week, Harness.Get<StatisticsData>(view.Detail, "weekly")[key]);
				Assert.Equal(month, Harness.Get<StatisticsData>(view.Detail, "monthly")[key]);
				robot.ChooseFile(file);
				view.Detail.ExportToExcel();
			});
			using (XLWorkbook book = new XLWorkbook(file))
			{
				string text = "";
				foreach (IXLCell cell in book.Worksheet(1).CellsUsed())
					text += cell.GetString() + "\n";
				Assert.Contains("Resumo de movimentação", text);
				Assert.Contains(LocalizationProvider.GetToken("GraphUnitProxyThreads"), text);
				// The sheet lists what comes in before what goes out, each under its own label.
				Assert.True(text.IndexOf(LocalizationProvider.GetToken("GraphUnitBytesRecv")) < text.IndexOf(LocalizationProvider.GetToken("GraphUnitBytesSent")));
				Assert.True(text.IndexOf(LocalizationProvider.GetToken("GraphUnitDataRecv")) < text.IndexOf(LocalizationProvider.GetToken("GraphUnitDataSent")));
			}
		}

		[Fact]
		public void AppliedAlertFlagsAreKeptAndAMatchingConnectionEventReachesNotify()
		{
			Run(new SAAlertView(), delegate(MainWindow main, SAAlertView view, Robot robot)
			{
				Harness.Get<CheckBox>(view.Detail, "ConnectionClosedAlert").Checked = true;
				Assert.True(Harness.Get<SimpleActionBar>(view.Detail, "ActionBar").DoAction("Apply"));
				Assert.Equal(AlertFlags.ConnectionClosed, Program.Configuration.UI.AlertFlags.Alerts);
				RemoteServer other = Other();
				other.Threads.List();
				foreach (MilaRo.Thread t in other.Threads)
				{
					other.Threads.Cancel(t.Name);
					break;
				}
				other.Disconnect();
				Harness.Until(delegate { return Harness.Get<object[]>(main, "myNotification") != null; });
				Assert.Equal(typeof(SAActivityView), Harness.Get<object[]>(main, "myNotification")[0]);
			});
		}

		[Fact]
		public void TheConnectionListExportsToAnExcelWorkbook()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xlsx");
			List<string> names = new List<string>();
			Run(new SAActivityView(), delegate(MainWindow main, SAActivityView view, Robot robot)
			{
				CustomListView list = ThreadList(view);
				SAThreadsActions actions = Harness.Get<SAThreadsActions>(Harness.Get<SAThreadsView>(view, "listView1"), "ActionBar");
				Harness.Until(delegate { return actions.IsActionEnabled("ExportToExcel"); });
				foreach (ListViewItem item in list.Items)
					names.Add(item.SubItems[12].Text);
				robot.ChooseFile(file);
				Assert.True(actions.DoAction("ExportToExcel"));
			});
			using (XLWorkbook book = new XLWorkbook(file))
			{
				string text = "";
				foreach (IXLCell cell in book.Worksheet(1).CellsUsed())
					text += cell.GetString() + "\n";
				Assert.Contains("Painel de Atividades", text);
				Assert.Contains("Bytes Recebidos:", text);
				foreach (string id in names)
					Assert.Contains(id, text);
			}
		}
	}
}
