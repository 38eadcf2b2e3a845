// Stand-in for the outside MilaRo server (the msnp plug-in's objects, variables and logs), written
// for this project. Seeded from the <msnp root="NODE"> element of the data file.
//
// One name space holds every msnp object: person (users, profiles, contacts), group, node (the sector
// tree; root named by "info"), time, expr, imbitmap, and relation (owner, contact, action, direction,
// restricting objects; the server names it). Verbs (target msnp): info; list [object|relation|KIND];
// get KIND NAME; serialize NAME [with-statistics F START:END F]; create KIND NAME <- element;
// commit KIND NAME <- <ops>; delete KIND NAME (KIND "object" = any kind but relation); variables;
// set-variable NAME VALUE; logs-search <- <search start end user contact content blocked text/>.
// Each create/commit/delete sends an object event (plug-in msnp) to every session; a rename rewrites
// the references (members, supers, relation owner and contact, the root) and sends ObjectRenamed.
using System;
using System.Collections.Generic;
using System.Xml;

namespace StandInServer
{
	public partial class StandIn
	{
		private static readonly Dictionary<string, string[][]> myMsnpKinds = new Dictionary<string, string[][]>
		{
			{ "person", new string[][] { new string[] { "description", "type", "handle", "friendly", "username", "network-source", "auto-reply", "fixed-state", "fixed-privacy", "fixed-friendly", "psm", "pmm", "disabled", "nologs", "forcelogs", "nowarnings", "licensed" }, new string[] { "super", "member" } } },
			{ "group", new string[][] { new string[] { "description" }, new string[] { "member" } } },
			{ "node", new string[][] { new string[] { "description" }, new string[] { "member" } } },
			{ "time", new string[][] { new string[] { "description" }, new string[] { "member" } } },
			{ "expr", new string[][] { new string[] { "description" }, new string[] { "member" } } },
			{ "imbitmap", new string[][] { new string[] { "description" }, new string[] { "member" } } },
			{ "relation", new string[][] { new string[] { "description", "owner", "contact", "action", "direction", "disabled" }, new string[] { "member" } } },
		};

		private readonly List<XmlElement> myMsnpObjects = new List<XmlElement>();
		private readonly SortedDictionary<string, string> myMsnpVariables = new SortedDictionary<string, string>();
		private readonly List<XmlElement> myMsnpLogs = new List<XmlElement>();
		private string myMsnpRoot = "";

		partial void LoadMsnp(XmlElement root)
		{
			XmlElement msnp = root["msnp"];
			if (msnp == null)
			{
				return;
			}
			myMsnpRoot = msnp.GetAttribute("root");
			foreach (XmlNode n in msnp.ChildNodes)
			{
				XmlElement e = n as XmlElement;
				if (e == null)
				{
					continue;
				}
				if (myMsnpKinds.ContainsKey(e.Name))
				{
					myMsnpObjects.Add(MsnpStore(e, e.GetAttribute("name")));
				}
				else if (e.Name == "variables")
				{
					foreach (XmlElement v in e.GetElementsByTagName("var"))
					{
						myMsnpVariables[v.GetAttribute("name")] = v.InnerText;
					}
				}
				else if (e.Name == "logs")
				{
					foreach (XmlElement c in e.GetElementsByTagName("conversation"))
					{
						XmlElement conv = (XmlElement)myDoc.ImportNode(c, true);
						MsnpSeedTime(conv);
						foreach (XmlElement d in conv.GetElementsByTagName("detail"))
						{
							MsnpSeedTime(d);
						}
						myMsnpLogs.Add(conv);
					}
				}
				else if (e.Name == "statistics")
				{
					foreach (XmlElement x in e.GetElementsByTagName("sample"))
					{
						Sample sample = new Sample();
						sample.Time = x.HasAttribute("ago") ? myStartTime - long.Parse(x.GetAttribute("ago")) : long.Parse(x.GetAttribute("time"));
						sample.Ns = "msnp";
						sample.Person = x.HasAttribute("person") ? x.GetAttribute("person") : null;
						sample.Key = x.GetAttribute("key");
						sample.Value = ulong.Parse(x.GetAttribute("value"));
						mySamples.Add(sample);
					}
				}
			}
		}

		/// <summary>"ago" (seconds before start) becomes "time" (Unix seconds).</summary>
		private void MsnpSeedTime(XmlElement e)
		{
			if (e.HasAttribute("ago"))
			{
				e.SetAttribute("time", (myStartTime - long.Parse(e.GetAttribute("ago"))).ToString());
				e.RemoveAttribute("ago");
			}
		}

