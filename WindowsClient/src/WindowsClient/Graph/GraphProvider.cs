using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

using MilaRo;

namespace WindowsClient.Graph
{
    /// <summary>
    /// Fetches a graph's series from the server statistics, one aggregated request per interval,
    /// and draws them on a ZedGraph control.
    /// </summary>
    public class GraphProvider : IGraphProvider
    {
        /// <summary>
        /// Points of a graph: Data for series 1 and Data2 for series 2, both indexed by interval,
        /// and one label per point.
        /// </summary>
        public class GraphData
        {
            public PointPairList Data;
            public PointPairList Data2;
            public string[] labels;
        }

        /// <summary>
        /// IntervalCount intervals of Interval hours end at ReferenceTime. The value of a series in
        /// an interval is the sum of its variables (a ';'-separated list) in that interval.
        /// </summary>
        public virtual GraphData GetGraphData(RemoteServer server, ref GraphConfig config)
        {
            GraphData data = new GraphData();
            data.Data = new PointPairList();
            data.Data2 = new PointPairList();
            data.labels = new string[config.IntervalCount];

            DateTime start = config.ReferenceTime.AddHours(-config.IntervalCount * config.Interval);
            for (int i = 0; i < config.IntervalCount; i++)
            {
                DateTime tsStart = start.AddHours(i * config.Interval);
                DateTime tsEnd = tsStart.AddHours(config.Interval);
                StatisticsData stats = RequestData(server, config, tsStart, tsEnd);

                data.Data.Add(i, Sum(stats, config.Set1Variables));
                data.Data2.Add(i, Sum(stats, config.Set2Variables));
                data.labels[i] = config.CreateLabel != null ? config.CreateLabel(tsStart) : tsStart.ToString();
            }

            return data;
        }

        public virtual Control CreateGraphControl(GraphConfig config, GraphData data)
        {
            ZedGraphControl control = new ZedGraphControl();
            GraphPane pane = control.GraphPane;

            pane.Title.Text = config.GraphTitle;
            pane.XAxis.Title.Text = config.AxisXLabel;
            pane.YAxis.Title.Text = config.AxisYLabel;
            pane.XAxis.Type = AxisType.Text;
            pane.XAxis.Scale.TextLabels = data.labels;
            pane.Legend.IsVisible = !String.IsNullOrEmpty(config.Set1Label);

            AddSeries(pane, config, config.Set1Label, data.Data, config.Set1Color);
            if (!String.IsNullOrEmpty(config.Set2Variables) && data.Data2 != null)
                AddSeries(pane, config, config.Set2Label, data.Data2, config.Set2Color);

            control.AxisChange();
            // A graph whose values stay below the threshold is drawn up to the threshold, so a
            // flat or empty series does not fill the pane.
            if (pane.YAxis.Scale.Max < config.Threshold)
                pane.YAxis.Scale.Max = config.Threshold;

            return control;
        }

        protected virtual Statistics GetStatisticsObject(RemoteServer server, GraphConfig config)
        {
            return server.Statistics;
        }

        protected virtual StatisticsData RequestData(RemoteServer server, GraphConfig config, DateTime tsStart, DateTime tsEnd)
        {
            return GetStatisticsObject(server, config).GetAggregatedData(tsStart, tsEnd, true);
        }

        private static void AddSeries(GraphPane pane, GraphConfig config, string label, PointPairList points, Color color)
        {
            if (config.GraphType == GraphTypes.Bar)
                pane.AddBar(label, points, color);
            else
                pane.AddCurve(label, points, color, SymbolType.None);
        }

        private static double Sum(StatisticsData stats, string variables)
        {
            double sum = 0;
            if (stats == null || String.IsNullOrEmpty(variables))
                return sum;
            foreach (string name in variables.Split(';'))
                sum += stats[name];
            return sum;
        }
    }
}
