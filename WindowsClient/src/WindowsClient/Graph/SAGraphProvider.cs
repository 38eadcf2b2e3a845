using System;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views.SAActivity;

namespace WindowsClient.Graph
{
    /// <summary>
    /// Builds the configurations of the server's traffic graphs; their data comes from the
    /// server-wide statistics (GraphProvider's defaults).
    /// </summary>
    public class SAGraphProvider : GraphProvider
    {
        /// <summary>
        /// Series 1 is the incoming (or passed, or only) count in blue and series 2 the outgoing
        /// (or blocked) count in red.
        /// </summary>
        public GraphConfig CreateGraphConfig(SAGraphs graph, SAGraphPeriod period)
        {
            GraphConfig g = new GraphConfig();
            g.Threshold = 2;
            g.Set1Color = System.Drawing.Color.Blue;
            g.Set2Color = System.Drawing.Color.Red;

            switch (graph)
            {
                case SAGraphs.BytesInOut:
                    g.Set1Variables = "milaro:stats-conn-bytes-in";
                    g.Set2Variables = "milaro:stats-conn-bytes-out";
                    g.Set1Label = LocalizationProvider.GetToken("In");
                    g.Set2Label = LocalizationProvider.GetToken("Out");
                    break;
                case SAGraphs.ConnectionsPassBlock:
                    g.Set1Variables = "milaro:stats-ruleset-action-pass";
                    g.Set2Variables = "milaro:stats-ruleset-action-block";
                    g.Set1Label = LocalizationProvider.GetToken("Pass");
                    g.Set2Label = LocalizationProvider.GetToken("Block");
                    break;
                case SAGraphs.DataInOut:
                    g.Set1Variables = "milaro:stats-conn-data-in";
                    g.Set2Variables = "milaro:stats-conn-data-out";
                    g.Set1Label = LocalizationProvider.GetToken("In");
                    g.Set2Label = LocalizationProvider.GetToken("Out");
                    break;
                case SAGraphs.ProxyThreads:
                    g.Set1Variables = "milaro:stats-proxy-threads";
                    g.Set2Variables = "";
                    g.Set1Label = LocalizationProvider.GetToken("GraphUnitProxyThreads");
                    g.Set2Label = "";
                    break;
                default:
                    throw new NotSupportedException();
            }

            // The same periods as the msnp graphs: whole days ending at tomorrow's midnight, or
            // hours ending at the end of the current hour.
            switch (period)
            {
                case SAGraphPeriod.Last31Days:
                    g.IntervalCount = 31;
                    g.Interval = 24;
                    g.CreateLabel = delegate(DateTime ts) { return ts.ToString("dd/MM"); };
                    g.ReferenceTime = DateTime.Today.AddDays(1);
                    g.GraphType = GraphTypes.Day;
                    break;
                case SAGraphPeriod.Last7Days:
                    g.IntervalCount = 7;
                    g.Interval = 24;
                    g.CreateLabel = delegate(DateTime ts) { return ts.ToString("dd/MM"); };
                    g.ReferenceTime = DateTime.Today.AddDays(1);
                    g.GraphType = GraphTypes.Day;
                    break;
                default:
                    g.IntervalCount = 24;
                    g.Interval = 1;
                    g.CreateLabel = delegate(DateTime ts) { return ts.ToString("HH") + ":00"; };
                    g.ReferenceTime = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
                    g.GraphType = GraphTypes.Hour;
                    break;
            }

            g.GraphTitle = LocalizationProvider.GetToken("GraphType" + graph.ToString()) + " " + LocalizationProvider.GetToken("GraphPeriod" + period.ToString());
            g.AxisYLabel = LocalizationProvider.GetToken("GraphUnit" + graph.ToString());
            g.AxisXLabel = LocalizationProvider.GetToken("GraphUnit" + period.ToString());

            return g;
        }
    }
}
