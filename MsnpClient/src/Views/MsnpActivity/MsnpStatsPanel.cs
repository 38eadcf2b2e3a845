/*
 * Fills a three-column statistics grid from MSNP proxy counters. Preconfigure adds a header row, a
 * UserLogins row, and then a Pass row followed by its Block row for each kind of session, each one
 * as a MetricItem child control. Every SetMetricData overload finds its MetricItem by adding 3 to
 * the MetricRow value and indexing Controls with the result, so Preconfigure must run before any
 * of them. The MsnpStatistics overload chooses which accessor to read for a row from the 24-hour,
 * 7-day and 30-day objects. It passes the numbers to the numeric overloads, which turn them into
 * text through FormatValue and write each cell through the four-argument overload.
 */
using System.Windows.Forms;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.MsnpActivity
{
	/// <summary>
	/// Panel showing MSNP proxy counters for the last 24 hours, 7 days and 30 days, split into
	/// passed and blocked, and into incoming and outgoing.
	/// </summary>
	public class MsnpStatsPanel : MetricPanel
	{
		/// <summary>
		/// Only sets the grid geometry. No MetricItem rows exist until Preconfigure runs, so a
		/// SetMetricData call made right after construction has no row to find at Controls[3 +
		/// row].
		/// </summary>
		public MsnpStatsPanel()
		{
			// Three columns, one for each MetricPeriod: daily, weekly and monthly.
			this.Columns    = 3;
			this.ColumnWidth= 100;
            this.LineHeight = 18;
		}



		/// <summary>
		/// Builds the header row and one row per statistic. Call it once, before any SetMetricData.
		/// A second call would append duplicate rows, and the Controls index lookup would no longer
		/// match.
		/// </summary>
		public void Preconfigure()
		{
			// One variable serves every row: each AddMetric result is configured immediately,
			// before the next AddMetric call overwrites the variable.
			MetricItem mtrItem = null;

			// The header row uses slot 0 of each period column for the column titles. It must be
			// added first so that its position matches its MetricRow value.
			mtrItem = this.AddMetric(MetricRow.Header.ToString(), MetricType.Numeric);
			// The header row gets no Text of its own, only the Default slot of each column. The
			// MetricPeriod values are used as column indexes here, the same values SetMetricData
			// uses, so each title sits above the cells written for that period.
			mtrItem.SetItemText((int)MetricPeriod.Daily,(int)MetricSubItem.Default,LocalizationProvider.GetToken("Metric24Hours"));
			mtrItem.SetItemText((int)MetricPeriod.Weekly,(int)MetricSubItem.Default,LocalizationProvider.GetToken("Metric7Days"));
			mtrItem.SetItemText((int)MetricPeriod.Monthly,(int)MetricSubItem.Default,LocalizationProvider.GetToken("Metric30Days"));

			// UserLogins is the only data row added as MetricType.Numeric; every row added after
			// it uses MetricType.Transfer.
			mtrItem = this.AddMetric(MetricRow.UserLogins.ToString(), MetricType.Numeric);
			// A data row's Text comes from a localization token. The header row is different: its
			// texts go into its period cells through SetItemText.
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitConnections");

            // From here on, each row is added in the same order as its MetricRow value, with each
            // Pass row directly before its Block row. This order is what the Controls[3 + row]
            // lookup in SetMetricData relies on.
            mtrItem = this.AddMetric(MetricRow.MessagesPass.ToString(), MetricType.Transfer);
			// Each Pass row and its Block row get separate tokens, and the Block token carries the
			// Blocked suffix, so the paired rows can be told apart on screen.
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitMessages");

			// Added directly after MessagesPass, so its position, and so its Controls index, is
			// one higher than that of its Pass row.
			mtrItem = this.AddMetric(MetricRow.MessagesBlock.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitMessagesBlocked");

			mtrItem = this.AddMetric(MetricRow.FileTransfersPass.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitFiletransfers");

			mtrItem = this.AddMetric(MetricRow.FileTransfersBlock.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitFiletransfersBlocked");

            mtrItem = this.AddMetric(MetricRow.VoiceChatsPass.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitVoiceChats");

			mtrItem = this.AddMetric(MetricRow.VoiceChatsBlock.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitVoiceChatsBlocked");

            mtrItem = this.AddMetric(MetricRow.WebcamChatsPass.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitWebcamChats");

			mtrItem = this.AddMetric(MetricRow.WebcamChatsBlock.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitWebcamChatsBlocked");

			// The rows for application sharing, folder sharing, remote desktop, whiteboard and
			// slideshows follow the same Pass-then-Block pattern. Inserting a new pair anywhere
			// but the end shifts the index of every row after it.
			mtrItem = this.AddMetric(MetricRow.ApplicationSharingsPass.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitApplicationSharings");

			mtrItem = this.AddMetric(MetricRow.ApplicationSharingsBlock.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitApplicationSharingsBlocked");

			mtrItem = this.AddMetric(MetricRow.FolderSharingsPass.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitFolderSharings");

			mtrItem = this.AddMetric(MetricRow.FolderSharingsBlock.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitFolderSharingBlocked");

			mtrItem = this.AddMetric(MetricRow.RemoteDesktopConnectionsPass.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitRemoteDesktopConnections");

			mtrItem = this.AddMetric(MetricRow.RemoteDesktopConnectionsBlock.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitRemoteDesktopConnectionsBlocked");

			mtrItem = this.AddMetric(MetricRow.WhiteboardSessionsPass.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitWhiteboardSessions");

			mtrItem = this.AddMetric(MetricRow.WhiteboardSessionsBlock.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitWhiteboardSessionsBlocked");

			mtrItem = this.AddMetric(MetricRow.SlideshowsPass.ToString(), MetricType.Transfer);
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitSlideshows");

			mtrItem = this.AddMetric(MetricRow.SlideshowsBlock.ToString(), MetricType.Transfer);
			// SlideshowsBlock is the last row added, so its Controls index is the highest one that
			// a filled row can reach through the SetMetricData lookups.
			mtrItem.Text = LocalizationProvider.GetToken("GraphUnitSlideshowsBlocked");
		}

		/// <summary>
		/// The period value becomes the column index and the subItem value becomes the slot within
		/// that column, both passed straight to SetItemText.
		/// </summary>
		public void SetMetricData(MetricRow row, MetricPeriod period, MetricSubItem subItem, string text)
		{
			// The lookup assumes the Nth AddMetric call in Preconfigure lands at Controls[3 + N],
			// and that each MetricRow value equals that call's position. Reordering Preconfigure,
			// adding a control before the metrics, or renumbering MetricRow makes every setter
			// write into the wrong row or throw ArgumentOutOfRangeException. Preconfigure must run
			// before any SetMetricData call.
			MetricItem mtrItem = (MetricItem) this.Controls[3 + (int)row];
			// The item was found above at Controls[3 + row]; for a row value of 2 that is
			// Controls[5]. The period and subItem values are cast to int without a range check, so
			// an undefined enum value reaches SetItemText as a column or slot number as it stands.
			mtrItem.SetItemText((int)period, (int)subItem, text);
		}

		/// <summary>
		/// Writes only the In slot for each period. Any Out text set earlier on this row stays as
		/// it was.
		/// </summary>
		public void SetMetricData(MetricRow row, ulong dailyValue, ulong weeklyValue, ulong monthlyValue)
		{
			// The item is looked up here only so the writes can be bracketed. Each inner
			// SetMetricData call finds the same control again by the same index.
			MetricItem mtrItem = (MetricItem) this.Controls[3 + (int)row];
			// BeginUpdate is called before formatting, so all three cells are written between it
			// and the matching EndUpdate on this item.
			mtrItem.BeginUpdate();
			string dailyText, weeklyText, monthlyText;

			// All three values are formatted before any cell is written, so the three period cells
			// change together inside the bracket.
			dailyText   = this.FormatValue(row, dailyValue);
			weeklyText  = this.FormatValue(row, weeklyValue);
			monthlyText = this.FormatValue(row, monthlyValue);

			// Daily, Weekly and Monthly map to the three columns set in the constructor. Only the
			// In slot of each is written here.
			this.SetMetricData(row, MetricPeriod.Daily, MetricSubItem.In, dailyText);
			this.SetMetricData(row, MetricPeriod.Weekly, MetricSubItem.In, weeklyText);
			this.SetMetricData(row, MetricPeriod.Monthly, MetricSubItem.In, monthlyText);
			// EndUpdate must pair with the BeginUpdate above on the same item. A return added
			// between the two would leave the item inside its update.
			mtrItem.EndUpdate();
		}

		/// <summary>
		/// Takes preformatted text, so the caller controls the formatting; no FormatValue is
		/// applied.
		/// </summary>
		public void SetMetricData(MetricRow row, string dailyValue, string weeklyValue, string monthlyValue)
		{
			// The strings reach SetItemText unchanged and only the In slots are written, as in the
			// ulong overload. The lookup and the bracket follow the same pattern.
			MetricItem mtrItem = (MetricItem) this.Controls[3 + (int)row];
			mtrItem.BeginUpdate();

			this.SetMetricData(row, MetricPeriod.Daily, MetricSubItem.In, dailyValue);
			this.SetMetricData(row, MetricPeriod.Weekly, MetricSubItem.In, weeklyValue);
			this.SetMetricData(row, MetricPeriod.Monthly, MetricSubItem.In, monthlyValue);
			mtrItem.EndUpdate();
		}

        /// <summary>
        /// Writes both In and Out texts for all three periods between BeginUpdate and EndUpdate, so
        /// the item is redrawn once instead of after each of the six cells.
        /// </summary>
        public void SetMetricData(MetricRow row, ulong dailyInValue, ulong dailyOutValue, ulong weeklyInValue, ulong weeklyOutValue, ulong monthlyInValue, ulong monthlyOutValue)
        {
            // The parameters alternate In and Out for each period, while the writes below are
            // grouped by slot. The MsnpStatistics overload passes its arguments in this
            // alternating order.
            MetricItem mtrItem = (MetricItem)this.Controls[3 + (int)row];
            mtrItem.BeginUpdate();
            string dailyInText, weeklyInText, monthlyInText, dailyOutText, weeklyOutText, monthlyOutText;

            // The In values are formatted first, then the Out values, and none of the six cells is
            // touched until all six texts exist.
            dailyInText = this.FormatValue(row, dailyInValue);
            weeklyInText = this.FormatValue(row, weeklyInValue);
            monthlyInText = this.FormatValue(row, monthlyInValue);

            // Out texts go through the same FormatValue as In texts, so both slots of a period use
            // the same grouping and culture.
            dailyOutText = this.FormatValue(row, dailyOutValue);
            weeklyOutText = this.FormatValue(row, weeklyOutValue);
            monthlyOutText = this.FormatValue(row, monthlyOutValue);

            // All In cells are written, then all Out cells. This order does not change the final
            // text, because each call writes a different period and slot pair. Example: Daily and
            // In, then Daily and Out, never the same cell twice.
            this.SetMetricData(row, MetricPeriod.Daily, MetricSubItem.In, dailyInText);
            this.SetMetricData(row, MetricPeriod.Weekly, MetricSubItem.In, weeklyInText);
            this.SetMetricData(row, MetricPeriod.Monthly, MetricSubItem.In, monthlyInText);

            // fromENDPOINT counts end up in In and toENDPOINT counts in Out, through the
            // alternating parameter order above.
            this.SetMetricData(row, MetricPeriod.Daily, MetricSubItem.Out, dailyOutText);
            this.SetMetricData(row, MetricPeriod.Weekly, MetricSubItem.Out, weeklyOutText);
            this.SetMetricData(row, MetricPeriod.Monthly, MetricSubItem.Out, monthlyOutText);
            mtrItem.EndUpdate();
        }

		/// <summary>
		/// Reads the matching MsnpStatistics accessor for one row from the 24-hour, 7-day and
		/// 30-day objects and forwards the numbers to the numeric overloads. For a filled row all
		/// three objects are dereferenced, twice each, or once each for UserLogins. For the rows
		/// ignored at the end none of them is read, so null arguments are never touched there.
		/// </summary>
		public void SetMetricData(MetricRow row, 
            MsnpStatistics today,
            MsnpStatistics week,
            MsnpStatistics month)
		{

			// Only rows that have a statistics source are filled here. The rows listed at the end,
			// and any MetricRow value not named in the switch, leave the panel unchanged.
			switch (row)
			{
	            case MetricRow.UserLogins:
	                // Logins have no direction, so only the In slot of each period is written.
	                this.SetMetricData(row, today.user_login(), week.user_login(), month.user_login());
	                break;
	            case MetricRow.MessagesPass:
	                // For every Pass and Block row, the argument order must match the six-value
	                // overload: daily in, daily out, weekly in, weekly out, monthly in, monthly
	                // out. fromENDPOINT fills the In slot and toENDPOINT fills the Out slot.
	                // Swapping a pair silently swaps what the columns show.
	                this.SetMetricData(row,
	                    today.message_textplain(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    today.message_textplain(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.message_textplain(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.message_textplain(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.message_textplain(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.message_textplain(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED));
	                break;
	            // A Block case repeats its Pass case with StatType.BLOCKED and writes into the row
	            // that Preconfigure added right after the Pass row.
	            case MetricRow.MessagesBlock:
	                this.SetMetricData(row,
	                    today.message_textplain(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    today.message_textplain(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.message_textplain(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.message_textplain(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.message_textplain(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.message_textplain(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED));
	                break;
	            // filetransfer feeds both file transfer rows. Each accessor call takes a direction
	            // and a passed-or-blocked type, and returns one counter for the period of the
	            // object it is called on.
	            case MetricRow.FileTransfersPass:
	                this.SetMetricData(row,
	                    today.filetransfer(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    today.filetransfer(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.filetransfer(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.filetransfer(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.filetransfer(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.filetransfer(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED));
	                break;
	            case MetricRow.FileTransfersBlock:
	                this.SetMetricData(row,
	                    today.filetransfer(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    today.filetransfer(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.filetransfer(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.filetransfer(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.filetransfer(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.filetransfer(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED));
	                break;
	            // voice is the accessor behind both voice chat rows; only the StatType argument
	            // differs between the Pass case and the Block case.
	            case MetricRow.VoiceChatsPass:
	                this.SetMetricData(row,
	                    today.voice(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    today.voice(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.voice(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.voice(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.voice(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.voice(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED));
	                break;
	            case MetricRow.VoiceChatsBlock:
	                this.SetMetricData(row,
	                    today.voice(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    today.voice(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.voice(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.voice(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.voice(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.voice(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED));
	                break;
                // webcam is the accessor behind both webcam chat rows, with the same alternating
                // direction order as every other pair.
                case MetricRow.WebcamChatsPass:
	                this.SetMetricData(row,
	                    today.webcam(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    today.webcam(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
                        week.webcam(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
                        week.webcam(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
                        month.webcam(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
                        month.webcam(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED));
	                break;
	            case MetricRow.WebcamChatsBlock:
	                this.SetMetricData(row,
	                    today.webcam(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    today.webcam(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
                        week.webcam(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
                        week.webcam(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
                        month.webcam(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
                        month.webcam(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED));
	                break;
	            // applicationsharing is the accessor behind both application sharing rows.
	            case MetricRow.ApplicationSharingsPass:
	                this.SetMetricData(row,
	                    today.applicationsharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    today.applicationsharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.applicationsharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.applicationsharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.applicationsharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.applicationsharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED));
	                break;
	            case MetricRow.ApplicationSharingsBlock:
	                this.SetMetricData(row,
	                    today.applicationsharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    today.applicationsharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.applicationsharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.applicationsharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.applicationsharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.applicationsharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED));
	                break;
	            // foldersharing is the accessor behind both folder sharing rows.
	            case MetricRow.FolderSharingsPass:
	                this.SetMetricData(row,
	                    today.foldersharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    today.foldersharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.foldersharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.foldersharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.foldersharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.foldersharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED));
	                break;
	            case MetricRow.FolderSharingsBlock:
	                this.SetMetricData(row,
	                    today.foldersharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    today.foldersharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.foldersharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.foldersharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.foldersharing(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.foldersharing(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED));
	                break;
	            // rdesktop is the accessor behind both remote desktop rows.
	            case MetricRow.RemoteDesktopConnectionsPass:
	                this.SetMetricData(row,
	                    today.rdesktop(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    today.rdesktop(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.rdesktop(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.rdesktop(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.rdesktop(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.rdesktop(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED));
	                break;
	            case MetricRow.RemoteDesktopConnectionsBlock:
	                this.SetMetricData(row,
	                    today.rdesktop(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    today.rdesktop(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.rdesktop(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.rdesktop(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.rdesktop(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.rdesktop(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED));
	                break;
	            // whiteboard is the accessor behind both whiteboard rows.
	            case MetricRow.WhiteboardSessionsPass:
	                this.SetMetricData(row,
	                    today.whiteboard(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    today.whiteboard(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.whiteboard(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.whiteboard(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.whiteboard(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.whiteboard(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED));
	                break;
	            case MetricRow.WhiteboardSessionsBlock:
	                this.SetMetricData(row,
	                    today.whiteboard(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    today.whiteboard(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.whiteboard(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.whiteboard(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.whiteboard(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.whiteboard(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED));
	                break;
	            // fotoshow is the accessor behind both slideshow rows, even though the rows are
	            // named Slideshows.
	            case MetricRow.SlideshowsPass:
	                this.SetMetricData(row,
	                    today.fotoshow(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    today.fotoshow(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.fotoshow(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    week.fotoshow(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.fotoshow(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.PASSED),
	                    month.fotoshow(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.PASSED));
	                break;
	            case MetricRow.SlideshowsBlock:
	                this.SetMetricData(row,
	                    today.fotoshow(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    today.fotoshow(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.fotoshow(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    week.fotoshow(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.fotoshow(MsnpStatistics.StatDirection.fromENDPOINT, MsnpStatistics.StatType.BLOCKED),
	                    month.fotoshow(MsnpStatistics.StatDirection.toENDPOINT, MsnpStatistics.StatType.BLOCKED));
	                break;
				// Header is skipped so that the column titles set in Preconfigure are not
				// overwritten. Preconfigure adds no row for the other names listed here, and
				// listing them keeps them from reaching the Controls lookup through this overload.
				case MetricRow.Header:
				case MetricRow.AsDataIn:
				case MetricRow.AsDataOut:
				case MetricRow.AsFileIn:
				case MetricRow.AsFileOut:
				case MetricRow.AsFolderIn:
				case MetricRow.AsFolderOut:
				case MetricRow.FtDataIn:
				case MetricRow.FtDataOut:
				case MetricRow.FtFileIn:
				case MetricRow.FtFileOut:
				case MetricRow.MessagesIn:
				case MetricRow.MessagesOut:
				case MetricRow.MsgVolumeIn:
				case MetricRow.MsgVolumeOut:
				case MetricRow.VcBytesInOut:
				case MetricRow.VcMsgVolInOut:
					break;
			}
		}

		/// <summary>
		/// Converts a counter to display text. The value goes through double, so counts above 2^53
		/// lose their low digits: 9007199254740993 shows as 9,007,199,254,740,992.
		/// </summary>
		private string FormatValue(MetricRow row, ulong theValue)
		{
			// The plain ToString result is kept as the fallback text if the formatted call throws.
			string theString = ((double)theValue).ToString();
			// Commas between digit placeholders turn on grouping by the culture's group sizes
			// rather than fixing where separators go. So 12345678901 under en-US gives
			// "12,345,678,901", and the single 0 placeholder keeps zero from showing as an empty
			// string.
			try
			{
				// Group separators and the decimal mark follow the current culture. Examples:
				// 1234567 gives "1,234,567", 0 gives "0", and 12 gives "12". Whole counts never
				// show decimals, because ".##" drops trailing zeros.
				theString = ((double)theValue).ToString("#,###,###,##0.##");
			}
			catch
			{
			}
			// A string is returned on both paths, either the grouped text or the plain ToString
			// fallback, so callers get text for each cell from this method.
			return theString;
		}

	}
}
