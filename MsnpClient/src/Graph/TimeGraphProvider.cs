using System;
using System.Data;
using System.Collections.Generic;
using ZedGraph;

using WindowsClient.Presentation;
using WindowsClient.Graph;

using MsnpClient.Views;
using MsnpClient.Views.Report;
using MsnpActivity = MsnpClient.Views.MsnpActivity;

using MilaRo;
using MilaRo.Plugins;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Graph
{
    public class TimeGraphProvider : MsnpGraphProvider
    {
        /// <summary>
        /// Tag that links a config created here back to this provider in GetGraphData.
        /// </summary>
        static string TimeUsage = "GraphTimeUsage";

        public override GraphConfig CreateGraphConfig(MsnpActivity.MsnpGraphs graph, MsnpActivity.MsnpGraphPeriod period, string userHandle)
        {
            //defer to the base provider if this graph type is one this object can't graph.
            if (graph != MsnpActivity.MsnpGraphs.TimeUsage)
                return base.CreateGraphConfig(graph, period, userHandle);

            GraphConfig config = new GraphConfig();

            //Set1 variables
            config.Set1Variables = TimeUsage;
            config.Threshold = 2;
            config.UserHandle = userHandle;

            //Select Report type according to graphing period
            switch (period)
            {
                case MsnpActivity.MsnpGraphPeriod.Last31Days:
                    config.IntervalCount = 31;
                    config.Interval = 24;
                    //reference time should be at the end of the current day
                    config.ReferenceTime = DateTime.Today.AddDays(1);
                    break;
                case MsnpActivity.MsnpGraphPeriod.Last7Days:
                    config.IntervalCount = 7;
                    config.Interval = 24;
                    //reference time should be at the end of the current day
                    config.ReferenceTime = DateTime.Today.AddDays(1);
                    break;
                case MsnpActivity.MsnpGraphPeriod.Last24Hours:
                // Any unrecognised period falls back to the 24-hour view.
                default:
                    config.IntervalCount = 24;
                    config.Interval = 1;//hours
                    //reference time should be at the end of the current hour
                    config.ReferenceTime = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
                    break;
            }
            //configuration variables
            config.GraphTitle = LocalizationProvider.GetToken("GraphTypeTimeUsage");
            config.GraphType = GraphTypes.Bar;
            config.AxisXLabel = LocalizationProvider.GetToken("GraphTypeTimeUsage");
            config.AxisYLabel = "User";

            return config;
        }

        public override GraphProvider.GraphData GetGraphData(RemoteServer server, ref GraphConfig config)
        {
            // Set1Variables marks configs built by this class; anything else goes to the base
            // provider.
            if (config.Set1Variables != TimeUsage)
                return base.GetGraphData(server, ref config);

            // Throws when the plugin is not an MsnpPlugin, since TimeReport reads from it.
            MsnpPlugin msnp = server.Plugins["msnp"].Interface as MsnpPlugin;
            if (msnp == null)
                throw new InvalidOperationException(LocalizationProvider.GetToken("PluginNotLoadedException"));

            //generate time span from the graphing configuration options.
            DateTime referenceTime = config.ReferenceTime;
            // Interval is in hours, so the span is IntervalCount * Interval hours in seconds: 31
            // days gives 31 * 24 * 3600 = 2,678,400 seconds back from ReferenceTime.
            double totalSeconds = config.IntervalCount * config.Interval * 3600;
            DateTime fromDate = referenceTime.AddSeconds(-totalSeconds);

            TimeReport rpt;
            rpt = new TimeReport(fromDate, referenceTime, config.UserHandle, null, false, false);
            DataTable data = rpt.GetServerData(msnp);

            return GetGraphData(data, ref config);
        }

        /// <summary>
        /// Turns time-report rows into one bar per user, in hours, and updates config.Threshold.
        /// </summary>
        public GraphProvider.GraphData GetGraphData(DataTable data, ref GraphConfig config)
        {
            GraphProvider.GraphData graphData = new GraphProvider.GraphData();

            //Initialize Graphable Data
            graphData.Data = new PointPairList();

            //Group total time spent per user, and then graph that.
            Dictionary<string, TimeSpan> timeTotals = new Dictionary<string, TimeSpan>();
            for (int i = 0; i < data.Rows.Count; i++)
            {
                DataRow row = data.Rows[i];
                // Each row must carry a string "user" and a TimeSpan "duration"; a null or other
                // type makes these casts throw.
                string user = (string)row["user"];
                TimeSpan time = (TimeSpan)row["duration"];

                // A user can appear in many rows; their durations are summed into one total.
                if (!timeTotals.ContainsKey(user))
                    timeTotals.Add(user, time);
                else
                    timeTotals[user] = timeTotals[user].Add(time);
            }

            //Initialize Graphable Labels.
            graphData.labels = new string[timeTotals.Count];
            // Label order follows the dictionary's key order, and each label's index is the X
            // value of its bar, so labels and points must be built from the same array.
            timeTotals.Keys.CopyTo(graphData.labels, 0);

            double maxHours = 0;

            //Graph Graphable Data
            for (int i = 0; i < graphData.labels.Length; i++)
            {
                //Convert Total hours
                double hours = timeTotals[graphData.labels[i]].TotalSeconds / 3600;

                //Add the total hours of the user as a point
                graphData.Data.Add(new PointPair(i, hours));
                if (hours > maxHours)
                    maxHours = hours;
            }
            //recalculate threshold using 25% of the maximum value as the threshold value
           config.Threshold = maxHours / 4;

            return graphData;
        }
    }
}
