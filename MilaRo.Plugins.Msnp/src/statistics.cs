/*
 * Counts and reads MSNP activity statistics. MsnpStatisticsCollection turns watch events into
 * counter names and passes them to IncVariables. In Person cache mode it answers aggregated-data
 * requests by sending a serialize query for the current person and caching the result under a key
 * built from the requested range. myPersonName is shared state: GetPersonData and the two-argument
 * DispatchWatchEvent set it, and the Person branch of GetAggregatedData reads it, so a name must
 * be set before person data can be fetched. MsnpStatistics reads the counters back, adding each
 * live counter name written by DispatchWatchEvent to its matching "msnp:stats-" name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo.Plugins.Msnp
{
    public class MsnpStatisticsCollection : Statistics
    {
        /// <summary>
        /// Generic uses the base class aggregation unchanged, while Person fetches and caches data
        /// for one named person. The mode is fixed at construction.
        /// </summary>
        public enum CacheMode
        {
            Generic = 0,
            Person = 1
        }

        private CacheMode myCacheMode;
        /// <summary>
        /// The person whose data the Person branch queries. It is null until GetPersonData or the
        /// named DispatchWatchEvent overload sets it, and afterwards holds the last name given.
        /// </summary>
        private string myPersonName;

        internal MsnpStatisticsCollection()
        {
            myCacheMode = CacheMode.Generic;
        }
        internal MsnpStatisticsCollection(CacheMode initMode)
        {
            myCacheMode = initMode;
        }

        public CacheMode Cache
        {
            get { return this.myCacheMode; }
        }

        protected override string PluginNamespace
        {
            get { return "msnp"; }
        }
        protected override StatisticsData GetAggregatedData(DateTime start, DateTime end)
        {
            // In Person mode with no name set, this returns an empty StatisticsData and sends no
            // request.
            if (this.Cache == CacheMode.Generic) return base.GetAggregatedData(start, end);

            StatisticsData result = new StatisticsData();
            if (this.myPersonName == null) return result;

            //calc key
            string key = "";
            // The key is "start:end" in Unix seconds, with an open side (DateTime.MinValue) left
            // empty. Example: no start and an end one hour after the epoch gives ":3600", and no
            // bounds at all gives ":".
            if (start != DateTime.MinValue)
                key += Statistics.ConvertToUnixTimestamp(start).ToString();
            key += ":";
            if (end != DateTime.MinValue)
                key += Statistics.ConvertToUnixTimestamp(end).ToString();

            //check if in my items. yes -> return it, no -> query it
            if (this.myItems.ContainsKey(key))
            {
                // A cached range returns the same stored object without a new query.
                result = this.myItems[key];
            }
            else
            {
                //if in transaction commit
                if (base.InTransaction) this.CommitTransaction();

                //send query
                string query = "serialize " + this.myPersonName + " with-statistics 0 " + key + " 1";

                // Any open transaction is committed before this request. The query takes the form
                // "serialize NAME with-statistics 0 KEY 1", for example with KEY ":3600". The
                // callback adds into the same result object that is afterwards cached under the
                // key, unless that key is already present.
                base.SendServerRequest(
                    query,
                    delegate(object sender, ServerRequestArgs e)
                    {
                        //add it do my result set
                        if (e.Response.Document.DocumentElement["statistics"] != null)
                        {
                            // Persisted totals, when present, come from the persisted-statistics
                            // child.
                            if (e.Response.Document.DocumentElement["statistics"]["persisted-statistics"] != null)
                            {
                                result.Add(new MsnpStatistics(e.Response.Document.DocumentElement["statistics"]["persisted-statistics"]));
                            }
                            // The live counters of the statistics element itself are added only
                            // when the range is open-ended or ends in the future, so a finished
                            // range counts persisted totals alone.
                            if (end == DateTime.MinValue || DateTime.Now < end)
                            {
                                result.Add(new MsnpStatistics(e.Response.Document.DocumentElement["statistics"]));
                            }
                        }
                    },
                true
                );

                //cache response in my items
                if (!this.myItems.ContainsKey(key))
                    this.myItems.Add(key, result);
            }
            
            return result;
        }
        protected override void AddToMyItems(string key, StatisticsData data, DateTime start, DateTime end)
        {
            // Adds with no existence check and ignores start and end, so the key alone identifies
            // the entry.
            this.myItems.Add(key, data);
        }
        public StatisticsData GetPersonData(string name, DateTime start, DateTime end, bool forcecache)
        {
            // Stores the name for later Person-mode queries before delegating to the base
            // three-argument GetAggregatedData; the name stays set after the call.
            myPersonName = name;
            StatisticsData result = base.GetAggregatedData(start, end, forcecache);
            return result;
        }

        public override void DispatchWatchEvent(WatchEventArgs e)
        {
            // The message's first child carries the attributes, and blocked is true only when its
            // blocked attribute is exactly "1". A destination attribute marks the direction as in,
            // and its absence marks it as out. Example: a blocked text message with a destination
            // yields "message-in-textplain-block".
            bool blocked = e.Message.Element.FirstChild.Attributes["blocked"] != null && e.Message.Element.FirstChild.Attributes["blocked"].Value == "1";

            List<string> vars = new List<string>();
            switch (e.Message.Code)
            {
                case WatchCodes.Message:
                    if (e.Message.Element.FirstChild.Attributes["destination"] != null)
                    {
                        //for me: in.textplain
                        vars.Add(blocked ? "message-in-textplain-block" : "message-in-textplain-pass");
                    }
                    else
                    {
                        //from me: out.textplain
                        vars.Add(blocked ? "message-out-textplain-block" : "message-out-textplain-pass");
                    }
                    break;
                case WatchCodes.Invite:
                    // The activity attribute is required here, because reading Value throws when
                    // it is absent. "remote_desktop" maps to "rdesktop", and other activities lose
                    // their underscores: "file_transfer" becomes "filetransfer", matching the
                    // names MsnpStatistics passes to GetPropertie. A passed incoming one then
                    // yields "invite-in-filetransfer-pass".
                    string tact = e.Message.Element.FirstChild.Attributes["activity"].Value;
                    string activity;
                    switch (tact)
                    {
                        case "remote_desktop":
                            activity = "rdesktop";
                            break;
                        default:
                            activity = e.Message.Element.FirstChild.Attributes["activity"].Value.Replace("_", "");
                            
                            break;
                    }
                    if (e.Message.Element.FirstChild.Attributes["destination"] != null)
                    {
                        vars.Add(blocked ? string.Format("invite-in-{0}-block", activity) : string.Format("invite-in-{0}-pass", activity));
                    }
                    else
                    {
                        vars.Add(blocked ? string.Format("invite-out-{0}-block", activity) : string.Format("invite-out-{0}-pass", activity));
                    }
                    break;
                case WatchCodes.System:
                    // Only system messages of type login are counted, as an incoming profile pass.
                    // Other system messages and other codes leave the list empty.
                    if (e.Message.Element.FirstChild.Attributes["type"] != null && e.Message.Element.FirstChild.Attributes["type"].Value == "login")
                    {
                        vars.Add("message-in-profile-pass");
                    }
                    break;
            }

            // Runs for every message, even when the list is empty.
            IncVariables(vars);
        }
        public void DispatchWatchEvent(WatchEventArgs e, string name)
        {
            // Sets the shared person name before counting, so a later Person-mode query uses this
            // name.
            this.myPersonName = name;
            this.DispatchWatchEvent(e);
        }
    }
    /// <summary>
    /// A read-only view over counter values, where each accessor adds the persisted "msnp:stats-"
    /// counters to the live counters named by DispatchWatchEvent.
    /// </summary>
    public class MsnpStatistics : StatisticsData
    {
        public enum StatDirection
        {
            Both,
            In,
            Out,
            /// <summary>
            /// toENDPOINT and fromENDPOINT share the values of In and Out, so either name selects
            /// the same branch.
            /// </summary>
            toENDPOINT = In,
            fromENDPOINT = Out
        }
        public enum StatType
        {
            Both,
            Pass,
            Block,
            /// <summary>
            /// PASSED and BLOCKED are aliases with the values of Pass and Block.
            /// </summary>
            PASSED = Pass,
            BLOCKED = Block
        }

        internal MsnpStatistics() { }
        internal MsnpStatistics(XmlElement element) : base(element) { }

        protected override string PluginNamespace
        {
            get { return "msnp"; }
        }

        public static MsnpStatistics Parse(StatisticsData stats)
        {
            // Copies the given data into a new instance through Add, so the typed accessors can be
            // used on it.
            MsnpStatistics result = new MsnpStatistics();
            result.Add(stats);

            return result;
        }

        public UInt64 user_login()
        {
            // Adds the persisted login counter to the live "message-in-profile-pass" counter from
            // login system events.
            return this["msnp:stats-user-login"] + this["message-in-profile-pass"];
        }
        /// <summary>
        /// Persisted pass counters have no "-pass" suffix, while persisted block counters end in
        /// "-block"; live counters always have the suffix. For either argument, Both is the sum of
        /// the Pass and Block sums. Example: In with Pass adds "msnp:stats-message-in-textplain"
        /// and "message-in-textplain-pass".
        /// </summary>
        public UInt64 message_textplain(StatDirection direction, StatType type)
        {
            UInt64 result = 0;

            switch (direction)
            {
                case StatDirection.Both:
                    switch (type)
                    {
                        case StatType.Both: result = this["msnp:stats-message-in-textplain"] + this["message-in-textplain-pass"] + this["msnp:stats-message-out-textplain"] + this["message-out-textplain-pass"] + this["msnp:stats-message-in-textplain-block"] + this["message-in-textplain-block"] + this["msnp:stats-message-out-textplain-block"] + this["message-out-textplain-block"]; break;
                        case StatType.Block: result = this["msnp:stats-message-in-textplain-block"] + this["message-in-textplain-block"] + this["msnp:stats-message-out-textplain-block"] + this["message-out-textplain-block"]; break;
                        case StatType.Pass: result = this["msnp:stats-message-in-textplain"] + this["message-in-textplain-pass"] + this["msnp:stats-message-out-textplain"] + this["message-out-textplain-pass"]; break;
                    }
                    break;
                case StatDirection.In:
                    switch (type)
                    {
                        case StatType.Both: result = this["msnp:stats-message-in-textplain"] + this["message-in-textplain-pass"] + this["msnp:stats-message-in-textplain-block"] + this["message-in-textplain-block"]; break;
                        case StatType.Block: result = this["msnp:stats-message-in-textplain-block"] + this["message-in-textplain-block"]; break;
                        case StatType.Pass: result = this["msnp:stats-message-in-textplain"] + this["message-in-textplain-pass"]; break;
                    }
                    break;
                case StatDirection.Out:
                    switch (type)
                    {
                        case StatType.Both: result = this["msnp:stats-message-out-textplain"] + this["message-out-textplain-pass"] + this["msnp:stats-message-out-textplain-block"] + this["message-out-textplain-block"]; break;
                        case StatType.Block: result = this["msnp:stats-message-out-textplain-block"] + this["message-out-textplain-block"]; break;
                        case StatType.Pass: result = this["msnp:stats-message-out-textplain"] + this["message-out-textplain-pass"]; break;
                    }
                    break;
            }

            return result;
        }
        /// <summary>
        /// Byte counts read only the live-style names ending in "-bytes-pass" or "-bytes-block",
        /// with no "msnp:stats-" counterpart. Both adds the two types or the two directions.
        /// </summary>
        public UInt64 message_textplain_bytes(StatDirection direction, StatType type)
        {
            UInt64 result = 0;

            switch (direction)
            {
                case StatDirection.Both:
                    switch (type)
                    {
                        case StatType.Both: result = this["message-in-textplain-bytes-pass"] + this["message-in-textplain-bytes-block"] + this["message-out-textplain-bytes-pass"] + this["message-out-textplain-bytes-block"]; break;
                        case StatType.Block: result = this["message-in-textplain-bytes-block"] + this["message-out-textplain-bytes-block"]; break;
                        case StatType.Pass: result = this["message-in-textplain-bytes-pass"] + this["message-out-textplain-bytes-pass"]; break;
                    } 
                    break;
                case StatDirection.In:
                    switch (type)
                    {
                        case StatType.Both: result = this["message-in-textplain-bytes-pass"] + this["message-in-textplain-bytes-block"]; break;
                        case StatType.Block: result = this["message-in-textplain-bytes-block"]; break;
                        case StatType.Pass: result = this["message-in-textplain-bytes-pass"]; break;
                    }
                    break;
                case StatDirection.Out:
                    switch (type)
                    {
                        case StatType.Both: result = this["message-out-textplain-bytes-pass"] + this["message-out-textplain-bytes-block"]; break;
                        case StatType.Block: result = this["message-out-textplain-bytes-block"]; break;
                        case StatType.Pass: result = this["message-out-textplain-bytes-pass"]; break;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Each invite accessor passes its activity name, which must equal the name
        /// DispatchWatchEvent builds from the activity attribute for the counts to meet.
        /// </summary>
        public UInt64 filetransfer(StatDirection direction, StatType type)
        {
            return GetPropertie("filetransfer", direction, type);
        }
        public UInt64 voice(StatDirection direction, StatType type)
        {
            return GetPropertie("voice", direction, type);
        }
        public UInt64 webcam(StatDirection direction, StatType type)
        {
            return GetPropertie("webcam", direction, type);
        }
        public UInt64 applicationsharing(StatDirection direction, StatType type)
        {
            return GetPropertie("applicationsharing", direction, type);
        }
        public UInt64 foldersharing(StatDirection direction, StatType type)
        {
            return GetPropertie("foldersharing", direction, type);
        }
        public UInt64 rdesktop(StatDirection direction, StatType type)
        {
            return GetPropertie("rdesktop", direction, type);
        }
        public UInt64 whiteboard(StatDirection direction, StatType type)
        {
            return GetPropertie("whiteboard", direction, type);
        }
        public UInt64 fotoshow(StatDirection direction, StatType type)
        {
            return GetPropertie("fotoshow", direction, type);
        }

        /// <summary>
        /// Builds counter names from the activity name. Pass counts the persisted
        /// "msnp:stats-invite-DIR-NAME" and live "invite-DIR-NAME-pass" counters, Block counts the
        /// "-none" and "-block" variants of both, and Both adds the two. Direction Both adds the in
        /// and out sums. Example: filetransfer with Out and Block adds
        /// msnp:stats-invite-out-filetransfer-none, msnp:stats-invite-out-filetransfer-block,
        /// invite-out-filetransfer-none and invite-out-filetransfer-block.
        /// </summary>
        private UInt64 GetPropertie(string propertie, StatDirection direction, StatType type)
        {
            UInt64 result = 0;

            switch (direction)
            {
                case StatDirection.Both:
                    switch (type)
                    {
                        case StatType.Both:
                            result = this[string.Format("msnp:stats-invite-in-{0}", propertie)] + this[string.Format("invite-in-{0}-pass", propertie)] + this[string.Format("msnp:stats-invite-out-{0}", propertie)] + this[string.Format("invite-out-{0}-pass", propertie)] + this[string.Format("msnp:stats-invite-in-{0}-none", propertie)] + this[string.Format("msnp:stats-invite-in-{0}-block", propertie)] + this[string.Format("invite-in-{0}-none", propertie)] + this[string.Format("invite-in-{0}-block", propertie)] + this[string.Format("msnp:stats-invite-out-{0}-none", propertie)] + this[string.Format("msnp:stats-invite-out-{0}-block", propertie)] + this[string.Format("invite-out-{0}-none", propertie)] + this[string.Format("invite-out-{0}-block", propertie)];
                            break;
                        case StatType.Block:
                            result = this[string.Format("msnp:stats-invite-in-{0}-none", propertie)] + this[string.Format("msnp:stats-invite-in-{0}-block", propertie)] + this[string.Format("invite-in-{0}-none", propertie)] + this[string.Format("invite-in-{0}-block", propertie)] + this[string.Format("msnp:stats-invite-out-{0}-none", propertie)] + this[string.Format("msnp:stats-invite-out-{0}-block", propertie)] + this[string.Format("invite-out-{0}-none", propertie)] + this[string.Format("invite-out-{0}-block", propertie)];
                            break;
                        case StatType.Pass:
                            result = this[string.Format("msnp:stats-invite-in-{0}", propertie)] + this[string.Format("invite-in-{0}-pass", propertie)] + this[string.Format("msnp:stats-invite-out-{0}", propertie)] + this[string.Format("invite-out-{0}-pass", propertie)];
                            break;
                    }
                    break;
                case StatDirection.In:
                    switch (type)
                    {
                        case StatType.Both:
                            result = this[string.Format("msnp:stats-invite-in-{0}", propertie)] + this[string.Format("invite-in-{0}-pass", propertie)] + this[string.Format("msnp:stats-invite-in-{0}-none", propertie)] + this[string.Format("msnp:stats-invite-in-{0}-block", propertie)] + this[string.Format("invite-in-{0}-none", propertie)] + this[string.Format("invite-in-{0}-block", propertie)];
                            break;
                        case StatType.Block:
                            result = this[string.Format("msnp:stats-invite-in-{0}-none", propertie)] + this[string.Format("msnp:stats-invite-in-{0}-block", propertie)] + this[string.Format("invite-in-{0}-none", propertie)] + this[string.Format("invite-in-{0}-block", propertie)];
                            break;
                        case StatType.Pass:
                            result = this[string.Format("msnp:stats-invite-in-{0}", propertie)] + this[string.Format("invite-in-{0}-pass", propertie)];
                            break;
                    }
                    break;
                case StatDirection.Out:
                    switch (type)
                    {
                        case StatType.Both:
                            result = this[string.Format("msnp:stats-invite-out-{0}", propertie)] + this[string.Format("invite-out-{0}-pass", propertie)] + this[string.Format("msnp:stats-invite-out-{0}-none", propertie)] + this[string.Format("msnp:stats-invite-out-{0}-block", propertie)] + this[string.Format("invite-out-{0}-none", propertie)] + this[string.Format("invite-out-{0}-block", propertie)];
                            break;
                        case StatType.Block:
                            result = this[string.Format("msnp:stats-invite-out-{0}-none", propertie)] + this[string.Format("msnp:stats-invite-out-{0}-block", propertie)] + this[string.Format("invite-out-{0}-none", propertie)] + this[string.Format("invite-out-{0}-block", propertie)];
                            break;
                        case StatType.Pass:
                            result = this[string.Format("msnp:stats-invite-out-{0}", propertie)] + this[string.Format("invite-out-{0}-pass", propertie)];
                            break;
                    }
                    break;
            }

            return result;
        }
    }
}