		partial void ExportMsnp(XmlElement root)
		{
			XmlElement msnp = myDoc.CreateElement("msnp");
			msnp.SetAttribute("root", myMsnpRoot);
			foreach (XmlElement o in myMsnpObjects)
			{
				msnp.AppendChild(o.CloneNode(true));
			}
			XmlElement vars = myDoc.CreateElement("variables");
			foreach (KeyValuePair<string, string> v in myMsnpVariables)
			{
				XmlElement var = myDoc.CreateElement("var");
				var.SetAttribute("name", v.Key);
				var.InnerText = v.Value;
				vars.AppendChild(var);
			}
			msnp.AppendChild(vars);
			XmlElement logs = myDoc.CreateElement("logs");
			foreach (XmlElement c in myMsnpLogs)
			{
				logs.AppendChild(c.CloneNode(true));
			}
			msnp.AppendChild(logs);
			root.AppendChild(msnp);
		}

		private string HandleMsnp(Session s, string verb, List<string> args, string body, List<Event> events)
		{
			switch (verb)
			{
				case "info":
				{
					XmlElement info = myDoc.CreateElement("msnp");
					info.SetAttribute("root", myMsnpRoot);
					return info.OuterXml;
				}
				case "list":
				{
					string kind = args.Count > 0 ? args[0] : null;
					XmlElement list = myDoc.CreateElement("objects");
					foreach (XmlElement o in myMsnpObjects)
					{
						if (kind == null || MsnpIsKind(o, kind))
						{
							list.AppendChild(o.CloneNode(true));
						}
					}
					return list.OuterXml;
				}
				case "get":
					return MsnpFind(Arg(args, 0), Arg(args, 1)).OuterXml;
				case "serialize":
					return MsnpSerialize(args);
				case "create":
					RequireWrite(s, "msnp", null);
					return MsnpCreate(Arg(args, 0), Arg(args, 1), ParseBody(body), events);
				case "commit":
					RequireWrite(s, "msnp", null);
					return MsnpCommit(Arg(args, 0), Arg(args, 1), ParseBody(body), events);
				case "delete":
				{
					RequireWrite(s, "msnp", null);
					XmlElement o = MsnpFind(Arg(args, 0), Arg(args, 1));
					myMsnpObjects.Remove(o);
					events.Add(MsnpEvent("ObjectCollected", o));
					return "";
				}
				case "variables":
				{
					XmlElement vars = myDoc.CreateElement("variables");
					foreach (KeyValuePair<string, string> v in myMsnpVariables)
					{
						XmlElement var = myDoc.CreateElement("var");
						var.SetAttribute("name", v.Key);
						var.InnerText = v.Value;
						vars.AppendChild(var);
					}
					return vars.OuterXml;
				}
				case "set-variable":
					RequireWrite(s, "msnp", null);
					if (Arg(args, 0).Length == 0)
					{
						throw new Fail(28, "Variable name missing");
					}
					myMsnpVariables[Arg(args, 0)] = Arg(args, 1);
					return "";
				case "logs-search":
					return MsnpSearch(ParseBody(body)).OuterXml;
			}
			throw new Fail(1, "Unknown command: msnp " + verb);
		}

		/// <summary>Kind "object" is any kind but relation.</summary>
		private static bool MsnpIsKind(XmlElement o, string kind)
		{
			return o.Name == kind || (kind == "object" && o.Name != "relation");
		}

		private XmlElement MsnpFind(string kind, string name)
		{
			XmlElement o = Find(myMsnpObjects, name, true);
			if (!MsnpIsKind(o, kind))
			{
				throw new Fail(27, "Object not found: " + kind + " " + name);
			}
			return o;
		}

		/// <summary>serialize NAME [with-statistics F START:END F]: the object, with its counters of the range.</summary>
		private string MsnpSerialize(List<string> args)
		{
			XmlElement o = (XmlElement)Find(myMsnpObjects, Arg(args, 0), true).CloneNode(true);
			if (Arg(args, 1) == "with-statistics")
			{
				XmlElement stats = myDoc.CreateElement("statistics");
				XmlElement persisted = Statistics("msnp", o.GetAttribute("name"), Arg(args, 3));
				XmlElement p = myDoc.CreateElement("persisted-statistics");
				while (persisted.FirstChild != null)
				{
					p.AppendChild(persisted.FirstChild);
				}
				stats.AppendChild(p);
				o.AppendChild(stats);
			}
			return o.OuterXml;
		}

