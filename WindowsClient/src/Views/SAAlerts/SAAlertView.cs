using System;
using System.Windows.Forms;

using MilaRo;
using WindowsClient.Presentation.Views.SAActivity;

namespace WindowsClient.Presentation.Views.SAAlerts
{
	/// <summary>
	/// The alert options page. Apply keeps the flags in UI.AlertFlags; while the view is attached,
	/// every connection event of the server that matches them is passed to the container's
	/// Notify, with the activity panel as the view to open.
	/// </summary>
	public class SAAlertView : SinglePanelView<SAAlertHeader, SAAlertOptionsView>
	{
		private System.ComponentModel.IContainer components = null;

		public SAAlertView()
		{
			InitializeComponent();
			Detail.ActionApply += new EventHandler(Detail_ActionApply);
		}

		public override void Initialize()
		{
			base.Initialize();
			ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_atividades.html#alertas");
		}

		public override void Terminate()
		{
			ParentContainer.UnregisterHelpSupport(this);
			base.Terminate();
		}

		public override void AttachToServer(RemoteServer connection)
		{
			if (Server != null)
			{
				Server.Threads.ThreadCreated -= Threads_ThreadCreated;
				Server.Threads.ThreadChanged -= Threads_ThreadChanged;
				Server.Threads.ThreadDestroyed -= Threads_ThreadDestroyed;
			}
			base.AttachToServer(connection);
			if (connection != null)
			{
				connection.Threads.ThreadCreated += Threads_ThreadCreated;
				connection.Threads.ThreadChanged += Threads_ThreadChanged;
				connection.Threads.ThreadDestroyed += Threads_ThreadDestroyed;
			}
		}

		public override void EnterView(params object[] parameters)
		{
			Detail.Alerts = Program.Configuration.UI.AlertFlags.Alerts;
			base.EnterView(parameters);
		}

		private void Detail_ActionApply(object sender, EventArgs e)
		{
			Program.Configuration.UI.AlertFlags.Alerts = Detail.Alerts;
		}

		private void Threads_ThreadCreated(object sender, ThreadEventArgs e)
		{
			Alert(AlertFlags.ConnectionEstablished, e.Instance.Name);
		}

		/// <summary>
		/// A connection counts as blocked once it reports blocked data in either direction.
		/// </summary>
		private void Threads_ThreadChanged(object sender, ThreadEventArgs e)
		{
			if (e.Instance.GetStatistics("data-in-blocked") > 0 || e.Instance.GetStatistics("data-out-blocked") > 0)
				Alert(AlertFlags.BlockedConnections, e.Instance.Name);
		}

		private void Threads_ThreadDestroyed(object sender, ThreadDestroyedEventArgs e)
		{
			Alert(AlertFlags.ConnectionClosed, e.ThreadName);
		}

		/// <summary>
		/// Server events arrive on the library's event thread, so Notify is posted to the thread
		/// of the container.
		/// </summary>
		private void Alert(AlertFlags flag, string thread)
		{
			IViewContainer container = ParentContainer;
			if ((Program.Configuration.UI.AlertFlags.Alerts & flag) != flag || !(container is Control))
				return;
			((Control)container).BeginInvoke(new MethodInvoker(delegate()
			{
				container.Notify(new object[] { typeof(SAActivityView), thread });
			}));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
