using System;
using System.Collections.Generic;
using System.Data;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using WindowsClient.Presentation;

namespace MsnpClient.Views.Report
{
    /// <summary>The Report class queries the MSNP log and renders the result
    /// as an XHTML document.</summary>
    public class Report
    {
        /// <summary>
        /// Used for every date shown in the report, including the filter range and the generation
        /// time.
        /// </summary>
        private const string DateFormat = "dd/MM/yyyy HH:mm:ss";

        private bool myDetailActivities;
        private DateTime myEndDate;
        private DateTime myStartDate;
        private string myUser;
        private string myContact;
        private string myContentFilter;
        private bool myHighLight;

        /// <summary>Constructs and initializes an instance of the Report
        /// class.</summary>
        public Report()
        {
            myDetailActivities = false;
            // DateTime.MinValue stands for an open end of the range. The info section shows it as
            // the infinite past or future.
            myEndDate = DateTime.MinValue;
            myStartDate = DateTime.MinValue;
            myUser = null;
            myContact = null;
            myContentFilter = null;
            myHighLight = false;
        }

        /// <summary>Constructs and initializes an instance of the Report
        /// class.</summary>
        /// <param name="start">The start date in the log to filter data.</param>
        /// <param name="end">The end date in the log to filter data.</param>
        /// <param name="user">The user in the log to filter data.</param>
        /// <param name="contact">The contact in the log to filter data.</param>
        /// <param name="content">The pattern to use to filter the log contents.</param>
        /// <param name="detailed">Determines if the report is to be detailed or not.</param>
        /// <param name="highlight">Determines if the filtering pattern should be highlighted.</param>
        public Report(DateTime start, DateTime end, string user, string contact, string content, bool detailed, bool highlight)
        {
            myDetailActivities = detailed;
            myEndDate = end;
            myStartDate = start;
            myUser = user;
            myContact = contact;
            myContentFilter = content;
            myHighLight = highlight;
        }

        /// <summary>The contact in the log to filter data.</summary>
        public virtual string Contact
        {
            get { return myContact; }
            set { myContact = value; }
        }

        /// <summary>The user in the log to filter data.</summary>
        public virtual string User
        {
            get { return myUser; }
            set { myUser = value; }
        }

        /// <summary>The start date in the log to filter data.</summary>
        public virtual DateTime StartDate
        {
            get { return myStartDate; }
            set { myStartDate = value; }
        }

        /// <summary>The end date in the log to filter data.</summary>
        public virtual DateTime EndDate
        {
            get { return myEndDate; }
            set { myEndDate = value; }
        }

        /// <summary>Determines if the report lists every activity in detail.</summary>
        public virtual bool DetailActivities
        {
            get { return myDetailActivities; }
            set { myDetailActivities = value; }
        }

        /// <summary>Determines if the filtering pattern is highlighted in the
        /// message contents.</summary>
        public virtual bool HighLight
        {
            get { return myHighLight; }
            set { myHighLight = value; }
        }

        /// <summary>The pattern used to filter the log contents.</summary>
        public virtual string ContentFilter
        {
            get { return myContentFilter; }
            set { myContentFilter = value; }
        }

