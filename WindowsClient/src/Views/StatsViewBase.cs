/*
 * Polls a server's statistics for three periods on a background thread and hands the results to
 * subclasses on the UI thread. Entering the view starts the worker. After one second, and then
 * every 30 seconds, it requests the monthly, weekly and daily data through RequestData, each call
 * wrapped in WrapServerCall. It then passes the three results to Update_Proc, which moves to the
 * UI thread and calls the virtual Update. Leaving or refreshing the view aborts and joins the
 * worker. The latest results stay in protected fields that StatsToDataTable turns into rows for
 * export.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Data;
using System.Threading;
using Thread = System.Threading.Thread;
using System.Runtime.Remoting.Messaging;

using MilaRo;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views
{
    /// <summary>
    /// Subclasses customise it by overriding Update, RequestData, GetStatisticsObject,
    /// GetLocalizationToken, FormatValue and ExportToExcel.
    /// </summary>
    public class StatsViewBase : ViewBase
    {
        private System.ComponentModel.IContainer components;

        // Listview that holds our results.
        private ListView StatsView;
        private ColumnHeader NameColumn;
        private ColumnHeader HourlyColumn;
        private ColumnHeader DailyColumn;
        private ColumnHeader WeeklyColumn;
        private ColumnHeader YesterdayColumn;
		protected CustomPanel Item;
        private ContextMenuStrip cmsExportTo;
        private ToolStripMenuItem excel;
        
        // Thread controlling this view.
        private Thread myWorker = null;

        // Handle for the update process.
        private delegate void UpdateHandler(StatisticsData daily, StatisticsData weekly, StatisticsData monthly);
        /// <summary>
        /// Bound once to Update_Proc. The worker calls it directly, and Update_Proc passes the same
        /// delegate to Invoke to run itself again on the UI thread.
        /// </summary>
        private UpdateHandler myUpdateHandler;

        // Constructor
        public StatsViewBase()
        {
            // Initialize the user interface
            InitializeComponent();

            myUpdateHandler = new UpdateHandler(Update_Proc);
		}


        public override void Initialize()
        {
            base.Initialize();

            // nothing here 
        }

        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);

            // start the worker thread 
            RefreshStats();
        }

        /// <summary>
        /// Aborting and then joining the old worker before starting a new one keeps at most one
        /// polling thread per view. Join blocks the caller until the aborted thread has ended.
        /// </summary>
        protected void RefreshStats( )
        {
            // stop the worker thread first 
            if (myWorker != null)
            {
                myWorker.Abort();
                myWorker.Join();
            }

            // start the worker thread again
            myWorker = new Thread(Worker_Proc);
            // The name carries the remote host and port, so each view's thread can be told apart.
            myWorker.Name = "Stats Refresh Thread for " + Server.RemoteHost + ":" + Server.RemotePort;
            myWorker.Start();
            
        }

        public override object[] LeaveView()
        {
            // abort the worker thread is available 
            if (myWorker != null)
            {
                myWorker.Abort();
                myWorker.Join();
                // Clearing the field lets a later RefreshStats simply start a fresh thread.
                myWorker = null;
            }

            return base.LeaveView();
        }

        /// <summary>
        /// Written by the worker thread and read by StatsToDataTable. Each cycle resets them to
        /// null first, so a period stays null until its request assigns it.
        /// </summary>
        protected StatisticsData daily = null;
        protected StatisticsData weekly = null;
        protected StatisticsData monthly = null;

        /// <summary>
        /// Called on the worker, InvokeRequired is true, so it re-invokes itself synchronously on
        /// the UI thread and returns; the worker waits until the UI pass is done. The parameters
        /// hide the fields of the same names.
        /// </summary>
        private void Update_Proc(StatisticsData daily, StatisticsData weekly, StatisticsData monthly)
        {
            // make sure we execute in the UI thread so we wont get any cross-thread exceptions 
			if (InvokeRequired)
			{
				this.Invoke(myUpdateHandler, new object[] { daily, weekly, monthly });
                return;
            }           

            KeepSelection(StatsView, delegate
            {
                // aggregate stats
                StatisticsData _daily = new StatisticsData();
                // A null period becomes an empty StatisticsData, so Update never receives null.
                if (daily != null)
                    _daily.Add(daily);

                StatisticsData _weekly = new StatisticsData();
                if (weekly != null)
                    _weekly.Add(weekly);

                StatisticsData _monthly = new StatisticsData();
                if (monthly != null)
                    _monthly.Add(monthly);

                Update(_daily, _weekly, _monthly);
            });
        }

        /// <summary>
        /// Does nothing here; subclasses fill in the display from the three aggregated periods.
        /// </summary>
        protected virtual void Update(StatisticsData day, StatisticsData week, StatisticsData month)
        {
        }

        /// <summary>
        /// The worker always passes DateTime.MinValue as tsEnd. The third argument to
        /// GetAggregatedData is always false here.
        /// </summary>
        protected virtual StatisticsData RequestData( DateTime tsStart, DateTime tsEnd )
        {
            return GetStatisticsObject().GetAggregatedData(tsStart, tsEnd, false);
        }

        /// <summary>
        /// For each key in aggregated, it reuses the item in items or creates one with five cells
        /// (the key and four blanks). It then writes the value's text into cell index. For example,
        /// index 2 and key "x" with value 7 sets the third cell of item "x" to "7". Index 0 would
        /// overwrite the key cell.
        /// </summary>
        private static void UpdateItems(StatisticsData aggregated, Dictionary<string, ListViewItem> items, int index)
        {
            // process data received 
            ListViewItem item;
            foreach (string key in aggregated)
            {
                // do we have this item ? otherwise create it 
                if (items.ContainsKey(key))
                {
                    item = items[key];
                }
                else
                {
                    item = new CustomListViewItem(new string[] { key, "", "", "", "" });
                    item.Name = key;
                }

                // set the totals data 
                item.SubItems[index].Text = aggregated[key].ToString();

                // store it 
                items[key] = item;
            }

        }

        /// <summary>
        /// A TimeoutException ends the loop and the thread. Any other exception is ignored and the
        /// cycle is retried after the 30-second wait.
        /// </summary>
        private void Worker_Proc()
        {
            // wait a little 
            Thread.Sleep(1000);

            // do it bitch 
            while (true)
            {
                try
                {
                    daily = null;
                    weekly = null;
                    monthly = null;

                    // monthly period 
                    WrapServerCall(delegate
                    {
                        // DateTime.Today is local midnight, so this asks from 31 days before
                        // today's midnight; the weekly request uses 7 days and the daily one
                        // today's midnight.
                        monthly = RequestData( DateTime.Today.AddDays(-31), DateTime.MinValue );
                    });

					// weekly period 
                    WrapServerCall(delegate
                    {
                        weekly = RequestData(DateTime.Today.AddDays(-7), DateTime.MinValue);
                    });

					// daily period 
                    WrapServerCall(delegate
                    {
                        daily = RequestData(DateTime.Today, DateTime.MinValue);
                    });

                    // Called on the worker thread; Update_Proc does the switch to the UI thread.
                    myUpdateHandler(daily, weekly, monthly);
                }
                catch (TimeoutException)
                {
                    // Time to say bye-bye.
                    break;
                }
                catch (Exception)
                {
                }

                // wait 30 seconds and try again 
                Thread.Sleep(30000);
            }
        }

        protected virtual Statistics GetStatisticsObject()
        {
            return Server.Statistics;
        }


        private void cmsExportTo_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only "excel" is handled, matching the Name given to the menu item in
            // InitializeComponent.
            switch(e.ClickedItem.Name)
            {
                case "excel":
                    ExportToExcel();
                    break;
            }
        }

        public virtual void ExportToExcel()
        {
            // The base version only creates a new provider and stores it in myExcel; an override
            // that calls base finds it there.
            myExcel = new WindowsClient.Report.ExcelProvider();
        }

        protected WindowsClient.Report.ExcelProvider myExcel;

        protected virtual string GetLocalizationToken( string key )
        {
            // Returns an empty label here, so exported label cells stay blank unless overridden.
            return "";
        }

        /// <summary>
        /// Both branches overwrite the first Weight. With IsBytes, the value is divided by 1024
        /// while it exceeds 1024, up to GiB. For example, 5,000,000 goes to 4882.81 KiB, then to
        /// 4.77 MiB. Exactly 1024 is not greater, so it stays "1,024.00 b". Otherwise up to two
        /// decimals are shown and trailing zeros dropped, so 1234567 gives "1,234,567".
        /// </summary>
        protected virtual string FormatValue( ulong theValue, bool IsBytes )
        {
                        double theVal = theValue;
                        string Weight = theVal.ToString();                        

                        if (IsBytes)
                        {
                            // range variable
                            string theTail = "b";

                            if (theVal > 1024)
                            {
                                theVal = theVal / 1024;
                                theTail = "KiB";
                            }
                            if (theVal > 1024)
                            {
                                theVal = theVal / 1024;
                                theTail = "MiB";
                            }
                            if (theVal > 1024)
                            {
                                theVal = theVal / 1024;
                                theTail = "GiB";
                            }

                            // beautify and output
                            Weight = theVal.ToString("#,###,###,##0.00") + " " + theTail;
                        }
                        else
                        {
                            Weight = theVal.ToString("#,###,###,##0.##");
                        }

                        return Weight;
        }

        protected virtual DataTable StatsToDataTable(string[] variables, string dayToken, string weekToken, string monthToken)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add(new DataColumn(" "));
            dt.Columns.Add(new DataColumn(LocalizationProvider.GetToken(dayToken)));
            dt.Columns.Add(new DataColumn(LocalizationProvider.GetToken(weekToken)));
            dt.Columns.Add(new DataColumn(LocalizationProvider.GetToken(monthToken)));

            // If any period is still null, only the header columns are returned.
            if (daily != null && weekly != null && monthly != null)
            {
                DataRow dr;
                // Local references keep this pass consistent even if the worker resets the fields
                // meanwhile.
                StatisticsData _daily = daily;
                StatisticsData _weekly = weekly;
                StatisticsData _monthly = monthly;

                foreach (string variable in variables)
                {
                    dr = dt.NewRow();
                    // With "rx/tx;1", the label comes from "rx" and each cell is daily["rx"] and
                    // daily["tx"] joined by " / ", both formatted as bytes. The whole first part
                    // is the first key, and the flag comes only from after the ';' in the second
                    // part.
                    if (variable.Split('/').Length > 1)
                    {
                        dr[0] = GetLocalizationToken(variable.Split('/')[0].Split(';')[0]); ;
                        dr[1] = FormatValue(_daily[variable.Split('/')[0]], variable.Split('/')[1].Split(';')[1] == "1") + " / " + FormatValue(_daily[variable.Split('/')[1].Split(';')[0]], variable.Split('/')[1].Split(';')[1] == "1");
                        dr[2] = FormatValue(_weekly[variable.Split('/')[0]], variable.Split('/')[1].Split(';')[1] == "1") + " / " + FormatValue(_weekly[variable.Split('/')[1].Split(';')[0]], variable.Split('/')[1].Split(';')[1] == "1");
                        dr[3] = FormatValue(_monthly[variable.Split('/')[0]], variable.Split('/')[1].Split(';')[1] == "1") + " / " + FormatValue(_monthly[variable.Split('/')[1].Split(';')[0]], variable.Split('/')[1].Split(';')[1] == "1");
                    }
                    else
                    {
                        // A single entry such as "hits;0" gives label "hits" and plain numbers in
                        // each period cell. The entry must contain a ';' followed by the flag.
                        dr[0] = GetLocalizationToken(variable.Split(';')[0]);
                        dr[1] = FormatValue(_daily[variable.Split(';')[0]], variable.Split(';')[1] == "1");
                        dr[2] = FormatValue(_weekly[variable.Split(';')[0]], variable.Split(';')[1] == "1");
                        dr[3] = FormatValue(_monthly[variable.Split(';')[0]], variable.Split(';')[1] == "1");
                    }
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    /// <summary>
    /// The list view is created hidden at 13x13. The panel hosting it carries the export context
    /// menu, so right-clicking the panel offers Excel export.
    /// </summary>
    private void InitializeComponent()
    {
    	this.components = new System.ComponentModel.Container();
    	this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
    	this.StatsView = new System.Windows.Forms.ListView();
    	this.NameColumn = new System.Windows.Forms.ColumnHeader();
    	this.HourlyColumn = new System.Windows.Forms.ColumnHeader();
    	this.DailyColumn = new System.Windows.Forms.ColumnHeader();
    	this.YesterdayColumn = new System.Windows.Forms.ColumnHeader();
    	this.WeeklyColumn = new System.Windows.Forms.ColumnHeader();
    	this.cmsExportTo = new System.Windows.Forms.ContextMenuStrip(this.components);
    	this.excel = new System.Windows.Forms.ToolStripMenuItem();
    	this.Item.SuspendLayout();
    	this.cmsExportTo.SuspendLayout();
    	this.SuspendLayout();
    	// 
    	// Item
    	// 
    	this.Item.BackColor = System.Drawing.Color.Transparent;
    	this.Item.ContextMenuStrip = this.cmsExportTo;
    	this.Item.Controls.Add(this.StatsView);
    	this.Item.Dock = System.Windows.Forms.DockStyle.Fill;
    	this.Item.FillColor = System.Drawing.Color.Empty;
    	this.Item.Location = new System.Drawing.Point(10, 10);
    	this.Item.Name = "Item";
    	this.Item.Padding = new System.Windows.Forms.Padding(11);
    	this.Item.Size = new System.Drawing.Size(380, 280);
    	this.Item.TabIndex = 7;
    	this.Item.UsePageBackground = true;
    	// 
    	// StatsView
    	// 
    	this.StatsView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.NameColumn,
						this.HourlyColumn,
						this.DailyColumn,
						this.YesterdayColumn,
						this.WeeklyColumn});
    	this.StatsView.Location = new System.Drawing.Point(11, 11);
    	this.StatsView.Name = "StatsView";
    	this.StatsView.Size = new System.Drawing.Size(13, 13);
    	this.StatsView.TabIndex = 0;
    	this.StatsView.UseCompatibleStateImageBehavior = false;
    	this.StatsView.View = System.Windows.Forms.View.Details;
    	this.StatsView.Visible = false;
    	// 
    	// NameColumn
    	// 
    	this.NameColumn.Text = "Var";
    	// 
    	// HourlyColumn
    	// 
    	this.HourlyColumn.Text = "Hora";
    	// 
    	// DailyColumn
    	// 
    	this.DailyColumn.Text = "Hoje";
    	// 
    	// YesterdayColumn
    	// 
    	this.YesterdayColumn.Text = "Ontem";
    	// 
    	// WeeklyColumn
    	// 
    	this.WeeklyColumn.Text = "Semana";
    	// 
    	// cmsExportTo
    	// 
    	this.cmsExportTo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.excel});
    	this.cmsExportTo.Name = "cmsExportTo";
    	this.cmsExportTo.Size = new System.Drawing.Size(190, 26);
    	this.cmsExportTo.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsExportTo_ItemClicked);
    	// 
    	// excel
    	// 
    	this.excel.Name = "excel";
    	this.excel.Size = new System.Drawing.Size(189, 22);
    	this.excel.Text = "Exportar para o Excel";
    	// 
    	// StatsViewBase
    	// 
    	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    	this.Controls.Add(this.Item);
    	this.Name = "StatsViewBase";
    	this.Item.ResumeLayout(false);
    	this.cmsExportTo.ResumeLayout(false);
    	this.ResumeLayout(false);
    }
        #endregion
    }
}
