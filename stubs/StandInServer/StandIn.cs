// Stand-in for the outside MilaRo server, written for this project: a plain in-memory server that
// speaks the protocol of stubs/MilaRo (AsyncMessenger frames) on 127.0.0.1 only. It is seeded from a
// data file, keeps what clients change in memory and answers from that. The licence is always
// invalid and license-import is always refused (code 60).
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
	public class StandIn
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

		private class Event
		{
			public string Type;
			public string Code;
			public string Plugin;
			public string Body;
		}

		private static readonly Regex myNamePattern = new Regex("^[A-Za-z0-9_]+$");

		private readonly object myStore = new object();
		private readonly XmlDocument myDoc = new XmlDocument();
		private readonly string myVersion;
		private readonly List<XmlElement> myUsers = new List<XmlElement>();
		private readonly List<XmlElement> myPlugins = new List<XmlElement>();
		private readonly XmlElement myLicense;
		private readonly List<Session> mySessions = new List<Session>();
		private TcpListener myListener;
		private int myNextSession;

		/// <summary>Loads the seed data (users, plug-ins, licence, version) from the data file.</summary>
		public StandIn(string dataFile)
		{
			XmlDocument seed = new XmlDocument();
			seed.Load(dataFile);
			XmlElement root = seed.DocumentElement;
			myVersion = root.GetAttribute("version");
			if (myVersion.Length == 0)
			{
				myVersion = "1.21.0";
			}
			myUsers.AddRange(ReadUsers(root["users"]));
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
		}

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
					XmlElement list = myDoc.CreateElement("plugins");
					foreach (XmlElement p in myPlugins)
					{
						list.AppendChild(p.CloneNode(true));
					}
					return list.OuterXml;
				case "plugin-load":
				case "plugin-unload":
				case "plugin-reload":
					return PluginCommand(s, verb, Arg(args, 0), events);
				case "list":
					CheckKind(Arg(args, 0));
					XmlElement all = myDoc.CreateElement("list");
					foreach (XmlElement u in myUsers)
					{
						all.AppendChild(Public(u));
					}
					return all.OuterXml;
				case "get":
					CheckKind(Arg(args, 0));
					return Public(FindUser(Arg(args, 1), true)).OuterXml;
				case "create":
					CheckKind(Arg(args, 0));
					RequireWrite(s);
					return Create(Arg(args, 1), ParseBody(body));
				case "commit":
					CheckKind(Arg(args, 0));
					RequireWrite(s);
					return Commit(Arg(args, 1), ParseBody(body));
				case "delete":
					CheckKind(Arg(args, 0));
					RequireWrite(s);
					myUsers.Remove(FindUser(Arg(args, 1), true));
					return "";
				case "config-export":
					RequireWrite(s);
					return Export();
				case "config-import":
					RequireWrite(s);
					Import(ParseBody(body));
					return "";
				case "config-save":
					RequireWrite(s);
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
			XmlElement u = FindUser(user, false);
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
			RequireWrite(s);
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

		private string Create(string name, XmlElement src)
		{
			if (src.Name != "user")
			{
				throw new Fail(28, "Expected a <user> element");
			}
			if (string.IsNullOrEmpty(name))
			{
				name = src.GetAttribute("name");
			}
			CheckNewName(name);
			XmlElement u = NormalizeUser(src, name);
			myUsers.Add(u);
			return Public(u).OuterXml;
		}

		/// <summary>Applies &lt;ops&gt; in order to a copy; the user is replaced only if all apply.</summary>
		private string Commit(string name, XmlElement ops)
		{
			XmlElement old = FindUser(name, true);
			if (ops.Name != "ops")
			{
				throw new Fail(28, "Expected an <ops> element");
			}
			XmlElement u = (XmlElement)old.CloneNode(true);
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
					if (value != u.GetAttribute("name"))
					{
						CheckNewName(value);
						u.SetAttribute("name", value);
					}
				}
				else if (op.Name == "set" && (field == "realname" || field == "level" || field == "description" || field == "password"))
				{
					SetText(u, field, value);
				}
				else if (op.Name == "add" && field == "plugin")
				{
					if (!HasChild(u, field, value))
					{
						AddText(u, field, value);
					}
				}
				else if (op.Name == "del" && field == "plugin")
				{
					foreach (XmlNode c in u.SelectNodes(field))
					{
						if (c.InnerText == value)
						{
							u.RemoveChild(c);
							break;
						}
					}
				}
				else
				{
					throw new Fail(28, "Bad change: " + op.Name + " " + field);
				}
			}
			u = NormalizeUser(u, u.GetAttribute("name"));
			myUsers[myUsers.IndexOf(old)] = u;
			if (u.GetAttribute("name") != name)
			{
				lock (mySessions)
				{
					foreach (Session x in mySessions)
					{
						if (x.User == name)
						{
							x.User = u.GetAttribute("name");
						}
					}
				}
			}
			return Public(u).OuterXml;
		}

		private string Export()
		{
			XmlElement root = myDoc.CreateElement("standin");
			root.SetAttribute("version", myVersion);
			XmlElement users = myDoc.CreateElement("users");
			foreach (XmlElement u in myUsers)
			{
				users.AppendChild(u.CloneNode(true));
			}
			root.AppendChild(users);
			XmlElement plugins = myDoc.CreateElement("plugins");
			foreach (XmlElement p in myPlugins)
			{
				plugins.AppendChild(p.CloneNode(true));
			}
			root.AppendChild(plugins);
			return root.OuterXml;
		}

		/// <summary>Replaces the users with those of a data-file shaped body (or a bare &lt;users&gt;).</summary>
		private void Import(XmlElement root)
		{
			XmlElement users = root.Name == "users" ? root : root["users"];
			if (users == null)
			{
				throw new Fail(28, "Expected <users>");
			}
			List<XmlElement> fresh = ReadUsers(users);
			myUsers.Clear();
			myUsers.AddRange(fresh);
		}

		// ---- helpers ----

		private List<XmlElement> ReadUsers(XmlElement users)
		{
			List<XmlElement> result = new List<XmlElement>();
			if (users == null)
			{
				return result;
			}
			foreach (XmlNode n in users.ChildNodes)
			{
				XmlElement u = n as XmlElement;
				if (u == null || u.Name != "user")
				{
					continue;
				}
				string name = u.GetAttribute("name");
				if (!myNamePattern.IsMatch(name))
				{
					throw new Fail(28, "Invalid name: " + name);
				}
				if (result.Exists(delegate(XmlElement x) { return x.GetAttribute("name") == name; }))
				{
					throw new Fail(46, "Name in use: " + name);
				}
				result.Add(NormalizeUser(u, name));
			}
			return result;
		}

		/// <summary>A stored user in canonical shape (password kept), level checked.</summary>
		private XmlElement NormalizeUser(XmlElement src, string name)
		{
			int level = 0;
			string levelText = Text(src, "level");
			if (levelText.Length > 0 && (!int.TryParse(levelText, out level) || level < 0 || level > 65535))
			{
				throw new Fail(28, "Invalid level: " + levelText);
			}
			XmlElement u = myDoc.CreateElement("user");
			u.SetAttribute("name", name);
			if (src.GetAttribute("internal") == "1")
			{
				u.SetAttribute("internal", "1");
			}
			AddText(u, "password", Text(src, "password"));
			AddText(u, "realname", Text(src, "realname"));
			AddText(u, "level", level.ToString());
			AddText(u, "description", Text(src, "description"));
			foreach (XmlNode p in src.SelectNodes("plugin"))
			{
				if (!HasChild(u, "plugin", p.InnerText))
				{
					AddText(u, "plugin", p.InnerText);
				}
			}
			return u;
		}

		/// <summary>The user as sent to clients: without the password.</summary>
		private static XmlElement Public(XmlElement u)
		{
			XmlElement c = (XmlElement)u.CloneNode(true);
			XmlElement p = c["password"];
			if (p != null)
			{
				c.RemoveChild(p);
			}
			return c;
		}

		private XmlElement FindUser(string name, bool required)
		{
			XmlElement u = myUsers.Find(delegate(XmlElement x) { return x.GetAttribute("name") == name; });
			if (u == null && required)
			{
				throw new Fail(27, "Object not found: " + name);
			}
			return u;
		}

		private void CheckNewName(string name)
		{
			if (name == null || !myNamePattern.IsMatch(name))
			{
				throw new Fail(28, "Invalid name: " + name);
			}
			if (FindUser(name, false) != null)
			{
				throw new Fail(46, "Name in use: " + name);
			}
		}

		private static void CheckKind(string kind)
		{
			if (kind != "user")
			{
				throw new Fail(28, "Unknown kind: " + kind);
			}
		}

		private static void RequireWrite(Session s)
		{
			if (s.Level < 1)
			{
				throw new Fail(24, "Insufficient permissions");
			}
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
