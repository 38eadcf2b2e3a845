using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using WindowsClient.Presentation;
using Xunit;

namespace WindowsClient.Tests
{
	[Collection("UI")]
	public class LoginWindowTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture myServer;

		public LoginWindowTests(ServerFixture server)
		{
			myServer = server;
			Program.LoadConfig();
		}

		[Fact]
		public void GoodLoginConnectsAndRecordsTheServer()
		{
			Harness.OnUiThread(delegate
			{
				using (LoginWindow login = new LoginWindow(new string[0]))
				{
					Harness.Login(login, "localhost:" + myServer.Port, "admin", "admin");
					Assert.Equal(DialogResult.OK, login.DialogResult);
					Assert.True(login.ConnectionObject.IsConnected);
					Assert.Equal(myServer.Port, login.ConnectionObject.RemotePort);
					ServerInfo known = System.Array.Find(Program.Configuration.Servers, s => s.ServerName == "localhost:" + myServer.Port);
					Assert.Equal("admin", known.UserName);
					login.ConnectionObject.Disconnect();
				}
			});
		}

		[Fact]
		public void FailedLoginsShowTheirStatusAndGiveTheFieldsBack()
		{
			int closedPort;
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			Harness.OnUiThread(delegate
			{
				using (LoginWindow login = new LoginWindow(new string[0]))
				{
					string server = "localhost:" + myServer.Port;
					Assert.Equal(LocalizationProvider.GetToken("AuthenticationFailedStatus"), Harness.Login(login, server, "admin", "wrong"));
					Assert.True(Harness.Get<Button>(login, "Connect").Enabled);
					Assert.True(Harness.Get<TextBox>(login, "txtUsername").Enabled);
					Assert.Equal(LocalizationProvider.GetToken("AuthenticationRequiredStatus"), Harness.Login(login, server, "", ""));
					Assert.Equal(LocalizationProvider.GetToken("SocketErrorStatus"), Harness.Login(login, "localhost:" + closedPort, "admin", "admin"));
					Assert.True(Harness.Get<ComboBox>(login, "cboServerName").Enabled);
					Assert.Null(login.ConnectionObject);
				}
			});
		}

		[Fact]
		public void ConnectNeedsAServerAndAPasswordForAUser()
		{
			Harness.OnUiThread(delegate
			{
				using (LoginWindow login = new LoginWindow(new string[0]))
				{
					Button connect = Harness.Get<Button>(login, "Connect");
					Harness.Get<ComboBox>(login, "cboServerName").Text = "";
					Harness.Get<TextBox>(login, "txtUsername").Text = "admin";
					Harness.Get<TextBox>(login, "txtPassword").Text = "admin";
					Assert.False(connect.Enabled);
					Harness.Get<ComboBox>(login, "cboServerName").Text = "localhost";
					Assert.True(connect.Enabled);
					Harness.Get<TextBox>(login, "txtPassword").Text = "";
					Assert.False(connect.Enabled);
				}
			});
		}
	}
}
