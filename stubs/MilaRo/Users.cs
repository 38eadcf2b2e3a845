// Stand-in for the outside MilaRo client library (console users), written for this project.
// Wire kind "user": <user name [internal]><realname/><level/><description/><plugin/>*</user>;
// the password is write-only (<password> on create, <set field="password"> on commit).
using System;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo
{
	public class User : MilaRoObjectBase
	{
		private string myRealName = "";
		private int myLevel;
		private readonly List<string> myPlugins = new List<string>();
		private string myPassword;

		public User()
		{
		}

		protected override string Kind { get { return "user"; } }

		public string RealName
		{
			get { return myRealName; }
			set
			{
				if (myRealName != value)
				{
					myRealName = value;
					RecordChange("set", "realname", value, null);
				}
			}
		}

		/// <summary>0 is read-only; 1 and above may change the server.</summary>
		public int Level
		{
			get { return myLevel; }
			set
			{
				if (myLevel != value)
				{
					myLevel = value;
					RecordChange("set", "level", value.ToString(), null);
				}
			}
		}

		/// <summary>The plug-ins the user may use.</summary>
		public string[] Plugins
		{
			get { lock (myPlugins) { return myPlugins.ToArray(); } }
		}

		public void AddPlugin(string name)
		{
			lock (myPlugins)
			{
				if (myPlugins.Contains(name))
				{
					return;
				}
				myPlugins.Add(name);
			}
			RecordChange("add", "plugin", name, null);
		}

		public void RemovePlugin(string name)
		{
			lock (myPlugins)
			{
				if (!myPlugins.Remove(name))
				{
					return;
				}
			}
			RecordChange("del", "plugin", name, null);
		}

		/// <summary>A change like any other: sent at the next commit (at once outside a transaction).</summary>
		public void SetPassword(string password)
		{
			myPassword = IsAttached ? null : password;
			RecordChange("set", "password", password, null);
		}

		protected override void LoadXml(XmlElement e)
		{
			int level;
			myRealName = ChildText(e, "realname") ?? "";
			myLevel = int.TryParse(ChildText(e, "level"), out level) ? level : 0;
			myPassword = null;
			lock (myPlugins)
			{
				myPlugins.Clear();
				foreach (XmlNode n in e.ChildNodes)
				{
					if (n is XmlElement && n.Name == "plugin")
					{
						myPlugins.Add(n.InnerText);
					}
				}
			}
		}

		protected override XmlElement ToXml(XmlDocument doc)
		{
			XmlElement e = base.ToXml(doc);
			AddChild(e, "realname", myRealName);
			AddChild(e, "level", myLevel.ToString());
			foreach (string p in Plugins)
			{
				AddChild(e, "plugin", p);
			}
			if (myPassword != null)
			{
				AddChild(e, "password", myPassword);
			}
			return e;
		}
	}

	public class UserCollection : MilaRoCollectionBase<User>
	{
		internal UserCollection(RemoteServer server) : base(server)
		{
		}

		protected override string Kind { get { return "user"; } }

		protected override User CreateItem()
		{
			return new User();
		}

		/// <summary>Creates the user on the server with that password.</summary>
		public void Add(User user, string password)
		{
			AddWith(user, delegate(XmlElement e)
			{
				XmlElement old = e["password"];
				if (old != null)
				{
					e.RemoveChild(old);
				}
				XmlElement p = e.OwnerDocument.CreateElement("password");
				p.InnerText = password ?? "";
				e.AppendChild(p);
			});
		}
	}
}
