// Stand-in for the outside MilaRo client library (reply and event messages), written for this
// project.
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;

namespace MilaRo
{
	/// <summary>The headers of a reply or event frame.</summary>
	public class ResponseHeader
	{
		private readonly NameValueCollection myHeaders;
		private readonly string myText;

		public ResponseHeader(NameValueCollection headers) : this(headers, null)
		{
		}

		internal ResponseHeader(NameValueCollection headers, string rawText)
		{
			myHeaders = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
			if (headers != null)
			{
				myHeaders.Add(headers);
			}
			if (rawText == null)
			{
				StringBuilder b = new StringBuilder();
				foreach (string name in myHeaders.AllKeys)
				{
					b.Append(name).Append(": ").Append(myHeaders[name]).Append('\n');
				}
				rawText = b.ToString();
			}
			myText = rawText;
		}

		public int ReturnCode
		{
			get
			{
				int code;
				return int.TryParse(myHeaders["code"], out code) ? code : 0;
			}
		}

		public string ReturnMessage { get { return myHeaders["message"]; } }

		public string From { get { return myHeaders["from"]; } }

		public string HeaderContents { get { return myText; } }

		public string GetHeaderInfo(string name)
		{
			return myHeaders[name];
		}
	}

	/// <summary>A reply: its headers and its (XML) body.</summary>
	public class ResponseMessage
	{
		private readonly ResponseHeader myHeader;
		private readonly string myContent;
		private XmlDocument myDocument;
		private bool myParsed;

		public ResponseMessage(ResponseHeader header, string content)
		{
			myHeader = header ?? new ResponseHeader(null);
			myContent = content ?? "";
		}

		public ResponseHeader Header { get { return myHeader; } }

		public string Content { get { return myContent; } }

		/// <summary>The parsed body; null when the body is empty or not XML.</summary>
		public XmlDocument Document
		{
			get
			{
				lock (this)
				{
					if (!myParsed)
					{
						myParsed = true;
						if (myContent.Trim().Length > 0)
						{
							try
							{
								XmlDocument doc = new XmlDocument();
								doc.LoadXml(myContent);
								myDocument = doc;
							}
							catch (XmlException)
							{
							}
						}
					}
					return myDocument;
				}
			}
		}

		public XmlElement Element { get { return Document == null ? null : Document.DocumentElement; } }

		/// <summary>A response made on the client side (no server reply), e.g. code 20.</summary>
		internal static ResponseMessage Synthesize(int code, string message)
		{
			NameValueCollection h = new NameValueCollection();
			h["code"] = code.ToString();
			h["message"] = message;
			return new ResponseMessage(new ResponseHeader(h), "");
		}
	}

	/// <summary>An event pushed by the server (type, code and plug-in come from the headers).</summary>
	public class EventMessage : ResponseMessage
	{
		private readonly WatchCodes myCode;
		private readonly WatchTypes myType;

		public EventMessage(ResponseHeader header, string content) : base(header, content)
		{
			Enum.TryParse(header.GetHeaderInfo("code") ?? "", true, out myCode);
			switch (header.GetHeaderInfo("type"))
			{
				case "thread": myType = WatchTypes.Thread; break;
				case "object": myType = WatchTypes.Object; break;
				case "traffic": myType = WatchTypes.Traffic; break;
				default: myType = WatchTypes.EventMessage; break;
			}
		}

		public WatchCodes Code { get { return myCode; } }

		public WatchTypes Type { get { return myType; } }

		public string Plugin { get { return Header.GetHeaderInfo("plugin"); } }
	}
}
