// Stand-in for the outside MilaRo client library (base of server objects and their collections),
// written for this project.
// Wire: list KIND -> <list>..</list>; get KIND NAME; create KIND NAME <- element; commit KIND NAME <- <ops>
// (<set field>v</set>, <add field [type]>v</add>, <del field>v</del>); delete KIND NAME.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo
{
	/// <summary>
	/// A server object. Detached (new): setters change local state only. Attached: inside a
	/// transaction every change is recorded and sent by CommitTransaction as one commit; outside a
	/// transaction a change is sent at once. Rollback drops the changes and re-reads the object.
	/// </summary>
	public abstract class MilaRoObjectBase
	{
		protected string myName;
		protected string myDescription;
		private RemoteServer myServer;
		private string myServerName;
		private bool myInTransaction;
		private int myVersion;
		private readonly List<string[]> myOps = new List<string[]>();

		/// <summary>The object kind on the wire, e.g. "user".</summary>
		protected abstract string Kind { get; }

		/// <summary>The request target, "milaro" for core objects.</summary>
		protected virtual string Target { get { return "milaro"; } }

		protected RemoteServer Server { get { return myServer; } }

		/// <summary>Setting it on an attached object renames it on the server.</summary>
		public string Name
		{
			get { return myName; }
			set
			{
				if (myName != value)
				{
					myName = value;
					RecordChange("set", "name", value, null);
				}
			}
		}

		public string Description
		{
			get { return myDescription; }
			set
			{
				if (myDescription != value)
				{
					myDescription = value;
					RecordChange("set", "description", value, null);
				}
			}
		}

		public bool Internal { get; protected set; }

		public bool IsAttached { get { return myServer != null; } }

		public bool HasPendingChanges { get { lock (myOps) { return myOps.Count > 0; } } }

		public bool InTransaction { get { return myInTransaction; } }

		/// <summary>Goes up on every reload from the server.</summary>
		public int VersionNumber { get { return myVersion; } }

		protected void IncrementVersion()
		{
			myVersion++;
		}

		public void BeginTransaction()
		{
			myInTransaction = true;
		}

		/// <summary>Sends the recorded changes as one commit; with none it only ends the transaction.</summary>
		public void CommitTransaction()
		{
			// A detached object sends nothing: its state goes with collection.Add.
			if (IsAttached && HasPendingChanges)
			{
				SendOps();
			}
			myInTransaction = false;
		}

		/// <summary>Drops the recorded changes and re-reads the object (code 27 when it is gone).</summary>
		public void RollbackTransaction()
		{
			lock (myOps)
			{
				myOps.Clear();
			}
			myInTransaction = false;
			if (IsAttached)
			{
				Load(Server.Request(Target, "get", new string[] { Kind, myServerName }, null).Element);
			}
		}

		/// <summary>Records a change: queued in a transaction (or while detached), otherwise sent at once.</summary>
		protected void RecordChange(string op, string field, string value, string type)
		{
			lock (myOps)
			{
				myOps.Add(new string[] { op, field, value ?? "", type });
			}
			if (IsAttached && !myInTransaction)
			{
				try
				{
					SendOps();
				}
				catch (MilaRoException)
				{
					// A refused immediate change is dropped and the object re-read, so the local
					// state matches the server and a retried setter is a change again.
					lock (myOps)
					{
						myOps.Clear();
					}
					try
					{
						Load(Server.Request(Target, "get", new string[] { Kind, myServerName }, null).Element);
					}
					catch (Exception)
					{
					}
					throw;
				}
			}
		}

		private void SendOps()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement ops = doc.CreateElement("ops");
			lock (myOps)
			{
				foreach (string[] o in myOps)
				{
					XmlElement e = doc.CreateElement(o[0]);
					e.SetAttribute("field", o[1]);
					if (o[3] != null)
					{
						e.SetAttribute("type", o[3]);
					}
					e.InnerText = o[2];
					ops.AppendChild(e);
				}
			}
			// The ops stay recorded when the commit fails, so a retry sends them again.
			XmlElement reply = Server.Request(Target, "commit", new string[] { Kind, myServerName }, ops.OuterXml).Element;
			lock (myOps)
			{
				myOps.Clear();
			}
			Load(reply);
		}

		/// <summary>Attaches the object to a server with the state of a stored element.</summary>
		internal void Attach(RemoteServer server, XmlElement e)
		{
			myServer = server;
			lock (myOps)
			{
				myOps.Clear();
			}
			Load(e);
		}

		/// <summary>The name the object has on the server (differs from Name during a pending rename).</summary>
		internal string ServerName { get { return myServerName; } }

		internal void Detach()
		{
			myServer = null;
		}

		private void Load(XmlElement e)
		{
			if (e == null)
			{
				return;
			}
			myServerName = e.GetAttribute("name");
			myName = myServerName;
			Internal = e.GetAttribute("internal") == "1";
			myDescription = ChildText(e, "description") ?? "";
			LoadXml(e);
			IncrementVersion();
		}

		internal XmlElement Serialize(XmlDocument doc)
		{
			return ToXml(doc);
		}

		/// <summary>Reads the kind-specific fields of a stored element.</summary>
		protected abstract void LoadXml(XmlElement e);

		/// <summary>The full current state as an element (name, internal and description included).</summary>
		protected virtual XmlElement ToXml(XmlDocument doc)
		{
			XmlElement e = doc.CreateElement(Kind);
			e.SetAttribute("name", myName ?? "");
			if (Internal)
			{
				e.SetAttribute("internal", "1");
			}
			AddChild(e, "description", myDescription);
			return e;
		}

		protected static string ChildText(XmlElement e, string name)
		{
			XmlElement c = e[name];
			return c == null ? null : c.InnerText;
		}

		protected static void AddChild(XmlElement parent, string name, string value)
		{
			XmlElement c = parent.OwnerDocument.CreateElement(name);
			c.InnerText = value ?? "";
			parent.AppendChild(c);
		}
	}

	/// <summary>A cached, name-indexed collection of server objects of one kind.</summary>
	public abstract class MilaRoCollectionBase<T> : IEnumerable<T> where T : MilaRoObjectBase
	{
		private readonly RemoteServer myServer;
		private readonly List<T> myItems = new List<T>();
		private bool myListed;

		protected MilaRoCollectionBase(RemoteServer server)
		{
			myServer = server;
		}

		protected RemoteServer Server { get { return myServer; } }

		protected abstract string Kind { get; }

		protected virtual string Target { get { return "milaro"; } }

		/// <summary>A new, detached instance to load a stored element into.</summary>
		protected abstract T CreateItem();

		/// <summary>A new, detached instance for a stored element (collections of mixed kinds pick by it).</summary>
		protected virtual T CreateItem(XmlElement e)
		{
			return CreateItem();
		}

		/// <summary>The cached object, otherwise read from the server; null when it does not exist (code 27).</summary>
		public T this[string name]
		{
			get
			{
				T item = Find(name);
				if (item != null)
				{
					return item;
				}
				XmlElement e;
				try
				{
					e = myServer.Request(Target, "get", new string[] { Kind, name }, null).Element;
				}
				catch (MilaRoException ex)
				{
					if (ex.Response.Header.ReturnCode == 27)
					{
						return null;
					}
					throw;
				}
				return Store(e);
			}
		}

		/// <summary>Re-reads every object; cached instances are reloaded, gone ones dropped.</summary>
		public void List()
		{
			XmlElement root = myServer.Request(Target, "list", new string[] { Kind }, null).Element;
			List<T> fresh = new List<T>();
			if (root != null)
			{
				foreach (XmlNode n in root.ChildNodes)
				{
					XmlElement e = n as XmlElement;
					if (e != null)
					{
						T item = Find(e.GetAttribute("name")) ?? CreateItem(e);
						item.Attach(myServer, e);
						fresh.Add(item);
					}
				}
			}
			lock (myItems)
			{
				myItems.Clear();
				myItems.AddRange(fresh);
				myListed = true;
			}
		}

		/// <summary>Creates the object on the server with its full current state and attaches it.</summary>
		public void Add(T item)
		{
			AddWith(item, null);
		}

		protected void AddWith(T item, Action<XmlElement> extra)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement e = item.Serialize(doc);
			if (extra != null)
			{
				extra(e);
			}
			XmlElement reply = myServer.Request(Target, "create", new string[] { Kind, item.Name ?? "" }, e.OuterXml).Element;
			item.Attach(myServer, reply);
			lock (myItems)
			{
				myItems.Add(item);
			}
		}

		public void Remove(string name)
		{
			myServer.Request(Target, "delete", new string[] { Kind, name }, null);
			T item = Find(name);
			lock (myItems)
			{
				myItems.Remove(item);
			}
			if (item != null)
			{
				item.Detach();
			}
		}

		/// <summary>Drops the cached object (it is gone on the server).</summary>
		protected void Forget(string name)
		{
			T item = Find(name);
			lock (myItems)
			{
				myItems.Remove(item);
			}
			if (item != null)
			{
				item.Detach();
			}
		}

		private T Find(string name)
		{
			lock (myItems)
			{
				return myItems.Find(delegate(T i) { return i.ServerName == name; });
			}
		}

		/// <summary>Caches (or reloads) the object of a stored element.</summary>
		protected T Store(XmlElement e)
		{
			lock (myItems)
			{
				T item = myItems.Find(delegate(T i) { return i.ServerName == e.GetAttribute("name"); });
				if (item == null)
				{
					item = CreateItem(e);
					myItems.Add(item);
				}
				item.Attach(myServer, e);
				return item;
			}
		}

		/// <summary>A snapshot: events may change the collection while it is enumerated. Never listed yet, it lists first.</summary>
		public IEnumerator<T> GetEnumerator()
		{
			if (!myListed)
			{
				List();
			}
			lock (myItems)
			{
				return new List<T>(myItems).GetEnumerator();
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
