// Stand-in for the outside MilaRo client library (its AsyncMessenger transport), written for this
// project. The frame codec is shared by the client library and the stand-in server.
//
// Frame: "<start line>\n", then "name: value\n" headers, then "\n", then exactly content-size bytes
// of UTF-8 body. Request: "<id> <target> <verb> [arg...]"; reply: "reply <id>"; event: "event".
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Threading;

namespace AsyncMessenger
{
	/// <summary>One decoded frame.</summary>
	public class Frame
	{
		public string StartLine;
		public NameValueCollection Headers = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
		/// <summary>The header lines as received, each ending in "\n".</summary>
		public string HeaderText = "";
		public string Body = "";
	}

	/// <summary>Encodes frames and request arguments.</summary>
	public static class FrameCodec
	{
		private static readonly UTF8Encoding myUtf8 = new UTF8Encoding(false);

		public static byte[] Encode(string startLine, NameValueCollection headers, string body)
		{
			byte[] bodyBytes = myUtf8.GetBytes(body ?? "");
			StringBuilder b = new StringBuilder();
			b.Append(Clean(startLine)).Append('\n');
			if (headers != null)
			{
				foreach (string name in headers.AllKeys)
				{
					if (string.Equals(name, "content-size", StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}
					b.Append(Clean(name)).Append(": ").Append(Clean(headers[name])).Append('\n');
				}
			}
			b.Append("content-size: ").Append(bodyBytes.Length).Append("\n\n");
			byte[] head = myUtf8.GetBytes(b.ToString());
			byte[] all = new byte[head.Length + bodyBytes.Length];
			Buffer.BlockCopy(head, 0, all, 0, head.Length);
			Buffer.BlockCopy(bodyBytes, 0, all, head.Length, bodyBytes.Length);
			return all;
		}

		/// <summary>A header value or start line must stay on one line.</summary>
		private static string Clean(string s)
		{
			return (s ?? "").Replace("\r", " ").Replace("\n", " ");
		}

		/// <summary>Bare when it matches [A-Za-z0-9_.:@/+-]+, otherwise double-quoted.</summary>
		public static string QuoteArg(string arg)
		{
			arg = arg ?? "";
			bool bare = arg.Length > 0;
			foreach (char c in arg)
			{
				if (!((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "_.:@/+-".IndexOf(c) >= 0))
				{
					bare = false;
					break;
				}
			}
			if (bare)
			{
				return arg;
			}
			StringBuilder b = new StringBuilder("\"");
			foreach (char c in arg)
			{
				switch (c)
				{
					case '"': b.Append("\\\""); break;
					case '\\': b.Append("\\\\"); break;
					case '\n': b.Append("\\n"); break;
					case '\r': b.Append("\\r"); break;
					default: b.Append(c); break;
				}
			}
			return b.Append('"').ToString();
		}

		public static string JoinArgs(IEnumerable<string> args)
		{
			StringBuilder b = new StringBuilder();
			foreach (string a in args)
			{
				if (b.Length > 0)
				{
					b.Append(' ');
				}
				b.Append(QuoteArg(a));
			}
			return b.ToString();
		}

		/// <summary>Splits a start line into words, undoing QuoteArg.</summary>
		public static List<string> SplitArgs(string line)
		{
			List<string> result = new List<string>();
			int i = 0;
			while (i < line.Length)
			{
				if (line[i] == ' ')
				{
					i++;
					continue;
				}
				StringBuilder b = new StringBuilder();
				if (line[i] == '"')
				{
					i++;
					while (i < line.Length && line[i] != '"')
					{
						if (line[i] == '\\' && i + 1 < line.Length)
						{
							i++;
							b.Append(line[i] == 'n' ? '\n' : line[i] == 'r' ? '\r' : line[i]);
						}
						else
						{
							b.Append(line[i]);
						}
						i++;
					}
					i++;
				}
				else
				{
					while (i < line.Length && line[i] != ' ')
					{
						b.Append(line[i++]);
					}
				}
				result.Add(b.ToString());
			}
			return result;
		}
	}

	/// <summary>Reads frames from a stream (one reader at a time).</summary>
	public class FrameReader
	{
		private readonly Stream myStream;
		private readonly byte[] myBuffer = new byte[8192];
		private int myPos;
		private int myLen;

		public FrameReader(Stream stream)
		{
			myStream = stream;
		}

		/// <summary>The next frame, or null at the end of the stream.</summary>
		public Frame Read()
		{
			string line;
			do
			{
				line = ReadLine();
				if (line == null)
				{
					return null;
				}
			}
			while (line.Length == 0);
			Frame f = new Frame();
			f.StartLine = line;
			StringBuilder raw = new StringBuilder();
			while (true)
			{
				line = ReadLine();
				if (line == null)
				{
					throw new IOException("Connection closed inside a frame");
				}
				if (line.Length == 0)
				{
					break;
				}
				raw.Append(line).Append('\n');
				int colon = line.IndexOf(':');
				if (colon > 0)
				{
					f.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
				}
			}
			f.HeaderText = raw.ToString();
			int size;
			if (int.TryParse(f.Headers["content-size"], out size) && size > 0)
			{
				byte[] body = new byte[size];
				int got = 0;
				while (got < size)
				{
					int n = ReadBytes(body, got, size - got);
					if (n <= 0)
					{
						throw new IOException("Connection closed inside a frame body");
					}
					got += n;
				}
				f.Body = Encoding.UTF8.GetString(body);
			}
			return f;
		}

		private bool Fill()
		{
			if (myPos < myLen)
			{
				return true;
			}
			myPos = 0;
			myLen = myStream.Read(myBuffer, 0, myBuffer.Length);
			return myLen > 0;
		}

		private int ReadBytes(byte[] dest, int offset, int count)
		{
			if (!Fill())
			{
				return 0;
			}
			int n = Math.Min(count, myLen - myPos);
			Buffer.BlockCopy(myBuffer, myPos, dest, offset, n);
			myPos += n;
			return n;
		}

		private string ReadLine()
		{
			MemoryStream line = new MemoryStream();
			while (true)
			{
				if (!Fill())
				{
					if (line.Length == 0)
					{
						return null;
					}
					throw new IOException("Connection closed inside a line");
				}
				byte c = myBuffer[myPos++];
				if (c == (byte)'\n')
				{
					break;
				}
				line.WriteByte(c);
			}
			string s = Encoding.UTF8.GetString(line.ToArray());
			return s.EndsWith("\r") ? s.Substring(0, s.Length - 1) : s;
		}
	}

	/// <summary>
	/// Client side of one connection. A reader thread parses frames: replies complete the waiting
	/// request (matched by id), events go into a queue drained by a separate dispatcher thread, so an
	/// event handler may itself make synchronous requests. Send may be called from many threads.
	/// </summary>
	public class Messenger
	{
		private class Pending
		{
			public bool Done;
			public Frame Reply;
		}

		private readonly Stream myStream;
		private readonly FrameReader myReader;
		private readonly Action<Frame> myOnEvent;
		private readonly object myWriteLock = new object();
		private readonly Dictionary<int, Pending> myPending = new Dictionary<int, Pending>();
		private readonly BlockingCollection<Frame> myEvents = new BlockingCollection<Frame>();
		private int myNextId;
		private bool myClosed;

		public Messenger(Stream stream, Action<Frame> onEvent)
		{
			myStream = stream;
			myReader = new FrameReader(stream);
			myOnEvent = onEvent;
			Thread reader = new Thread(ReadLoop);
			reader.Name = "MilaRo reader";
			reader.IsBackground = true;
			reader.Start();
			Thread dispatcher = new Thread(DispatchLoop);
			dispatcher.Name = "MilaRo events";
			dispatcher.IsBackground = true;
			dispatcher.Start();
		}

		public bool IsOpen
		{
			get
			{
				lock (myPending)
				{
					return !myClosed;
				}
			}
		}

		/// <summary>
		/// Sends one request and waits for its reply. Throws IOException when the connection is or
		/// gets closed, TimeoutException when no reply comes within timeoutMs.
		/// </summary>
		public Frame Send(string target, string verb, string[] args, string body, int timeoutMs)
		{
			Pending p = new Pending();
			int id;
			lock (myPending)
			{
				if (myClosed)
				{
					throw new IOException("Connection closed");
				}
				id = ++myNextId;
				myPending[id] = p;
			}
			List<string> words = new List<string>();
			words.Add(id.ToString());
			words.Add(target);
			words.Add(verb);
			if (args != null)
			{
				words.AddRange(args);
			}
			byte[] data = FrameCodec.Encode(FrameCodec.JoinArgs(words), null, body);
			// The write runs in a finally block, where a Thread.Abort of the caller (the program
			// aborts its graph workers) waits until the frame is whole: an abandoned request leaves
			// neither half a frame on the wire nor a closed connection.
			Exception failure = null;
			try
			{
			}
			finally
			{
				try
				{
					lock (myWriteLock)
					{
						myStream.Write(data, 0, data.Length);
						myStream.Flush();
					}
				}
				catch (Exception e)
				{
					failure = e;
				}
			}
			if (failure != null)
			{
				Close();
				throw new IOException("Connection closed", failure);
			}
			DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
			lock (p)
			{
				while (!p.Done)
				{
					int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
					if (left <= 0 || !Monitor.Wait(p, left))
					{
						if (p.Done)
						{
							break;
						}
						lock (myPending)
						{
							myPending.Remove(id);
						}
						throw new TimeoutException("No reply from the server for request " + id + " (" + target + " " + verb + ")");
					}
				}
			}
			if (p.Reply == null)
			{
				throw new IOException("Connection closed");
			}
			return p.Reply;
		}

		/// <summary>Closes the connection; pending requests fail. Idempotent, never throws.</summary>
		public void Close()
		{
			List<Pending> pending;
			lock (myPending)
			{
				if (myClosed)
				{
					return;
				}
				myClosed = true;
				pending = new List<Pending>(myPending.Values);
				myPending.Clear();
			}
			try
			{
				myStream.Close();
			}
			catch (Exception)
			{
			}
			foreach (Pending p in pending)
			{
				Complete(p, null);
			}
			myEvents.CompleteAdding();
		}

		private static void Complete(Pending p, Frame reply)
		{
			lock (p)
			{
				p.Reply = reply;
				p.Done = true;
				Monitor.PulseAll(p);
			}
		}

		private void ReadLoop()
		{
			try
			{
				Frame f;
				while ((f = myReader.Read()) != null)
				{
					if (f.StartLine.StartsWith("reply "))
					{
						int id;
						Pending p = null;
						if (int.TryParse(f.StartLine.Substring(6).Trim(), out id))
						{
							lock (myPending)
							{
								if (myPending.TryGetValue(id, out p))
								{
									myPending.Remove(id);
								}
							}
						}
						if (p != null)
						{
							Complete(p, f);
						}
					}
					else if (f.StartLine == "event")
					{
						lock (myPending)
						{
							if (!myClosed)
							{
								myEvents.Add(f);
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Close();
			}
		}

		private void DispatchLoop()
		{
			foreach (Frame f in myEvents.GetConsumingEnumerable())
			{
				try
				{
					myOnEvent(f);
				}
				catch (Exception e)
				{
					// A failing handler must not end the dispatcher (nor the process).
					System.Diagnostics.Trace.WriteLine("MilaRo: event handler failed: " + e);
				}
			}
		}
	}
}
