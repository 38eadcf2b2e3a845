using System.Windows.Forms;

using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views.SAActivity
{
    /// <summary>
    /// Table of seven metric rows under a header, with three columns for the last 24 hours, 7 days
    /// and 30 days.
    /// </summary>
    public class SAMetricsPanel: MetricPanel
    {

        /// <summary>
        /// Constructor.
        /// </summary>
        public SAMetricsPanel()
        {
            // Settings go through the properties so later-added rows and existing children pick
            // them up.
            Columns = 3;
            ColumnWidth = 100;
            LineHeight = 18;
        }
        /// <summary>
        /// Adds the metric rows to the control.
        /// </summary>
        public void Preconfigure()
        {
            // Rows must be added in MetricRow order, because SetMetricData finds a row by its
            // position among the children.
            MetricItem mi; 

            // add the header
            mi = AddMetric(MetricRow.Header.ToString(), MetricType.SingleValue);
            // The header row holds only the column titles, one per period in column order.
            mi.SetItemText((int)MetricPeriod.Daily, (int)MetricSubItem.Default, LocalizationProvider.GetToken("Metric24Hours"));
            mi.SetItemText((int)MetricPeriod.Weekly, (int)MetricSubItem.Default, LocalizationProvider.GetToken("Metric7Days"));
            mi.SetItemText((int)MetricPeriod.Monthly, (int)MetricSubItem.Default, LocalizationProvider.GetToken("Metric30Days"));

            // connections allowed
            mi=AddMetric(MetricRow.ConnectionsPass.ToString(),MetricType.SingleValue);
            mi.Text=LocalizationProvider.GetToken("GraphUnitConnections");
            // connections blocked
            mi=AddMetric(MetricRow.ConnectionsBlock.ToString(),MetricType.SingleValue);
            mi.Text=LocalizationProvider.GetToken("GraphUnitConnectionsBlock");
            // proxy threads
            mi=AddMetric(MetricRow.ProxyThreads.ToString(),MetricType.SingleValue);
            mi.Text=LocalizationProvider.GetToken("GraphUnitProxyThreads");
            // bytes/second received
            mi=AddMetric(MetricRow.BytesRecv.ToString(),MetricType.SingleValue);
            mi.Text=LocalizationProvider.GetToken("GraphUnitBytesRecv");
            // bytes/second sent
            mi=AddMetric(MetricRow.BytesSent.ToString(),MetricType.SingleValue);
            mi.Text=LocalizationProvider.GetToken("GraphUnitBytesSent");
            // bytes recv
            mi=AddMetric(MetricRow.DataRecv.ToString(),MetricType.SingleValue);
            mi.Text=LocalizationProvider.GetToken("GraphUnitDataRecv");
            // bytes sent
            mi=AddMetric(MetricRow.DataSent.ToString(),MetricType.SingleValue);
            mi.Text=LocalizationProvider.GetToken("GraphUnitDataSent");
        }

        /// <summary>
        /// Sets the text of the specified item metric.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="period"></param>
        /// <param name="subItem"></param>
        /// <param name="text"></param>
        public void SetMetricData(MetricRow row, MetricPeriod period, MetricSubItem subItem, string text)
        {
            ((MetricItem) Controls[(int) row+3]).SetItemText((int)period,(int)subItem,text);
        }

        /// <summary>
        /// Sets the three values of the specified metric row.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dailyValue"></param>
        /// <param name="weeklyValue"></param>
        /// <param name="monthlyValue"></param>
        /// <remarks>The values are single so no need to pass subitem parameter.</remarks>
        public void SetMetricData(MetricRow row, ulong dailyValue,ulong weeklyValue,ulong monthlyValue)
        {
            ((MetricItem) Controls[(int) row+3]).BeginUpdate();
            // All three values are formatted before any cell changes, so the row repaints once
            // between BeginUpdate and EndUpdate.
            string dValue = FormatValue(row,dailyValue);
            string wValue = FormatValue(row,weeklyValue);
            string mValue = FormatValue(row,monthlyValue);

            SetMetricData(row, MetricPeriod.Daily, MetricSubItem.In, dValue);
            SetMetricData(row, MetricPeriod.Weekly, MetricSubItem.In, wValue);
            SetMetricData(row, MetricPeriod.Monthly, MetricSubItem.In, mValue);
            ((MetricItem) Controls[(int) row+3]).EndUpdate();
        }
        /// <summary>
        /// Sets the three values of the specified metric row.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dailyValue"></param>
        /// <param name="weeklyValue"></param>
        /// <param name="monthlyValue"></param>
        /// <remarks>The values are single so no need to pass subitem parameter.</remarks>
        public void SetMetricData(MetricRow row, string dailyValue,string weeklyValue,string monthlyValue)
        {
            ((MetricItem) Controls[(int) row+3]).BeginUpdate();
            SetMetricData(row, MetricPeriod.Daily, MetricSubItem.In, dailyValue);
            SetMetricData(row, MetricPeriod.Weekly, MetricSubItem.In, weeklyValue);
            SetMetricData(row, MetricPeriod.Monthly, MetricSubItem.In, monthlyValue);
            ((MetricItem) Controls[(int) row+3]).EndUpdate();
        }

        /// <summary>
        /// Sets the values of the specified metric row.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="dailyInValue"></param>
        /// <param name="dailyOutValue"></param>
        /// <param name="weeklyInValue"></param>
        /// <param name="weeklyOutValue"></param>
        /// <param name="monthlyInValue"></param>
        /// <param name="monthlyOutValue"></param>
        public void SetMetricData(MetricRow row, ulong dailyInValue,ulong dailyOutValue,ulong weeklyInValue,ulong weeklyOutValue,ulong monthlyInValue, ulong monthlyOutValue)
        {
            ((MetricItem) Controls[(int) row+3]).BeginUpdate();
            string dInValue = FormatValue(row,dailyInValue);
            string wInValue = FormatValue(row,weeklyInValue);
            string mInValue = FormatValue(row,monthlyInValue);
            string dOutValue = FormatValue(row,dailyOutValue);
            string wOutValue = FormatValue(row,weeklyOutValue);
            string mOutValue = FormatValue(row,monthlyOutValue);

            SetMetricData(row, MetricPeriod.Daily, MetricSubItem.In, dInValue);
            SetMetricData(row, MetricPeriod.Weekly, MetricSubItem.In, wInValue);
            SetMetricData(row, MetricPeriod.Monthly, MetricSubItem.In, mInValue);
            SetMetricData(row, MetricPeriod.Daily, MetricSubItem.Out, dOutValue);
            SetMetricData(row, MetricPeriod.Weekly, MetricSubItem.Out, wOutValue);
            SetMetricData(row, MetricPeriod.Monthly, MetricSubItem.Out, mOutValue);
            ((MetricItem) Controls[(int) row+3]).EndUpdate();
        }

        /// <summary>
        /// Formats the specified value.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="theValue"></param>
        /// <returns></returns>
        private string FormatValue(MetricRow row, ulong theValue)
        {
            // Values are shown as doubles so the byte rates can be divided into larger units.
            double dValue = (double) theValue;
            string returnValue = dValue.ToString();
            try
            {
                string units;
                // convert value to a suitable metric unit
                switch (row)
                {
                    case MetricRow.BytesRecv:
                    case MetricRow.BytesSent:
                        units = "b";
                        // Each step divides by 1024 only while the value is strictly above 1024,
                        // so 1024 stays "1024.00 b" and 1536 becomes "1.50 KiB".
                        if (dValue > (double) 1024) 
                        {
                            dValue = dValue / (double) 1024;
                            units = "KiB";
                        }
                        if (dValue > (double) 1024) 
                        {
                            dValue = dValue / (double) 1024;
                            units = "MiB";
                        }
                        if (dValue > (double) 1024) 
                        {
                            dValue = dValue / (double) 1024;
                            units = "GiB";
                        }
                        // Byte rates always show two decimals; other rows drop trailing zeros, so
                        // 12 shows as "12" and 12.5 as "12.5".
                        returnValue = dValue.ToString("#,###,###,##0.00")+" "+units;
                    break;
                default:
                        returnValue = dValue.ToString("#,###,###,##0.##");
                        break;
                }
            }
            catch {}
            return returnValue;
        }
    }
}
