// Stand-in for the outside MilaRo client library (licence information), written for this project.
// Wire: milaro license -> <license valid owner expiration date version><plugin name seats description/></license>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace MilaRo
{
	public class PluginInfo
	{
		private readonly string myDescription;
		private readonly string myName;

		public PluginInfo(string description, string name)
		{
			myDescription = description;
			myName = name;
		}

		public string Name { get { return myName; } }

		public string Description { get { return myDescription; } }

		/// <summary>Licensed seats; -1 means unlimited.</summary>
		public int Seats { get; internal set; }

		public override string ToString()
		{
			return myDescription;
		}
	}

	public class License
	{
		private readonly RemoteServer myServer;
		private bool myValid;
		private string myOwner;
		private DateTime myExpiration = DateTime.MinValue;
		private DateTime myDate = DateTime.MinValue;
		private Version myVersion = new Version(0, 0);
		private PluginInfo[] myPlugins = new PluginInfo[0];
		private bool myLoaded;

		internal License(RemoteServer server)
		{
			myServer = server;
		}

		public bool Valid { get { Ensure(); return myValid; } }

		/// <summary>Null when the licence names no owner.</summary>
		public string Owner { get { Ensure(); return myOwner; } }

		/// <summary>DateTime.MinValue when none.</summary>
		public DateTime Expiration { get { Ensure(); return myExpiration; } }

		/// <summary>DateTime.MinValue when none.</summary>
		public DateTime Date { get { Ensure(); return myDate; } }

		public Version Version { get { Ensure(); return myVersion; } }

		public PluginInfo[] Plugins { get { Ensure(); return myPlugins; } }

		private void Ensure()
		{
			if (!myLoaded && myServer.IsConnected)
			{
				Refresh();
			}
		}

		public void Refresh()
		{
			XmlElement e = myServer.Request("milaro", "license", null, null).Element;
			if (e == null)
			{
				return;
			}
			List<PluginInfo> plugins = new List<PluginInfo>();
			foreach (XmlNode n in e.ChildNodes)
			{
				XmlElement p = n as XmlElement;
				if (p != null && p.Name == "plugin")
				{
					PluginInfo info = new PluginInfo(p.GetAttribute("description"), p.GetAttribute("name"));
					int seats;
					info.Seats = int.TryParse(p.GetAttribute("seats"), out seats) ? seats : 0;
					plugins.Add(info);
				}
			}
			Version v;
			lock (this)
			{
				myValid = e.GetAttribute("valid") == "1";
				myOwner = e.GetAttribute("owner").Length > 0 ? e.GetAttribute("owner") : null;
				myExpiration = ParseDate(e.GetAttribute("expiration"));
				myDate = ParseDate(e.GetAttribute("date"));
				myVersion = Version.TryParse(e.GetAttribute("version"), out v) ? v : new Version(0, 0);
				myPlugins = plugins.ToArray();
				myLoaded = true;
			}
		}

		/// <summary>Sends a licence text to the server (license-import); the stand-in refuses it.</summary>
		public void Import(string licenseText)
		{
			myServer.Request("milaro", "license-import", null, licenseText);
			Refresh();
		}

		private static DateTime ParseDate(string s)
		{
			DateTime d;
			return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
		}
	}
}
