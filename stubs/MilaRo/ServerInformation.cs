// Stand-in for the outside MilaRo client library (server information), written for this project.
// Wire: milaro info -> <server host version user users/>.
using System.Xml;

namespace MilaRo
{
	public class ServerInformation
	{
		private readonly RemoteServer myServer;

		internal ServerInformation(RemoteServer server)
		{
			myServer = server;
		}

		public string Host { get; private set; }

		public string Version { get; private set; }

		/// <summary>The session's current user ("milaro" is the built-in superuser).</summary>
		public string User { get; private set; }

		/// <summary>Number of connected sessions.</summary>
		public int Users { get; private set; }

		public void Refresh()
		{
			XmlElement e = myServer.Request("milaro", "info", null, null).Element;
			if (e == null)
			{
				return;
			}
			int users;
			Host = e.GetAttribute("host");
			Version = e.GetAttribute("version");
			User = e.GetAttribute("user");
			Users = int.TryParse(e.GetAttribute("users"), out users) ? users : 0;
		}
	}
}
