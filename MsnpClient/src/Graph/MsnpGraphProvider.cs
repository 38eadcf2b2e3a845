/*
 * Builds chart settings for MSNP traffic statistics and feeds the chart with data from the
 * server's msnp plugin. CreateGraphConfig turns a graph kind into up to two series, each with a
 * variable list, a localized label and a colour. It turns a period into the time axis: bucket
 * count, bucket width in hours, label format and reference time. The two overrides serve the
 * GraphProvider base class: GetStatisticsObject returns the plugin's overall Statistics, and
 * RequestData returns aggregated data for a time window, narrowed to one targeted person when the
 * config carries a user handle.
 */
using System;
using WindowsClient.Graph;
using MsnpClient.Views.MsnpActivity;
using MilaRo;
using MilaRo.Plugins.Msnp;
using Presentation = WindowsClient.Presentation;

namespace MsnpClient.Graph {
	/// <summary>
	/// Has no fields, so every call works only from its arguments and the server's plugin list.
	/// </summary>
	public class MsnpGraphProvider : GraphProvider {


		/// <summary>
		/// Creates a new GraphConfig on each call. The graph argument is handled first because the
		/// title built from it is later extended with the period text. An unlisted graph throws
		/// NotSupportedException, while an unlisted period silently gets the 24-hour layout. Being
		/// virtual, it can be overridden by a subclass to add or restyle graphs.
		/// </summary>
		public virtual GraphConfig CreateGraphConfig(MsnpGraphs graph, MsnpGraphPeriod period, string userHandle) {
			GraphConfig g = new GraphConfig();
			g.Threshold = 2;
			// Copied unchanged; RequestData treats null or an empty string as the whole plugin and
			// any other value as the handle of one targeted person.
			g.UserHandle = userHandle;


			// Each case sets the same six fields: Set1 is the "in" side drawn in blue and Set2 the
			// "out" side in red. The variable strings start with the msnp: prefix followed by
			// semicolon-separated names and are passed on untouched. Label tokens are resolved
			// here, when the config is created.
			switch (graph) {
				case MsnpGraphs.Connections:
					// Connections has a single series: Set2's variables and label are empty
					// strings, yet Set2Color is still set.
					g.Set1Variables = "msnp:stats-user-login;message-in-profile-pass";
					g.Set2Variables = "";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("UserLogins");
					g.Set2Label = "";
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;
					break;
				case MsnpGraphs.ApplicationSharings:
					g.Set1Variables = "msnp:stats-invite-in-applicationsharing-pass;invite-in-applicationsharing-pass";
					g.Set2Variables = "msnp:stats-invite-out-applicationsharing-pass;invite-out-applicationsharing-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InApplicationSharingPass");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutApplicationSharingPass");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.ApplicationSharingsBlocked:
					g.Set1Variables = "msnp:stats-invite-in-applicationsharing-block;invite-in-applicationsharing-block";
					g.Set2Variables = "msnp:stats-invite-out-applicationsharing-block;invite-out-applicationsharing-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InApplicationSharingBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutApplicationSharingBlock");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.VoiceChats:
					g.Set1Variables = "msnp:stats-invite-in-voice-pass;invite-in-voice-pass";
					g.Set2Variables = "msnp:stats-invite-out-voice-pass;invite-out-voice-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InVoicePass");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutVoicePass");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.VoiceChatsBlocked:
					g.Set1Variables = "msnp:stats-invite-in-voice-block;invite-in-voice-block";
					g.Set2Variables = "msnp:stats-invite-out-voice-block;invite-out-voice-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InVoiceBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutVoiceBlock");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.Filetransfers:
					g.Set1Variables = "msnp:stats-invite-in-filetransfer-pass;invite-in-filetransfer-pass";
					g.Set2Variables = "msnp:stats-invite-out-filetransfer-pass;invite-out-filetransfer-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InFileTransferPass");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutFileTransferPass");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.FiletransfersBlocked:
					g.Set1Variables = "msnp:stats-invite-in-filetransfer-block;invite-in-filetransfer-block";
					g.Set2Variables = "msnp:stats-invite-out-filetransfer-block;invite-out-filetransfer-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InFileTransferBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutFileTransferBlock");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.WebcamChats:
					g.Set1Variables = "msnp:stats-invite-in-webcam-pass;invite-in-webcam-pass";
					g.Set2Variables = "msnp:stats-invite-out-webcam-pass;invite-out-webcam-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InWebcamPass");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutWebcamPass");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.WebcamChatsBlocked:
					g.Set1Variables = "msnp:stats-invite-in-webcam-block;invite-in-webcam-block";
					g.Set2Variables = "msnp:stats-invite-out-webcam-block;invite-out-webcam-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InWebcamBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutWebcamBlock");					
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.Slideshows:
					g.Set1Variables = "msnp:stats-invite-in-fotoshow-pass;invite-in-fotoshow-pass";
					g.Set2Variables = "msnp:stats-invite-out-fotoshow-pass;invite-out-fotoshow-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InFotoshowPass");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutFotoshowPass");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.SlideshowsBlocked:
					g.Set1Variables = "msnp:stats-invite-in-fotoshow-block;invite-in-fotoshow-block";
					g.Set2Variables = "msnp:stats-invite-out-fotoshow-block;invite-out-fotoshow-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InFotoshowBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutFotoshowBlock");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.Messages:
					g.Set1Variables = "msnp:stats-message-in-textplain;message-in-textplain-pass";
					g.Set2Variables = "msnp:stats-message-out-textplain;message-out-textplain-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("MessagesIn");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("MessagesOut");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.MessagesBlocked:
					g.Set1Variables = "msnp:stats-message-in-textplain-block;message-in-textplain-block";
					g.Set2Variables = "msnp:stats-message-out-textplain-block;message-out-textplain-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("MessagesInBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("MessagesOutBlock");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.WhiteboardSessions:
					g.Set1Variables = "msnp:stats-invite-in-whiteboard-pass;invite-in-whiteboard-pass";
					g.Set2Variables = "msnp:stats-invite-out-whiteboard-pass;invite-out-whiteboard-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InWhiteboardPass");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutWhiteboardPass");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.WhiteboardSessionsBlocked:
					g.Set1Variables = "msnp:stats-invite-in-whiteboard-block;invite-in-whiteboard-block";
					g.Set2Variables = "msnp:stats-invite-out-whiteboard-block;invite-out-whiteboard-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InWhiteboardBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutWhiteboardBlock");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.RemoteDesktopConnections:
					g.Set1Variables = "msnp:stats-invite-in-rdesktop-pass;invite-in-rdesktop-pass";
					g.Set2Variables = "msnp:stats-invite-out-rdesktop-pass;invite-out-rdesktop-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InRdesktopPass");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutRdesktopPass");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.RemoteDesktopConnectionsBlocked:
					g.Set1Variables = "msnp:stats-invite-in-rdesktop-block;invite-in-rdesktop-block";
					g.Set2Variables = "msnp:stats-invite-out-rdesktop-block;invite-out-rdesktop-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InRdesktopBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutRdesktopBlock");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.FolderSharings:
					g.Set1Variables = "msnp:stats-invite-in-foldersharing-pass;invite-in-foldersharing-pass";
					g.Set2Variables = "msnp:stats-invite-out-foldersharing-pass;invite-out-foldersharing-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InFolderSharingPass");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutFolderSharingPass");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.FolderSharingBlocked:
					g.Set1Variables = "msnp:stats-invite-in-foldersharing-block;invite-in-foldersharing-block";
					g.Set2Variables = "msnp:stats-invite-out-foldersharing-block;invite-out-foldersharing-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InFolderSharingBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutFolderSharingBlock");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.Pictures:
					g.Set1Variables = "msnp:stats-invite-in-picture-pass;invite-in-picture-pass";
					g.Set2Variables = "msnp:stats-invite-out-picture-pass;invite-out-picture-pass";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InPicturePass");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutPicturePass");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;
				case MsnpGraphs.PicturesBlocked:
					g.Set1Variables = "msnp:stats-invite-in-picture-block;invite-in-picture-block";
					g.Set2Variables = "msnp:stats-invite-out-picture-block;invite-out-picture-block";
					g.Set1Label = Presentation.LocalizationProvider.GetToken("InPictureBlock");
					g.Set2Label = Presentation.LocalizationProvider.GetToken("OutPictureBlock");
					g.Set1Color = System.Drawing.Color.Blue;
					g.Set2Color = System.Drawing.Color.Red;				
					break;

				// Reached for any MsnpGraphs value without a case above; it throws before any
				// title or axis field is set.
				default:
					throw new NotSupportedException();
			}

			// Tokens are looked up by the enum member's name, so renaming a member also changes
			// which tokens are read: Messages reads GraphTypeMessages for the title and
			// GraphUnitMessages for the Y axis.
			g.GraphTitle = Presentation.LocalizationProvider.GetToken("GraphType" + graph.ToString());
			g.AxisYLabel = Presentation.LocalizationProvider.GetToken("GraphUnit" + graph.ToString());

			// Interval is a bucket width in hours and IntervalCount the number of buckets:
			// Last31Days gives 31 x 24 h, Last7Days gives 7 x 24 h, and every other period gives
			// 24 x 1 h.
			switch (period) {
				case MsnpGraphPeriod.Last31Days:
					g.IntervalCount = 31;
					g.Interval = 24;
					// Day buckets are labelled day then month, e.g. 05/03 for 5 March; the slash
					// in the pattern becomes the current culture's date separator.
					g.CreateLabel = delegate(DateTime ts) { return ts.ToString("dd/MM"); };
					// The reference is the start of tomorrow, not the current instant: at 15:20 on
					// any day it is 00:00 of the next day, which sits on a day boundary.
					g.ReferenceTime = DateTime.Today.AddDays(1);
					g.GraphType = GraphTypes.Day;
					break;
				case MsnpGraphPeriod.Last7Days:
					g.IntervalCount = 7;
					g.Interval = 24;
					g.CreateLabel = delegate(DateTime ts) { return ts.ToString("dd/MM"); };
					g.ReferenceTime = DateTime.Today.AddDays(1);
					g.GraphType = GraphTypes.Day;
					break;
				default:
					g.IntervalCount = 24;
					g.Interval = 1;
					// Hour buckets are labelled by their hour only, e.g. 09:00.
					g.CreateLabel = delegate(DateTime ts) { return ts.ToString("HH") + ":00"; };
					// The current time is truncated to the whole hour and moved one hour on. At
					// 15:20 the reference becomes 16:00 the same day, and at 23:40 AddHours rolls
					// it over to 00:00 of the next day.
					g.ReferenceTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, 0, 0).AddHours(1);
					g.GraphType = GraphTypes.Hour;
					break;
			}

			// Runs after both switches, so the period text is appended to the graph title: the
			// GraphTypeMessages text, a space, then the GraphPeriodLast7Days text. The X axis
			// reads GraphUnit plus the period name.
			g.GraphTitle = g.GraphTitle + " " + Presentation.LocalizationProvider.GetToken("GraphPeriod" + period.ToString());
			g.AxisXLabel = Presentation.LocalizationProvider.GetToken("GraphUnit" + period.ToString());

			return g;
		}



		/// <summary>
		/// Returns the plugin-wide Statistics object and ignores config, so it is the same object
		/// for per-user graphs. When the msnp plugin's Interface is not an MsnpPlugin, the cast
		/// gives null and a localized InvalidOperationException is raised.
		/// </summary>
		protected override Statistics GetStatisticsObject(RemoteServer server, GraphConfig config) {
			MsnpPlugin msnp = server.Plugins["msnp"].Interface as MsnpPlugin;
			if (msnp == null) throw new InvalidOperationException(Presentation.LocalizationProvider.GetToken("PluginNotLoadedException"));
			return msnp.Statistics;
		}


		/// <summary>
		/// Chooses the data source by config.UserHandle and returns data aggregated between tsStart
		/// and tsEnd, passing true as the third argument on both paths.
		/// </summary>
		protected override StatisticsData RequestData(RemoteServer server, GraphConfig config, DateTime tsStart, DateTime tsEnd) {
			string user = config.UserHandle;
			if (user != null && user != "") {
				MsnpPlugin msnp = server.Plugins["msnp"].Interface as MsnpPlugin;
					if (msnp == null) throw new InvalidOperationException(Presentation.LocalizationProvider.GetToken("PluginNotLoadedException"));


				StatisticsData s = new StatisticsData();
				// Finds the first person in the plugin's object list that is of type Targeted and
				// whose Handle equals the user text by ordinal, case-sensitive comparison;
				// Array.Find yields null when none matches.
				MsnpPerson p2 = Array.Find<MsnpPerson>(msnp.Objects.PersonObjects, delegate(MsnpPerson p) { return p.PersonType == MsnpPersonTypes.Targeted && p.Handle == user;  });
				// With no matching person, the newly created empty StatisticsData is returned, so
				// the caller gets no data points rather than null or an exception.
				if (p2 != null) s = p2.GetAggregatedData(tsStart, tsEnd, true);
				return s;
			}
			else {
				// A null or empty handle means data for the whole plugin over the same window.
				MsnpPlugin msnp = server.Plugins["msnp"].Interface as MsnpPlugin;
				return msnp.Statistics.GetAggregatedData(tsStart, tsEnd, true);
			}		
		}


	}
}
