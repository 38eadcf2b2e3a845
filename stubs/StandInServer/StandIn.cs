// Stand-in for the outside MilaRo server, written for this project: a plain in-memory server that
// speaks the protocol of stubs/MilaRo (AsyncMessenger frames) on 127.0.0.1 only. It is seeded from a
// data file, keeps what clients change in memory (config-save writes it back) and answers from that.
// The licence is always invalid and license-import is always refused (code 60).
// Objects: one generic store per kind (user, rule, filter, thread; proxyuser under target rfc1929);
// target msnp goes to HandleMsnp (StandIn.Msnp.cs).
// Codes: 1 unknown verb, 19 not logged in, 24 insufficient level, 26 bad credentials, 27 not found,
// 28 bad argument or body, 46 name in use, 60 licence required, 1000 internal error.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using AsyncMessenger;

namespace StandInServer
{
	public partial class StandIn
	{
		private class Session
		{
			public int Id;
			public TcpClient Client;
			public Stream Stream;
			public string User;
			public int Level;
			public readonly object WriteLock = new object();
		}

		private class Fail : Exception
		{
			public readonly int Code;

			public Fail(int code, string message) : base(message)
			{
				Code = code;
			}
		}

		/// <summary>A server event, sent after the reply to every logged-in session (see Broadcast).</summary>
		private class Event
		{
			public string Type;
			public string Code;
			public string Plugin;
			public string Body;
		}

		private static readonly Regex myNamePattern = new Regex("^[A-Za-z0-9_]+$");

		/// <summary>How a kind of object is stored: its request target, scalar and list fields, data-file section.</summary>
		private class KindSpec
		{
			public string Target;
			public string Section;
			public string[] Fields;
			public string[] Lists;
			public bool ServerNames;
			public bool ReadOnly;

			public KindSpec(string target, string section, string[] fields, string[] lists)
			{
				Target = target;
				Section = section;
				Fields = fields;
				Lists = lists;
			}
		}

		/// <summary>A counter sample: Time in Unix seconds, namespace (milaro, msnp), optional person.</summary>
		private class Sample
		{
			public long Time;
			public string Ns;
			public string Person;
			public string Key;
			public ulong Value;
		}

		private static readonly Dictionary<string, KindSpec> myKinds = new Dictionary<string, KindSpec>();

		static StandIn()
		{
			myKinds["user"] = new KindSpec("milaro", "users", new string[] { "password", "realname", "level", "description" }, new string[] { "plugin" });
			myKinds["rule"] = new KindSpec("milaro", "rules", new string[] { "action", "modifiers", "srcaddr", "srcport", "dstaddr", "dstport", "plugin", "description" }, new string[0]);
			myKinds["rule"].ServerNames = true;
			myKinds["filter"] = new KindSpec("milaro", "filters", new string[] { "type", "description" }, new string[] { "entry", "ref" });
			myKinds["thread"] = new KindSpec("milaro", "threads", new string[] { "id", "creation", "srcaddr", "srcport", "dstaddr", "dstport" }, new string[] { "plugin", "stat", "plugin-data" });
			myKinds["thread"].ReadOnly = true;
			myKinds["proxyuser"] = new KindSpec("rfc1929", "proxyusers", new string[] { "password", "description" }, new string[0]);
		}

		private readonly object myStore = new object();
		private readonly XmlDocument myDoc = new XmlDocument();
		private readonly string myVersion;
		private readonly string myDataFile;
		/// <summary>The root element of the data file as loaded (for seeding other parts).</summary>
		private readonly XmlElement mySeedRoot;
		/// <summary>Unix seconds at start; "ago" attributes in the data file count back from it.</summary>
		private readonly long myStartTime = Now();
		private readonly Dictionary<string, List<XmlElement>> myObjects = new Dictionary<string, List<XmlElement>>();
		private readonly List<Sample> mySamples = new List<Sample>();
		private readonly List<XmlElement> myPlugins = new List<XmlElement>();
		private readonly XmlElement myLicense;
		private readonly List<Session> mySessions = new List<Session>();
		private TcpListener myListener;
		private int myNextSession;

