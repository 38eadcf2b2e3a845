// Stand-in for the outside MilaRo client library (filter objects of the rules), written for this
// project. Wire kind "filter": <filter name><type/><description/><entry>literal</entry>*
// <ref type="TYPE">filter name</ref>*</filter>; the server gives each ref the type of its target.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo
{
	public enum FilterObjectTypes
	{
		Innate,
		Host,
		Ip = Host,
		Cidir,
		Netmask = Cidir,
		Netrange,
		Iprange = Netrange,
		Port,
		Portrange,
		PortRange = Portrange
	}

	public class FilterObject : MilaRoObjectBase, IEnumerable<FilterObject.EntryData>
	{
		/// <summary>An entry: Type Innate is a literal value, anything else a reference to a filter object of that type.</summary>
		public class EntryData
		{
			public EntryData(string name, FilterObjectTypes type)
			{
				Name = name;
				Type = type;
			}

			public string Name { get; private set; }
			public FilterObjectTypes Type { get; private set; }
		}

		private FilterObjectTypes myType;
		private readonly List<EntryData> myEntries = new List<EntryData>();

		public FilterObject()
		{
		}

		public FilterObject(FilterObjectTypes type)
		{
			myType = type;
		}

		protected override string Kind { get { return "filter"; } }

		public FilterObjectTypes FilterObjectType
		{
			get { return myType; }
			set
			{
				if (myType != value)
				{
					myType = value;
					RecordChange("set", "type", TypeToken(value), null);
				}
			}
		}

		public void AddEntry(string value)
		{
			lock (myEntries)
			{
				myEntries.Add(new EntryData(value, FilterObjectTypes.Innate));
			}
			RecordChange("add", "entry", value, null);
		}

		public void AddEntry(FilterObject reference)
		{
			lock (myEntries)
			{
				myEntries.Add(new EntryData(reference.Name, reference.FilterObjectType));
			}
			RecordChange("add", "ref", reference.Name, TypeToken(reference.FilterObjectType));
		}

		public void RemoveEntry(string value)
		{
			Remove(value, true);
		}

		public void RemoveEntry(FilterObject reference)
		{
			Remove(reference.Name, false);
		}

		private void Remove(string name, bool literal)
		{
			lock (myEntries)
			{
				int i = myEntries.FindIndex(delegate(EntryData d) { return d.Name == name && (d.Type == FilterObjectTypes.Innate) == literal; });
				if (i < 0)
				{
					return;
				}
				myEntries.RemoveAt(i);
			}
			RecordChange("del", literal ? "entry" : "ref", name, null);
		}

		/// <summary>The wire token of a type: host, cidir, netrange, port, portrange or innate.</summary>
		internal static string TypeToken(FilterObjectTypes type)
		{
			// Not ToString(): the aliases (Ip, Netmask, Iprange, PortRange) may come out instead.
			switch (type)
			{
				case FilterObjectTypes.Host: return "host";
				case FilterObjectTypes.Cidir: return "cidir";
				case FilterObjectTypes.Netrange: return "netrange";
				case FilterObjectTypes.Port: return "port";
				case FilterObjectTypes.Portrange: return "portrange";
				default: return "innate";
			}
		}

		internal static FilterObjectTypes ParseType(string token)
		{
			FilterObjectTypes t;
			return Enum.TryParse(token ?? "", true, out t) ? t : FilterObjectTypes.Innate;
		}

		protected override void LoadXml(XmlElement e)
		{
			myType = ParseType(ChildText(e, "type"));
			lock (myEntries)
			{
				myEntries.Clear();
				foreach (XmlNode n in e.ChildNodes)
				{
					XmlElement c = n as XmlElement;
					if (c != null && c.Name == "entry")
					{
						myEntries.Add(new EntryData(c.InnerText, FilterObjectTypes.Innate));
					}
					else if (c != null && c.Name == "ref")
					{
						myEntries.Add(new EntryData(c.InnerText, ParseType(c.GetAttribute("type"))));
					}
				}
			}
		}

		protected override XmlElement ToXml(XmlDocument doc)
		{
			XmlElement e = base.ToXml(doc);
			AddChild(e, "type", TypeToken(myType));
			foreach (EntryData d in this)
			{
				if (d.Type == FilterObjectTypes.Innate)
				{
					AddChild(e, "entry", d.Name);
				}
				else
				{
					AddChild(e, "ref", d.Name);
					((XmlElement)e.LastChild).SetAttribute("type", TypeToken(d.Type));
				}
			}
			return e;
		}

		public IEnumerator<EntryData> GetEnumerator()
		{
			lock (myEntries)
			{
				return new List<EntryData>(myEntries).GetEnumerator();
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class FilterObjectCollection : MilaRoCollectionBase<FilterObject>
	{
		internal FilterObjectCollection(RemoteServer server) : base(server)
		{
		}

		protected override string Kind { get { return "filter"; } }

		protected override FilterObject CreateItem()
		{
			return new FilterObject();
		}
	}
}
