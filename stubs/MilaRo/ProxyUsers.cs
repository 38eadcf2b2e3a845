// Stand-in for the outside MilaRo client library (users of the rfc1929 proxy authentication
// plug-in), written for this project. Wire target "rfc1929", kind "proxyuser":
// <proxyuser name><description/></proxyuser>; the password is write-only (<password> on create,
// <set field="password"> on commit).
using System;
using System.Xml;

namespace MilaRo
{
	public class ProxyUser : MilaRoObjectBase
	{
		private string myPassword;

		public ProxyUser()
		{
		}

		protected override string Kind { get { return "proxyuser"; } }

		protected override string Target { get { return "rfc1929"; } }

		/// <summary>Sent at the next commit (at once outside a transaction).</summary>
		public void SetPassword(string password)
		{
			myPassword = IsAttached ? null : password;
			RecordChange("set", "password", password, null);
		}

		protected override void LoadXml(XmlElement e)
		{
			myPassword = null;
		}

		protected override XmlElement ToXml(XmlDocument doc)
		{
			XmlElement e = base.ToXml(doc);
			if (myPassword != null)
			{
				AddChild(e, "password", myPassword);
			}
			return e;
		}
	}

	public class ProxyUserCollection : MilaRoCollectionBase<ProxyUser>
	{
		internal ProxyUserCollection(RemoteServer server) : base(server)
		{
		}

		protected override string Kind { get { return "proxyuser"; } }

		protected override string Target { get { return "rfc1929"; } }

		protected override ProxyUser CreateItem()
		{
			return new ProxyUser();
		}

		/// <summary>Creates the proxy user on the server with that password.</summary>
		public void Add(ProxyUser user, string password)
		{
			AddWith(user, delegate(XmlElement e)
			{
				XmlElement old = e["password"];
				if (old != null)
				{
					e.RemoveChild(old);
				}
				XmlElement p = e.OwnerDocument.CreateElement("password");
				p.InnerText = password ?? "";
				e.AppendChild(p);
			});
		}
	}
}
