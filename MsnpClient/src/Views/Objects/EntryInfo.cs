/*
 * Turns an IRelationObjectData value into display text. Time entries are parsed from their own
 * string form. A cron entry is read as comma-separated month and weekday codes, an '@', and a
 * from-to time range. Any other time entry is read as a start-end pair of Unix seconds. Expression
 * entries show their literal plus a bracketed list of localized option names, and every other
 * value falls back to its own ToString.
 */
using System;
using System.Collections.Generic;
using MilaRo.Plugins.Msnp;
using System.Windows.Forms;
using System.Globalization;
using WindowsClient.Presentation;

namespace MsnpClient.Views.Objects {
	public class EntryInfo {
		private IRelationObjectData myValue;

		public IRelationObjectData Value {
			get { return myValue; }
			set { myValue = value; }
		}

		public EntryInfo(IRelationObjectData value) {
			myValue = value;
		}

		public override string ToString() {
			string key = myValue.ToString();

			DateTimeFormatInfo info = Application.CurrentCulture.DateTimeFormat;

			if (myValue is MsnpTimeData) {

				string result = "";

				// Example: a key with two two-letter codes, one three-letter code and
				// '@08:00-17:00' reads as the EveryDays text, both day names, the InMonths text,
				// the month name, FromTime 08:00 and ToTime 17:00.
				if (((MsnpTimeData)myValue).Type == MsnpTimeTypes.Cron) {
					string[] cron = key.Split('@');

					if (cron.Length > 0) {
						string[] dates = cron[0].Split(',');
						List<string> days = new List<string>();
						List<string> months = new List<string>();

						for (int i = 0; i < dates.Length; i++) {
							

							// Only length decides the code type: three letters mean a month, two
							// letters a weekday, and any other length is skipped. GetMonthName
							// counts months from 1, so the converted value is shifted by one.
							if (dates[i].Length == 3) {
						        months.Add(Capitalize(info.GetMonthName(((int)MsnpTimeData.ShortStrToMonth(dates[i])) + 1))); continue;
							}
							else if (dates[i].Length == 2) {
								days.Add(Capitalize(info.GetDayName(MsnpTimeData.ShortStrToDayOfWeek(dates[i])))); continue;
							}

						}

						string sDays = String.Join(", ", days.ToArray());
						string sMonths = String.Join(", ", months.ToArray());

						if (sDays != null && sDays != "")
							sDays = LocalizationProvider.GetToken("EveryDays") + " " + sDays;

						if (sMonths != null && sMonths != "")
							sMonths = LocalizationProvider.GetToken("InMonths") + " " + sMonths;

						// Trim drops the gap when one list is empty; the trailing space separates
						// the time range and is removed by the final Trim.
						result = (sDays + " " + sMonths).Trim() + " ";
					}

					if (cron.Length > 1) {
						
						string[] hours = cron[1].Split('-');

						if (hours.Length > 0 && hours[0] != null && hours[0] != "")
							result += LocalizationProvider.GetToken("FromTime") + " " + hours[0] + " ";

						if (hours.Length > 1 && hours[1] != null && hours[1] != "")
							result += LocalizationProvider.GetToken("ToTime") + " " + hours[1] + " ";
					}

				}
				else { 
					// Non-cron keys hold start-end as seconds since 1970-01-01 with no time-zone
					// conversion: '0-86400' shows 01/01/1970 00:00:00 to 02/01/1970 00:00:00. A
					// part that fails to parse is left out.
					string[] dates = key.Split('-');

					if (dates.Length > 0) {
						long dt;
						if (Int64.TryParse(dates[0], out dt)) {
							DateTime epoch = new DateTime(1970, 1, 1);
							DateTime t = epoch.AddSeconds(dt);
							result += LocalizationProvider.GetToken("FromTime") + " " + t.ToString("dd/MM/yyyy HH:mm:ss") + " ";
						}
					}

					if (dates.Length > 1) {
						long tt;
						if (Int64.TryParse(dates[1], out tt)) {
							DateTime epoch = new DateTime(1970, 1, 1);
							DateTime t = epoch.AddSeconds(tt);
							result += LocalizationProvider.GetToken("ToTime") + " " + t.ToString("dd/MM/yyyy HH:mm:ss") + " ";
						}
					}

				}

				return result.Trim();
			}
			else if (myValue is MsnpExprData) {
				string result = "";
				MsnpExprData expr = (MsnpExprData)myValue;

				result = expr.Literal;

				List<string> options = new List<string>();
				options.Add(LocalizationProvider.GetToken("Expr" + expr.Type.ToString()));
				if (expr.Header) options.Add(LocalizationProvider.GetToken("ExprHeader"));
				if (expr.Body) options.Add(LocalizationProvider.GetToken("ExprBody"));
				if (expr.FileName) options.Add(LocalizationProvider.GetToken("ExprFilename"));
				if (expr.IgnoreCase) options.Add(LocalizationProvider.GetToken("ExprIgnoreCase"));
				if (expr.Inverse) options.Add(LocalizationProvider.GetToken("ExprInverse"));
				if (expr.NewLine) options.Add(LocalizationProvider.GetToken("ExprNewLine"));

				// The type token always comes first, and the flags follow in a fixed order; a
				// literal abc with only IgnoreCase set gives "abc (type text, ExprIgnoreCase
				// text)".
				result += " (" + String.Join(", ", options.ToArray()) + ")";

				return result;
			}
			else return myValue.ToString();
		}

		/// <summary>
		/// Uppercases only the first character, using the current culture; null or empty input
		/// throws.
		/// </summary>
		private static string Capitalize(string text) {
			if (text == null) throw new ArgumentNullException("text");
			if (text.Length < 1) throw new ArgumentException("Text string must contain at least one character", "text");
			return text.Substring(0, 1).ToUpper() + text.Substring(1);
		}
	}
}