		/// <summary>A stored element of a kind from a sent one: known fields only, data members wrapped.</summary>
		private XmlElement MsnpStore(XmlElement src, string name)
		{
			string[][] spec = myMsnpKinds[src.Name];
			XmlElement o = myDoc.CreateElement(src.Name);
			o.SetAttribute("name", name);
			if (src.GetAttribute("internal") == "1")
			{
				o.SetAttribute("internal", "1");
			}
			XmlDocument doc = new XmlDocument();
			XmlElement ops = doc.CreateElement("ops");
			foreach (XmlNode n in src.ChildNodes)
			{
				XmlElement c = n as XmlElement;
				if (c == null)
				{
					continue;
				}
				if (c.Name == "member" && c.GetAttribute("type") == "data" && c.FirstChild is XmlElement)
				{
					o.AppendChild(myDoc.ImportNode(c, true));
					continue;
				}
				XmlElement op = doc.CreateElement(Array.IndexOf(spec[1], c.Name) >= 0 ? "add" : "set");
				op.SetAttribute("field", c.Name);
				if (c.HasAttribute("type"))
				{
					op.SetAttribute("type", c.GetAttribute("type"));
				}
				op.InnerText = c.InnerText;
				ops.AppendChild(op);
			}
			return ApplyOps(o, ops, spec[0], spec[1]);
		}

		private string MsnpCreate(string kind, string name, XmlElement src, List<Event> events)
		{
			if (kind == "object")
			{
				kind = src.Name;
			}
			if (!myMsnpKinds.ContainsKey(kind) || src.Name != kind)
			{
				throw new Fail(28, "Bad msnp object: " + src.Name);
			}
			if (kind == "relation" && name.Length == 0)
			{
				name = NextName(kind, myMsnpObjects);
			}
			MsnpCheckNewName(kind, name);
			XmlElement o = MsnpStore(src, name);
			MsnpCheckLicence(null, o);
			myMsnpObjects.Add(o);
			events.Add(MsnpEvent("ObjectCreated", o));
			return o.OuterXml;
		}

		private string MsnpCommit(string kind, string name, XmlElement ops, List<Event> events)
		{
			XmlElement old = MsnpFind(kind, name);
			string[][] spec = myMsnpKinds[old.Name];
			XmlElement o = ApplyOps(old, ops, spec[0], spec[1]);
			MsnpCheckLicence(old, o);
			string newName = o.GetAttribute("name");
			if (newName != name)
			{
				MsnpCheckNewName(o.Name, newName);
			}
			myMsnpObjects[myMsnpObjects.IndexOf(old)] = o;
			if (o.Name == "node")
			{
				MsnpMoveNodes(o, events);
			}
			if (newName != name)
			{
				MsnpRename(o, name, newName, events);
				// A sector's sub-sectors follow it: "/a/x/y" becomes "/b/x/y" when "/a/x" becomes "/b/x".
				foreach (XmlElement child in myMsnpObjects.ToArray())
				{
					string childName = child.GetAttribute("name");
					if (o.Name == "node" && child.Name == "node" && childName.StartsWith(name + "/"))
					{
						child.SetAttribute("name", newName + childName.Substring(name.Length));
						MsnpRename(child, childName, child.GetAttribute("name"), events);
					}
				}
			}
			events.Add(MsnpEvent("ObjectChanged", o));
			return o.OuterXml;
		}

		private void MsnpRename(XmlElement o, string name, string newName, List<Event> events)
		{
			MsnpRenamed(name, newName);
			XmlElement ev = myDoc.CreateElement("event");
			ev.SetAttribute("old", name);
			ev.SetAttribute("new", newName);
			ev.AppendChild(o.CloneNode(true));
			events.Add(new Event { Type = "object", Code = "ObjectRenamed", Plugin = "msnp", Body = ev.OuterXml });
		}

		/// <summary>
		/// Sector names are paths ("/a/b", the root "/"), each part a plain name; other objects have
		/// plain names.
		/// </summary>
		private void MsnpCheckNewName(string kind, string name)
		{
			if (kind == "node" && name != null && name.StartsWith("/"))
			{
				foreach (string part in name.Substring(1).Split('/'))
				{
					CheckNewName(new List<XmlElement>(), part);
				}
				if (Find(myMsnpObjects, name, false) != null)
				{
					throw new Fail(46, "Name in use: " + name);
				}
				return;
			}
			CheckNewName(myMsnpObjects, name);
		}

