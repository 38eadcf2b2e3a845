using System;
using System.IO;
using System.Reflection;
using System.Threading;
using StandInServer;

namespace WindowsClient.Tests
{
	/// <summary>
	/// Test helpers: the stand-in server on a free loopback port, a UI thread with its own
	/// message loop, and access to the forms' non-public members.
	/// </summary>
	public class ServerFixture : IDisposable
	{
		public readonly StandIn Server;
		public readonly int Port;

		public ServerFixture()
		{
			Server = new StandIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin.xml"));
			Port = Server.Start(0);
		}

		public void Dispose()
		{
			Server.Stop();
		}
	}

	public static class Harness
	{
		public static void OnUiThread(Action action)
		{
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				try { action(); }
				catch (Exception e) { error = e; }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if (!thread.Join(60000))
				throw new TimeoutException("UI thread did not finish");
			if (error != null)
				throw new Exception("UI thread failed", error);
		}

		public static T Get<T>(object target, string name)
		{
			return (T)Member(target.GetType(), name).GetValue(target);
		}

		public static object Call(object target, string name, params object[] args)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (method != null)
					return method.Invoke(target, args);
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		private static FieldInfo Member(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (field != null)
					return field;
			}
			throw new MissingFieldException(name);
		}
	}
}
