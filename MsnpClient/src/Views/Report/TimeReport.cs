/*
 * Builds a report of how much time each user spent in message conversations. GetServerData takes
 * the base server rows and collapses each conversation thread into one row that holds its start
 * and its duration. CreateItemSection renders those rows as a usage chart image and one row per
 * user with that user's total time. When details are requested, it adds a per-contact breakdown
 * built by CreateDetailSection and the three-argument CreateDetailRow. The DataView's Sort and
 * RowFilter are changed in place while rendering, so the per-user rows and details depend on that
 * order of steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Data;

using MilaRo.Plugins.Msnp;
using WindowsClient.Presentation;
using WindowsClient.Graph;

using MsnpClient.Views.MsnpActivity;
using MsnpClient.Graph;
using MsnpClient.Configuration;

namespace MsnpClient.Views.Report
{
    /// <summary>
    /// Both constructors fix the activity filter to messages with no content search, and the
    /// setters below throw, so those filters cannot be changed after construction.
    /// </summary>
    public class TimeReport : DetailedReport
    {
        /// <summary>
        /// Uses DateTime.MinValue for both dates and null user and contact, with neither detail nor
        /// highlight enabled.
        /// </summary>
        public TimeReport()
            : base(DateTime.MinValue, DateTime.MinValue, null, null, SearchContentTypes.None, null, Activities.Message, Activities.None, false, false)
        {
        }
        public TimeReport(DateTime start, DateTime end, string user, string contact, bool detailed, bool highlight)
            : base(start, end, user, contact, SearchContentTypes.None, null, Activities.Message, Activities.None, detailed, highlight)
        {
        }

        /// <summary>
        /// Reading returns the base value; assigning any value throws NotSupportedException.
        /// </summary>
        public override string ContentFilter
        {
            get
            {
                return base.ContentFilter;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Stays at Activities.Message as set by the constructors; assigning throws.
        /// </summary>
        public override Activities AllowedActivities
        {
            get
            {
                return base.AllowedActivities;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Stays at Activities.None as set by the constructors; assigning throws.
        /// </summary>
        public override Activities BlockedActivities
        {
            get
            {
                return base.BlockedActivities;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Turns per-event rows into one row per thread, dated at the thread's first message, with
        /// the duration running to the thread's last row. For example, messages at 10:00:00,
        /// 10:00:30 and 10:02:00 in thread 5 give one row dated 10:00:00 with duration 00:02:00.
        /// </summary>
        public override DataTable GetServerData(MsnpPlugin plugin)
        {
            DataTable originalTable = base.GetServerData(plugin);

            DataTable table = new DataTable();
            table.Columns.Add("thread", typeof(int));
            table.Columns.Add("user", typeof(string));
            table.Columns.Add("date", typeof(DateTime));
            table.Columns.Add("origin", typeof(string));
            table.Columns.Add("destination", typeof(string));
            table.Columns.Add("duration", typeof(TimeSpan));

            DataView originalTableView = originalTable.DefaultView;
            // Sorting keeps each thread's rows together and in time order; without it, the
            // previous row would not be the last event of the thread being closed.
            originalTableView.Sort = "thread ASC, date ASC";

            // The value -1 means no thread has been opened yet, so the first message row always
            // starts a group unless a real thread id is -1.
            int threadId = -1;
            DataRow newRow = null;
            for (int i = 0; i < originalTableView.Count; i++)
            {
                DataRow oldRow = originalTableView[i].Row;
                // When a new thread begins, the row just before it is the final row of the thread
                // being closed.
                DataRow oldPreviousRow = null;
                if (i > 0)
                    oldPreviousRow = originalTableView[i - 1].Row;
                
                // Only a Message row from a different thread opens a group; rows of other types
                // never open one, but they can still be the previous row that closes one.
                if (((Activities)oldRow["type"]) == Activities.Message && threadId != (int)oldRow["thread"])
                {
                    if (newRow != null)
                    {
                        // Closes the previous group as the last row's date minus the group's first
                        // date.
                        newRow["duration"] = (DateTime)oldPreviousRow["date"] - (DateTime)newRow["date"];
                        // make sure message isn't all on the same second
                        TimeSpan duration = (TimeSpan)newRow["duration"];
                        // A thread whose rows all share one timestamp gets 10 seconds, so a
                        // single-message thread still adds time to the totals.
                        if (duration.TotalSeconds == 0)
                            newRow["duration"] = new TimeSpan(0, 0, 10);
                    }
                    newRow = table.NewRow();
                    threadId = (int)oldRow["thread"];
                    newRow["user"] = oldRow["user"];
                    newRow["thread"] = oldRow["thread"];
                    newRow["date"] = oldRow["date"];
                    newRow["origin"] = oldRow["origin"];
                    newRow["destination"] = oldRow["destination"];
                    newRow["duration"] = TimeSpan.Zero;
                    table.Rows.Add(newRow);
                }
                // at the last message of this thread, calculate duration
                if (i == (originalTableView.Count - 1) && (int)newRow["thread"] == threadId)
                {
                    // The final row in the view closes the last open group, because no later
                    // thread start will trigger the closing branch; with an empty view the loop
                    // never runs and an empty table is returned.
                    newRow["duration"] = (DateTime)oldRow["date"] - (DateTime)newRow["date"];
                    if (((TimeSpan)newRow["duration"]).TotalSeconds == 0)
                        newRow["duration"] = new TimeSpan(0, 0, 10);
                }
            }
            return table;
        }

        /// <summary>
        /// The CSS is wrapped in commented CDATA markers so the style text is valid both as XML
        /// content and as CSS.
        /// </summary>
        protected override XmlElement CreateStyleSection(XmlDocument document)
        {
            XmlElement styleElement = document.CreateElement("style");
            XmlAttribute style = document.CreateAttribute("type");
            style.Value = "text/css";
            styleElement.Attributes.Append(style);

            styleElement.InnerXml = @"
/*<![CDATA[*/
* { box-sizing: border-box; }
th, td { font: 8pt Tahoma; }
th { font-weight: bold; text-align: left; }
#title { text-align: left; font-size: 14pt; font-weight: bold; }
.value { float: left; }
.label { float: left; width: 70px; text-align: right; }
.text {text-align: left; }
.number { text-align: left; }
.date { text-align: left; }
table { width: 100%; }
td.detailContainer { border: none; padding: 1px; }
table.detail {  }
th, td { padding: 5px; }
th.columnHeader { width: 50%; }
th.detailHeader { width: 33%; }
#info { border: none; font-size: 10pt; } 
thead { display: table-header-group; }
td.rptImage { text-align: center; }
.itemSection { border: solid 1px #666; }
.itemSection tr th { background: #82B318; color: white; }
.detail { border: solid 1px #666; }
.detail tr th { background: #CCC; color: black; }
.itemSection .columnHeader { }
.uneven { background: #FFF; }
.even { background: #F3F3F3; }
#info table { width: auto; }
.infoHead td { background: #F3F3F3; font-weight: bold; }
.reportImg { position: absolute; right: 30px; }
/*]]>*/
";
            return styleElement;
        }

        /// <summary>
        /// Removes the base heading row's last two cells, leaving two columns (user and total time)
        /// to match the two cells of CreateItemRow.
        /// </summary>
        protected override XmlElement CreateItemHeadingSection(XmlDocument document)
        {
            XmlElement tr = base.CreateItemHeadingSection(document);

            // delete contact and date ranges
            tr.RemoveChild(tr.LastChild);
            tr.RemoveChild(tr.LastChild);

            tr.ChildNodes[0].InnerText = LocalizationProvider.GetToken("ReportUser");
            tr.ChildNodes[1].InnerText = LocalizationProvider.GetToken("ReportTotalTime");
            return tr;
        }
        /// <summary>
        /// With details on, each user gets a table of its own with its own heading, because
        /// appending details resets the table; without details, all users share one table and one
        /// heading.
        /// </summary>
        protected override XmlElement CreateItemSection(XmlDocument document, DataTable data, bool showDetailSection)
        {
            List<string> users = new List<string>();
            XmlElement tbody = document.CreateElement("tbody");


            if (data.Rows.Count > 0)
            {
                // append chart
                TimeGraphProvider graphProvider = new TimeGraphProvider();
                // The chart's reference time is the report end, and IntervalCount is the number of
                // hours in the report range; for example, a two-day range gives 48.
                GraphConfig config = graphProvider.CreateGraphConfig(MsnpGraphs.TimeUsage, MsnpGraphPeriod.Last31Days, null);
                config.ReferenceTime = EndDate;
                config.Interval = 1;
                config.IntervalCount = Convert.ToInt32((EndDate - StartDate).TotalSeconds / 3600);
                // The config is passed by reference, so GetGraphData may adjust it before the
                // control is created.
                GraphProvider.GraphData graphData = graphProvider.GetGraphData(data, ref config);

                if (graphData.Data.Count > 0)
                {
                    // append a row holding the chart image
                    XmlElement tr = document.CreateElement("tr");
                    // The image row points at Report/report.png under the application base
                    // directory, so every report reuses that one file; the file itself is written
                    // a few lines below.
                    tr.InnerXml = "<td class=\"rptImage\"><img src=\"" + System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.IO.Path.Combine("Report", "report.png")) + "\" /></td>";
                    tbody.AppendChild(tr);

                    ZedGraph.ZedGraphControl graphControl = (ZedGraph.ZedGraphControl)graphProvider.CreateGraphControl(config, graphData);
                    graphControl.Size = new System.Drawing.Size(640, 300);
                    try
                    {
                        // Any exception from deleting the old image is ignored so rendering can
                        // continue.
                        System.IO.File.Delete(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.IO.Path.Combine("Report", "report.png")));
                    }
                    catch
                    {
                    }
                    // AxisChange recalculates the axes from the data before the image is taken.
                    graphControl.AxisChange();
                    graphControl.GetImage().Save(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.IO.Path.Combine("Report", "report.png")), System.Drawing.Imaging.ImageFormat.Png);
                }

                // get the users
                DataView dataView = data.DefaultView;
                // With this sort the users list is built in ascending, distinct order.
                dataView.Sort = "user asc, thread asc";
                for (int i = 0; i < dataView.Count; i++)
                {
                    if (!users.Contains((string)dataView[i]["user"]))
                        users.Add((string)dataView[i]["user"]);
                }

                // showHead and even track whether the current table has a heading yet and the row
                // striping within that table.
                bool showHead = false;
                XmlElement table = null;
                bool even = false;
                for (int i = 0; i < users.Count; i++)
                {
                    string user = users[i];
                    if (table == null)
                    {
                        table = document.CreateElement("table");
                        XmlAttribute cellSpacing = document.CreateAttribute("cellSpacing");
                        cellSpacing.Value = "1px";
                        table.Attributes.Append(cellSpacing);

                        // create container
                        XmlElement container = document.CreateElement("td");
                        container.AppendChild(table);
                        XmlElement tbodyTR = document.CreateElement("tr");
                        tbodyTR.AppendChild(container);
                        tbody.AppendChild(tbodyTR);
                    }
                    XmlAttribute trclass = document.CreateAttribute("class");
                    trclass.Value = "itemSection";
                    table.Attributes.Append(trclass);

                    // Single quotes are doubled to escape them in the filter expression; the
                    // filtered view then holds only this user's thread rows, which CreateItemRow
                    // and CreateDetailSection read.
                    dataView.RowFilter = "user='" + (user == null ? null : user.Replace("'", "''")) + "'";
                    // The filtered view is never empty here, because each user comes from the
                    // data, so reading its first row is valid.
                    XmlElement row = CreateItemRow(document, dataView);
                    // Rows start as "even"; the first row of each table is switched to "uneven",
                    // and later rows alternate.
                    if (!even)
                        row.Attributes["class"].Value = "uneven";
                    XmlElement details = null;
                    if (dataView.Count > 0)
                    {
                        if (showDetailSection)
                            details = CreateDetailSection(document, dataView);
                    }

                    if (!showHead)
                    {
                        table.AppendChild(CreateItemHeadingSection(document));
                        showHead = true;
                    }

                    // append data
                    table.AppendChild(row);

                    // swap class
                    even = !even;

                    // details
                    if (details != null)
                    {
                        // append to table
                        table.AppendChild(details);
                        // next table
                        table = null;
                        // After details, the next user starts a new table with a fresh heading and
                        // uneven striping.
                        showHead = false;
                        even = false;
                    }
                }
            }
            else
            {
                // With no rows, a single cell spanning four columns shows the localized no-data
                // text.
                XmlElement noDataCell = document.CreateElement("td");
                XmlAttribute colSpan = document.CreateAttribute("colspan");
                colSpan.Value = "4";
                noDataCell.Attributes.Append(colSpan);
                noDataCell.InnerText = LocalizationProvider.GetToken("ReportNoData");
                XmlElement tr = document.CreateElement("tr");
                tr.AppendChild(noDataCell);
                tbody.AppendChild(tr);
            }
            return tbody;
        }
        /// <summary>
        /// Adds the durations of every row in the view; for example, threads of 00:02:00 and
        /// 00:00:10 give 00:02:10. It reads the user from the first row, so the view must not be
        /// empty.
        /// </summary>
        protected override XmlElement CreateItemRow(XmlDocument document, DataView view)
        {
            XmlElement tr = document.CreateElement("tr");
            tr.InnerXml = "<td class=\"text\"></td><td class=\"time\"></td>";

            XmlAttribute trclass = document.CreateAttribute("class");
            trclass.Value = "even";
            tr.Attributes.Append(trclass);

            // duration
            int count = 0;
            TimeSpan sum = TimeSpan.Zero;
            for (int i = 0; i < view.Count; i++)
            {
                count++;
                sum = sum.Add((TimeSpan)view[i]["duration"]);
            }
            tr.ChildNodes[0].InnerText = (string)view[0]["user"];
            // TimeSpan.ToString gives hh:mm:ss, with a day prefix such as 1.02:00:00 once the
            // total reaches a day.
            tr.ChildNodes[1].InnerText = sum.ToString();

            return tr;
        }

        /// <summary>
        /// This report builds detail rows from durations with the three-argument overload, so the
        /// base signature always throws.
        /// </summary>
        protected override XmlElement CreateDetailRow(XmlDocument document, DateTime date, string user, string contact, bool blocked, string content)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Builds a nested table with one row per contact, where each contact's time is the sum
        /// over all threads with that user.
        /// </summary>
        protected override XmlElement CreateDetailSection(XmlDocument document, DataView view)
        {
            SortedList<string, TimeSpan> durations = new SortedList<string, TimeSpan>();

            XmlElement container = document.CreateElement("tr");
            container.InnerXml = "<td colspan=\"4\" class=\"detailContainer\">" +
                                 "<table class=\"detail\" cellspacing=\"1\">" +
                                 "<thead><tr><th class=\"detailHeader\"></th><th class=\"detailHeader\"></th><th class=\"detailHeader\"></th></tr></thead>" +
                                 "<tbody></tbody>" +
                                 "</table></td>";

            // table headers 
            XmlElement detailHeader = (XmlElement)container.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0];
            // The headers are the three th cells in the thead row.
            detailHeader.ChildNodes[0].InnerText = LocalizationProvider.GetToken("ReportUser");
            detailHeader.ChildNodes[1].InnerText = LocalizationProvider.GetToken("ReportContact");
            detailHeader.ChildNodes[2].InnerText = LocalizationProvider.GetToken("ReportDuration");
            

            // The path is td, then table, then the second child of the table, which is the tbody
            // after thead.
            XmlElement tbody = (XmlElement)container.ChildNodes[0].ChildNodes[0].ChildNodes[1];
            
            bool even = false;

            // apparently contacts have different threads with a user and its duration might not be sum of all the
            // threads but instead each thread should be aggregated
            for (int i = 0; i < view.Count; i++)
            {
                // The contact is whichever end of the thread is not the user: the destination when
                // the user is the origin, otherwise the origin.
                string contact = (string)view[i]["origin"];
                if (contact == (string)view[i]["user"])
                    contact = (string)view[i]["destination"];

                // Threads with the same contact are summed; for example, two threads of 00:01:00
                // and 00:03:00 with one contact give 00:04:00.
                if (durations.ContainsKey(contact))
                    durations[contact] += (TimeSpan)view[i]["duration"];
                else
                    durations[contact] = (TimeSpan)view[i]["duration"];
            }
            // The SortedList yields contacts in sorted key order, so the detail rows come out in
            // that order.
            for (int i = 0; i < durations.Count; i++)
            {
                // Every row in the view belongs to one user because of the caller's RowFilter.
                string user = (string)view[0]["user"];
                string contact = durations.Keys[i];
                TimeSpan duration = durations.Values[i];
                XmlElement tr = CreateDetailRow(document, user, contact, duration);
                tbody.AppendChild(tr);

                if (!even)
                    tr.Attributes["class"].Value = "uneven";
                even = !even;
            }
            return container;
        }

        /// <summary>
        /// Builds one striped detail row with three text cells (user, contact and duration),
        /// defaulting to the "even" class, which the caller may switch.
        /// </summary>
        protected virtual XmlElement CreateDetailRow(XmlDocument document, string user, string contact, TimeSpan duration)
        {
            XmlElement tr = document.CreateElement("tr");
            XmlAttribute classat = document.CreateAttribute("class");
            classat.Value = "even";
            tr.Attributes.Append(classat);
            tr.InnerXml = @"<td class=""text""></td><td class=""text""></td><td class=""date""></td>";

            tr.ChildNodes[0].InnerText = user;
            tr.ChildNodes[1].InnerText = contact;
            tr.ChildNodes[2].InnerText = duration.ToString();

            return tr;
        }
    }
}
