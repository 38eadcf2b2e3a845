// Stand-in for the outside MilaRo client library (firewall rules), written for this project.
// Wire kind "rule": <rule name><action/><modifiers/><srcaddr/><srcport/><dstaddr/><dstport/><plugin/>
// <description/></rule>; the server names a rule on create and keeps the rules in order
// (rule-move NAME INDEX moves one).
using System;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo
{
	public enum RuleActions
	{
		Pass,
		PassThrough,
		Block,
		Plugin,
		Redirect
	}

	[Flags]
	public enum RuleModifiers
	{
		None = 0,
		TrackRelated = 1,
		TrackMultishot = 2
	}

	public class Rule : MilaRoObjectBase
	{
		private RuleActions myAction;
		private RuleModifiers myModifiers;
		private string mySourceAddress;
		private string mySourcePort;
		private string myDestinationAddress;
		private string myDestinationPort;
		private string myPlugin;

		public Rule()
		{
		}

		public Rule(RuleActions action, RuleModifiers modifiers, string sourceAddress, string sourcePort, string destinationAddress, string destinationPort, string plugin)
		{
			myAction = action;
			myModifiers = modifiers;
			mySourceAddress = sourceAddress;
			mySourcePort = sourcePort;
			myDestinationAddress = destinationAddress;
			myDestinationPort = destinationPort;
			myPlugin = plugin;
		}

		protected override string Kind { get { return "rule"; } }

		public RuleActions Action
		{
			get { return myAction; }
			set
			{
				if (myAction != value)
				{
					myAction = value;
					RecordChange("set", "action", value.ToString().ToLowerInvariant(), null);
				}
			}
		}

		public RuleModifiers Modifiers
		{
			get { return myModifiers; }
			set
			{
				if (myModifiers != value)
				{
					myModifiers = value;
					RecordChange("set", "modifiers", value.ToString().ToLowerInvariant(), null);
				}
			}
		}

		/// <summary>The name of a filter object.</summary>
		public string SourceAddress
		{
			get { return mySourceAddress; }
			set { SetField(ref mySourceAddress, value, "srcaddr"); }
		}

		public string SourcePort
		{
			get { return mySourcePort; }
			set { SetField(ref mySourcePort, value, "srcport"); }
		}

		public string DestinationAddress
		{
			get { return myDestinationAddress; }
			set { SetField(ref myDestinationAddress, value, "dstaddr"); }
		}

		public string DestinationPort
		{
			get { return myDestinationPort; }
			set { SetField(ref myDestinationPort, value, "dstport"); }
		}

		/// <summary>The plug-in of the rule; "", null or "None" means none.</summary>
		public string Plugin
		{
			get { return myPlugin; }
			set { SetField(ref myPlugin, value, "plugin"); }
		}

		private void SetField(ref string field, string value, string wire)
		{
			if (field != value)
			{
				field = value;
				RecordChange("set", wire, value, null);
			}
		}

		protected override void LoadXml(XmlElement e)
		{
			myAction = Parse(ChildText(e, "action"), RuleActions.Pass);
			myModifiers = Parse(ChildText(e, "modifiers"), RuleModifiers.None);
			mySourceAddress = ChildText(e, "srcaddr") ?? "";
			mySourcePort = ChildText(e, "srcport") ?? "";
			myDestinationAddress = ChildText(e, "dstaddr") ?? "";
			myDestinationPort = ChildText(e, "dstport") ?? "";
			myPlugin = ChildText(e, "plugin") ?? "";
		}

		private static T Parse<T>(string text, T fallback) where T : struct
		{
			T v;
			return Enum.TryParse(text ?? "", true, out v) ? v : fallback;
		}

		protected override XmlElement ToXml(XmlDocument doc)
		{
			XmlElement e = base.ToXml(doc);
			AddChild(e, "action", myAction.ToString().ToLowerInvariant());
			AddChild(e, "modifiers", myModifiers.ToString().ToLowerInvariant());
			AddChild(e, "srcaddr", mySourceAddress);
			AddChild(e, "srcport", mySourcePort);
			AddChild(e, "dstaddr", myDestinationAddress);
			AddChild(e, "dstport", myDestinationPort);
			AddChild(e, "plugin", myPlugin);
			return e;
		}
	}

	/// <summary>The rules in the server's order.</summary>
	public class RuleCollection : MilaRoCollectionBase<Rule>
	{
		internal RuleCollection(RemoteServer server) : base(server)
		{
		}

		protected override string Kind { get { return "rule"; } }

		protected override Rule CreateItem()
		{
			return new Rule();
		}

		/// <summary>The rule at that place in the order.</summary>
		public Rule this[int index]
		{
			get { return new List<Rule>(this)[index]; }
		}

		public void Remove(Rule rule)
		{
			Remove(rule.ServerName);
		}

		/// <summary>Moves the rule to that place in the order (0 = first) and re-reads the list.</summary>
		public void Move(Rule rule, int index)
		{
			Server.Request("milaro", "rule-move", new string[] { rule.ServerName, index.ToString() }, null);
			List();
		}
	}
}
