using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using MilaRo.PluginFramework;

namespace MilaRo.Plugins.Msnp
{
    /// <summary>The client side of the server plug-in "msnp" on one connection (Server.Plugins["msnp"].Interface).</summary>
    [PluginInterface("msnp")]
    public class MsnpPlugin : IPluginInterface
    {
        private RemoteServer myServer;
        private MsnpObjectCollection myObjects;
        private MsnpVariables myVariables;
        private MsnpLogs myLogs;
        private MsnpStatisticsCollection myStatistics;
        private bool myListed;

        public void Attach(RemoteServer server, Plugin plugin)
        {
            myServer = server;
            myVariables = new MsnpVariables(server);
            myLogs = new MsnpLogs(server);
            myStatistics = new MsnpStatisticsCollection();
            myStatistics.AttachToServer(server);
            myObjects = new MsnpObjectCollection(server, this);
        }

        /// <summary>A thread's &lt;plugin-data plugin="msnp"&gt; element as MsnpThreadData.</summary>
        public object CreatePluginData(XmlElement data)
        {
            return new MsnpThreadData(data);
        }

        /// <summary>Every msnp object; read from the server on first use.</summary>
        public MsnpObjectCollection Objects
        {
            get
            {
                lock (myObjects)
                {
                    if (!myListed)
                    {
                        myObjects.List();
                        myListed = true;
                    }
                }
                return myObjects;
            }
        }

        /// <summary>The plug-in variables, read afresh.</summary>
        public MsnpVariables Variables
        {
            get
            {
                myVariables.Load();
                return myVariables;
            }
        }

        public MsnpLogs Logs { get { return myLogs; } }

        public MsnpStatisticsCollection Statistics { get { return myStatistics; } }

        /// <summary>The root of the sector tree.</summary>
        public MsnpNode Root
        {
            get { return Objects[myServer.Request("msnp", "info", new string[0], null).Element.GetAttribute("root")] as MsnpNode; }
        }
    }

    /// <summary>
    /// Every msnp object (not the relations), cached and kept up to date from the object events of
    /// every session.
    /// </summary>
    public class MsnpObjectCollection : MilaRoCollectionBase<MsnpObjectBase>
    {
        private readonly MsnpPlugin myPlugin;

        public event EventHandler<ObjectEventArgs> ObjectCreated;
        public event EventHandler<ObjectEventArgs> ObjectChanged;
        public event EventHandler<ObjectEventArgs> ObjectCollected;
        public event EventHandler<ObjectRenameEventArgs> ObjectRenamed;

        internal MsnpObjectCollection(RemoteServer server, MsnpPlugin plugin)
            : base(server)
        {
            myPlugin = plugin;
            Watch watch = server.Watches.Create();
            watch.Type = WatchTypes.Object;
            watch.ServerEvent += new WatchEventHandler(Watch_ServerEvent);
        }

        protected override string Kind
        {
            get { return "object"; }
        }

        protected override string Target
        {
            get { return "msnp"; }
        }

        protected override MsnpObjectBase CreateItem()
        {
            return null;
        }

        protected override MsnpObjectBase CreateItem(XmlElement e)
        {
            MsnpObjectBase obj;
            switch (e.Name)
            {
                case "person": obj = new MsnpPerson(); break;
                case "group": obj = new MsnpGroup(); break;
                case "node": obj = new MsnpNode(); break;
                case "time": obj = new MsnpTime(); break;
                case "expr": obj = new MsnpExpr(); break;
                case "imbitmap": obj = new MsnpImBitmap(); break;
                default: throw new ArgumentException("Unknown msnp object kind: " + e.Name);
            }
            obj.myPlugin = myPlugin;
            return obj;
        }

        /// <summary>Creates a new object on the server with its state.</summary>
        public new void Add(MsnpObjectBase obj)
        {
            obj.myPlugin = myPlugin;
            base.Add(obj);
        }

        public void Remove(MsnpObjectBase obj)
        {
            Remove(obj.Name);
        }

        public MsnpPerson[] PersonObjects
        {
            get { return OfKind<MsnpPerson>(); }
        }

        public MsnpGroup[] GroupObjects
        {
            get { return OfKind<MsnpGroup>(); }
        }

        /// <summary>Time, expression and bitmap objects.</summary>
        public MsnpRelationObject[] RelationObjects
        {
            get { return OfKind<MsnpRelationObject>(); }
        }

        private T[] OfKind<T>() where T : MsnpObjectBase
        {
            List<T> result = new List<T>();
            foreach (MsnpObjectBase obj in this)
                if (obj is T)
                    result.Add((T)obj);
            return result.ToArray();
        }

        private MsnpObjectBase Cached(string name)
        {
            foreach (MsnpObjectBase obj in this)
                if (obj.Name == name)
                    return obj;
            return null;
        }

        private void Watch_ServerEvent(object sender, WatchEventArgs e)
        {
            if (e.Message.Plugin != "msnp" || e.Message.Element == null)
                return;
            XmlElement root = e.Message.Element;
            XmlElement item = root.FirstChild as XmlElement;
            if (item == null || item.Name == "relation")
                return;
            string name = item.GetAttribute("name");
            MsnpObjectBase obj;
            switch (e.Message.Code)
            {
                case WatchCodes.ObjectCreated:
                    obj = this[name];
                    if (obj != null && ObjectCreated != null)
                        ObjectCreated(this, new ObjectEventArgs(obj, e.Message));
                    break;
                case WatchCodes.ObjectChanged:
                    obj = Cached(name);
                    if (obj == null)
                        obj = this[name];
                    else
                        obj.Reload(item);
                    if (obj != null && ObjectChanged != null)
                        ObjectChanged(this, new ObjectEventArgs(obj, e.Message));
                    break;
                case WatchCodes.ObjectCollected:
                    obj = Cached(name);
                    List();
                    if (obj == null)
                    {
                        // Already dropped by this session's Remove: a detached copy of its last state.
                        obj = CreateItem(item);
                        obj.Reload(item);
                    }
                    if (ObjectCollected != null)
                        ObjectCollected(this, new ObjectEventArgs(obj, e.Message));
                    break;
                case WatchCodes.ObjectRenamed:
                    string oldName = root.GetAttribute("old");
                    string newName = root.GetAttribute("new");
                    // The server has rewritten the references; List re-reads every object with them.
                    List();
                    obj = this[newName];
                    if (obj != null && ObjectRenamed != null)
                        ObjectRenamed(this, new ObjectRenameEventArgs(obj, oldName, newName));
                    break;
            }
        }
    }

    /// <summary>A thread's msnp data: the IM handles it carries and whether it is the master session.</summary>
    public class MsnpThreadData
    {
        private readonly List<string> myHandles = new List<string>();
        private readonly bool myIsMaster;

        internal MsnpThreadData(XmlElement data)
        {
            if (data == null)
                return;
            myIsMaster = data.GetAttribute("master") == "1";
            foreach (XmlNode n in data.ChildNodes)
                if (n.Name == "handle")
                    myHandles.Add(n.InnerText);
        }

        public string[] Handles { get { return myHandles.ToArray(); } }

        public bool IsMaster { get { return myIsMaster; } }
    }
}