		/// <summary>Loads the seed data (objects, plug-ins, licence, counter samples, version) from the data file.</summary>
		public StandIn(string dataFile)
		{
			myDataFile = dataFile;
			XmlDocument seed = new XmlDocument();
			seed.Load(dataFile);
			XmlElement root = seed.DocumentElement;
			mySeedRoot = root;
			myVersion = root.GetAttribute("version");
			if (myVersion.Length == 0)
			{
				myVersion = "1.21.0";
			}
			foreach (string kind in myKinds.Keys)
			{
				myObjects[kind] = ReadSection(kind, root[myKinds[kind].Section]);
			}
			if (root["statistics"] != null)
			{
				foreach (XmlElement e in root["statistics"].GetElementsByTagName("sample"))
				{
					Sample x = new Sample();
					x.Time = e.HasAttribute("ago") ? myStartTime - long.Parse(e.GetAttribute("ago")) : long.Parse(e.GetAttribute("time"));
					x.Ns = e.GetAttribute("ns");
					x.Person = e.HasAttribute("person") ? e.GetAttribute("person") : null;
					x.Key = e.GetAttribute("key");
					x.Value = ulong.Parse(e.GetAttribute("value"));
					mySamples.Add(x);
				}
			}
			if (root["plugins"] != null)
			{
				foreach (XmlElement p in root["plugins"].GetElementsByTagName("plugin"))
				{
					myPlugins.Add((XmlElement)myDoc.ImportNode(p, true));
				}
			}
			myLicense = myDoc.CreateElement("license");
			XmlElement lic = root["license"];
			foreach (string a in new string[] { "owner", "expiration", "date", "version" })
			{
				myLicense.SetAttribute(a, lic == null ? "" : lic.GetAttribute(a));
			}
			if (lic != null)
			{
				foreach (XmlElement p in lic.GetElementsByTagName("plugin"))
				{
					myLicense.AppendChild(myDoc.ImportNode(p, true));
				}
			}
			// Never valid: there is no setting that changes this.
			myLicense.SetAttribute("valid", "0");
			LoadMsnp(root);
		}

		/// <summary>Seeds the msnp part from the data file root (StandIn.Msnp.cs may implement it).</summary>
		partial void LoadMsnp(XmlElement root);

		/// <summary>Adds the msnp part to an export / saved data file root (StandIn.Msnp.cs may implement it).</summary>
		partial void ExportMsnp(XmlElement root);

		/// <summary>Listens on 127.0.0.1:port (0 = a free port) and returns the bound port.</summary>
		public int Start(int port)
		{
			myListener = new TcpListener(IPAddress.Loopback, port);
			myListener.Start();
			Thread t = new Thread(AcceptLoop);
			t.Name = "StandIn accept";
			t.IsBackground = true;
			t.Start();
			return ((IPEndPoint)myListener.LocalEndpoint).Port;
		}

		/// <summary>Stops listening and drops every connection (as a killed server would).</summary>
		public void Stop()
		{
			if (myListener != null)
			{
				myListener.Stop();
			}
			List<Session> all;
			lock (mySessions)
			{
				all = new List<Session>(mySessions);
			}
			foreach (Session s in all)
			{
				Drop(s);
			}
		}

		private void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient c = myListener.AcceptTcpClient();
					Session s = new Session();
					s.Client = c;
					s.Stream = c.GetStream();
					lock (mySessions)
					{
						s.Id = ++myNextSession;
						mySessions.Add(s);
					}
					Thread t = new Thread(delegate() { Serve(s); });
					t.Name = "StandIn session " + s.Id;
					t.IsBackground = true;
					t.Start();
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}

