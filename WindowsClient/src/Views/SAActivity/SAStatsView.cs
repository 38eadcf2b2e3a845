/*
 * Shows SA traffic statistics as a three-column table for the last 24 hours, 7 days and 30 days,
 * and exports the same figures to Excel. Initialize prepares the metrics table and registers a
 * help topic, and Terminate undoes the registration. The base class calls Update with the three
 * period datasets. Each Update step takes one statistic key and writes its three period values
 * into a fixed MetricRow. GetLocalizationToken maps those same keys to unit labels, and any other
 * key gets an empty string.
 */
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;
using MilaRo;
using WindowsClient.Presentation.Controls;
using WindowsClient.Properties;
using Microsoft.Win32;

namespace WindowsClient.Presentation.Views.SAActivity
{
    /// <summary>
    /// Painel de exibição de estatísticas SA.
    /// </summary>
    public class SAStatsView : StatsViewBase
    {
        private IContainer components = null;

        /// <summary>
        /// Holds one row per MetricRow and one column per period, with Columns set to 3 in
        /// InitializeComponent.
        /// </summary>
        private SAMetricsPanel Metrics;

        /// <summary>
        /// Visualização de estatísticas SA.
        /// </summary>
        public SAStatsView()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize, so the panel is prepared once the base view is set up.
            Metrics.Preconfigure();

            // The registration made here has to be removed in Terminate.
            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_atividades.html#resumo");
        }

        public override void Terminate()
        {
            // Undoes the work of Initialize in reverse order: the help registration is removed
            // before base.Terminate runs.
            ParentContainer.UnregisterHelpSupport(this);
            base.Terminate();
        }

        /// <summary>
        /// Writes seven rows, one per statistic key, and fills each with its day, week and month
        /// values.
        /// </summary>
        protected override void Update(StatisticsData day, StatisticsData week, StatisticsData month)
        {
            FillData(day, week, month, "milaro:stats-ruleset-action-pass",  MetricRow.ConnectionsPass);
            FillData(day, week, month, "milaro:stats-ruleset-action-block", MetricRow.ConnectionsBlock);
            FillData(day, week, month, "milaro:stats-conn-bytes-in",        MetricRow.BytesRecv);
            FillData(day, week, month, "milaro:stats-conn-bytes-out",       MetricRow.BytesSent);
            FillData(day, week, month, "milaro:stats-conn-data-in",         MetricRow.DataRecv);
            FillData(day, week, month, "milaro:stats-conn-data-out",        MetricRow.DataSent);
            FillData(day, week, month, "milaro:stats-proxy-threads",        MetricRow.ProxyThreads);
        }

        /// <summary>
        /// Looks up one key in all three datasets, so every row shows the same statistic across the
        /// periods. For example, "milaro:stats-conn-bytes-in" fills MetricRow.BytesRecv.
        /// </summary>
        private void FillData(StatisticsData day, StatisticsData week, StatisticsData month, string varName, MetricRow row)
        {
            Metrics.SetMetricData(row, day [varName], week [varName], month [varName]);
        }

        public override void ExportToExcel()
        {
            base.ExportToExcel();

            // Exports the same seven keys as Update, but lists proxy threads third. Each entry is
            // a key followed by ";" and a digit: connection and thread counts use 0, and byte or
            // data counters use 1. The last three strings name the period columns.
            myExcel.ExportToExcel("Resumo de movimentação", this.StatsToDataTable(new string[] {
				"milaro:stats-ruleset-action-pass;0",
				"milaro:stats-ruleset-action-block;0",
				"milaro:stats-proxy-threads;0",
				"milaro:stats-conn-bytes-in;1",
				"milaro:stats-conn-bytes-out;1",
				"milaro:stats-conn-data-in;1",
				"milaro:stats-conn-data-out;1"
			}, "Metric24Hours", "Metric7Days", "Metric30Days"), true);
        }

        protected override string GetLocalizationToken(string key)
        {
            // Starts as an empty string, so a key outside the switch returns "" and does not
            // throw.
            string unitLabel = "";

            switch (key)
            {
                case "milaro:stats-ruleset-action-pass":
                    unitLabel = LocalizationProvider.GetToken("GraphUnitConnections");
                    break;
                case "milaro:stats-ruleset-action-block":
                    unitLabel = LocalizationProvider.GetToken("GraphUnitConnectionsBlock");
                    break;
                case "milaro:stats-proxy-threads":
                    unitLabel = LocalizationProvider.GetToken("GraphUnitProxyThreads");
                    break;
                case "milaro:stats-conn-bytes-out":
                    unitLabel = LocalizationProvider.GetToken("GraphUnitBytesSent");
                    break;
                case "milaro:stats-conn-bytes-in":
                    unitLabel = LocalizationProvider.GetToken("GraphUnitBytesRecv");
                    break;
                case "milaro:stats-conn-data-out":
                    unitLabel = LocalizationProvider.GetToken("GraphUnitDataSent");
                    break;
                case "milaro:stats-conn-data-in":
                    unitLabel = LocalizationProvider.GetToken("GraphUnitDataRecv");
                    break;
            }

            return unitLabel;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call frees the designer container. A finalizer call goes straight
            // to the base class.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.Metrics = new WindowsClient.Presentation.Views.SAActivity.SAMetricsPanel();
			this.StatsLabel = new System.Windows.Forms.Label();
			this.Item.SuspendLayout();
			this.SuspendLayout();
			// 
			// Item
			// 
			this.Item.Controls.Add(this.StatsLabel);
			this.Item.Controls.Add(this.Metrics);
			this.Item.Controls.SetChildIndex(this.Metrics, 0);
			this.Item.Controls.SetChildIndex(this.StatsLabel, 0);
			// 
			// Metrics
			// 
			this.Metrics.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Metrics.Columns = 3;
			this.Metrics.ColumnWidth = 100;
			this.Metrics.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Metrics.LineHeight = 18;
			this.Metrics.Location = new System.Drawing.Point(10, 30);
			this.Metrics.Name = "Metrics";
			this.Metrics.Size = new System.Drawing.Size(360, 240);
			this.Metrics.TabIndex = 1;
			// 
			// StatsLabel
			// 
			this.StatsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.StatsLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.StatsLabel.Location = new System.Drawing.Point(10, 10);
			this.StatsLabel.Name = "StatsLabel";
			this.StatsLabel.Size = new System.Drawing.Size(360, 20);
			this.StatsLabel.TabIndex = 3;
			this.StatsLabel.Text = "Resumo de Movimentação";
			this.StatsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SAStatsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SAStatsView";
			this.Item.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Created and placed above Metrics in InitializeComponent. Its text matches the title of
        /// the exported sheet.
        /// </summary>
        private System.Windows.Forms.Label StatsLabel;

    }

}
