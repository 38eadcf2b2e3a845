// Stand-in for the outside MilaRo client library (server events and watches), written for this
// project.
using System;
using System.Collections.Generic;

namespace MilaRo
{
	public enum WatchTypes
	{
		EventMessage,
		Thread,
		Object,
		Traffic
	}

	public enum WatchCodes
	{
		PluginLoaded,
		PluginLoad = PluginLoaded,
		PluginUnloaded,
		Message,
		Invite,
		System,
		ThreadCreated,
		ThreadChanged,
		ThreadDestroyed,
		ObjectCreated,
		ObjectChanged,
		ObjectCollected,
		ObjectRenamed
	}

	public class WatchEventArgs : EventArgs
	{
		private readonly EventMessage myMessage;

		public WatchEventArgs(EventMessage message)
		{
			myMessage = message;
		}

		public EventMessage Message { get { return myMessage; } }
	}

	public delegate void WatchEventHandler(object sender, WatchEventArgs e);

	/// <summary>Receives the server events whose type equals Type (on the event dispatcher thread).</summary>
	public class Watch
	{
		public WatchTypes Type { get; set; }

		public event WatchEventHandler ServerEvent;

		internal void Raise(WatchEventArgs e)
		{
			WatchEventHandler h = ServerEvent;
			if (h != null)
			{
				h(this, e);
			}
		}
	}

	/// <summary>The watches of one connection (client side only).</summary>
	public class WatchCollection
	{
		private readonly List<Watch> myWatches = new List<Watch>();

		public Watch Create()
		{
			Watch w = new Watch();
			lock (myWatches)
			{
				myWatches.Add(w);
			}
			return w;
		}

		public void Remove(Watch watch)
		{
			lock (myWatches)
			{
				myWatches.Remove(watch);
			}
		}

		internal void Dispatch(EventMessage message)
		{
			List<Watch> snapshot;
			lock (myWatches)
			{
				snapshot = new List<Watch>(myWatches);
			}
			WatchEventArgs e = new WatchEventArgs(message);
			foreach (Watch w in snapshot)
			{
				if (w.Type == message.Type)
				{
					try
					{
						w.Raise(e);
					}
					catch (Exception ex)
					{
						System.Diagnostics.Trace.WriteLine("MilaRo: watch handler failed: " + ex);
					}
				}
			}
		}
	}
}
