// Stand-in for the outside MilaRo server (the msnp plug-in's commands), written for this project.
// Placeholder: every msnp request is refused (code 1) until this file is replaced.
//
// What the rest of the partial class StandIn offers this file (StandIn.cs):
// - HandleMsnp is called under the store lock (myStore) for every request whose target is "msnp",
//   after login and after RequirePlugin (msnp loaded, and in the user's plug-ins, else 1 / 24).
//   "msnp statistics <start>:<end>" is answered before it, from the counter samples.
//   Return the reply body (XML text, "" for none); throw new Fail(code, message) to refuse
//   (1 unknown verb, 24 level, 27 not found, 28 bad argument/body, 46 name in use, 60 licence).
// - Session s: s.Id (session id; the "from"/"event-from" headers), s.User, s.Level (< 1 = read-only;
//   RequireWrite(s, "milaro", null) throws 24 then).
// - Event: add new Event { Type = "object" | "traffic", Code = a WatchCodes name (ObjectCreated,
//   ObjectChanged, ObjectCollected, ObjectRenamed, Message, Invite, System), Plugin = "msnp",
//   Body = XML } to events; after the reply is sent each one goes (Broadcast) to every logged-in
//   session, the requester included, with header event-from = the requester's session id.
// - Statistics(ns, person, "start:end") sums the samples (<sample ago|time ns person key value/>
//   in the data file) of namespace ns, of that person when person is not null, over the range
//   (Unix seconds, an open side unbounded) and returns <statistics><stat name value/>*</statistics>.
// - ApplyOps(obj, ops, fields, lists) applies a <ops> body to a copy of obj (set/add/del, the name
//   attribute on set name, data members wrapped as <member type="data"><KIND>spec</KIND></member>,
//   time literals typed absolute/relative); CheckNewName(list, name), Find(list, name, required),
//   NextName(kind, list), ParseBody(body), Arg(args, i), Text/SetText/AddText/HasChild.
// - myDoc: the document stored elements belong to (ImportNode into it). mySeedRoot: the root of the
//   data file; myStartTime: Unix seconds at start ("ago" counts back from it). Implement the partial
//   methods LoadMsnp(XmlElement root) to seed from the data file and ExportMsnp(XmlElement root) to
//   add the msnp part to config-export / config-save (root is the <standin> element of myDoc).
using System;
using System.Collections.Generic;

namespace StandInServer
{
	public partial class StandIn
	{
		private string HandleMsnp(Session s, string verb, List<string> args, string body, List<Event> events)
		{
			throw new Fail(1, "Unknown command: msnp " + verb);
		}
	}
}