        /// <summary>Returns a DataTable instance with the information represented
        /// in the current filter.</summary>
        /// <param name="plugin">Instance of the MSNP plugin to use to query the log.</param>
        /// <returns>An DataTable instance with report data.</returns>
        public virtual DataTable GetServerData(MilaRo.Plugins.Msnp.MsnpPlugin plugin)
        {
            // Log times are seconds since this instant, and the result is converted to local time
            // for display.
            DateTime epoch = new DateTime(1970, 1, 1);
            MilaRo.Plugins.Msnp.MsnpLogSearchResult result = plugin.Logs.Search(
                myStartDate,
                myEndDate,
                myUser,
                myContact,
                default(MilaRo.Plugins.Msnp.MsnpLogType),
                default(MilaRo.Plugins.Msnp.MsnpLogBlockedType),
                myContentFilter);

            DataTable data = new DataTable();
            data.Columns.Add("thread", typeof(int));
            data.Columns.Add("user", typeof(string));
            data.Columns.Add("origin", typeof(string));
            data.Columns.Add("destination", typeof(string));
            data.Columns.Add("timestamp", typeof(uint));
            data.Columns.Add("date", typeof(DateTime));
            data.Columns.Add("type", typeof(Activities));
            data.Columns.Add("blocked", typeof(bool));
            data.Columns.Add("content", typeof(string));

            // Numbers each log item from 1, so all rows built from one item share the same thread
            // value.
            int thread = 0;
            foreach (MilaRo.Plugins.Msnp.MsnpLogItem item in result.Items)
            {
                thread++;
                foreach (MilaRo.Plugins.Msnp.MsnpLogItemDetail detail in item.Items)
                {
                    DataRow row = data.NewRow();
                    Activities activity = Activities.None;
                    string origin = "";
                    string destination = "";
                    bool blocked = false;
                    string content = "";
                    // The same text is parsed both as uint and as int. A value above int.MaxValue
                    // passes the first parse and throws in the second.
                    uint timestamp = uint.Parse(detail.Time);
                    DateTime date = epoch.AddSeconds(int.Parse(detail.Time)).ToLocalTime();

                    switch (detail.Type)
                    {
                        case MilaRo.Plugins.Msnp.MsnpLogItemType.Message:
                            origin = detail.User;
                            destination = item.Contact;
                            blocked = detail.IsBlocked;
                            content = detail.Detail;
                            activity = Activities.Message;
                            break;
                        case MilaRo.Plugins.Msnp.MsnpLogItemType.Activity:
                            try
                            {
                                // The activity name is matched to an Activities member ignoring
                                // case. A name with no matching member skips only this detail, not
                                // the whole item.
                                activity = (Activities)Enum.Parse(typeof(Activities), detail.Activity.ToString().ToLower(), true);
                            }
                            catch
                            {
                                continue;
                            }
                            blocked = detail.IsBlocked;
                            origin = detail.User;
                            // The destination is the other party in the conversation, whichever
                            // side sent the detail.
                            destination = detail.User == item.User ? item.Contact : item.User;
                            if (activity == Activities.File_Transfer)
                            {
                                content = detail.Detail;
                            }
                            break;
                    }

                    // Details with a zero time, or with a type other than Message or Activity, are
                    // left out of the table.
                    if (timestamp != 0 && activity != Activities.None)
                    {
                        row["timestamp"] = timestamp;
                        row["date"] = date;
                        row["type"] = activity;
                        row["origin"] = origin;
                        row["destination"] = destination;
                        row["blocked"] = blocked;
                        row["content"] = content;
                        row["thread"] = thread;
                        row["user"] = item.User;
                        data.Rows.Add(row);
                    }
                }
            }

            return data;
        }

        /// <summary>Builds the XHTML report document for the current filter.</summary>
        /// <param name="server">The server the report is generated for.</param>
        /// <param name="plugin">Instance of the MSNP plugin to use to query the log.</param>
        /// <returns>An XmlDocument instance holding the XHTML report.</returns>
        public virtual XmlDocument GetXhtmlData(MilaRo.RemoteServer server, MilaRo.Plugins.Msnp.MsnpPlugin plugin)
        {
            // This goes through the virtual GetServerData, so a subclass's extra filtering also
            // applies to the document.
            DataTable data = GetServerData(plugin);
            XmlDocument document = new XmlDocument();
            document.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" ?><html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title></title></head><body><table><thead><tr><td id=\"title\" colspan=\"4\"><img src=\"report/norlalor.png\" class=\"reportImg\" /><span></span></td></tr></thead></table></body></html>");

            // These child indexes follow the structure of the template loaded above and must
            // change with it.
            XmlElement head = document.DocumentElement.ChildNodes[0] as XmlElement;
            XmlElement title = head.ChildNodes[0] as XmlElement;
            title.InnerText = LocalizationProvider.GetToken("ReportTitle");

            XmlElement body = document.DocumentElement.ChildNodes[1] as XmlElement;
            XmlElement table = body.ChildNodes[0] as XmlElement;
            XmlElement tableHead = table.ChildNodes[0] as XmlElement;

            // The style goes ahead of the title as the first child of head.
            head.InsertBefore(CreateStyleSection(document), title);

            XmlNode titleCell = tableHead.ChildNodes[0].ChildNodes[0];
            // Replaces the template's relative image path with the path under the application
            // folder.
            titleCell.ChildNodes[0].Attributes["src"].Value = Application.StartupPath + "\\Report\\Norlalor.png";
            titleCell.ChildNodes[1].InnerText = LocalizationProvider.GetToken("ReportTitle").ToUpper();

            tableHead.AppendChild(CreateInfoSection(server, document));
            table.AppendChild(CreateItemSection(document, data, DetailActivities));
            return document;
        }

