using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using StandInServer;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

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
			System.Threading.Thread thread = new System.Threading.Thread(delegate()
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

		/// <summary>
		/// On the calling (UI) thread: runs a main window as Program does, logs in through its login
		/// window as user (password = user name), runs atMain once the window shows, then exits.
		/// </summary>
		public static void InMainWindow(int port, string user, Action<MainWindow, Robot> atMain)
		{
			Exception error = null;
			using (Robot robot = new Robot())
			{
				robot.When(delegate(LoginWindow login) { Login(login, "localhost:" + port, user, user); });
				robot.WhenLoggedIn(delegate(MainWindow m)
				{
					try { atMain(m, robot); }
					catch (Exception e) { error = e; }
					Call(m, "DoExit", true);
				});
				Application.Run(new MainWindow(new string[0]));
			}
			if (error != null)
				throw new Exception("in the main window", error);
		}

		/// <summary>On a new UI thread with the configuration loaded: InMainWindow, with view registered and opened first.</summary>
		public static void InView(int port, string user, IView view, Action<MainWindow, Robot> act)
		{
			OnUiThread(delegate
			{
				Program.LoadConfig();
				InMainWindow(port, user, delegate(MainWindow m, Robot robot)
				{
					m.RegisterView(view);
					m.NavigateTo(view, null);
					act(m, robot);
				});
			});
		}

		/// <summary>Pumps the UI thread until the condition holds (views fill from workers and events).</summary>
		public static void Until(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!condition())
			{
				Xunit.Assert.True(DateTime.Now < end, "Timed out");
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
		}

		/// <summary>Fills the login fields as a user types them and presses Conectar.</summary>
		public static string Login(WindowsClient.Presentation.LoginWindow login, string server, string user, string password)
		{
			Get<System.Windows.Forms.ComboBox>(login, "cboServerName").Text = server;
			Get<System.Windows.Forms.TextBox>(login, "txtUsername").Text = user;
			Get<System.Windows.Forms.TextBox>(login, "txtPassword").Text = password;
			Call(login, "Connect_Click", login, EventArgs.Empty);
			return login.StatusLine;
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

	/// <summary>
	/// Acts on the program's windows as a user would: each registered step runs once, on the UI
	/// thread, when an open window matches it (modal dialogs included).
	/// </summary>
	public class Robot : IDisposable
	{
		private readonly List<KeyValuePair<Predicate<Form>, Action<Form>>> mySteps = new List<KeyValuePair<Predicate<Form>, Action<Form>>>();
		private readonly System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();

		public Robot()
		{
			// Mono's file dialog opens in its last folder, else in ~/Desktop, and stops on an error
			// box when that folder is missing (a new machine has none).
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
			myTimer.Interval = 100;
			myTimer.Tick += delegate { Step(); };
			myTimer.Start();
		}

		public void When(Predicate<Form> match, Action<Form> act)
		{
			mySteps.Add(new KeyValuePair<Predicate<Form>, Action<Form>>(match, act));
		}

		public void When<T>(Action<T> act) where T : Form
		{
			When(delegate(Form f) { return f is T; }, delegate(Form f) { act((T)f); });
		}

		/// <summary>
		/// Runs act on the main window once it is logged in and shows its first view. The window is
		/// visible before that, behind its login dialog, where it has no connection yet.
		/// </summary>
		public void WhenLoggedIn(Action<MainWindow> act)
		{
			When(delegate(Form f) { return f is MainWindow && ((MainWindow)f).CurrentView != null; }, delegate(Form f) { act((MainWindow)f); });
		}

		/// <summary>Types the path into an open or save file dialog and accepts it.</summary>
		public void ChooseFile(string path)
		{
			When(delegate(Form f) { return f.GetType().Name == "DialogForm"; }, delegate(Form f)
			{
				foreach (Control c in f.Controls)
					if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList)
						c.Text = path;
				((Button)f.AcceptButton).PerformClick();
			});
		}

		private void Step()
		{
			foreach (KeyValuePair<Predicate<Form>, Action<Form>> step in mySteps)
				foreach (Form form in Application.OpenForms)
					if (form.Visible && step.Key(form))
					{
						// Posted, so that a step that opens a modal dialog does not hold up the
						// timer (Mono does not tick a timer again while its handler runs).
						mySteps.Remove(step);
						Form target = form;
						form.BeginInvoke(new MethodInvoker(delegate { step.Value(target); }));
						return;
					}
		}

		public void Dispose()
		{
			myTimer.Dispose();
		}
	}
}
