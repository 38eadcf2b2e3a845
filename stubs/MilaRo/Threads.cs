// Stand-in for the outside MilaRo client library (proxy threads, read-only), written for this
// project. Wire kind "thread": <thread name><id/><creation>unix seconds</creation><srcaddr/><srcport/>
// <dstaddr/><dstport/><plugin/>*<stat name value/>*<plugin-data plugin=…>…</plugin-data>*</thread>;
// thread-cancel NAME; events (type thread) ThreadCreated/ThreadChanged <event><thread …/></event>
// and ThreadDestroyed <event><thread name/></event>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using MilaRo.PluginFramework;

namespace MilaRo
{
	public class Thread : MilaRoObjectBase
	{
		private static readonly DateTime myEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		private DateTime myCreation;
		private string mySourceAddress;
		private string myDestinationAddress;
		private int mySourcePort;
		private int myDestinationPort;
		private long myId;
		private string[] myPlugins = new string[0];
		private Dictionary<string, ulong> myStatistics = new Dictionary<string, ulong>();
		private Dictionary<string, XmlElement> myPluginData = new Dictionary<string, XmlElement>();

		public Thread()
		{
		}

		protected override string Kind { get { return "thread"; } }

		public DateTime Creation { get { return myCreation; } }

		public string SourceAddress { get { return mySourceAddress; } }

		public string DestinationAddress { get { return myDestinationAddress; } }

		public int SourcePort { get { return mySourcePort; } }

		public int DestinationPort { get { return myDestinationPort; } }

		public long Id { get { return myId; } }

		public string[] Plugins { get { return myPlugins; } }

		/// <summary>A counter of the thread (bytes-in, data-out-blocked, …); 0 when it has none.</summary>
		public ulong GetStatistics(string key)
		{
			ulong v;
			return myStatistics.TryGetValue(key, out v) ? v : 0;
		}

		/// <summary>The thread's data of that plug-in, as built by the plug-in's client interface; null when there is none.</summary>
		public object GetPluginData(string plugin)
		{
			XmlElement e;
			if (!myPluginData.TryGetValue(plugin, out e) || Server == null)
			{
				return null;
			}
			Plugin p = Server.Plugins[plugin];
			IPluginInterface i = p == null ? null : p.Interface as IPluginInterface;
			return i == null ? null : i.CreatePluginData(e);
		}

		protected override void LoadXml(XmlElement e)
		{
			long n;
			int port;
			myId = long.TryParse(ChildText(e, "id"), out n) ? n : 0;
			myCreation = long.TryParse(ChildText(e, "creation"), out n) ? myEpoch.AddSeconds(n).ToLocalTime() : DateTime.MinValue;
			mySourceAddress = ChildText(e, "srcaddr") ?? "";
			myDestinationAddress = ChildText(e, "dstaddr") ?? "";
			mySourcePort = int.TryParse(ChildText(e, "srcport"), out port) ? port : 0;
			myDestinationPort = int.TryParse(ChildText(e, "dstport"), out port) ? port : 0;
			List<string> plugins = new List<string>();
			Dictionary<string, ulong> stats = new Dictionary<string, ulong>();
			Dictionary<string, XmlElement> data = new Dictionary<string, XmlElement>();
			foreach (XmlNode c in e.ChildNodes)
			{
				XmlElement x = c as XmlElement;
				ulong v;
				if (x == null)
				{
					continue;
				}
				if (x.Name == "plugin")
				{
					plugins.Add(x.InnerText);
				}
				else if (x.Name == "stat" && ulong.TryParse(x.GetAttribute("value"), NumberStyles.None, CultureInfo.InvariantCulture, out v))
				{
					stats[x.GetAttribute("name")] = v;
				}
				else if (x.Name == "plugin-data")
				{
					data[x.GetAttribute("plugin")] = x;
				}
			}
			myPlugins = plugins.ToArray();
			myStatistics = stats;
			myPluginData = data;
		}
	}

	public class ThreadEventArgs : EventArgs
	{
		private readonly Thread myInstance;

		public ThreadEventArgs(Thread instance)
		{
			myInstance = instance;
		}

		public Thread Instance { get { return myInstance; } }
	}

	public class ThreadDestroyedEventArgs : EventArgs
	{
		private readonly string myThreadName;

		public ThreadDestroyedEventArgs(string threadName)
		{
			myThreadName = threadName;
		}

		public string ThreadName { get { return myThreadName; } }
	}

	/// <summary>The server's proxy threads, kept up to date from thread events (raised on the event dispatcher thread).</summary>
	public class ThreadCollection : MilaRoCollectionBase<Thread>
	{
		internal ThreadCollection(RemoteServer server) : base(server)
		{
			Watch w = server.Watches.Create();
			w.Type = WatchTypes.Thread;
			w.ServerEvent += OnServerEvent;
		}

		public event EventHandler<ThreadEventArgs> ThreadCreated;
		public event EventHandler<ThreadEventArgs> ThreadChanged;
		public event EventHandler<ThreadDestroyedEventArgs> ThreadDestroyed;

		protected override string Kind { get { return "thread"; } }

		protected override Thread CreateItem()
		{
			return new Thread();
		}

		/// <summary>Ends the thread on the server; the ThreadDestroyed event follows.</summary>
		public void Cancel(string name)
		{
			Server.Request("milaro", "thread-cancel", new string[] { name }, null);
			Forget(name);
		}

		private void OnServerEvent(object sender, WatchEventArgs e)
		{
			XmlElement root = e.Message.Element;
			XmlElement t = root == null ? null : root["thread"];
			if (t == null)
			{
				return;
			}
			if (e.Message.Code == WatchCodes.ThreadDestroyed)
			{
				string name = t.GetAttribute("name");
				Forget(name);
				EventHandler<ThreadDestroyedEventArgs> d = ThreadDestroyed;
				if (d != null)
				{
					d(this, new ThreadDestroyedEventArgs(name));
				}
				return;
			}
			Thread item = Store(t);
			EventHandler<ThreadEventArgs> h = e.Message.Code == WatchCodes.ThreadCreated ? ThreadCreated : ThreadChanged;
			if (h != null)
			{
				h(this, new ThreadEventArgs(item));
			}
		}
	}
}
