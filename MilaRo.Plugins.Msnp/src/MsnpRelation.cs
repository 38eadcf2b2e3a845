using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo.Plugins.Msnp
{
    /// <summary>
    /// What a person (the owner) may do with a contact or group: an action, a direction, and the
    /// relation objects (time, expression, bitmap) that restrict it. The server names it.
    /// </summary>
    public class MsnpRelation : MilaRoObjectBase
    {
        private string myOwner = "";
        private string myContact = "";
        private RelationActionType myAction = RelationActionType.Pass;
        private RelationDirectionType myDirection = RelationDirectionType.Both;
        private bool myDisabled;
        private readonly List<string> myObjects = new List<string>();
        internal MsnpPlugin myPlugin;

        public MsnpRelation()
        {
            myDescription = "";
        }

        protected override string Kind
        {
            get { return "relation"; }
        }

        protected override string Target
        {
            get { return "msnp"; }
        }

        internal string Owner
        {
            get { return myOwner; }
            set { myOwner = value; }
        }

        public string ContactName
        {
            get { return myContact; }
            set
            {
                if (myContact != value)
                {
                    myContact = value;
                    RecordChange("set", "contact", value, null);
                }
            }
        }

        public RelationActionType Action
        {
            get { return myAction; }
            set
            {
                if (myAction != value)
                {
                    myAction = value;
                    RecordChange("set", "action", value.ToString().ToLower(), null);
                }
            }
        }

        public RelationDirectionType Direction
        {
            get { return myDirection; }
            set
            {
                if (myDirection != value)
                {
                    myDirection = value;
                    RecordChange("set", "direction", value.ToString().ToLower(), null);
                }
            }
        }

        public bool Disabled
        {
            get { return myDisabled; }
            set
            {
                if (myDisabled != value)
                {
                    myDisabled = value;
                    RecordChange("set", "disabled", value ? "1" : "0", null);
                }
            }
        }

        public int Count
        {
            get { return myObjects.Count; }
        }

        /// <summary>The restricting object, null when its name no longer resolves.</summary>
        public MsnpRelationObject this[int index]
        {
            get { return myPlugin == null ? null : myPlugin.Objects[myObjects[index]] as MsnpRelationObject; }
        }

        public void AddRelationObject(string name)
        {
            myObjects.Add(name);
            RecordChange("add", "member", name, "indirect");
        }

        public void RemoveRelationObject(string name)
        {
            myObjects.Remove(name);
            RecordChange("del", "member", name, null);
        }

        protected override void LoadXml(XmlElement e)
        {
            myOwner = ChildText(e, "owner") ?? "";
            myContact = ChildText(e, "contact") ?? "";
            myAction = (RelationActionType)Enum.Parse(typeof(RelationActionType), ChildText(e, "action") ?? "pass", true);
            myDirection = (RelationDirectionType)Enum.Parse(typeof(RelationDirectionType), ChildText(e, "direction") ?? "both", true);
            myDisabled = ChildText(e, "disabled") == "1";
            myObjects.Clear();
            foreach (XmlNode n in e.ChildNodes)
                if (n.Name == "member")
                    myObjects.Add(n.InnerText);
        }

        protected override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement e = base.ToXml(doc);
            AddChild(e, "owner", myOwner);
            AddChild(e, "contact", myContact);
            AddChild(e, "action", myAction.ToString().ToLower());
            AddChild(e, "direction", myDirection.ToString().ToLower());
            AddChild(e, "disabled", myDisabled ? "1" : "0");
            foreach (string name in myObjects)
            {
                XmlElement c = doc.CreateElement("member");
                c.SetAttribute("type", "indirect");
                c.InnerText = name;
                e.AppendChild(c);
            }
            return e;
        }
    }

    /// <summary>The relations of one owner; enumerating gives only the owner's.</summary>
    public class MsnpRelationCollection : MilaRoCollectionBase<MsnpRelation>, IEnumerable<MsnpRelation>
    {
        private readonly MsnpPlugin myPlugin;
        private readonly string myOwner;

        internal MsnpRelationCollection(RemoteServer server, MsnpPlugin plugin, string owner)
            : base(server)
        {
            myPlugin = plugin;
            myOwner = owner;
        }

        protected override string Kind
        {
            get { return "relation"; }
        }

        protected override string Target
        {
            get { return "msnp"; }
        }

        protected override MsnpRelation CreateItem()
        {
            MsnpRelation relation = new MsnpRelation();
            relation.myPlugin = myPlugin;
            return relation;
        }

        public new void Add(MsnpRelation relation)
        {
            relation.Owner = myOwner;
            relation.myPlugin = myPlugin;
            base.Add(relation);
        }

        public new IEnumerator<MsnpRelation> GetEnumerator()
        {
            List<MsnpRelation> mine = new List<MsnpRelation>();
            foreach (MsnpRelation relation in (MilaRoCollectionBase<MsnpRelation>)this)
                if (relation.Owner == myOwner)
                    mine.Add(relation);
            return mine.GetEnumerator();
        }

        IEnumerator<MsnpRelation> IEnumerable<MsnpRelation>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
