/*
 * Holds the client settings that are saved as XML: the UI layout and the list of known servers.
 * XmlSerializer builds each object with its parameterless constructor, so field initializers act
 * as the defaults for anything missing from the file. The Get…Config lookups match by name, and
 * when nothing matches they create an entry and append it. Callers therefore always get an object,
 * and it is kept in the configuration for the next save. Arrays are grown with Array.Resize, which
 * replaces the field's array, so code holding the old array does not see the new entry.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace WindowsClient
{
	[Serializable]
	[XmlRoot("configuration")]
	public class ConfigurationData
	{
		[XmlElement("ui")]
		public UIConfig UI = new UIConfig();
		[XmlArray("knownServers"), XmlArrayItem("server")]
		public ServerInfo[] Servers = new ServerInfo[] { };

		/// <summary>
		/// The host is matched without regard to case. Every match becomes the default and every
		/// other server is cleared. For example, with [A(default), B], calling AddServerInfo("b",
		/// "x") makes B the default with user x and A no longer the default. An unknown host is
		/// appended as the new default.
		/// </summary>
		public void AddServerInfo(string host, string user)
		{
			//Se ja existe, atualiza
			ServerInfo s = null;
			foreach (ServerInfo si in Servers)
			{
				if (string.Compare(si.ServerName, host, true) == 0)
				{
					s = si;
					si.Default = true;
				}
				else
				{
					si.Default = false;
				}
			}
			if (s != null)
			{
				s.UserName = user;
			}
			else
			{
				//Salva no ConfigurationData
				int i = Servers.Length;
				// Passed by ref because Resize assigns a new, larger array to the field.
				Array.Resize(ref Servers, i + 1);
				Servers[i] = new ServerInfo();
				Servers[i].UserName = user;
				Servers[i].ServerName = host;
				Servers[i].Default = true;
			}
		}
	}

	[Serializable]
	public class ServerInfo
	{
		[XmlAttribute("host")]
		public string ServerName;
		[XmlAttribute("user")]
		public string UserName;
		[XmlAttribute("default")]
		public bool Default;
	}

	[Serializable]
	public class PluginConfiguration
	{
		[XmlAttribute("name")]
		public string PluginName;
	}

	[Serializable]
	public class UIConfig
	{
		[XmlAttribute("disableWelcome")]
		public bool DisableWelcome;
		[XmlAttribute("locale")]
		public string Locale = "pt-br";
		[XmlElement("toolbar")]
		public ToolbarConfig Toolbar = new ToolbarConfig();
		[XmlElement("searchTerms")]
		public SearchConfig Search = new SearchConfig();
		[XmlArray("lists"), XmlArrayItem("list")]
		public ListsConfig[] Lists = new ListsConfig[] { };
		[XmlArray("splitters"), XmlArrayItem("splitter")]
		public SplittersConfig[] Splitters = new SplittersConfig[] { };
		[XmlElement("threadList")]
		public SAThreadListConfig ThreadList = new SAThreadListConfig();
		[XmlElement("alertFlags")]
		public SAAlertFlagsConfig AlertFlags = new SAAlertFlagsConfig();
		[XmlArray("sidebars"), XmlArrayItem("sidebar")]
		public SidebarConfig[] Sidebars = new SidebarConfig[] { };
		[XmlElement("graph")]
		public SAGraphConfig Graph = new SAGraphConfig();

		/// <summary>
		/// Name matching here is case-sensitive and stops at the first match.
		/// </summary>
		public SidebarConfig GetSidebarConfig(WindowsClient.Presentation.Controls.SidebarItem item)
		{
			SidebarConfig c = null;

			foreach (SidebarConfig config in Sidebars)
			{
				if (config.Name == item.Name)
				{
					c = config;
					break;
				}
			}

			if (c == null)
			{
				// A new entry gets State true from its initializer.
				c = new SidebarConfig();
				c.Name = item.Name;
				int i = this.Sidebars.Length;
				Array.Resize(ref this.Sidebars, i + 1);
				this.Sidebars[i] = c;
			}
			return c;
		}

		public ListsConfig GetListConfig(WindowsClient.Presentation.Controls.CustomListView list)
		{
			ListsConfig c = Array.Find(Lists, delegate (ListsConfig o) { return o.Name == list.Name; });

			if (c == null)
			{
				// A new list entry is seeded with one ColumnConfig per current column. Only the
				// names are set, so width is 0 and visible is true.
				c = new ListsConfig();
				c.Name = list.Name;
				Array.Resize(ref Lists, Lists.Length + 1);
				Lists[Lists.Length - 1] = c;

				c.Columns = new ColumnConfig[list.Columns.Count];
				for (int i = 0; i < list.Columns.Count; i++)
				{
					c.Columns[i] = new ColumnConfig();
					c.Columns[i].Name = list.Columns[i].Name;
				}
			}

			return c;
		}

		public SplittersConfig GetSplitterConfig(WindowsClient.Presentation.Views.ViewBase view)
		{
			SplittersConfig c = Array.Find(Splitters, delegate (SplittersConfig o) { return o.Name == view.Name; });

			if (c == null)
			{
				// A new splitter entry has Distance 0.
				c = new SplittersConfig();
				c.Name = view.Name;
				Array.Resize(ref Splitters, Splitters.Length + 1);
				Splitters[Splitters.Length - 1] = c;
			}
			return c;
		}
	}

	[Serializable]
	public class SearchConfig
	{
		[XmlArray("terms"), XmlArrayItem("term")]
		public string[] Terms = new string[0];
		[XmlElement("currentTerm")]
		public string CurrentTerm = "";

		public void AddTerm(string term)
		{
			// Duplicates are detected without regard to case, and an existing term keeps its
			// position. For example, with ["b","c"], adding "a" gives ["a","b","c"], while adding
			// "B" changes nothing.
			if (!Array.Exists(Terms, delegate (string s) { return string.Compare(term, s, true) == 0; }))
			{
				string[] newArr = new string[Terms.Length + 1];
				// Existing terms shift one slot right so the newest term sits at index 0.
				Array.Copy(Terms, 0, newArr, 1, Terms.Length);
				newArr[0] = term;
				Terms = newArr;
			}
		}
	}

	[Serializable]
	public class ToolbarConfig
	{
		[XmlAttribute("displayMode")]
		public int DisplayMode;
	}

	[Serializable]
	public class SidebarConfig
	{
		[XmlAttribute("name")]
		public string Name;
		// A section with no saved state starts open.
		[XmlAttribute("state")]
		public bool State = true;
	}

	[Serializable]
	public class SAAlertFlagsConfig
	{
		/// <summary>
		/// Has no XML attribute, so XmlSerializer writes it as a child element named after the
		/// field.
		/// </summary>
		public WindowsClient.Presentation.Views.SAAlerts.AlertFlags Alerts;
	}

	[Serializable]
	public class SAThreadListConfig
	{
		[XmlAttribute("updateInterval")]
		public int UpdateInterval = 2000;

		[XmlElement("thresholds")]
		public SAThreadListThresholdConfig Thresholds = new SAThreadListThresholdConfig();
	}

	[Serializable]
	public class SAThreadListThresholdConfig
	{
		[XmlAttribute("dataBlockedIn")]
		public long DataBlockedIn = 0;
		[XmlAttribute("dataBlockedOut")]
		public long DataBlockedOut = 0;
		[XmlAttribute("bytesRecv")]
		public long BytesRecv = 0;
		[XmlAttribute("bytesSent")]
		public long BytesSent = 0;
	}

	[Serializable]
	public class ListsConfig
	{
		[XmlAttribute("name")]
		public string Name;
		[XmlArray("columns"), XmlArrayItem("column")]
		public ColumnConfig[] Columns = new ColumnConfig[] { };
		[XmlAttribute("sortBy")]
		public string SortColumn;
		[XmlAttribute("ascending")]
		public bool SortAscending = true;

		public ColumnConfig GetColumnConfig(System.Windows.Forms.ColumnHeader column)
		{
			ColumnConfig c = Array.Find(Columns, delegate (ColumnConfig o) { return o.Name == column.Name; });
			// An unknown column is appended at the end with default width 0 and visible true.
			if (c == null)
			{
				c = new ColumnConfig();
				c.Name = column.Name;
				Array.Resize(ref Columns, Columns.Length + 1);
				Columns[Columns.Length - 1] = c;
			}

			return c;
		}
	}

	[Serializable]
	public class ColumnConfig
	{
		[XmlAttribute("name")]
		public string Name;
		[XmlAttribute("width")]
		public int Width;
		[XmlAttribute("visible")]
		public bool Visible = true;
	}

	[Serializable]
	public class SplittersConfig
	{
		[XmlAttribute("name")]
		public string Name;
		[XmlAttribute("distance")]
		public int Distance;
	}

	[Serializable]
	public class SAGraphConfig
	{
		[XmlAttribute("selected")]
		public int Selected = 0;
	}
}