        /// <summary>Creates a row of the detail table of an activity.</summary>
        protected virtual XmlElement CreateDetailRow(XmlDocument document, DateTime date, string user, string contact, bool blocked, string content)
        {
            string shownContent = content;
            // Content longer than 50 characters is cut to its first 30. Anything of 50 or fewer is
            // shown whole, and null content throws.
            if (shownContent.Length > 50)
            {
                shownContent = shownContent.Substring(0, 30);
            }

            XmlElement row = document.CreateElement("tr");
            XmlAttribute rowClass = document.CreateAttribute("class");
            rowClass.Value = "even";
            row.Attributes.Append(rowClass);
            row.InnerXml = "<td class=\"date\"></td><td class=\"text\"></td><td class=\"text\"></td><td class=\"text\"></td><td class=\"text\"></td>";
            row.ChildNodes[0].InnerText = date.ToString(DateFormat);
            row.ChildNodes[1].InnerText = user;
            row.ChildNodes[2].InnerText = contact;
            row.ChildNodes[3].InnerText = blocked ? LocalizationProvider.GetToken("Yes") : LocalizationProvider.GetToken("No");
            row.ChildNodes[4].InnerText = shownContent;
            return row;
        }

        /// <summary>Creates the detail table listing every entry of an activity.</summary>
        protected virtual XmlElement CreateDetailSection(XmlDocument document, DataView view)
        {
            XmlElement container = document.CreateElement("tr");
            container.InnerXml = "<td colspan=\"4\" class=\"detailContainer\"><table class=\"detail\" cellspacing=\"1\"><thead><tr><th class=\"detailHeader\"></th><th class=\"detailHeader\"></th><th class=\"detailHeader\"></th><th></th><th class=\"detailHeader\"></th></tr></thead><tbody></tbody></table></td>";

            XmlElement headerRow = container.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0] as XmlElement;
            headerRow.ChildNodes[0].InnerText = LocalizationProvider.GetToken("ReportDateTime");
            headerRow.ChildNodes[1].InnerText = LocalizationProvider.GetToken("ReportUser");
            headerRow.ChildNodes[2].InnerText = LocalizationProvider.GetToken("ReportContact");
            headerRow.ChildNodes[3].InnerText = LocalizationProvider.GetToken("ReportIsBlocked");
            headerRow.ChildNodes[4].InnerText = LocalizationProvider.GetToken("ReportContent");

