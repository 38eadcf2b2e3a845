/*
 * Starts the client: it loads the configuration once, then runs a main window in a loop. After
 * each window closes, it saves localization data and the configuration. While the closed window's
 * LoginAgain is set, it starts a fresh window. Unhandled UI-thread exceptions show an exception
 * window and end the current window's run.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;

namespace WindowsClient
{
	public static class Program
	{
		private static ConfigurationData myConfig;
		private static WindowsClient.Presentation.MainWindow mainWindow;
		public static string Version;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

			Application.EnableVisualStyles();
			// Attached before any window runs, so exceptions on the UI thread reach the handler.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

			System.Threading.Thread.CurrentThread.Name = "Norlalor UI Thread";

			// Configuration returns null until this has run.
			LoadConfig();

			bool exit = false;
			while (!exit)
			{
				mainWindow = new WindowsClient.Presentation.MainWindow(args);
				Application.Run(mainWindow);
				WindowsClient.Presentation.LocalizationProvider.SaveData();
				Program.SaveConfig();

				// Each pass creates a new window with the same arguments.
				exit = !mainWindow.LoginAgain;
				mainWindow = null; //To save memory
			}

			Environment.Exit(-1);
		}

		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			// The view is navigated away first, then the exception is shown modally.
			if (mainWindow != null)
				mainWindow.NavigateTo((WindowsClient.Presentation.Views.IView)null, null);
			WindowsClient.Presentation.ExceptionWindow win = new WindowsClient.Presentation.ExceptionWindow(e.Exception, false);
			win.ShowDialog();
			// Ends the current Run, so Main still saves and checks LoginAgain.
			Application.Exit();
		}

		public static void SaveConfig()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
			//Delete file if it exists
			if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "config.xml"))
				System.IO.File.Delete(AppDomain.CurrentDomain.BaseDirectory + "config.xml");
			FileStream fs = System.IO.File.OpenWrite(AppDomain.CurrentDomain.BaseDirectory + "config.xml");
			serializer.Serialize(fs, myConfig);
			fs.Flush();
			fs.Close();
			fs.Dispose();
		}

		public static void LoadConfig()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
			// Any failure, such as a missing file or invalid XML, falls back to defaults, which
			// the next SaveConfig writes out.
			try
			{
				StreamReader fs = File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "config.xml");
				myConfig = (ConfigurationData)serializer.Deserialize(fs.BaseStream);
				fs.Close();
				fs.Dispose();
			}
			catch
			{
				myConfig = new ConfigurationData();
			}
		}

		public static ConfigurationData Configuration
		{
			get { return myConfig; }
		}
	}
}
