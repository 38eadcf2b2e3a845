/*
 * Models a time condition for a relation object and converts it to and from a compact text form.
 * MsnpTimeData holds one of two kinds of value. An absolute range is stored as start and end
 * seconds since the Unix epoch and written "start-end". A relative rule is a list of month and
 * weekday codes plus an optional clock range, written "codes@HH:mm-HH:mm". The constructor parses
 * a "time" XML element into these fields, and ToString writes them back. MsnpTime keeps a list of
 * such values, using each value's ToString text both as the literal handed to the base class and
 * as the key for finding local entries to remove.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace MilaRo.Plugins.Msnp
{
    /// <summary>
    /// A time condition whose meaning depends on Type: Absolute uses only StartTime and EndTime,
    /// while Relative uses the month and day lists plus the hour and minute of the two times. Node
    /// keeps the XML element the value was read from.
    /// </summary>
    public class MsnpTimeData : IRelationObjectData
    {
        private XmlElement Node = null;
        private MsnpTimeTypes TimeType;
        private DateTime DateStartTime;
        private DateTime DateEndTime;
        /// <summary>
        /// Both lists keep insertion order, which is the order ToString writes them in, and they
        /// hold no duplicates when filled through AddDay and AddMonth.
        /// </summary>
        private List<DayOfWeek> TimeDays;
        private List<Month> TimeMonths;

        /// <summary>
        /// Copies field values only, so the day and month lists are the same List objects as in the
        /// source and AddDay or DeleteMonth on the clone also changes the original.
        /// </summary>
        public MsnpTimeData Clone()
        {
            return new MsnpTimeData()
            {
                Node = this.Node,
                DateEndTime = this.DateEndTime,
                DateStartTime = this.DateStartTime,
                TimeDays = this.TimeDays,
                TimeMonths = this.TimeMonths,
                TimeType = this.TimeType
            };
        }

        /// <summary>
        /// Two-letter codes used in the relative text form, with ShortStrToDayOfWeek as the
        /// inverse. An out-of-range enum value yields an empty string, which DaysToString skips.
        /// </summary>
        public static string DayOfWeekToShortStr(DayOfWeek week)
        {
            switch (week)
            {
                case DayOfWeek.Sunday: return "su";
                case DayOfWeek.Monday: return "mo";
                case DayOfWeek.Tuesday: return "tu";
                case DayOfWeek.Wednesday: return "we";
                case DayOfWeek.Thursday: return "th";
                case DayOfWeek.Friday: return "fr";
                case DayOfWeek.Saturday: return "sa";
                default: return "";
            }
        }
        /// <summary>
        /// Matches exactly and case-sensitively, so "Mo" throws. Any two-letter token in a relative
        /// spec that is not one of these seven codes therefore aborts parsing of the whole node.
        /// </summary>
        public static DayOfWeek ShortStrToDayOfWeek(string ShortStr)
        {
            DayOfWeek result = DayOfWeek.Sunday;
            switch (ShortStr)
            {
                case "su": result = DayOfWeek.Sunday; break;
                case "mo": result = DayOfWeek.Monday; break;
                case "tu": result = DayOfWeek.Tuesday; break;
                case "we": result = DayOfWeek.Wednesday; break;
                case "th": result = DayOfWeek.Thursday; break;
                case "fr": result = DayOfWeek.Friday; break;
                case "sa": result = DayOfWeek.Saturday; break;
                default: throw new Exception("Not a valid symbol: " + ShortStr);
            }
            return result;
        }
        /// <summary>
        /// Three-letter lower-case codes. LoadSpecRelative relies on the length three to tell a
        /// month token from a two-letter day token.
        /// </summary>
        public static string MonthToShortStr(Month month)
        {
            switch (month)
            {
                case Month.January: return "jan";
                case Month.February: return "feb";
                case Month.March: return "mar";
                case Month.April: return "apr";
                case Month.May: return "may";
                case Month.June: return "jun";
                case Month.July: return "jul";
                case Month.August: return "aug";
                case Month.September: return "sep";
                case Month.October: return "oct";
                case Month.November: return "nov";
                case Month.December: return "dec";
                default: return "";
            }
        }
        /// <summary>
        /// Like ShortStrToDayOfWeek, this throws for anything outside the twelve codes, so "Jan"
        /// fails.
        /// </summary>
        public static Month ShortStrToMonth(string ShortStr)
        {
            Month result = Month.January;
            switch (ShortStr)
            {
                case "jan": result = Month.January; break;
                case "feb": result = Month.February; break;
                case "mar": result = Month.March; break;
                case "apr": result = Month.April; break;
                case "may": result = Month.May; break;
                case "jun": result = Month.June; break;
                case "jul": result = Month.July; break;
                case "aug": result = Month.August; break;
                case "sep": result = Month.September; break;
                case "oct": result = Month.October; break;
                case "nov": result = Month.November; break;
                case "dec": result = Month.December; break;
                default: throw new Exception("Not a valid symbol: " + ShortStr);
            }
            return result;
        }

        public MsnpTimeData() : this(null) { }
        /// <summary>
        /// The lists and default times must be set before LoadDataFromNode runs, because the
        /// relative parser adds into the lists and the absolute parser overwrites the times. With a
        /// null node the value stays Absolute, with both times at DateTime.MinValue.
        /// </summary>
        public MsnpTimeData(XmlElement DataNode)
        {
            Node = DataNode;
            this.StartTime = DateTime.MinValue;
            this.EndTime = DateTime.MinValue;
            this.TimeDays = new List<DayOfWeek>();
            this.TimeMonths = new List<Month>();
            LoadDataFromNode();
        }

        /// <summary>
        /// Runs the null-node constructor first, which sets Type to Absolute, and then replaces it
        /// with the given type.
        /// </summary>
        public MsnpTimeData(MsnpTimeTypes type)
            : this(null)
        {
            this.Type = type;
        }

        /// <summary>
        /// Type is reset to Absolute before the null check, so an instance without a node has a
        /// defined kind. The element must be named "time", and its type attribute decides which
        /// parser reads the inner text.
        /// </summary>
        private void LoadDataFromNode()
        {
            this.Type = MsnpTimeTypes.Absolute;

            if (Node == null) return;

            //attr type=" "
            if (Node.Name != "time") throw new Exception("Not a valid time data serialization.");

            string attr = Node.GetAttribute("type");
            SetType(attr);

            string spec = Node.InnerText;

            if (this.Type == MsnpTimeTypes.Relative)
            {
                LoadSpecRelative(spec);
            }
            else
            {
                LoadSpecAbsolute(spec);
            }
        }
        /// <summary>
        /// Enum.Parse ignores case here, so "relative" and "Relative" both work. An empty or
        /// unknown value throws, including a missing attribute, for which GetAttribute returns an
        /// empty string.
        /// </summary>
        private void SetType(string type)
        {
            MsnpTimeTypes ttype = (MsnpTimeTypes)Enum.Parse(typeof(MsnpTimeTypes), type, true);
            this.Type = ttype;
        }
        /// <summary>
        /// Parses "codes@start-end". Example: "jan,feb,mo@08:00-17:30" adds January, February and
        /// Monday, then sets start to 08:00 and end to 17:30 on the current date. Tokens whose
        /// length is neither two nor three, such as the empty token from an empty list, are
        /// skipped.
        /// </summary>
        private void LoadSpecRelative(string Spec)
        {
            string[] arr = Spec.Split('@');
            if (arr.Length > 0)
            {
                string[] tokens = arr[0].Split(',');
                foreach (string token in tokens)
                {
                    if (token.Length == 3)
                    {
                        Month month = ShortStrToMonth(token);
                        this.AddMonth(month);
                    }
                    else if (token.Length == 2)
                    {
                        DayOfWeek dayOfWeek = ShortStrToDayOfWeek(token);
                        this.AddDay(dayOfWeek);
                    }
                }
            }

            if (arr.Length > 1)
            {
                //extract
                string[] time = arr[1].Split('-');
                // The part after '@' must contain a '-', since time[1] is read without a length
                // check. TryParse leaves a field at DateTime.MinValue when its text does not
                // parse, and ToString then writes that side as empty.
                string start = time[0];
                string end = time[1];
                DateTime.TryParse(start, out DateStartTime);
                DateTime.TryParse(end, out DateEndTime);
            }
        }
        /// <summary>
        /// Parses "start-end" as whole seconds after the Unix epoch. Example: "0-3600" gives a
        /// start at the epoch and an end one hour later. Both parts must be int text: anything else
        /// makes int.Parse throw, and text without a '-' fails at arr[1].
        /// </summary>
        private void LoadSpecAbsolute(string Spec)
        {
            string[] arr = Spec.Split('-');
            string start = arr[0];
            string end = arr[1];

            int startl = int.Parse(start);
            int endl = int.Parse(end);

            DateTime startdt = new DateTime(1970, 1, 1);
            DateTime enddt = new DateTime(1970, 1, 1);

            startdt = startdt.AddSeconds(startl);
            enddt = enddt.AddSeconds(endl);

            StartTime = startdt;
            EndTime = enddt;
        }

        public MsnpTimeTypes Type
        {
            get { return this.TimeType; }
            set { this.TimeType = value; }
        }
        public DateTime StartTime
        {
            get { return this.DateStartTime; }
            set { this.DateStartTime = value; }
        }
        public DateTime EndTime
        {
            get { return this.DateEndTime; }
            set { this.DateEndTime = value; }
        }

        /// <summary>
        /// Joins month codes with commas in list order. Example: January then March gives
        /// "jan,mar", and an empty list gives an empty string.
        /// </summary>
        private string MonthsToString()
        {
            if (this.TimeMonths.Count == 0) return string.Empty;
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < this.TimeMonths.Count; i++)
            {
                string str = MonthToShortStr(this.TimeMonths[i]);
                if (str != string.Empty)
                {
                    result.Append(str);
                    if (i < this.TimeMonths.Count - 1) result.Append(",");
                }
            }
            return result.ToString();
        }
        /// <summary>
        /// Works like MonthsToString for the weekday list; for example, Monday then Sunday gives
        /// "mo,su".
        /// </summary>
        private string DaysToString()
        {
            if (this.TimeDays.Count == 0) return string.Empty;
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < this.TimeDays.Count; i++)
            {
                string str = DayOfWeekToShortStr(this.TimeDays[i]);
                if (str != string.Empty)
                {
                    result.Append(str);
                    if (i < this.TimeDays.Count - 1) result.Append(",");
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// A value already present is ignored, which keeps the list free of duplicates and the
        /// written text free of repeated codes.
        /// </summary>
        public void AddDay(DayOfWeek week)
        {
            if (!this.TimeDays.Contains(week))
            {
                this.TimeDays.Add(week);
            }
        }
        public void AddMonth(Month month)
        {
            if (!this.TimeMonths.Contains(month))
            {
                this.TimeMonths.Add(month);
            }
        }
        /// <summary>
        /// List.Remove drops only the first match and does nothing when the value is absent.
        /// </summary>
        public void DeleteDay(DayOfWeek week)
        {
            this.TimeDays.Remove(week);
        }
        public void DeleteMonth(Month month)
        {
            this.TimeMonths.Remove(month);
        }

        /// <summary>
        /// Writes the form that the matching parser reads back.
        /// </summary>
        public override string ToString()
        {
            if (this.Type == MsnpTimeTypes.Absolute)
            {
                // Absolute values become seconds since the Unix epoch, truncated to int. Example:
                // an end 3630 seconds after the epoch with a start at the epoch gives "0-3630".
                DateTime epoch = new DateTime(1970, 1, 1);
                TimeSpan st = this.StartTime - epoch;
                TimeSpan et = this.EndTime - epoch;
                int start = (int)st.TotalSeconds;
                int end = (int)et.TotalSeconds;

                return start.ToString() + "-" + end.ToString();
            }
            else if (this.Type == MsnpTimeTypes.Relative)
            {
                //build left as mo,su
                string months = MonthsToString();
                // The comma between the month part and the day part is added whenever the day list
                // is non-empty.
                string days = DaysToString();
                string coma = days == string.Empty ? string.Empty : ",";

                //build right part st-et
                string[] times = new string[2];
                // A time left at DateTime.MinValue stays null in the array, and string.Join writes
                // null as empty; only hours and minutes are kept. Example: January, Monday, 08:00
                // and 17:30 give "jan,mo@08:00-17:30", and with no times set the result is
                // "jan,mo@-".
                if (this.DateStartTime != DateTime.MinValue)
                {
                    times[0] = DateStartTime.Hour.ToString("00") + ":" + DateStartTime.Minute.ToString("00");
                }
                if (this.DateEndTime != DateTime.MinValue)
                {
                    times[1] = DateEndTime.Hour.ToString("00") + ":" + DateEndTime.Minute.ToString("00");
                }

                return months + coma + days + "@" + string.Join("-",times);
            }
            // Any other type writes an empty string.
            return string.Empty;
        }
    }
    /// <summary>
    /// A time relation object whose entries are either single MsnpTimeData values or other MsnpTime
    /// objects referenced as "indirect" entries.
    /// </summary>
    public class MsnpTime : MsnpRelationObject
    {
        public MsnpTime() { }
        public MsnpTime(string name) : base(name) { }

        public override MsnpObjectTypes MsnpType
        {
            get { return MsnpObjectTypes.Time; }
        }

        protected override IRelationObjectData CreateDataInstance(XmlElement item)
        {
            // Reads only the first child of the item. If that child is not an element, the cast
            // gives null and the result is an empty Absolute value; an element with another name
            // makes the constructor throw.
            MsnpTimeData result = new MsnpTimeData(item.ChildNodes[0] as XmlElement);
            return result;
        }


        public void Add(MsnpTimeData time)
        {
            // The ToString text is the literal passed to the base class. The local entry list is
            // updated only while IsAttached is false.
            base.AddLiteral(time.ToString());

            if (!base.IsAttached)
            {
                MsnpRelationObject.MsnpRelationEntry entry = new MsnpRelationEntry();
                entry.Data = time;

                this.myEntries.Add(entry);
            }
        }
        public void Remove(MsnpTimeData time)
        {
            base.DeleteLiteral(time.ToString());

            if (!base.IsAttached)
            {
                // Entries are matched by comparing ToString text, so any value that writes the
                // same text matches, not only the same instance; only the first match is removed.
                MsnpRelationObject.MsnpRelationEntry entry = this.myEntries.Find(delegate(MsnpRelationObject.MsnpRelationEntry item)
                {
                    return item.Data.ToString() == time.ToString();
                });

                if (entry != null) this.myEntries.Remove(entry);
            }
        }
        public void Remove(string data)
        {
            base.DeleteLiteral(data);

            if (!base.IsAttached)
            {
                // This overload matches by raw text, so the caller must pass exactly the form
                // ToString produces.
                MsnpRelationObject.MsnpRelationEntry entry = this.myEntries.Find(delegate(MsnpRelationObject.MsnpRelationEntry item)
                {
                    return item.Data.ToString() == data;
                });

                if (entry != null) this.myEntries.Remove(entry);
            }
        }

        public void Add(MsnpTime time)
        {
            // The referenced object is registered through SendObjectRegister before it is added by
            // its ToString text. The local entry is typed "indirect" to set it apart from literal
            // entries.
            base.SendObjectRegister(time);

            base.Add(time.ToString());

            if (!base.IsAttached)
            {
                MsnpRelationObject.MsnpRelationEntry entry = new MsnpRelationEntry();
                entry.Data = time;
                entry.Type = "indirect";

                this.myEntries.Add(entry);
            }
        }
        public void Remove(MsnpTime time)
        {
            base.Delete(time.ToString());

            if (!base.IsAttached)
            {
                MsnpRelationObject.MsnpRelationEntry entry = this.myEntries.Find(delegate(MsnpRelationObject.MsnpRelationEntry item)
                {
                    return item.Data.ToString() == time.ToString();
                });

                if (entry != null) this.myEntries.Remove(entry);
            }
        }
        public void Remove(int index)
        {
            // The index refers to the local entry list and is read even when IsAttached is true.
            // That entry's text is deleted as a literal, and the list entry itself is removed only
            // when not attached.
            base.DeleteLiteral(this.myEntries[index].Data.ToString());

            if (!base.IsAttached) this.myEntries.RemoveAt(index);
        }
    }
}
