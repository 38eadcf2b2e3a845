using System;
using System.Threading;
using MilaRo;
using MilaRo.Plugins.Msnp;
using Xunit;

namespace WindowsClient.Tests
{
	/// <summary>
	/// The msnp object model (MilaRo.Plugins.Msnp) against the stand-in: the plug-in each
	/// connection gets, object events between sessions, renames, time literals and log search.
	/// </summary>
	public class MsnpModelTests
	{
		private static MsnpPlugin Connect(ServerFixture server)
		{
			RemoteServer connection = new RemoteServer(true);
			connection.Connect("localhost", server.Port, "admin", "admin");
			return (MsnpPlugin)connection.Plugins["msnp"].Interface;
		}

		[Fact]
		public void AnObjectCreatedInOneSessionIsSeenByAnother()
		{
			using (ServerFixture server = new ServerFixture())
			{
				MsnpPlugin first = Connect(server);
				MsnpPlugin second = Connect(server);
				ManualResetEvent seen = new ManualResetEvent(false);
				second.Objects.ObjectCreated += delegate(object sender, ObjectEventArgs e)
				{
					if (e.Instance.Name == "diego")
						seen.Set();
				};
				MsnpPerson person = new MsnpPerson("diego");
				person.PersonType = MsnpPersonTypes.User;
				person.Handle = "diego@example.com";
				person.AddSuper("padrao");
				first.Objects.Add(person);

				Assert.True(seen.WaitOne(5000));
				MsnpPerson copy = Array.Find(second.Objects.PersonObjects, delegate(MsnpPerson p) { return p.Name == "diego"; });
				Assert.Equal("diego@example.com", copy.Handle);
				Assert.Equal(new string[] { "padrao" }, copy.Supers);
				Assert.Equal(MsnpPersonTypes.User, copy.PersonType);
			}
		}

		[Fact]
		public void ARenameRewritesItsReferences()
		{
			using (ServerFixture server = new ServerFixture())
			{
				MsnpPlugin msnp = Connect(server);
				MsnpPlugin other = Connect(server);
				ManualResetEvent renamed = new ManualResetEvent(false);
				other.Objects.ObjectRenamed += delegate(object sender, ObjectRenameEventArgs e) { renamed.Set(); };
				msnp.Objects["ana"].Name = "ana_souza";

				Assert.True(renamed.WaitOne(5000));
				MsnpNode sector = (MsnpNode)other.Objects["/comercial"];
				Assert.Same(other.Objects["ana_souza"], sector[0]);
				Assert.Contains("/comercial", ((MsnpPerson)other.Objects["ana_souza"]).BackReferences);
			}
		}

		[Fact]
		public void ATimeLiteralRoundTripsAsTimeData()
		{
			using (ServerFixture server = new ServerFixture())
			{
				MsnpPlugin msnp = Connect(server);
				MsnpTime time = new MsnpTime("plantao");
				MsnpTimeData weekend = new MsnpTimeData(MsnpTimeTypes.Fixed);
				weekend.AddDay(DayOfWeek.Saturday);
				weekend.AddMonth(Month.December);
				weekend.StartTime = DateTime.Today.AddHours(9);
				weekend.EndTime = DateTime.Today.AddHours(13);
				time.Add(weekend);
				// A new time object that refers to another lets it go again before it is saved.
				MsnpTime shifts = new MsnpTime("turnos");
				shifts.Add(time);
				shifts.Remove(time);
				Assert.Equal(0, shifts.Count);
				msnp.Objects.Add(time);

				MsnpTime copy = (MsnpTime)Connect(server).Objects["plantao"];
				MsnpTimeData data = (MsnpTimeData)copy[0];
				Assert.Equal(MsnpTimeTypes.Cron, data.Type);
				Assert.Equal("dec,sa@09:00-13:00", data.ToString());
			}
		}

		[Fact]
		public void ALogSearchByUserAndRangeFindsTheConversation()
		{
			using (ServerFixture server = new ServerFixture())
			{
				MsnpPlugin msnp = Connect(server);
				MsnpLogSearchResult found = msnp.Logs.Search(DateTime.Now.AddHours(-3), DateTime.Now, "ana", "", MsnpLogType.All, MsnpLogBlockedType.None, "");
				Assert.Equal("cliente@example.net", Assert.Single(found.Items).Contact);
				Assert.Contains(found.Items[0].Items, delegate(MsnpLogItemDetail d) { return d.Type == MsnpLogItemType.Invitation && d.IsBlocked; });

				Assert.Empty(msnp.Logs.Search(DateTime.Now.AddDays(-3), DateTime.Now.AddHours(-3), "ana", "", MsnpLogType.All, MsnpLogBlockedType.None, "").Items);
				Assert.Empty(msnp.Logs.Search(DateTime.MinValue, DateTime.MinValue, "carla", "", MsnpLogType.All, MsnpLogBlockedType.None, "").Items);
			}
		}
	}
}