		/// <summary>A sector is a member of one sector only: one added to a sector leaves the others.</summary>
		private void MsnpMoveNodes(XmlElement parent, List<Event> events)
		{
			foreach (XmlNode m in parent.ChildNodes)
			{
				XmlElement child = m.Name == "member" ? Find(myMsnpObjects, m.InnerText, false) : null;
				if (child == null || child.Name != "node")
				{
					continue;
				}
				foreach (XmlElement other in myMsnpObjects.ToArray())
				{
					XmlNode stale = null;
					foreach (XmlNode c in other.ChildNodes)
					{
						if (other != parent && other.Name == "node" && c.Name == "member" && c.InnerText == m.InnerText)
						{
							stale = c;
						}
					}
					if (stale != null)
					{
						other.RemoveChild(stale);
						events.Add(MsnpEvent("ObjectChanged", other));
					}
				}
			}
		}

		/// <summary>A person may not be licensed while the licence is invalid, and it always is.</summary>
		private void MsnpCheckLicence(XmlElement old, XmlElement o)
		{
			if (Text(o, "licensed") == "1" && (old == null || Text(old, "licensed") != "1"))
			{
				throw new Fail(60, "Licence required");
			}
		}

		/// <summary>Rewrites the references to a renamed object.</summary>
		private void MsnpRenamed(string oldName, string newName)
		{
			if (myMsnpRoot == oldName)
			{
				myMsnpRoot = newName;
			}
			foreach (XmlElement o in myMsnpObjects)
			{
				foreach (XmlNode c in o.ChildNodes)
				{
					bool reference = (c.Name == "member" && ((XmlElement)c).GetAttribute("type") != "data")
						|| c.Name == "super" || c.Name == "owner" || c.Name == "contact";
					if (reference && c.InnerText == oldName)
					{
						c.InnerText = newName;
					}
				}
			}
		}

		private Event MsnpEvent(string code, XmlElement o)
		{
			XmlElement ev = myDoc.CreateElement("event");
			ev.AppendChild(o.CloneNode(true));
			return new Event { Type = "object", Code = code, Plugin = "msnp", Body = ev.OuterXml };
		}

		/// <summary>
		/// The conversations of the user with the contact (a handle, or the name of the person who has
		/// it; empty = any) holding details in start..end of the content kind (none, message, file,
		/// all) and blocked state (all, blocked, passed) whose text contains "text"; only those details.
		/// </summary>
		private XmlElement MsnpSearch(XmlElement search)
		{
			long start = MsnpBound(search.GetAttribute("start"), long.MinValue);
			long end = MsnpBound(search.GetAttribute("end"), long.MaxValue);
			string content = search.GetAttribute("content");
			string blocked = search.GetAttribute("blocked");
			string text = search.GetAttribute("text").ToLowerInvariant();
			MsnpReportPattern(ref content, ref text);
			XmlElement logs = myDoc.CreateElement("logs");
			foreach (XmlElement c in myMsnpLogs)
			{
				if (!MsnpHandleMatches(search.GetAttribute("user"), c.GetAttribute("user"))
					|| !MsnpHandleMatches(search.GetAttribute("contact"), c.GetAttribute("contact")))
				{
					continue;
				}
				XmlElement result = myDoc.CreateElement("conversation");
				foreach (XmlAttribute a in c.Attributes)
				{
					result.SetAttribute(a.Name, a.Value);
				}
				foreach (XmlNode n in c.ChildNodes)
				{
					XmlElement d = n as XmlElement;
					if (d == null || d.Name != "detail")
					{
						continue;
					}
					long time = long.Parse(d.GetAttribute("time"));
					bool isBlocked = d.GetAttribute("blocked") == "1";
					bool kind = content == "all" || content == "" || content == "none"
						|| (content == "message" && d.GetAttribute("type") == "message")
						|| (content == "file" && d.GetAttribute("activity") == "file_transfer");
					if (time >= start && time <= end && kind
						&& (blocked != "blocked" || isBlocked) && (blocked != "passed" || !isBlocked)
						&& d.InnerText.ToLowerInvariant().Contains(text))
					{
						result.AppendChild(d.CloneNode(true));
					}
				}
				if (result.HasChildNodes)
				{
					logs.AppendChild(result);
				}
			}
			return logs;
		}

		private static long MsnpBound(string value, long open)
		{
			long v;
			return long.TryParse(value, out v) ? v : open;
		}

		private bool MsnpHandleMatches(string wanted, string handle)
		{
			if (wanted.Length == 0 || string.Equals(wanted, handle, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			XmlElement person = Find(myMsnpObjects, wanted, false);
			return person != null && person.Name == "person" && string.Equals(Text(person, "handle"), handle, StringComparison.OrdinalIgnoreCase);
		}
	}
}
