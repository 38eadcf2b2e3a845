// Stand-in for the outside MilaRo client library (the connection to a server), written for this
// project. Protocol: see AsyncMessenger.cs and stubs/README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Net.Sockets;
using System.Xml;
using AsyncMessenger;
using MilaRo.PluginFramework;

namespace MilaRo
{
	public class RemoteServer
	{
		/// <summary>How long a request waits for its reply (ms).</summary>
		private const int RequestTimeout = 30000;

		private readonly object myLock = new object();
		private Messenger myMessenger;
		private string myHost;
		private int myPort;
		private string myUsername;
		private string myPassword;
		private bool myLoggedIn;
		private readonly License myLicense;
		private readonly ServerInformation myInformation;
		private readonly PluginCollection myPlugins;
		private readonly UserCollection myUsers;
		private readonly RuleCollection myRules;
		private readonly FilterObjectCollection myFilterObjects;
		private readonly ThreadCollection myThreads;
		private readonly ProxyUserCollection myProxyUsers;
		private readonly Statistics myStatistics;
		private static readonly Dictionary<string, Type> myInterfaces = new Dictionary<string, Type>();
		private readonly WatchCollection myWatches = new WatchCollection();

		/// <summary>The meaning of the flag is unknown (taken as "events on"); it is ignored.</summary>
		public RemoteServer(bool events)
		{
			myLicense = new License(this);
			myInformation = new ServerInformation(this);
			myPlugins = new PluginCollection(this);
			myUsers = new UserCollection(this);
			myRules = new RuleCollection(this);
			myFilterObjects = new FilterObjectCollection(this);
			myThreads = new ThreadCollection(this);
			myProxyUsers = new ProxyUserCollection(this);
			myStatistics = new Statistics(this);
		}

		public bool IsConnected
		{
			get
			{
				Messenger m = myMessenger;
				return m != null && m.IsOpen && myLoggedIn;
			}
		}

		public string RemoteHost { get { return myHost; } }

		public int RemotePort { get { return myPort; } }

		/// <summary>The user given to Connect (Auth(u, p) does not change it).</summary>
		public string Username { get { return myUsername; } }

		/// <summary>E.g. "1.21.0" (parses with System.Version).</summary>
		public string ServerVersion
		{
			get
			{
				if (myInformation.Version == null)
				{
					myInformation.Refresh();
				}
				return myInformation.Version;
			}
		}

		public License LicenseInformation { get { return myLicense; } }

		public ServerInformation ServerInformation { get { return myInformation; } }

		public PluginCollection Plugins { get { return myPlugins; } }

		public UserCollection Users { get { return myUsers; } }

		public RuleCollection Rules { get { return myRules; } }

		public FilterObjectCollection FilterObjects { get { return myFilterObjects; } }

		public ThreadCollection Threads { get { return myThreads; } }

		/// <summary>The users of the rfc1929 (proxy authentication) plug-in.</summary>
		public ProxyUserCollection ProxyUsers { get { return myProxyUsers; } }

		/// <summary>Core counters (namespace "milaro").</summary>
		public Statistics Statistics { get { return myStatistics; } }

		public WatchCollection Watches { get { return myWatches; } }

		/// <summary>Names the IPluginInterface class of a plug-in (else it is looked up by PluginInterfaceAttribute).</summary>
		public static void RegisterPluginInterface(string plugin, Type type)
		{
			lock (myInterfaces)
			{
				myInterfaces[plugin] = type;
			}
		}

		/// <summary>The registered class, else one marked [PluginInterface(name)] in a loaded assembly or in MilaRo.Plugins.&lt;Name&gt;; else null.</summary>
		internal static Type FindPluginInterface(string plugin)
		{
			lock (myInterfaces)
			{
				if (myInterfaces.ContainsKey(plugin))
				{
					return myInterfaces[plugin];
				}
			}
			Type t = Scan(plugin);
			if (t == null && plugin.Length > 0)
			{
				try
				{
					Assembly.Load("MilaRo.Plugins." + char.ToUpperInvariant(plugin[0]) + plugin.Substring(1));
					t = Scan(plugin);
				}
				catch (Exception)
				{
				}
			}
			return t;
		}

