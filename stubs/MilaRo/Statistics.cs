// Stand-in for the outside MilaRo client library (server statistics), written for this project.
// Wire: <namespace> statistics <start>:<end> (Unix seconds, an open side left empty)
// -> <statistics><stat name value/>*</statistics>, the stored counter samples summed over the range.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo
{
	public class ServerRequestArgs : EventArgs
	{
		private readonly ResponseMessage myResponse;

		public ServerRequestArgs(ResponseMessage response)
		{
			myResponse = response;
		}

		public ResponseMessage Response { get { return myResponse; } }
	}

	/// <summary>Counters by key; a missing key reads as 0.</summary>
	public class StatisticsData : IEnumerable<string>
	{
		private readonly Dictionary<string, ulong> myValues = new Dictionary<string, ulong>();

		public StatisticsData()
		{
		}

		/// <summary>Reads the &lt;stat name value/&gt; children only.</summary>
		public StatisticsData(XmlElement e)
		{
			if (e == null)
			{
				return;
			}
			foreach (XmlNode n in e.ChildNodes)
			{
				XmlElement s = n as XmlElement;
				ulong v;
				if (s != null && s.Name == "stat" && ulong.TryParse(s.GetAttribute("value"), out v))
				{
					Add(s.GetAttribute("name"), v);
				}
			}
		}

		protected virtual string PluginNamespace { get { return "milaro"; } }

		public ulong this[string key]
		{
			get
			{
				lock (myValues)
				{
					ulong v;
					return myValues.TryGetValue(key, out v) ? v : 0;
				}
			}
		}

		/// <summary>Adds the other counters key by key.</summary>
		public void Add(StatisticsData other)
		{
			foreach (string key in other)
			{
				Add(key, other[key]);
			}
		}

		internal void Add(string key, ulong value)
		{
			lock (myValues)
			{
				ulong v;
				myValues.TryGetValue(key, out v);
				myValues[key] = v + value;
			}
		}

		public IEnumerator<string> GetEnumerator()
		{
			lock (myValues)
			{
				return new List<string>(myValues.Keys).GetEnumerator();
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Aggregated counters of one namespace (the request target), cached per range; live counters
	/// (from traffic events, see DispatchWatchEvent) are added into open or running ranges.
	/// </summary>
	public class Statistics
	{
		private static readonly DateTime myEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		private RemoteServer myServer;
		private Watch myWatch;
		private readonly StatisticsData myLive = new StatisticsData();
		protected Dictionary<string, StatisticsData> myItems = new Dictionary<string, StatisticsData>();

		public Statistics()
		{
		}

		internal Statistics(RemoteServer server)
		{
			AttachToServer(server);
		}

		/// <summary>The request target and the plug-in of the traffic events counted live.</summary>
		protected virtual string PluginNamespace { get { return "milaro"; } }

		/// <summary>Statistics have no transactions; kept for the callers.</summary>
		protected bool InTransaction { get { return false; } }

		protected void CommitTransaction()
		{
		}

		/// <summary>Binds to a server and watches its traffic events of this namespace.</summary>
		public void AttachToServer(RemoteServer server)
		{
			if (myWatch != null && myServer != null)
			{
				myServer.Watches.Remove(myWatch);
			}
			myServer = server;
			myWatch = server.Watches.Create();
			myWatch.Type = WatchTypes.Traffic;
			myWatch.ServerEvent += delegate(object sender, WatchEventArgs e)
			{
				if (e.Message.Plugin == PluginNamespace)
				{
					DispatchWatchEvent(e);
				}
			};
		}

		/// <summary>A traffic event of this namespace; the base counts nothing.</summary>
		public virtual void DispatchWatchEvent(WatchEventArgs e)
		{
		}

		/// <summary>Adds 1 to each live counter.</summary>
		protected void IncVariables(List<string> keys)
		{
			foreach (string k in keys)
			{
				myLive.Add(k, 1);
			}
		}

		/// <summary>With forceCache false the cached result of the range is dropped first.</summary>
		public StatisticsData GetAggregatedData(DateTime start, DateTime end, bool forceCache)
		{
			if (!forceCache)
			{
				lock (myItems)
				{
					myItems.Remove(Key(start, end));
				}
			}
			return GetAggregatedData(start, end);
		}

		protected virtual StatisticsData GetAggregatedData(DateTime start, DateTime end)
		{
			string key = Key(start, end);
			lock (myItems)
			{
				if (myItems.ContainsKey(key))
				{
					return myItems[key];
				}
			}
			StatisticsData data = null;
			SendServerRequest("statistics " + key, delegate(object sender, ServerRequestArgs e)
			{
				data = new StatisticsData(e.Response.Element);
			}, true);
			if (end == DateTime.MinValue || DateTime.Now < end)
			{
				data.Add(myLive);
			}
			lock (myItems)
			{
				if (!myItems.ContainsKey(key))
				{
					AddToMyItems(key, data, start, end);
				}
			}
			return data;
		}

		protected virtual void AddToMyItems(string key, StatisticsData data, DateTime start, DateTime end)
		{
			myItems[key] = data;
		}

		/// <summary>
		/// Sends "query" (verb and arguments) to the PluginNamespace target. A non-zero code throws and
		/// the callback is not called; sync false runs it on a pool thread.
		/// </summary>
		protected void SendServerRequest(string query, EventHandler<ServerRequestArgs> callback, bool sync)
		{
			List<string> words = AsyncMessenger.FrameCodec.SplitArgs(query);
			string verb = words[0];
			string[] args = words.GetRange(1, words.Count - 1).ToArray();
			if (sync)
			{
				callback(this, new ServerRequestArgs(myServer.Request(PluginNamespace, verb, args, null)));
				return;
			}
			System.Threading.ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					callback(this, new ServerRequestArgs(myServer.Request(PluginNamespace, verb, args, null)));
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine("MilaRo: statistics request failed: " + ex);
				}
			});
		}

		public static long ConvertToUnixTimestamp(DateTime time)
		{
			return (long)(time.ToUniversalTime() - myEpoch).TotalSeconds;
		}

		private static string Key(DateTime start, DateTime end)
		{
			return (start == DateTime.MinValue ? "" : ConvertToUnixTimestamp(start).ToString()) + ":"
				+ (end == DateTime.MinValue ? "" : ConvertToUnixTimestamp(end).ToString());
		}
	}
}
