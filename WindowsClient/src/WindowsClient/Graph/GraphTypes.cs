/*
 * Describes a graph request. GraphConfig gathers the labels, colours and variable strings for two
 * data sets, the interval layout, titles, reference time, graph type and threshold.
 * IGraphProvider.GetGraphData takes the config by reference, so any change it makes reaches the
 * caller's copy; CreateGraphControl takes it by value along with the fetched data. LabelFunction
 * turns a timestamp into a label string.
 */
using System;

namespace WindowsClient.Graph
{
    public delegate string LabelFunction(DateTime timestamp);

    public enum GraphTypes
    {
        Line,
        Bar,
        Pie,
        Day,
        Hour
    }

    public struct GraphConfig
    {
        public string Set1Label;
        public string Set2Label;

        public string Set1Variables;
        public string Set2Variables;

        public System.Drawing.Color Set1Color;
        public System.Drawing.Color Set2Color;

        public int IntervalCount;
        public int Interval;

        public string GraphTitle;
        public string AxisXLabel;
        public string AxisYLabel;

        public LabelFunction CreateLabel;
        public DateTime ReferenceTime;

        public GraphTypes GraphType;

        public string UserHandle;
        public double Threshold;
    }

    public interface IGraphProvider
    {
        System.Windows.Forms.Control CreateGraphControl(GraphConfig config, GraphProvider.GraphData data);

        GraphProvider.GraphData GetGraphData(MilaRo.RemoteServer server, ref GraphConfig config);
    }
}
