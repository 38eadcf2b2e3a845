using MilaRo;
using Xunit;

namespace WindowsClient.Tests
{
	/// <summary>
	/// The client library's error paths that the program's wrappers rely on: reply codes become
	/// the exceptions MainWindow.WrapServerCall and LoginWindow tell apart, and a lost connection
	/// becomes ConnectionTerminatedException.
	/// </summary>
	public class ClientLibraryTests
	{
		[Fact]
		public void ReplyCodesBecomeTheirExceptions()
		{
			using (ServerFixture server = new ServerFixture())
			{
				RemoteServer reader = new RemoteServer(true);
				reader.Connect("localhost", server.Port, "operador", "operador");
				User user = new User();
				user.Name = "novo";
				Assert.Throws<InsufficientPermissionsException>(delegate { reader.Users.Add(user, "senha"); });
				Assert.Null(reader.Users["ninguem"]);
				MilaRoException refused = Assert.Throws<MilaRoException>(delegate { reader.LicenseInformation.Import("chave"); });
				Assert.Equal(60, refused.Response.Header.ReturnCode);
				Assert.False(reader.LicenseInformation.Valid);
				reader.Disconnect();
			}
		}

		[Fact]
		public void ALostConnectionEndsTheSession()
		{
			RemoteServer connection = new RemoteServer(true);
			using (ServerFixture server = new ServerFixture())
			{
				connection.Connect("localhost", server.Port, "admin", "admin");
			}
			Assert.Throws<ConnectionTerminatedException>(delegate { connection.ServerInformation.Refresh(); });
			Assert.False(connection.IsConnected);
		}

		/// <summary>The program aborts its graph workers while they may be inside a request.</summary>
		[Fact]
		public void RequestsAbandonedByAbortedThreadsLeaveTheSessionWorking()
		{
			using (ServerFixture server = new ServerFixture())
			{
				RemoteServer connection = new RemoteServer(true);
				connection.Connect("localhost", server.Port, "admin", "admin");
				for (int i = 0; i < 200; i++)
				{
					System.Threading.Thread worker = new System.Threading.Thread(delegate()
					{
						while (true)
							connection.Statistics.GetAggregatedData(System.DateTime.Today.AddDays(-31), System.DateTime.MinValue, false);
					});
					worker.Start();
					System.Threading.Thread.Sleep(1 + i % 13);
					worker.Abort();
					worker.Join();
					connection.ServerInformation.Refresh();
				}
				Assert.True(connection.IsConnected);
				connection.Disconnect();
			}
		}
	}
}