		private void Serve(Session s)
		{
			try
			{
				FrameReader reader = new FrameReader(s.Stream);
				Frame f;
				while ((f = reader.Read()) != null)
				{
					List<string> words = FrameCodec.SplitArgs(f.StartLine);
					string id = words.Count > 0 ? words[0] : "0";
					List<Event> events = new List<Event>();
					int code = 0;
					string message = "ok";
					string body = "";
					try
					{
						if (words.Count < 3)
						{
							throw new Fail(28, "Bad request line");
						}
						lock (myStore)
						{
							body = Handle(s, words[1], words[2], words.GetRange(3, words.Count - 3), f.Body, events);
						}
					}
					catch (Fail e)
					{
						code = e.Code;
						message = e.Message;
						body = "";
					}
					catch (Exception e)
					{
						code = 1000;
						message = "Internal error: " + e.Message;
						body = "";
					}
					NameValueCollection h = new NameValueCollection();
					h["code"] = code.ToString();
					h["message"] = message;
					h["from"] = s.Id.ToString();
					Send(s, FrameCodec.Encode("reply " + id, h, body));
					foreach (Event e in events)
					{
						Broadcast(e, s.Id);
					}
				}
			}
			catch (Exception)
			{
			}
			Drop(s);
		}

		private void Send(Session s, byte[] data)
		{
			try
			{
				lock (s.WriteLock)
				{
					s.Stream.Write(data, 0, data.Length);
					s.Stream.Flush();
				}
			}
			catch (Exception)
			{
				Drop(s);
			}
		}

