using System;

using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Search
{
    /// <summary>
    /// The filters of one log search, as the filter screen raises them and the result list runs
    /// them.
    /// </summary>
    public class SearchParameters : EventArgs
    {
        private string myUser;
        private string myContact;
        private DateTime myStart;
        private DateTime myEnd;
        private Activities myAllowedActivities;
        private Activities myBlockedActivities;
        private MsnpLogType mySearchContentType;
        private MsnpLogBlockedType mySearchBlockedType;
        private string myContentFilter;

        public SearchParameters(string user, string contact, DateTime start, DateTime end, Activities allowed, Activities blocked, MsnpLogType type, MsnpLogBlockedType blockedType, string contentFilter)
        {
            myUser = user;
            myContact = contact;
            myStart = start;
            myEnd = end;
            myAllowedActivities = allowed;
            myBlockedActivities = blocked;
            mySearchContentType = type;
            mySearchBlockedType = blockedType;
            myContentFilter = contentFilter;
        }

        public string User
        {
            get { return myUser; }
        }

        public string Contact
        {
            get { return myContact; }
        }

        public DateTime Start
        {
            get { return myStart; }
        }

        public DateTime End
        {
            get { return myEnd; }
        }

        public Activities AllowedActivities
        {
            get { return myAllowedActivities; }
        }

        public Activities BlockedActivities
        {
            get { return myBlockedActivities; }
        }

        public MsnpLogType SearchContentType
        {
            get { return mySearchContentType; }
        }

        public MsnpLogBlockedType SearchBlockedType
        {
            get { return mySearchBlockedType; }
        }

        public string ContentFilter
        {
            get { return myContentFilter; }
        }
    }
}
