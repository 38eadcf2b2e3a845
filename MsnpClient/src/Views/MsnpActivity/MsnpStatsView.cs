using System;
using System.Windows.Forms;

using MilaRo;
using MilaRo.Plugins.Msnp;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.MsnpActivity
{
    /// <summary>
    /// MSN usage summary for the last day, week and month, of all users or, after EnterView with a
    /// handle, of that user alone. The rows are those of MsnpStatsPanel.
    /// </summary>
    public class MsnpStatsView : StatsViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private MsnpStatsPanel Metrics;
        private Label StatsLabel;

        /// <summary>
        /// Handle of the user shown; null for all users.
        /// </summary>
        private string myUser;

        public MsnpStatsView()
        {
            InitializeComponent();
        }

        protected MsnpPlugin Plugin
        {
            get
            {
                MsnpPlugin msnpPlugin = Server.Plugins["msnp"].Interface as MsnpPlugin;

                if (msnpPlugin == null)
                    throw new InvalidOperationException(LocalizationProvider.GetToken("PluginNotLoadedException"));

                return msnpPlugin;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            Metrics.Preconfigure();
        }

        public override void EnterView(object[] parameters)
        {
            myUser = parameters != null && parameters.Length > 0 ? parameters[0] as string : null;
            StatsLabel.Text = String.IsNullOrEmpty(myUser) ? "Resumo de Movimentação" : "Resumo de Movimentação de " + myUser;
            base.EnterView(parameters);
        }

        protected override Statistics GetStatisticsObject()
        {
            return Plugin.Statistics;
        }

        /// <summary>
        /// For one user the data is that of the person of type Targeted with the handle, as the
        /// graphs take it (MsnpGraphProvider).
        /// </summary>
        protected override StatisticsData RequestData(DateTime tsStart, DateTime tsEnd)
        {
            if (String.IsNullOrEmpty(myUser))
                return base.RequestData(tsStart, tsEnd);

            MsnpPerson person = Array.Find<MsnpPerson>(Plugin.Objects.PersonObjects, delegate(MsnpPerson p) { return p.PersonType == MsnpPersonTypes.Targeted && p.Handle == myUser; });
            return person != null ? person.GetAggregatedData(tsStart, tsEnd, false) : new StatisticsData();
        }

        protected override void Update(StatisticsData day, StatisticsData week, StatisticsData month)
        {
            MsnpStatistics today = MsnpStatistics.Parse(day);
            MsnpStatistics lastWeek = MsnpStatistics.Parse(week);
            MsnpStatistics lastMonth = MsnpStatistics.Parse(month);

            for (MetricRow row = MetricRow.UserLogins; row <= MetricRow.SlideshowsBlock; row++)
                Metrics.SetMetricData(row, today, lastWeek, lastMonth);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Metrics = new MsnpStatsPanel();
            this.StatsLabel = new Label();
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
            this.Metrics.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Metrics.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Metrics.Location = new System.Drawing.Point(10, 30);
            this.Metrics.Name = "Metrics";
            this.Metrics.Size = new System.Drawing.Size(360, 240);
            this.Metrics.TabIndex = 1;
            // 
            // StatsLabel
            // 
            this.StatsLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.StatsLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.StatsLabel.Location = new System.Drawing.Point(10, 10);
            this.StatsLabel.Name = "StatsLabel";
            this.StatsLabel.Size = new System.Drawing.Size(360, 20);
            this.StatsLabel.TabIndex = 3;
            this.StatsLabel.Text = "Resumo de Movimentação";
            this.StatsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MsnpStatsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "MsnpStatsView";
            this.Item.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
