using System;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.ProxyUsers
{
	/// <summary>
	/// Users of the rfc1929 proxy plug-in: the list drives the detail panel.
	/// </summary>
	public class ProxyUserView : DualPanelView<ProxyUserHeader, ProxyUserListView, ProxyUserItemView>
	{
		protected ProxyUserListView ListView { get { return this.listView1; } }
		protected ProxyUserItemView ItemView { get { return this.detailView1; } }

		public ProxyUserView()
		{
			this.Name = "ProxyUserView";
			this.ListView.ActionAdd += new EventHandler(ListView_ActionAdd);
			this.ListView.SelectionChanged += new EventHandler(ListView_SelectionChanged);
			this.ListView.ActionChangePassword += new EventHandler(ListView_ActionChangePassword);
			this.ItemView.ActionCancel += new EventHandler(ItemView_ActionCancel);
		}

		public override void Initialize()
		{
			base.Initialize();
			this.ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_configuracoes.html#proxy");
		}

		public override void Terminate()
		{
			this.ParentContainer.UnregisterHelpSupport(this);
			base.Terminate();
		}

		public override void EnterView(object[] parameters)
		{
			// The list is read from the server before the panels enter.
			WrapServerCall(delegate () { Server.ProxyUsers.List(); });
			base.EnterView(parameters);
		}

		private void ListView_ActionAdd(object sender, EventArgs e)
		{
			this.ItemView.EnterView(new object[] { new MilaRo.ProxyUser() });
		}

		private void ListView_SelectionChanged(object sender, EventArgs e)
		{
			if (this.ListView.SelectedItemName != null)
				this.ItemView.EnterView(new object[] { this.ListView.SelectedItemName });
			else
				this.ItemView.ResetView();
		}

		private void ListView_ActionChangePassword(object sender, EventArgs e)
		{
			this.ItemView.ChangePassword();
		}

		private void ItemView_ActionCancel(object sender, EventArgs e)
		{
			this.ListView.Focus();
		}
	}
}
