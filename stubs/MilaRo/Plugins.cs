// Stand-in for the outside MilaRo client library (server plug-ins), written for this project.
// Wire: milaro plugins -> <plugins><plugin name version patch author description loaded tasklet/></plugins>;
// plugin-load/-unload/-reload NAME; lifecycle events (type event-message) keep InUse up to date.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using MilaRo.PluginFramework;

namespace MilaRo
{
	public class Plugin
	{
		private readonly RemoteServer myServer;
		private IPluginInterface myInterface;

		internal Plugin(RemoteServer server, string name)
		{
			myServer = server;
			Name = name;
		}

		public string Name { get; private set; }
		public string Description { get; private set; }
		public string Author { get; private set; }
		/// <summary>"X.Y"; with PatchVersion "Z" it makes the version X.Y.Z.</summary>
		public string Version { get; private set; }
		public string PatchVersion { get; private set; }
		/// <summary>Loaded on the server.</summary>
		public bool InUse { get; internal set; }
		/// <summary>Can be attached to a rule.</summary>
		public bool Tasklet { get; private set; }

		/// <summary>
		/// The client-side interface of the plug-in (an IPluginInterface): one per connection, made and
		/// attached on first use; null while !InUse or when no interface class is registered or found.
		/// </summary>
		public object Interface
		{
			get
			{
				if (!InUse)
				{
					return null;
				}
				lock (this)
				{
					if (myInterface == null)
					{
						Type t = RemoteServer.FindPluginInterface(Name);
						if (t == null)
						{
							return null;
						}
						IPluginInterface i = (IPluginInterface)Activator.CreateInstance(t, true);
						i.Attach(myServer, this);
						myInterface = i;
					}
					return myInterface;
				}
			}
		}

		public void Load()
		{
			myServer.Request("milaro", "plugin-load", new string[] { Name }, null);
			InUse = true;
		}

		public void Unload()
		{
			myServer.Request("milaro", "plugin-unload", new string[] { Name }, null);
			InUse = false;
		}

		public void Reload()
		{
			myServer.Request("milaro", "plugin-reload", new string[] { Name }, null);
			InUse = true;
		}

		internal void LoadXml(XmlElement e)
		{
			Description = e.GetAttribute("description");
			Author = e.GetAttribute("author");
			Version = e.GetAttribute("version");
			PatchVersion = e.GetAttribute("patch");
			InUse = e.GetAttribute("loaded") == "1";
			Tasklet = e.GetAttribute("tasklet") == "1";
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class PluginEventArgs : EventArgs
	{
		private readonly Plugin myInstance;

		public PluginEventArgs(Plugin instance)
		{
			myInstance = instance;
		}

		public Plugin Instance { get { return myInstance; } }
	}

	/// <summary>The server's plug-ins, read at connect and kept up to date from lifecycle events.</summary>
	public class PluginCollection : IEnumerable<Plugin>
	{
		private readonly RemoteServer myServer;
		private readonly List<Plugin> myList = new List<Plugin>();

		internal PluginCollection(RemoteServer server)
		{
			myServer = server;
		}

		public event EventHandler<PluginEventArgs> PluginLoaded;
		public event EventHandler<PluginEventArgs> PluginUnloaded;

		/// <summary>The plug-in with that name, or null if the server has none.</summary>
		public Plugin this[string name]
		{
			get
			{
				lock (myList)
				{
					return myList.Find(delegate(Plugin p) { return p.Name == name; });
				}
			}
		}

		/// <summary>Re-reads the list (at connect); known Plugin instances are kept.</summary>
		internal void List()
		{
			XmlElement root = myServer.Request("milaro", "plugins", null, null).Element;
			List<Plugin> fresh = new List<Plugin>();
			if (root != null)
			{
				foreach (XmlElement e in root.GetElementsByTagName("plugin"))
				{
					string name = e.GetAttribute("name");
					Plugin p = this[name] ?? new Plugin(myServer, name);
					p.LoadXml(e);
					fresh.Add(p);
				}
			}
			lock (myList)
			{
				myList.Clear();
				myList.AddRange(fresh);
			}
		}

		/// <summary>Called on the event dispatcher thread for a lifecycle event.</summary>
		internal void OnLifecycle(string name, bool loaded)
		{
			Plugin p = this[name];
			if (p == null)
			{
				return;
			}
			p.InUse = loaded;
			EventHandler<PluginEventArgs> h = loaded ? PluginLoaded : PluginUnloaded;
			if (h != null)
			{
				h(this, new PluginEventArgs(p));
			}
		}

		public IEnumerator<Plugin> GetEnumerator()
		{
			lock (myList)
			{
				return new List<Plugin>(myList).GetEnumerator();
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
