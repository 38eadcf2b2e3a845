using System;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo.Plugins.Msnp
{
    /// <summary>A user, profile or contact; its "supers" are the profiles it takes its settings from.</summary>
    public class MsnpPerson : MsnpObjectBase, IRelationContainer
    {
        private MsnpStatisticsCollection myStatistics;

        public MsnpPerson() : this(null) { }
        public MsnpPerson(string name) : base(name) { }

        public override MsnpObjectTypes MsnpType
        {
            get { return MsnpObjectTypes.Person; }
        }

        public MsnpPersonTypes PersonType
        {
            get
            {
                string type = GetField("type");
                return type == "" ? MsnpPersonTypes.Unknown : (MsnpPersonTypes)Enum.Parse(typeof(MsnpPersonTypes), type, true);
            }
            set
            {
                // The aliases share values, so the token is written from the value, not its name.
                switch (value)
                {
                    case MsnpPersonTypes.User: SetField("type", "user"); break;
                    case MsnpPersonTypes.Profile: SetField("type", "profile"); break;
                    case MsnpPersonTypes.Contact: SetField("type", "contact"); break;
                    default: SetField("type", "unknown"); break;
                }
            }
        }

        public string Handle { get { return GetField("handle"); } set { SetField("handle", value); } }
        public string Friendly { get { return GetField("friendly"); } set { SetField("friendly", value); } }
        public string Username { get { return GetField("username"); } set { SetField("username", value); } }
        public string NetworkSource { get { return GetField("network-source"); } set { SetField("network-source", value); } }
        public string AutoReply { get { return GetField("auto-reply"); } set { SetField("auto-reply", value); } }
        public string FixedState { get { return GetField("fixed-state"); } set { SetField("fixed-state", value); } }
        public string FixedPrivacy { get { return GetField("fixed-privacy"); } set { SetField("fixed-privacy", value); } }
        public string PSM { get { return GetField("psm"); } set { SetField("psm", value); } }
        public string PMM { get { return GetField("pmm"); } set { SetField("pmm", value); } }
        public bool FixedFriendly { get { return GetFlag("fixed-friendly"); } set { SetFlag("fixed-friendly", value); } }
        public bool Disabled { get { return GetFlag("disabled"); } set { SetFlag("disabled", value); } }
        public bool NoLogs { get { return GetFlag("nologs"); } set { SetFlag("nologs", value); } }
        public bool ForceLogs { get { return GetFlag("forcelogs"); } set { SetFlag("forcelogs", value); } }
        public bool NoWarnings { get { return GetFlag("nowarnings"); } set { SetFlag("nowarnings", value); } }

        /// <summary>The server refuses true while the licence is invalid (code 60).</summary>
        public bool Licensed { get { return GetFlag("licensed"); } set { SetFlag("licensed", value); } }

        public string[] Supers
        {
            get { return GetList("super"); }
        }

        public void AddSuper(string name)
        {
            AddToList("super", name);
        }

        public void RemoveSuper(string name)
        {
            RemoveFromList("super", name);
        }

        /// <summary>The paths of the sectors that hold this person (groups keep their members themselves).</summary>
        public string[] BackReferences
        {
            get
            {
                List<string> result = new List<string>();
                if (myPlugin != null)
                    foreach (MsnpObjectBase obj in myPlugin.Objects)
                        if (obj is MsnpNode && obj.References.Contains(Name))
                            result.Add(obj.Name);
                return result.ToArray();
            }
        }

        /// <summary>This person's relations, read afresh.</summary>
        public MsnpRelationCollection Relations
        {
            get
            {
                MsnpRelationCollection relations = new MsnpRelationCollection(Server, myPlugin, Name);
                relations.List();
                return relations;
            }
        }

        public StatisticsData GetAggregatedData(DateTime start, DateTime end, bool forcecache)
        {
            if (myStatistics == null)
            {
                myStatistics = new MsnpStatisticsCollection(MsnpStatisticsCollection.CacheMode.Person);
                myStatistics.AttachToServer(Server);
            }
            return myStatistics.GetPersonData(Name, start, end, forcecache);
        }
    }

    /// <summary>A sector of the organisation tree; its members are persons and sectors.</summary>
    public class MsnpNode : MsnpObjectBase, IRelationContainer
    {
        public MsnpNode() : this(null) { }
        public MsnpNode(string name) : base(name) { }

        public override MsnpObjectTypes MsnpType
        {
            get { return MsnpObjectTypes.Node; }
        }

        public int Count
        {
            get { return References.Count; }
        }

        /// <summary>The member, null when its name no longer resolves.</summary>
        public MsnpObjectBase this[int index]
        {
            get { return SendObjectRequest(References[index]) as MsnpObjectBase; }
        }

        public void Add(MsnpObjectBase item)
        {
            SendObjectRegister(item);
            base.Add(item.Name);
            // A sector's name is its path, so one added to another sector moves under it.
            string path = (Name == "/" ? "" : Name) + "/" + item.Name.Substring(item.Name.LastIndexOf('/') + 1);
            if (item is MsnpNode && item.Name != path)
                item.Name = path;
        }

        public void Remove(MsnpObjectBase item)
        {
            Delete(item.Name);
        }

        /// <summary>This sector's relations, read afresh (NodeView edits them as a person's).</summary>
        public MsnpRelationCollection Relations
        {
            get
            {
                MsnpRelationCollection relations = new MsnpRelationCollection(Server, myPlugin, Name);
                relations.List();
                return relations;
            }
        }
    }
}
