using System;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo.Plugins.Msnp
{
    /// <summary>The conversation logs of the plug-in, searched on the server (logs-search).</summary>
    public class MsnpLogs
    {
        private readonly RemoteServer myServer;

        internal MsnpLogs(RemoteServer server)
        {
            myServer = server;
        }

        /// <summary>
        /// Conversations within start..end (MinValue leaves a side open) of a user with a contact
        /// (empty matches any), of a content kind and blocked state, whose details contain contentFilter.
        /// </summary>
        public MsnpLogSearchResult Search(DateTime start, DateTime end, string user, string contact, MsnpLogType type, MsnpLogBlockedType blocked, string contentFilter)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement search = doc.CreateElement("search");
            search.SetAttribute("start", start == DateTime.MinValue ? "" : Statistics.ConvertToUnixTimestamp(start).ToString());
            search.SetAttribute("end", end == DateTime.MinValue ? "" : Statistics.ConvertToUnixTimestamp(end).ToString());
            search.SetAttribute("user", user ?? "");
            search.SetAttribute("contact", contact ?? "");
            string content = "all";
            switch (type)
            {
                case MsnpLogType.None: content = "none"; break;
                case MsnpLogType.Message: content = "message"; break;
                case MsnpLogType.File: content = "file"; break;
            }
            search.SetAttribute("content", content);
            search.SetAttribute("blocked", blocked == MsnpLogBlockedType.Blocked ? "blocked" : "all");
            search.SetAttribute("text", contentFilter ?? "");
            return new MsnpLogSearchResult(myServer.Request("msnp", "logs-search", new string[0], search.OuterXml).Element);
        }
    }

    public class MsnpLogSearchResult
    {
        private readonly List<MsnpLogItem> myItems = new List<MsnpLogItem>();

        internal MsnpLogSearchResult(XmlElement logs)
        {
            foreach (XmlNode n in logs.ChildNodes)
                if (n.Name == "conversation")
                    myItems.Add(new MsnpLogItem((XmlElement)n));
        }

        public List<MsnpLogItem> Items { get { return myItems; } }
    }

    /// <summary>A conversation of a user with a contact; Time is in Unix seconds.</summary>
    public class MsnpLogItem
    {
        private readonly string myUser;
        private readonly string myContact;
        private readonly string myTime;
        private readonly List<MsnpLogItemDetail> myItems = new List<MsnpLogItemDetail>();

        internal MsnpLogItem(XmlElement conversation)
        {
            myUser = conversation.GetAttribute("user");
            myContact = conversation.GetAttribute("contact");
            myTime = conversation.GetAttribute("time");
            foreach (XmlNode n in conversation.ChildNodes)
                if (n.Name == "detail")
                    myItems.Add(new MsnpLogItemDetail((XmlElement)n));
        }

        public string User { get { return myUser; } }
        public string Contact { get { return myContact; } }
        public string Time { get { return myTime; } }
        public List<MsnpLogItemDetail> Items { get { return myItems; } }
    }

    /// <summary>One line of a conversation: a message, an activity (invitation) or an event; Time is in Unix seconds.</summary>
    public class MsnpLogItemDetail
    {
        private readonly MsnpLogItemType myType;
        private readonly string myUser;
        private readonly string myTime;
        private readonly bool myIsBlocked;
        private readonly string myActivity;
        private readonly string myDetail;

        internal MsnpLogItemDetail(XmlElement detail)
        {
            myType = (MsnpLogItemType)Enum.Parse(typeof(MsnpLogItemType), detail.GetAttribute("type").Replace("-", ""), true);
            myUser = detail.GetAttribute("user");
            myTime = detail.GetAttribute("time");
            myIsBlocked = detail.GetAttribute("blocked") == "1";
            myActivity = detail.GetAttribute("activity");
            myDetail = detail.InnerText;
        }

        public MsnpLogItemType Type { get { return myType; } }
        public string User { get { return myUser; } }
        public string Time { get { return myTime; } }
        public bool IsBlocked { get { return myIsBlocked; } }
        public string Activity { get { return myActivity; } }
        public string Detail { get { return myDetail; } }
    }
}