            XmlElement tableBody = container.ChildNodes[0].ChildNodes[0].ChildNodes[1] as XmlElement;
            bool even = false;
            foreach (DataRowView entry in view)
            {
                // Rows alternate, starting with "uneven", to match the summary rows' styling.
                XmlElement row = CreateDetailRow(document, (DateTime)entry["date"], (string)entry["origin"], (string)entry["destination"], (bool)entry["blocked"], (string)entry["content"]);
                tableBody.AppendChild(row);
                if (!even)
                {
                    row.Attributes["class"].Value = "uneven";
                }
                even = !even;
            }
            return container;
        }

        /// <summary>Creates the detail table listing every message, with the
        /// message text on a row of its own.</summary>
        protected virtual XmlElement CreateDetailMessageSection(XmlDocument document, DataView view)
        {
            XmlElement container = document.CreateElement("tr");
            container.InnerXml = "<td colspan=\"4\" class=\"detailContainer\"><table class=\"detail\" cellspacing=\"1\"><thead><tr><th width=\"28%\" class=\"detailHeader\"></th><th width=\"28%\" class=\"detailHeader\"></th><th width=\"28%\" class=\"detailHeader\"></th><th width=\"16%\" class=\"detailHeader\"></th></tr></thead><tbody></tbody></table></td>";

            XmlElement headerRow = container.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0] as XmlElement;
            headerRow.ChildNodes[0].InnerText = LocalizationProvider.GetToken("ReportDateTime");
            headerRow.ChildNodes[1].InnerText = LocalizationProvider.GetToken("ReportUser");
            headerRow.ChildNodes[2].InnerText = LocalizationProvider.GetToken("ReportContact");
            headerRow.ChildNodes[3].InnerText = LocalizationProvider.GetToken("ReportIsBlocked");

            XmlElement tableBody = container.ChildNodes[0].ChildNodes[0].ChildNodes[1] as XmlElement;
            bool shaded = false;
            foreach (DataRowView entry in view)
            {
                // Each message uses two rows with the same color, one for the details and one for
                // the text, so only the pair alternates.
                string color = shaded ? "#CCCCCC" : "#FFFFFF";
                shaded = !shaded;

                XmlAttribute background = document.CreateAttribute("bgcolor");
                background.Value = color;
                XmlElement row = document.CreateElement("tr");
                row.InnerXml = "<td></td><td></td><td></td><td></td>";
                row.Attributes.Append(background);
                row.ChildNodes[0].InnerText = ((DateTime)entry["date"]).ToString(DateFormat);
                row.ChildNodes[1].InnerText = entry["origin"].ToString();
                row.ChildNodes[2].InnerText = entry["destination"].ToString();
                row.ChildNodes[3].InnerText = (bool)entry["blocked"] ? LocalizationProvider.GetToken("Yes") : LocalizationProvider.GetToken("No");
                tableBody.AppendChild(row);

                XmlElement contentRow = document.CreateElement("tr");
                XmlAttribute contentBackground = document.CreateAttribute("bgcolor");
                contentBackground.Value = color;
                contentRow.InnerXml = "<td colspan=\"4\"></td>";
                contentRow.Attributes.Append(contentBackground);
                // Writes the message text into the cell spanning all four columns, with the search
                // text highlighted when enabled.
                ShowContendFilter(contentRow.ChildNodes[0], entry["content"].ToString());
                tableBody.AppendChild(contentRow);
            }
            return container;
        }

        /// <summary>Writes the content into the node, highlighting the filtering
        /// pattern when highlighting is enabled.</summary>
        protected void ShowContendFilter(XmlNode node, string contend)
        {
            if (myContentFilter != null && myHighLight)
            {
                // Takes the part of the filter from the first '*' on and removes every '*'. For
                // "event/message#*hi*" this gives "hi". A filter with no '*' throws here, such as
                // the file-name pattern.
                string pattern = myContentFilter.Substring(myContentFilter.IndexOf('*')).Replace("*", "");
                int position = 0;
                // Matching ignores case, but the slices of the original text keep its casing.
                if (pattern.Length > 0 && contend.ToLower().Substring(position).Contains(pattern.ToLower()))
                {
                    while (contend.ToLower().Substring(position).Contains(pattern.ToLower()))
                    {
                        int match = contend.ToLower().IndexOf(pattern.ToLower(), position);
                        if (position != match)
                        {
                            node.AppendChild(node.OwnerDocument.CreateTextNode(contend.Substring(position, match - position)));
                        }
                        // Adding through InnerXml reparses the whole cell each time. The match is
                        // escaped so the text stays markup-safe.
                        node.InnerXml = node.InnerXml + "<span style=\"background-color:#0000FF;color:#FFFF00;font-size:14;padding:2\"><b>" + SecurityElement.Escape(contend.Substring(match, pattern.Length)) + "</b></span>";
                        // Matches do not overlap. For "aaa" with pattern "aa", only the first two
                        // characters are highlighted.
                        position = match + pattern.Length;
                    }
                    node.AppendChild(node.OwnerDocument.CreateTextNode(contend.Substring(position)));
                    return;
                }
                // No match was found, so the text is added as plain text after anything already in
                // the node.
                node.InnerText += contend.Substring(position);
                return;
            }
            node.InnerText = contend;
        }

        /// <summary>Creates the summary row of an activity with its counts of
        /// blocked and non-blocked entries.</summary>
        protected virtual XmlElement CreateItemRow(XmlDocument document, DataView view)
        {
            XmlElement row = document.CreateElement("tr");
            row.InnerXml = "<td class=\"text\"></td><td class=\"number\"></td><td class=\"number\"></td><td class=\"number\"></td>";
            XmlAttribute rowClass = document.CreateAttribute("class");
            rowClass.Value = "even";
            row.Attributes.Append(rowClass);

            int blockedCount = 0;
            int allowedCount = 0;
            Activities activity = Activities.None;
            foreach (DataRowView entry in view)
            {
                if ((bool)entry["blocked"])
                {
                    blockedCount++;
                }
                else
                {
                    allowedCount++;
                }
                // Every row in the view shares one type through the row filter, so the first row
                // names the activity.
                if (activity == Activities.None)
                {
                    activity = (Activities)entry["type"];
                }
            }

            // The activity's enum name is used as the localization key.
            row.ChildNodes[0].InnerText = LocalizationProvider.GetToken(activity.ToString());
            row.ChildNodes[1].InnerText = allowedCount.ToString();
            row.ChildNodes[2].InnerText = blockedCount.ToString();
            row.ChildNodes[3].InnerText = (blockedCount + allowedCount).ToString();
            return row;
        }

        /// <summary>Creates the body of the report with a section for every
        /// activity found in the data.</summary>
        protected virtual XmlElement CreateItemSection(XmlDocument document, DataTable data, bool showDetailSection)
        {
            // Records each type in the order it first appears in the data. That order decides the
            // order of the sections.
            List<Activities> activities = new List<Activities>();
            XmlElement tableBody = document.CreateElement("tbody");

            if (data.Rows.Count > 0)
            {
                foreach (DataRow dataRow in data.Rows)
                {
                    Activities type = (Activities)dataRow["type"];
                    if (!activities.Contains(type))
                    {
                        activities.Add(type);
                    }
                }

                DataView view = data.DefaultView;
                // Sorting by type, then time, lists the detail rows in time order.
                view.Sort = "type asc, timestamp asc";
                bool hasHeading = false;
                XmlElement section = null;
                bool even = false;

                foreach (Activities activity in activities)
                {
                    // Summary rows without details share one table. A new table starts after each
                    // activity that has a detail section.
                    if (section == null)
                    {
                        section = document.CreateElement("table");
                        XmlAttribute spacing = document.CreateAttribute("cellSpacing");
                        spacing.Value = "1px";
                        section.Attributes.Append(spacing);
                        XmlElement sectionCell = document.CreateElement("td");
                        sectionCell.AppendChild(section);
                        XmlElement sectionRow = document.CreateElement("tr");
                        sectionRow.AppendChild(sectionCell);
                        tableBody.AppendChild(sectionRow);
                    }

                    // The same attribute is appended on each pass, which replaces the earlier
                    // value rather than adding another.
                    XmlAttribute sectionClass = document.CreateAttribute("class");
                    sectionClass.Value = "itemSection";
                    section.Attributes.Append(sectionClass);

                    // Limits the view to one activity, using the enum's integer value.
                    view.RowFilter = "type=" + ((int)activity).ToString();
                    XmlElement itemRow = CreateItemRow(document, view);
                    // The first summary row of each table is "uneven", and rows alternate after
                    // that.
                    if (!even)
                    {
                        itemRow.Attributes["class"].Value = "uneven";
                    }

                    XmlElement detail = null;
                    if (view.Count > 0 && showDetailSection)
                    {
                        if (activity == Activities.Message)
                        {
                            detail = CreateDetailMessageSection(document, view);
                        }
                        else
                        {
                            detail = CreateDetailSection(document, view);
                        }
                    }

                    // Each new table gets its heading once, above its first summary row.
                    if (!hasHeading)
                    {
                        section.AppendChild(CreateItemHeadingSection(document));
                        hasHeading = true;
                    }
                    section.AppendChild(itemRow);
                    even = !even;

                    if (detail != null)
                    {
                        section.AppendChild(detail);
                        // After a detail section, the next activity starts a fresh table, with its
                        // own heading and alternation reset.
                        section = null;
                        hasHeading = false;
                        even = false;
                    }
                }
            }
            else
            {
                // With no rows at all, a single row carrying the no-data message takes the place
                // of every section.
                XmlElement cell = document.CreateElement("td");
                XmlAttribute span = document.CreateAttribute("colspan");
                span.Value = "4";
                cell.Attributes.Append(span);
                cell.InnerText = LocalizationProvider.GetToken("ReportNoData");
                XmlElement row = document.CreateElement("tr");
                row.AppendChild(cell);
                tableBody.AppendChild(row);
            }

            return tableBody;
        }

        /// <summary>Creates the information section describing who generated the
        /// report, when, and with which filter.</summary>
        protected virtual XmlElement CreateInfoSection(MilaRo.RemoteServer server, XmlDocument document)
        {
            XmlElement container = document.CreateElement("tr");
            container.InnerXml = "<td id=\"info\" colspan=\"4\"><table><tr><td colspan=\"4\"></td></tr><tr class=\"infoHead\"><td colspan=\"3\"></td><td></td></tr><tr><td></td><td></td><td></td><td></td></tr><tr class=\"infoHead\"><td></td><td></td><td></td><td></td></tr></table></td>";

            XmlNode table = container.ChildNodes[0].ChildNodes[0];
            table.ChildNodes[0].ChildNodes[0].InnerText = LocalizationProvider.GetToken("ReportInfoSection");

            string userName = server.Username;
            // Shows the account's real name when the server user list has it, and otherwise the
            // login name.
            MilaRo.User serverUser = ((MilaRo.MilaRoCollectionBase<MilaRo.User>)server.Users)[userName];
            if ((object)serverUser != null)
            {
                userName = serverUser.RealName;
            }

            table.ChildNodes[1].ChildNodes[0].InnerText = userName;
            table.ChildNodes[1].ChildNodes[1].InnerText = DateTime.Now.ToString(DateFormat);

            table.ChildNodes[2].ChildNodes[0].InnerText = LocalizationProvider.GetToken("ReportFilterUser");
            table.ChildNodes[2].ChildNodes[1].InnerText = LocalizationProvider.GetToken("ReportFilterContact");
            table.ChildNodes[2].ChildNodes[2].InnerText = LocalizationProvider.GetToken("ReportFilterFrom");
            table.ChildNodes[2].ChildNodes[3].InnerText = LocalizationProvider.GetToken("ReportFilterTo");

            table.ChildNodes[3].ChildNodes[0].InnerText = !string.IsNullOrEmpty(User) ? User : LocalizationProvider.GetToken("ReportAll");
            table.ChildNodes[3].ChildNodes[1].InnerText = !string.IsNullOrEmpty(Contact) ? Contact : LocalizationProvider.GetToken("ReportAll");
            // An unset date (MinValue) is shown as an open range rather than as a date.
            table.ChildNodes[3].ChildNodes[2].InnerText = StartDate != DateTime.MinValue ? StartDate.ToString(DateFormat) : LocalizationProvider.GetToken("ReportInfinitePast");
            table.ChildNodes[3].ChildNodes[3].InnerText = EndDate != DateTime.MinValue ? EndDate.ToString(DateFormat) : LocalizationProvider.GetToken("ReportInfiniteFuture");
            return container;
        }

        /// <summary>Creates the heading row of an activity section.</summary>
        protected virtual XmlElement CreateItemHeadingSection(XmlDocument document)
        {
            XmlElement row = document.CreateElement("tr");
            row.InnerXml = "<th class=\"columnHeader\"></th><th class=\"columnHeader\"></th><th class=\"columnHeader\"></th><th class=\"columnHeader\"></th>";
            row.ChildNodes[0].InnerText = LocalizationProvider.GetToken("ReportActivity");
            row.ChildNodes[1].InnerText = LocalizationProvider.GetToken("ReportNonblocked");
            row.ChildNodes[2].InnerText = LocalizationProvider.GetToken("ReportBlocked");
            row.ChildNodes[3].InnerText = LocalizationProvider.GetToken("ReportTotal");
            return row;
        }

        /// <summary>Creates the style sheet of the report.</summary>
        protected virtual XmlElement CreateStyleSection(XmlDocument document)
        {
            XmlElement style = document.CreateElement("style");
            XmlAttribute type = document.CreateAttribute("type");
            type.Value = "text/css";
            style.Attributes.Append(type);
            // The CDATA markers sit inside CSS comments, so XML parsers and browsers that read the
            // style as CSS both accept it.
            style.InnerXml = "\n/*<![CDATA[*/\n* { box-sizing: border-box; }\nth, td { font: 8pt Tahoma; }\nth { font-weight: bold; text-align: left; }\n#title { text-align: left; font-size: 14pt; font-weight: bold; }\n.value { float: left; }\n.label { float: left; width: 70px; text-align: right; }\n.text {text-align: left; }\n.number { text-align: left; }\n.date { text-align: left; }\ntable { width: 100%; }\ntd.detailContainer { border: none; padding: 1px; }\ntable.detail {  }\nth, td { padding: 5px; }\nth.columnHeader { width: 25%; }\nth.detailHeader { }\n#info { border: none; font-size: 10pt; } \nthead { display: table-header-group; }\n.itemSection { border: solid 1px #666; }\n.itemSection tr th { background: #82B318; color: white; }\n.detail { border: solid 1px #666; }\n.detail tr th { background: #CCC; color: black; }\n.itemSection .columnHeader { }\n.uneven { background: #FFFFFF; }\n.even { background: #F3F3F3; }\n#info table { width: auto; }\n.infoHead td { background: #F3F3F3; font-weight: bold; }\n.reportImg { position: absolute; right: 30px; }\n/*]]>*/\n";
            return style;
        }
    }
}
