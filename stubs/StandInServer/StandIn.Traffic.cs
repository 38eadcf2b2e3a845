// Stand-in for the outside MilaRo server (msnp traffic events, the reports' log patterns), written
// for this project.
// The proxy reports what a user does on MSN as traffic events of the msnp plug-in, e.g.
// <event><invite activity="webcam" blocked="1" destination="..."/></event> with code Invite. The
// stand-in has no proxy, so whoever drives it (a test) reports the event here, and every session
// gets it.
namespace StandInServer
{
	public partial class StandIn
	{
		/// <summary>Sends a traffic event (code Message, Invite or System) of the msnp plug-in to every session.</summary>
		public void MsnpTraffic(string code, string item)
		{
			Event e = new Event();
			e.Type = "traffic";
			e.Code = code;
			e.Plugin = "msnp";
			e.Body = "<event>" + item + "</event>";
			Broadcast(e, 0);
		}

		/// <summary>
		/// The reports search the logs with a pattern instead of a content kind and text:
		/// "event/message#*TEXT*" is a message holding TEXT, "event/activity#NAME#activity:file_transfer"
		/// a file transfer of that name (the search content "none" leaves the kind open).
		/// </summary>
		private static void MsnpReportPattern(ref string content, ref string text)
		{
			string[] parts = text.Split('#');
			if (parts.Length >= 2 && parts[0] == "event/message")
			{
				content = "message";
				text = parts[1].Trim('*');
			}
			else if (parts.Length == 3 && parts[0] == "event/activity" && parts[2] == "activity:file_transfer")
			{
				content = "file";
				text = parts[1];
			}
		}
	}
}
