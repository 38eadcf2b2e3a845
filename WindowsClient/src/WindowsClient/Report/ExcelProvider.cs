using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace WindowsClient.Report
{
	/// <summary>
	/// Writes a list or a table to an .xlsx workbook (built with ClosedXML, as Excel itself is not
	/// at hand); the file name is asked with a save dialog.
	/// </summary>
	public class ExcelProvider
	{
		private string myTitle = "";
		private bool myShowHeader;
		private Dictionary<string, string> myFilterList = new Dictionary<string, string>();

		public string Title
		{
			get { return myTitle; }
			set { myTitle = value; }
		}

		/// <summary>
		/// With the header, the sheet starts with the title and the filter rows.
		/// </summary>
		public bool ShowHeader
		{
			get { return myShowHeader; }
			set { myShowHeader = value; }
		}

		/// <summary>
		/// Label and value pairs written under the title.
		/// </summary>
		public Dictionary<string, string> FilterList
		{
			get { return myFilterList; }
		}

		public void ExportToExcel(ListView list)
		{
			ExportToExcel(myTitle, list, myShowHeader);
		}

		/// <summary>
		/// One row per list row (in the list's order), under one row of column texts.
		/// </summary>
		public void ExportToExcel(string title, ListView list, bool showHeader)
		{
			DataTable table = new DataTable();
			foreach (ColumnHeader col in list.Columns)
			{
				table.Columns.Add(col.Name, typeof(string)).Caption = col.Text;
			}
			foreach (ListViewItem item in list.Items)
			{
				DataRow row = table.NewRow();
				for (int i = 0; i < table.Columns.Count && i < item.SubItems.Count; i++)
				{
					row[i] = item.SubItems[i].Text;
				}
				table.Rows.Add(row);
			}
			ExportToExcel(title, table, showHeader);
		}

		public void ExportToExcel(string title, DataTable table, bool showHeader)
		{
			string fileName;
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "Pasta de trabalho do Excel (*.xlsx)|*.xlsx";
				dlg.DefaultExt = "xlsx";
				dlg.FileName = title;
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				fileName = dlg.FileName;
			}

			using (XLWorkbook book = new XLWorkbook())
			{
				IXLWorksheet sheet = book.Worksheets.Add("Plan1");
				int r = 1;
				if (showHeader)
				{
					sheet.Cell(r, 1).Value = title;
					sheet.Cell(r, 1).Style.Font.Bold = true;
					r++;
					foreach (KeyValuePair<string, string> filter in myFilterList)
					{
						sheet.Cell(r, 1).Value = filter.Key;
						sheet.Cell(r, 2).Value = filter.Value;
						r++;
					}
					r++;
				}
				for (int c = 0; c < table.Columns.Count; c++)
				{
					sheet.Cell(r, c + 1).Value = table.Columns[c].Caption;
					sheet.Cell(r, c + 1).Style.Font.Bold = true;
				}
				foreach (DataRow row in table.Rows)
				{
					r++;
					for (int c = 0; c < table.Columns.Count; c++)
					{
						sheet.Cell(r, c + 1).Value = Convert.ToString(row[c]);
					}
				}
				sheet.Columns().AdjustToContents();
				book.SaveAs(fileName);
			}
		}
	}
}
