/*
 * Fixed numeric codes for metric periods, the rows of the activity metrics table, in/out
 * sub-items, graph periods and graph kinds.
 */
namespace WindowsClient.Presentation.Views.SAActivity
{
    public enum MetricPeriod
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2
    }

    public enum MetricRow
    {
        Header = 0,
        ConnectionsPass = 1,
        ConnectionsBlock = 2,
        ProxyThreads = 3,
        BytesRecv = 4,
        BytesSent = 5,
        DataRecv = 6,
        DataSent = 7
    }

    /// <summary>
    /// In and Out are 0 and 1, the two sub-column indexes an InOut MetricItem holds.
    /// </summary>
    public enum MetricSubItem
    {
        In = 0,
        Out = 1,

        Default = In
    }

    public enum SAGraphPeriod
    {
        Last24Hours = 0,
        Last7Days = 1,
        Last31Days = 2
    }

    public enum SAGraphs
    {
        BytesInOut = 0,
        ConnectionsPassBlock = 1,
        DataInOut = 2,
        ProxyThreads = 3
    }
}
