using System;
using System.Data;

namespace MsnpClient.Views.Report
{
    /// <summary>The DetailedReport class represents a Report-generating
    /// concrete implementation.</summary>
    /// <remarks>The DetailedReport class is the default report generator
    /// that the Report View produces. It is possible to customize the report
    /// by providing a subclass with a different look-end-feel.</remarks>
    public class DetailedReport : Report
    {
        private Activities myAllowedActivities;
        private Activities myBlockedActivities;
        private Configuration.SearchContentTypes mySearchContentType;
        private string mySearchTerms;

        /// <summary>Constructs and initializes an instance of the DetailedReport
        /// class.</summary>
        public DetailedReport()
            : base()
        {
            myAllowedActivities = Activities.None;
            myBlockedActivities = Activities.All;
            mySearchContentType = Configuration.SearchContentTypes.None;
            mySearchTerms = null;
        }

        /// <summary>Constructs and initializes an instance of the DetailedReport
        /// class.</summary>
        /// <param name="start">The start date in the log to filter data.</param>
        /// <param name="end">The end date in the log to filter data.</param>
        /// <param name="user">The user in the log to filter data.</param>
        /// <param name="contact">The contact in the log to filter data.</param>
        /// <param name="type">The enumerated type of search pattern to use to filter
        /// results based on the contents of the log.</param>
        /// <param name="content">The pattern to use to filter the log contents.</param>
        /// <param name="allowed">The activities to include when events are not
        /// blocked.</param>
        /// <param name="blocked">The activities to include when events are blocked.</param>
        /// <param name="detailed">Determines if the report is to be detailed or not.</param>
        /// <param name="highlight">Determines if the Console filtering pattern should be highlighted.</param>
        public DetailedReport(
            DateTime start,
            DateTime end,
            string user,
            string contact,
            Configuration.SearchContentTypes type,
            string content,
            Activities allowed,
            Activities blocked,
            bool detailed,
            bool highlight)
            : base(start, end, user, contact, MakeSearch(type, content), detailed, highlight) {
            myAllowedActivities = allowed;
            myBlockedActivities = blocked;
            mySearchContentType = type;
            mySearchTerms = content;
        }

        /// <summary>
        /// Turns the content type and terms into the pattern the log search takes. For content
        /// "hello" the Message case gives "event/message#*hello*" and the FileName case gives
        /// "event/activity#hello#activity:file_transfer". A null content gives no pattern at all,
        /// and any other type throws NotSupportedException.
        /// </summary>
        private static string MakeSearch(Configuration.SearchContentTypes type, string content)
        {
            switch (type)
            {
                case Configuration.SearchContentTypes.None:
                    return null;
                case Configuration.SearchContentTypes.Message:
                    return content == null ? null : "event/message#*" + content + "*";
                case Configuration.SearchContentTypes.FileName:
                    return content == null ? null : "event/activity#" + content + "#activity:file_transfer";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>The Activities enumeration value to include when events are
        /// not blocked.</summary>
        /// <value>An Activities enumeration value indicating activites of interest.
        /// </value>
        public virtual Activities AllowedActivities
        {
            get { return myAllowedActivities; }
            set { myAllowedActivities = value; }
        }

        /// <summary>The Activities enumeration value to include when events are
        /// blocked.</summary>
        /// <value>An Activities enumeration value indicating activites of interest.
        /// </value>
        public virtual Activities BlockedActivities
        {
            get { return myBlockedActivities; }
            set { myBlockedActivities = value; }
        }

        /// <summary>The SearchContentType value determines the type of pattern to
        /// sue to filter entries.</summary>
        /// <value>A SearchContentType enumeration value indicating the pattern to
        /// use during query time.</value>
        public virtual Configuration.SearchContentTypes SearchContentType
        {
            get { return mySearchContentType; }
            set
            {
                mySearchContentType = value;
                // The base class holds the built pattern, while this class keeps the raw terms, so
                // changing either half rebuilds the pattern from both.
                base.ContentFilter = MakeSearch(value, mySearchTerms);
            }
        }

        /// <summary>Int described search terms in the contents of the log,
        /// its use depend on the SearchContentType value.</summary>
        /// <value>An String value indicating a pattern to search in a portion
        /// of the log depending on the search type specified.</value>
        public override string ContentFilter
        {
            // Returns the raw terms, not the built pattern that the base class passes to the
            // search.
            get { return mySearchTerms; }
            set
            {
                mySearchTerms = value;
                // The pattern is rebuilt with the current type, so setting the type first or the
                // terms first gives the same final pattern.
                base.ContentFilter = MakeSearch(mySearchContentType, value);
            }
        }

        /// <summary>Returns a DataTable instance with the information represented
        /// in the current filter.</summary>
        /// <param name="plugin">Instance of the MSNP plugin to use to query the log.</param>
        /// <returns>An DataTable instance with report data.</returns>
        /// <remarks>This implementation modifies the inherited version to exclude
        /// rows whose activities are not of interest from the resulting DataTable.</remarks>
        /// <seealso cref="Report.GetServerData"/>
        public override DataTable GetServerData(MilaRo.Plugins.Msnp.MsnpPlugin plugin)
        {
            Activities allowed = myAllowedActivities;
            Activities blocked = myBlockedActivities;
            // A file-name search only matches file transfers, so both filters are narrowed to
            // File_Transfer for this query alone; the caller's filters stay as they were.
            if (mySearchContentType == Configuration.SearchContentTypes.FileName)
            {
                allowed &= Activities.File_Transfer;
                blocked &= Activities.File_Transfer;
            }
            DataTable data = base.GetServerData(plugin);

            // Rows are removed while the loop runs, so it walks backwards to keep the remaining
            // indexes valid.
            for (int rowIndex = data.Rows.Count - 1; rowIndex >= 0; rowIndex--)
            {
                DataRow row = data.Rows[rowIndex];

                // Blocked rows are tested against the blocked filter and the rest against the
                // allowed filter. With the defaults (allowed None, blocked All), only blocked rows
                // remain.
                if ((bool)row["blocked"])
                {
                    if (!CanIncludeRow(row, blocked))
                    {
                        data.Rows.Remove(row);
                    }
                }
                else
                {
                    if (!CanIncludeRow(row, allowed))
                    {
                        data.Rows.Remove(row);
                    }
                }
            }

            return data;
        }

        /// <summary>Determines whether a DataRow instance represents a row
        /// that can be included in the resulting DataTable based on a
        /// filter of flags.</summary>
        /// <param name="row">The DataRow instance to check whether it can be
        /// included.</param>
        /// <param name="flags">The flags from the Activities enumeration to
        /// check the row with.</param>
        /// <returns>Boolean value specifying whether the DataRow can be included
        /// or not.</returns>
        protected virtual bool CanIncludeRow(DataRow row, Activities flags)
        {
            // A row is kept only when every bit of its type is in the flags. A row of type None
            // passes any filter, but the base query never adds one.
            Activities activity = (Activities)row["type"];
            return ((activity & flags) == activity);
        }
    }
}
