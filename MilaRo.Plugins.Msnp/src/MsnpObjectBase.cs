using System;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo.Plugins.Msnp
{
    /// <summary>
    /// An object of the msnp plug-in. Scalar fields are child elements (&lt;handle&gt;v&lt;/handle&gt;),
    /// list fields repeated children (&lt;super&gt;), references and literals &lt;member type="indirect|data"&gt;.
    /// </summary>
    public abstract class MsnpObjectBase : MilaRoObjectBase
    {
        private readonly List<KeyValuePair<string, string>> myValues = new List<KeyValuePair<string, string>>();
        private readonly List<KeyValuePair<string, string>> myMembers = new List<KeyValuePair<string, string>>();
        private readonly Dictionary<string, MsnpObjectBase> myRegistered = new Dictionary<string, MsnpObjectBase>();
        internal MsnpPlugin myPlugin;

        protected MsnpObjectBase() : this(null) { }
        protected MsnpObjectBase(string name)
        {
            myName = name;
            myDescription = "";
        }

        public abstract MsnpObjectTypes MsnpType { get; }

        protected override string Kind
        {
            get { return MsnpType.ToString().ToLower(); }
        }

        protected override string Target
        {
            get { return "msnp"; }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>Rewrites references to a renamed object; true when one was rewritten.</summary>
        public virtual bool NotifyObjectRename(string oldName, string newName)
        {
            bool retVal = false;
            for (int i = 0; i < myMembers.Count; i++)
            {
                if (myMembers[i].Key == "indirect" && myMembers[i].Value == oldName)
                {
                    myMembers[i] = new KeyValuePair<string, string>("indirect", newName);
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>Resolves a name: a registered detached object first, otherwise the plug-in's objects.</summary>
        protected object SendObjectRequest(string name)
        {
            if (name != null && myRegistered.ContainsKey(name))
                return myRegistered[name];
            if (myPlugin == null)
                return null;
            return myPlugin.Objects[name];
        }

        /// <summary>Lets the name of a (possibly detached) object resolve here; client side only.</summary>
        protected void SendObjectRegister(MsnpObjectBase obj)
        {
            if (obj.Name != null)
                myRegistered[obj.Name] = obj;
        }

        /// <summary>Adds a reference to another object by name.</summary>
        protected void Add(string name)
        {
            myMembers.Add(new KeyValuePair<string, string>("indirect", name));
            RecordChange("add", "member", name, "indirect");
        }

        /// <summary>Removes a reference or literal by its text.</summary>
        protected void Delete(string name)
        {
            int i = myMembers.FindIndex(delegate(KeyValuePair<string, string> m) { return m.Value == name; });
            if (i >= 0)
                myMembers.RemoveAt(i);
            RecordChange("del", "member", name, null);
        }

        internal void AddData(string literal)
        {
            myMembers.Add(new KeyValuePair<string, string>("data", literal));
            RecordChange("add", "member", literal, "data");
        }

        /// <summary>The names this object refers to.</summary>
        internal List<string> References
        {
            get
            {
                List<string> result = new List<string>();
                foreach (KeyValuePair<string, string> m in myMembers)
                    if (m.Key == "indirect")
                        result.Add(m.Value);
                return result;
            }
        }

        protected string GetField(string name)
        {
            for (int i = myValues.Count - 1; i >= 0; i--)
                if (myValues[i].Key == name)
                    return myValues[i].Value;
            return "";
        }

        protected void SetField(string name, string value)
        {
            if (GetField(name) == (value ?? ""))
                return;
            myValues.RemoveAll(delegate(KeyValuePair<string, string> v) { return v.Key == name; });
            myValues.Add(new KeyValuePair<string, string>(name, value ?? ""));
            RecordChange("set", name, value, null);
        }

        protected bool GetFlag(string name)
        {
            return GetField(name) == "1";
        }

        protected void SetFlag(string name, bool value)
        {
            SetField(name, value ? "1" : "0");
        }

        protected string[] GetList(string name)
        {
            List<string> result = new List<string>();
            foreach (KeyValuePair<string, string> v in myValues)
                if (v.Key == name)
                    result.Add(v.Value);
            return result.ToArray();
        }

        protected void AddToList(string name, string value)
        {
            myValues.Add(new KeyValuePair<string, string>(name, value));
            RecordChange("add", name, value, null);
        }

        protected void RemoveFromList(string name, string value)
        {
            int i = myValues.FindIndex(delegate(KeyValuePair<string, string> v) { return v.Key == name && v.Value == value; });
            if (i >= 0)
                myValues.RemoveAt(i);
            RecordChange("del", name, value, null);
        }

        protected override void LoadXml(XmlElement e)
        {
            myValues.Clear();
            myMembers.Clear();
            foreach (XmlNode n in e.ChildNodes)
            {
                XmlElement c = n as XmlElement;
                if (c == null || c.Name == "description" || c.Name == "statistics")
                    continue;
                if (c.Name == "member")
                    myMembers.Add(new KeyValuePair<string, string>(c.GetAttribute("type"), c.InnerText));
                else
                    myValues.Add(new KeyValuePair<string, string>(c.Name, c.InnerText));
            }
            LoadFields(e);
            IHintLoadable hint = this as IHintLoadable;
            if (hint != null)
                hint.LoadFromCachedXml(e);
        }

        /// <summary>Reads what a kind keeps beside the generic fields.</summary>
        protected virtual void LoadFields(XmlElement e) { }

        protected override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement e = base.ToXml(doc);
            foreach (KeyValuePair<string, string> v in myValues)
                AddChild(e, v.Key, v.Value);
            foreach (KeyValuePair<string, string> m in myMembers)
            {
                XmlElement c = doc.CreateElement("member");
                c.SetAttribute("type", m.Key);
                c.InnerText = m.Value;
                e.AppendChild(c);
            }
            return e;
        }

        /// <summary>Takes the state of a changed object from its event element.</summary>
        internal void Reload(XmlElement e)
        {
            myName = e.GetAttribute("name");
            Internal = e.GetAttribute("internal") == "1";
            myDescription = ChildText(e, "description") ?? "";
            LoadXml(e);
            IncrementVersion();
        }
    }

    /// <summary>The data of a literal entry of a relation object (a time window, an expression, a bitmap).</summary>
    public interface IRelationObjectData
    {
    }

    /// <summary>An object a relation can be restricted by; its entries are literals or other such objects.</summary>
    public abstract class MsnpRelationObject : MsnpObjectBase
    {
        public class MsnpRelationEntry
        {
            public object Data;
            public string Type;
        }

        protected List<MsnpRelationEntry> myEntries = new List<MsnpRelationEntry>();

        protected MsnpRelationObject() : this(null) { }
        protected MsnpRelationObject(string name) : base(name) { }

        protected abstract IRelationObjectData CreateDataInstance(XmlElement item);

        protected void AddLiteral(string literal)
        {
            AddData(literal);
        }

        protected void DeleteLiteral(string literal)
        {
            Delete(literal);
        }

        public int Count
        {
            get { return myEntries.Count; }
        }

        /// <summary>An IRelationObjectData for a literal, the referenced MsnpRelationObject otherwise.</summary>
        public object this[int index]
        {
            get
            {
                MsnpRelationEntry entry = myEntries[index];
                if (entry.Data is string && entry.Type == "indirect")
                    return SendObjectRequest((string)entry.Data);
                return entry.Data;
            }
        }

        protected override void LoadFields(XmlElement e)
        {
            myEntries.Clear();
            foreach (XmlNode n in e.ChildNodes)
            {
                XmlElement c = n as XmlElement;
                if (c == null || c.Name != "member")
                    continue;
                MsnpRelationEntry entry = new MsnpRelationEntry();
                entry.Type = c.GetAttribute("type");
                if (entry.Type == "data")
                    entry.Data = CreateDataInstance(c);
                else
                    entry.Data = c.InnerText;
                myEntries.Add(entry);
            }
        }

        public override bool NotifyObjectRename(string oldName, string newName)
        {
            bool retVal = base.NotifyObjectRename(oldName, newName);
            foreach (MsnpRelationEntry entry in myEntries)
            {
                if (entry.Type == "indirect" && entry.Data is string && (string)entry.Data == oldName)
                {
                    entry.Data = newName;
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>Keeps the entry locally while the object is detached (attached, it comes back from the server).</summary>
        internal void AddEntry(object data, string type)
        {
            if (IsAttached)
                return;
            MsnpRelationEntry entry = new MsnpRelationEntry();
            entry.Data = data;
            entry.Type = type;
            myEntries.Add(entry);
        }

        /// <summary>Drops the first detached entry whose text is the literal.</summary>
        internal void RemoveEntry(string literal)
        {
            MsnpRelationEntry entry = myEntries.Find(delegate(MsnpRelationEntry item) { return item.Data != null && item.Data.ToString() == literal; });
            if (entry != null)
                myEntries.Remove(entry);
        }
    }

    public class ObjectEventArgs : EventArgs
    {
        private readonly MsnpObjectBase myInstance;
        private readonly ResponseMessage myMessage;

        public ObjectEventArgs(MsnpObjectBase instance, ResponseMessage message)
        {
            myInstance = instance;
            myMessage = message;
        }

        public MsnpObjectBase Instance { get { return myInstance; } }

        /// <summary>The event frame: Header.From is this session, "Event-From" the one that made the change.</summary>
        public ResponseMessage Message { get { return myMessage; } }
    }

    public class ObjectRenameEventArgs : EventArgs
    {
        private readonly MsnpObjectBase myInstance;
        private readonly string myOldName;
        private readonly string myNewName;

        public ObjectRenameEventArgs(MsnpObjectBase instance, string oldName, string newName)
        {
            myInstance = instance;
            myOldName = oldName;
            myNewName = newName;
        }

        public MsnpObjectBase Instance { get { return myInstance; } }
        public string OldName { get { return myOldName; } }
        public string NewName { get { return myNewName; } }
    }
}