		private void Drop(Session s)
		{
			lock (mySessions)
			{
				mySessions.Remove(s);
			}
			try
			{
				s.Client.Close();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>Sends an event to every logged-in session.</summary>
		private void Broadcast(Event e, int origin)
		{
			List<Session> all;
			lock (mySessions)
			{
				all = mySessions.FindAll(delegate(Session x) { return x.User != null; });
			}
			foreach (Session s in all)
			{
				NameValueCollection h = new NameValueCollection();
				h["type"] = e.Type;
				h["code"] = e.Code;
				h["plugin"] = e.Plugin;
				h["from"] = s.Id.ToString();
				h["event-from"] = origin.ToString();
				Send(s, FrameCodec.Encode("event", h, e.Body));
			}
		}

		// ---- requests (called under the store lock) ----

		private string Handle(Session s, string target, string verb, List<string> args, string body, List<Event> events)
		{
			if (target == "milaro" && verb == "login")
			{
				return Login(s, Arg(args, 0), Arg(args, 1));
			}
			if (s.User == null)
			{
				throw new Fail(19, "Authentication required");
			}
			if (target != "milaro")
			{
				RequirePlugin(s, target, false);
			}
			if (verb == "statistics" && (target == "milaro" || target == "msnp"))
			{
				return Statistics(target, null, Arg(args, 0)).OuterXml;
			}
			if (target == "msnp")
			{
				return HandleMsnp(s, verb, args, body, events);
			}
			switch (verb)
			{
				case "list":
					XmlElement all = myDoc.CreateElement("list");
					foreach (XmlElement o in Objects(target, Arg(args, 0)))
					{
						all.AppendChild(Public(o));
					}
					return all.OuterXml;
				case "get":
					return Public(Find(Objects(target, Arg(args, 0)), Arg(args, 1), true)).OuterXml;
				case "create":
					RequireWrite(s, target, Arg(args, 0));
					return Create(Arg(args, 0), Arg(args, 1), ParseBody(body));
				case "commit":
					RequireWrite(s, target, Arg(args, 0));
					return Commit(Arg(args, 0), Arg(args, 1), ParseBody(body));
				case "delete":
					RequireWrite(s, target, Arg(args, 0));
					List<XmlElement> list = Objects(target, Arg(args, 0));
					list.Remove(Find(list, Arg(args, 1), true));
					return "";
			}
			if (target != "milaro")
			{
				throw new Fail(1, "Unknown command: " + target + " " + verb);
			}
			switch (verb)
			{
				case "info":
					XmlElement info = myDoc.CreateElement("server");
					info.SetAttribute("host", Dns.GetHostName());
					info.SetAttribute("version", myVersion);
					info.SetAttribute("user", s.User);
					lock (mySessions)
					{
						info.SetAttribute("users", mySessions.FindAll(delegate(Session x) { return x.User != null; }).Count.ToString());
					}
					return info.OuterXml;
				case "license":
					return myLicense.OuterXml;
				case "license-import":
					throw new Fail(60, "License refused: this stand-in server accepts no licence");
				case "plugins":
					XmlElement plugins = myDoc.CreateElement("plugins");
					foreach (XmlElement p in myPlugins)
					{
						plugins.AppendChild(p.CloneNode(true));
					}
					return plugins.OuterXml;
				case "plugin-load":
				case "plugin-unload":
				case "plugin-reload":
					return PluginCommand(s, verb, Arg(args, 0), events);
				case "rule-move":
					RequireWrite(s, target, "rule");
					MoveRule(Arg(args, 0), Arg(args, 1));
					return "";
				case "thread-cancel":
					RequireWrite(s, target, null);
					List<XmlElement> threads = myObjects["thread"];
					XmlElement t = Find(threads, Arg(args, 0), true);
					threads.Remove(t);
					events.Add(ThreadEvent("ThreadDestroyed", t, false));
					return "";
				case "config-export":
					RequireWrite(s, target, null);
					return Export().OuterXml;
				case "config-import":
					RequireWrite(s, target, null);
					Import(ParseBody(body), events);
					return "";
				case "config-save":
					RequireWrite(s, target, null);
					XmlDocument d = new XmlDocument();
					d.AppendChild(d.ImportNode(Export(), true));
					d.Save(myDataFile);
					return "";
				default:
					throw new Fail(1, "Unknown command: " + target + " " + verb);
			}
		}

		private string Login(Session s, string user, string password)
		{
			if (string.IsNullOrEmpty(user))
			{
				throw new Fail(19, "Authentication required: no user name");
			}
			XmlElement u = Find(myObjects["user"], user, false);
			if (u == null || Text(u, "password") != (password ?? ""))
			{
				throw new Fail(26, "Authentication failed");
			}
			int level;
			s.Level = int.TryParse(Text(u, "level"), out level) ? level : 0;
			s.User = user;
			XmlElement e = myDoc.CreateElement("session");
			e.SetAttribute("id", s.Id.ToString());
			e.SetAttribute("user", user);
			e.SetAttribute("level", s.Level.ToString());
			return e.OuterXml;
		}

		private string PluginCommand(Session s, string verb, string name, List<Event> events)
		{
			XmlElement p = myPlugins.Find(delegate(XmlElement x) { return x.GetAttribute("name") == name; });
			if (p == null)
			{
				throw new Fail(27, "Plug-in not found: " + name);
			}
			RequireWrite(s, "milaro", null);
			bool loaded = verb != "plugin-unload";
			p.SetAttribute("loaded", loaded ? "1" : "0");
			XmlElement ev = myDoc.CreateElement("event");
			XmlElement pe = myDoc.CreateElement("plugin");
			pe.InnerText = name;
			ev.AppendChild(pe);
			Event e = new Event();
			e.Type = "event-message";
			e.Code = loaded ? "PluginLoaded" : "PluginUnloaded";
			e.Plugin = name;
			e.Body = ev.OuterXml;
			events.Add(e);
			return "";
		}

		private string Create(string kind, string name, XmlElement src)
		{
			if (src.Name != kind)
			{
				throw new Fail(28, "Expected a <" + kind + "> element");
			}
			List<XmlElement> list = myObjects[kind];
			if (myKinds[kind].ServerNames)
			{
				name = NextName(kind, list);
			}
			else if (string.IsNullOrEmpty(name))
			{
				name = src.GetAttribute("name");
			}
			CheckNewName(list, name);
			XmlElement o = Normalize(kind, src, name);
			list.Add(o);
			return Public(o).OuterXml;
		}

		/// <summary>Applies &lt;ops&gt; to a copy; the object is replaced only if all apply. A rename rewrites references.</summary>
		private string Commit(string kind, string name, XmlElement ops)
		{
			List<XmlElement> list = myObjects[kind];
			XmlElement old = Find(list, name, true);
			KindSpec spec = myKinds[kind];
			XmlElement o = ApplyOps(old, ops, spec.Fields, spec.Lists);
			string newName = o.GetAttribute("name");
			if (newName != name)
			{
				CheckNewName(list, newName);
			}
			o = Normalize(kind, o, newName);
			list[list.IndexOf(old)] = o;
			if (newName != name)
			{
				Renamed(kind, name, newName);
			}
			return Public(o).OuterXml;
		}

		/// <summary>
		/// The generic ops applier on a copy of obj: &lt;set field&gt; (name = rename, only the
		/// attribute changes), &lt;add field [type]&gt; and &lt;del field&gt; (matched on the text) on the list fields;
		/// an added member of type data is wrapped as &lt;member type="data"&gt;&lt;KIND&gt;spec&lt;/KIND&gt;&lt;/member&gt;.
		/// </summary>
		private XmlElement ApplyOps(XmlElement obj, XmlElement ops, string[] fields, string[] lists)
		{
			if (ops.Name != "ops")
			{
				throw new Fail(28, "Expected an <ops> element");
			}
			XmlElement o = (XmlElement)obj.CloneNode(true);
			foreach (XmlNode n in ops.ChildNodes)
			{
				XmlElement op = n as XmlElement;
				if (op == null)
				{
					continue;
				}
				string field = op.GetAttribute("field");
				string value = op.InnerText;
				if (op.Name == "set" && field == "name")
				{
					o.SetAttribute("name", value);
				}
				else if (op.Name == "set" && Array.IndexOf(fields, field) >= 0)
				{
					SetText(o, field, value);
				}
				else if (op.Name == "add" && Array.IndexOf(lists, field) >= 0)
				{
					if (HasChild(o, field, value))
					{
						continue;
					}
					XmlElement c = myDoc.CreateElement(field);
					if (op.HasAttribute("type"))
					{
						c.SetAttribute("type", op.GetAttribute("type"));
					}
					if (field == "member" && op.GetAttribute("type") == "data")
					{
						XmlElement lit = myDoc.CreateElement(o.Name);
						if (o.Name == "time")
						{
							lit.SetAttribute("type", Regex.IsMatch(value, "^\\d+-\\d+$") ? "absolute" : "relative");
						}
						lit.InnerText = value;
						c.AppendChild(lit);
					}
					else
					{
						c.InnerText = value;
					}
					o.AppendChild(c);
				}
				else if (op.Name == "del" && Array.IndexOf(lists, field) >= 0)
				{
					foreach (XmlNode c in o.SelectNodes(field))
					{
						if (c.InnerText == value)
						{
							o.RemoveChild(c);
							break;
						}
					}
				}
				else
				{
					throw new Fail(28, "Bad change: " + op.Name + " " + field);
				}
			}
			return o;
		}

		/// <summary>After a rename: sessions of a user, rule fields and filter refs naming a filter follow.</summary>
		private void Renamed(string kind, string oldName, string newName)
		{
			if (kind == "user")
			{
				lock (mySessions)
				{
					foreach (Session x in mySessions)
					{
						if (x.User == oldName)
						{
							x.User = newName;
						}
					}
				}
			}
			if (kind != "filter")
			{
				return;
			}
			foreach (XmlElement r in myObjects["rule"])
			{
				foreach (string f in new string[] { "srcaddr", "srcport", "dstaddr", "dstport" })
				{
					if (Text(r, f) == oldName)
					{
						SetText(r, f, newName);
					}
				}
			}
			foreach (XmlElement f in myObjects["filter"])
			{
				foreach (XmlNode c in f.SelectNodes("ref"))
				{
					if (c.InnerText == oldName)
					{
						c.InnerText = newName;
					}
				}
			}
		}

		/// <summary>rule-move NAME INDEX: puts the rule at that place in the order (clamped).</summary>
		private void MoveRule(string name, string index)
		{
			List<XmlElement> rules = myObjects["rule"];
			XmlElement r = Find(rules, name, true);
			int i;
			if (!int.TryParse(index, out i))
			{
				throw new Fail(28, "Bad index: " + index);
			}
			rules.Remove(r);
			rules.Insert(Math.Max(0, Math.Min(i, rules.Count)), r);
		}

		/// <summary>
		/// The counters of namespace ns (and of that person, when not null) summed over "start:end" in
		/// Unix seconds, an open side unbounded: &lt;statistics&gt;&lt;stat name value/&gt;*&lt;/statistics&gt;.
		/// </summary>
		private XmlElement Statistics(string ns, string person, string range)
		{
			string[] sides = (range ?? "").Split(':');
			long start = long.MinValue;
			long end = long.MaxValue;
			if (sides.Length != 2 || (sides[0].Length > 0 && !long.TryParse(sides[0], out start)) || (sides[1].Length > 0 && !long.TryParse(sides[1], out end)))
			{
				throw new Fail(28, "Bad range: " + range);
			}
			SortedDictionary<string, ulong> sums = new SortedDictionary<string, ulong>();
			foreach (Sample x in mySamples)
			{
				if (x.Ns == ns && (person == null || x.Person == person) && x.Time >= start && x.Time <= end)
				{
					ulong v;
					sums.TryGetValue(x.Key, out v);
					sums[x.Key] = v + x.Value;
				}
			}
			XmlElement e = myDoc.CreateElement("statistics");
			foreach (KeyValuePair<string, ulong> kv in sums)
			{
				XmlElement stat = myDoc.CreateElement("stat");
				stat.SetAttribute("name", kv.Key);
				stat.SetAttribute("value", kv.Value.ToString());
				e.AppendChild(stat);
			}
			return e;
		}

		/// <summary>A thread event: created/changed carry the thread, destroyed only its name.</summary>
		private Event ThreadEvent(string code, XmlElement thread, bool full)
		{
			XmlElement ev = myDoc.CreateElement("event");
			XmlElement t = full ? Public(thread) : myDoc.CreateElement("thread");
			t.SetAttribute("name", thread.GetAttribute("name"));
			ev.AppendChild(t);
			Event e = new Event();
			e.Type = "thread";
			e.Code = code;
			e.Plugin = "milaro";
			e.Body = ev.OuterXml;
			return e;
		}

		/// <summary>The running data in data-file shape (passwords included; sample times as "ago" from now).</summary>
		private XmlElement Export()
		{
			XmlElement root = myDoc.CreateElement("standin");
			root.SetAttribute("version", myVersion);
			foreach (KeyValuePair<string, KindSpec> k in myKinds)
			{
				XmlElement section = myDoc.CreateElement(k.Value.Section);
				foreach (XmlElement o in myObjects[k.Key])
				{
					section.AppendChild(o.CloneNode(true));
				}
				root.AppendChild(section);
			}
			XmlElement plugins = myDoc.CreateElement("plugins");
			foreach (XmlElement p in myPlugins)
			{
				plugins.AppendChild(p.CloneNode(true));
			}
			root.AppendChild(plugins);
			XmlElement lic = (XmlElement)myLicense.CloneNode(true);
			lic.RemoveAttribute("valid");
			root.AppendChild(lic);
			XmlElement stats = myDoc.CreateElement("statistics");
			long now = Now();
			foreach (Sample x in mySamples)
			{
				XmlElement e = myDoc.CreateElement("sample");
				e.SetAttribute("ago", (now - x.Time).ToString());
				e.SetAttribute("ns", x.Ns);
				if (x.Person != null)
				{
					e.SetAttribute("person", x.Person);
				}
				e.SetAttribute("key", x.Key);
				e.SetAttribute("value", x.Value.ToString());
				stats.AppendChild(e);
			}
			root.AppendChild(stats);
			ExportMsnp(root);
			return root;
		}

		/// <summary>
		/// Replaces the kinds whose section is in a data-file shaped body (or a bare &lt;users&gt;); all
		/// sections are checked before any is replaced. Threads that appear, change or go send thread events.
		/// </summary>
		private void Import(XmlElement root, List<Event> events)
		{
			Dictionary<string, List<XmlElement>> fresh = new Dictionary<string, List<XmlElement>>();
			foreach (KeyValuePair<string, KindSpec> k in myKinds)
			{
				XmlElement section = root.Name == k.Value.Section ? root : root[k.Value.Section];
				if (section != null)
				{
					fresh[k.Key] = ReadSection(k.Key, section);
				}
			}
			if (fresh.Count == 0)
			{
				throw new Fail(28, "Expected <users>, <rules>, <filters>, <threads> or <proxyusers>");
			}
			if (fresh.ContainsKey("thread"))
			{
				List<XmlElement> threads = fresh["thread"];
				foreach (XmlElement t in myObjects["thread"])
				{
					if (Find(threads, t.GetAttribute("name"), false) == null)
					{
						events.Add(ThreadEvent("ThreadDestroyed", t, false));
					}
				}
				foreach (XmlElement t in threads)
				{
					XmlElement old = Find(myObjects["thread"], t.GetAttribute("name"), false);
					if (old == null || old.OuterXml != t.OuterXml)
					{
						events.Add(ThreadEvent(old == null ? "ThreadCreated" : "ThreadChanged", t, true));
					}
				}
			}
			foreach (KeyValuePair<string, List<XmlElement>> k in fresh)
			{
				myObjects[k.Key] = k.Value;
			}
		}

		// ---- helpers ----

		/// <summary>Reads the stored objects of one kind from a data-file section (names checked).</summary>
		private List<XmlElement> ReadSection(string kind, XmlElement section)
		{
			List<XmlElement> result = new List<XmlElement>();
			if (section == null)
			{
				return result;
			}
			foreach (XmlNode n in section.ChildNodes)
			{
				XmlElement o = n as XmlElement;
				if (o == null || o.Name != kind)
				{
					continue;
				}
				string name = o.GetAttribute("name");
				CheckNewName(result, name);
				result.Add(Normalize(kind, o, name));
			}
			return result;
		}

		/// <summary>
		/// A stored object in canonical shape: its scalar fields, then its list fields (password kept).
		/// A user's level must be 0..65535; a "creation" with an "ago" attribute becomes Unix seconds.
		/// </summary>
		private XmlElement Normalize(string kind, XmlElement src, string name)
		{
			KindSpec spec = myKinds[kind];
			XmlElement o = myDoc.CreateElement(kind);
			o.SetAttribute("name", name);
			if (src.GetAttribute("internal") == "1")
			{
				o.SetAttribute("internal", "1");
			}
			foreach (string f in spec.Fields)
			{
				string v = Text(src, f);
				if (f == "level")
				{
					int level = 0;
					if (v.Length > 0 && (!int.TryParse(v, out level) || level < 0 || level > 65535))
					{
						throw new Fail(28, "Invalid level: " + v);
					}
					v = level.ToString();
				}
				if (f == "creation" && src[f] != null && src[f].HasAttribute("ago"))
				{
					v = (myStartTime - long.Parse(src[f].GetAttribute("ago"))).ToString();
				}
				AddText(o, f, v);
			}
			foreach (XmlNode c in src.ChildNodes)
			{
				if (c is XmlElement && Array.IndexOf(spec.Lists, c.Name) >= 0 && !(c.Name == "plugin" && HasChild(o, "plugin", c.InnerText)))
				{
					o.AppendChild(myDoc.ImportNode(c, true));
				}
			}
			return o;
		}

		/// <summary>The object as sent to clients: without the password; a filter ref carries its target's type.</summary>
		private XmlElement Public(XmlElement o)
		{
			XmlElement c = (XmlElement)o.CloneNode(true);
			XmlElement p = c["password"];
			if (p != null)
			{
				c.RemoveChild(p);
			}
			if (c.Name == "filter")
			{
				foreach (XmlElement r in c.SelectNodes("ref"))
				{
					XmlElement target = Find(myObjects["filter"], r.InnerText, false);
					if (target != null)
					{
						r.SetAttribute("type", Text(target, "type"));
					}
				}
			}
			return c;
		}

		/// <summary>The stored objects of a kind that belongs to that target (else code 28).</summary>
		private List<XmlElement> Objects(string target, string kind)
		{
			if (kind == null || !myKinds.ContainsKey(kind) || myKinds[kind].Target != target)
			{
				throw new Fail(28, "Unknown kind: " + kind);
			}
			return myObjects[kind];
		}

		private static XmlElement Find(List<XmlElement> list, string name, bool required)
		{
			XmlElement o = list.Find(delegate(XmlElement x) { return x.GetAttribute("name") == name; });
			if (o == null && required)
			{
				throw new Fail(27, "Object not found: " + name);
			}
			return o;
		}

		private static void CheckNewName(List<XmlElement> list, string name)
		{
			if (name == null || !myNamePattern.IsMatch(name))
			{
				throw new Fail(28, "Invalid name: " + name);
			}
			if (Find(list, name, false) != null)
			{
				throw new Fail(46, "Name in use: " + name);
			}
		}

		/// <summary>A server-assigned name: KIND_N, N one above the highest in use.</summary>
		private static string NextName(string kind, List<XmlElement> list)
		{
			int max = 0;
			foreach (XmlElement o in list)
			{
				int n;
				string name = o.GetAttribute("name");
				if (name.StartsWith(kind + "_") && int.TryParse(name.Substring(kind.Length + 1), out n) && n > max)
				{
					max = n;
				}
			}
			return kind + "_" + (max + 1);
		}

		/// <summary>Writes need level 1 or more (24); read-only kinds refuse them (28). Kind null: no kind check.</summary>
		private void RequireWrite(Session s, string target, string kind)
		{
			if (kind != null && Objects(target, kind) != null && myKinds[kind].ReadOnly)
			{
				throw new Fail(28, "Read-only kind: " + kind);
			}
			if (s.Level < 1)
			{
				throw new Fail(24, "Insufficient permissions");
			}
			if (target != "milaro")
			{
				RequirePlugin(s, target, true);
			}
		}

		/// <summary>A plug-in command needs the plug-in loaded (1); a write also needs it in the user's plug-ins (24),
		/// reads do not, as MainWindow loads a module for a user without its plug-in and only greys its button.</summary>
		private void RequirePlugin(Session s, string plugin, bool write)
		{
			XmlElement p = myPlugins.Find(delegate(XmlElement x) { return x.GetAttribute("name") == plugin; });
			if (p == null || p.GetAttribute("loaded") != "1")
			{
				throw new Fail(1, "Plug-in not loaded: " + plugin);
			}
			XmlElement u = Find(myObjects["user"], s.User, false);
			if (write && (u == null || !HasChild(u, "plugin", plugin)))
			{
				throw new Fail(24, "Insufficient permissions: plug-in " + plugin);
			}
		}

		private static long Now()
		{
			return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}

		private static string Arg(List<string> args, int i)
		{
			return i < args.Count ? args[i] : null;
		}

		private static XmlElement ParseBody(string body)
		{
			try
			{
				XmlDocument d = new XmlDocument();
				d.LoadXml(body);
				return d.DocumentElement;
			}
			catch (XmlException)
			{
				throw new Fail(28, "Bad or missing XML body");
			}
		}

		private static string Text(XmlElement e, string name)
		{
			XmlElement c = e[name];
			return c == null ? "" : c.InnerText;
		}

		private static void SetText(XmlElement e, string name, string value)
		{
			XmlElement c = e[name];
			if (c == null)
			{
				AddText(e, name, value);
			}
			else
			{
				c.InnerText = value;
			}
		}

		private static void AddText(XmlElement e, string name, string value)
		{
			XmlElement c = e.OwnerDocument.CreateElement(name);
			c.InnerText = value ?? "";
			e.AppendChild(c);
		}

		private static bool HasChild(XmlElement e, string name, string value)
		{
			foreach (XmlNode c in e.SelectNodes(name))
			{
				if (c.InnerText == value)
				{
					return true;
				}
			}
			return false;
		}
	}
}