		private static Type Scan(string plugin)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				catch (Exception)
				{
					continue;
				}
				foreach (Type t in types)
				{
					if (t == null || !typeof(IPluginInterface).IsAssignableFrom(t))
					{
						continue;
					}
					foreach (PluginInterfaceAttribute attr in t.GetCustomAttributes(typeof(PluginInterfaceAttribute), false))
					{
						if (attr.Name == plugin)
						{
							return t;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Opens the connection and logs in. Raw SocketException (refused), TimeoutException (no
		/// answer) or IOException (stream fault); AuthenticationRequiredException for an empty user,
		/// AuthenticationFailedException for bad credentials.
		/// </summary>
		public void Connect(string host, int port, string username, string password)
		{
			lock (myLock)
			{
				Disconnect();
				myHost = host;
				myPort = port;
				Open(username, password);
				myUsername = username;
				myPassword = password;
			}
		}

		/// <summary>Connects again with the saved credentials; collections and watches are kept.</summary>
		public void Reconnect()
		{
			lock (myLock)
			{
				Disconnect();
				Open(myUsername, myPassword);
			}
		}

		/// <summary>Closes the connection. Idempotent; never throws.</summary>
		public void Disconnect()
		{
			Messenger m = myMessenger;
			myLoggedIn = false;
			if (m != null)
			{
				m.Close();
			}
		}

		/// <summary>Logs the session back in with the credentials given to Connect.</summary>
		public void Auth()
		{
			Auth(myUsername, myPassword);
		}

		/// <summary>Logs the same connection in as another user; Username stays the original one.</summary>
		public void Auth(string username, string password)
		{
			Request("milaro", "login", new string[] { username ?? "", password ?? "" }, null);
			myLoggedIn = true;
		}

		/// <summary>
		/// Sends one request and returns the reply when its code is 0; otherwise throws
		/// (19 AuthenticationRequired, 24 InsufficientPermissions, 26 AuthenticationFailed, other
		/// MilaRoException). A lost connection gives ConnectionTerminatedException, no reply in time
		/// TimeoutException. Thread-safe.
		/// </summary>
		public ResponseMessage Request(string target, string verb, string[] args, string body)
		{
			Messenger m = myMessenger;
			if (m == null || !m.IsOpen)
			{
				throw new ConnectionTerminatedException();
			}
			ResponseMessage r;
			try
			{
				r = Exchange(m, target, verb, args, body);
			}
			catch (IOException)
			{
				throw new ConnectionTerminatedException();
			}
			MilaRoException.Check(r);
			return r;
		}

		private static ResponseMessage Exchange(Messenger m, string target, string verb, string[] args, string body)
		{
			Frame f = m.Send(target, verb, args, body, RequestTimeout);
			return new ResponseMessage(new ResponseHeader(f.Headers, f.HeaderText), f.Body);
		}

		private void Open(string username, string password)
		{
			TcpClient client = new TcpClient();
			try
			{
				IAsyncResult ar = client.BeginConnect(myHost, myPort, null, null);
				if (!ar.AsyncWaitHandle.WaitOne(RequestTimeout))
				{
					throw new TimeoutException("No answer from " + myHost + ":" + myPort);
				}
				client.EndConnect(ar);
			}
			catch (Exception)
			{
				client.Close();
				throw;
			}
			client.NoDelay = true;
			Messenger m = new Messenger(client.GetStream(), OnEvent);
			try
			{
				ResponseMessage r = Exchange(m, "milaro", "login", new string[] { username ?? "", password ?? "" }, null);
				MilaRoException.Check(r);
				myMessenger = m;
				myLoggedIn = true;
				myInformation.Refresh();
				myPlugins.List();
				myLicense.Refresh();
			}
			catch (ConnectionTerminatedException e)
			{
				m.Close();
				myLoggedIn = false;
				throw new IOException("Connection lost while logging in", e);
			}
			catch (Exception)
			{
				m.Close();
				myLoggedIn = false;
				throw;
			}
		}

		/// <summary>Runs on the event dispatcher thread (never on the socket reader).</summary>
		private void OnEvent(Frame f)
		{
			EventMessage e = new EventMessage(new ResponseHeader(f.Headers, f.HeaderText), f.Body);
			if (e.Type == WatchTypes.EventMessage && (e.Code == WatchCodes.PluginLoaded || e.Code == WatchCodes.PluginUnloaded))
			{
				XmlElement root = e.Element;
				if (root != null && root["plugin"] != null)
				{
					try
					{
						myPlugins.OnLifecycle(root["plugin"].InnerText, e.Code == WatchCodes.PluginLoaded);
					}
					catch (Exception ex)
					{
						System.Diagnostics.Trace.WriteLine("MilaRo: plug-in event handler failed: " + ex);
					}
				}
			}
			myWatches.Dispatch(e);
		}
	}
}
