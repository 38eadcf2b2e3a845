/*
 * Builds the sidebar section for the activities area: six link labels plus a matching drop-down
 * menu, where each entry sends the view container to one view type. The constructor creates the
 * links before the menu, because each menu item reuses the image of its link. Initialize attaches
 * help topics to the section and to each link. Terminate detaches the same seven controls before
 * calling the base class, so both lists must change together whenever a link is added or removed.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using MilaRo.Plugins.Msnp;
using MsnpClient.Views.MsnpActivity;
using MsnpClient.Views.Report;
using MsnpClient.Views.Search;

namespace MsnpClient.Sidebar
{
    public class MsnpActivitySidebar : SidebarItem
    {
        /// <summary>
        /// These are created by InitializeSideBar, not by InitializeComponent. They stay null until
        /// that call, and both InitializeMenu and Initialize read them.
        /// </summary>
        private LinkLabel MsnpActivities;
        private LinkLabel LogSearch;
        private LinkLabel Alerts;
        private LinkLabel Report;
        private LinkLabel MsnpStatistics;
        private LinkLabel MsnpCharts;
        private System.ComponentModel.IContainer components;

        public MsnpActivitySidebar()
        {
            InitializeComponent();
            // Text must be set before InitializeMenu runs, because that method copies it into the
            // menu caption.
            this.Name = "MsnpActivitySidebar";
            this.Text = "Atividades";
            // InitializeSideBar must run before InitializeMenu. The menu items read
            // MsnpActivities.Image and the other link images, which would throw a
            // NullReferenceException while the links are still null.
            this.InitializeSideBar();
            this.InitializeMenu();
        }

        public override void Initialize()
        {
            // The base initialization runs before the help registrations below. The section itself
            // and the activity panel link share one page, and each of the other links points to an
            // anchor in either the activities page or the reports page.
            base.Initialize();

            this.ViewContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_atividades.html");
            this.ViewContainer.RegisterHelpSupport(MsnpActivities, HelpNavigator.Topic, "manual/msn_atividades.html");
            this.ViewContainer.RegisterHelpSupport(MsnpCharts, HelpNavigator.Topic, "manual/msn_atividades.html#estatisticas");
            this.ViewContainer.RegisterHelpSupport(MsnpStatistics, HelpNavigator.Topic, "manual/msn_atividades.html#resumo");

            this.ViewContainer.RegisterHelpSupport(LogSearch, HelpNavigator.Topic, "manual/msn_relatorios.html#logs");
            this.ViewContainer.RegisterHelpSupport(Alerts, HelpNavigator.Topic, "manual/msn_relatorios.html#alertas");
            this.ViewContainer.RegisterHelpSupport(Report, HelpNavigator.Topic, "manual/msn_relatorios.html#relatorios");
        }

        public override void Terminate()
        {
            // This unregisters exactly the seven controls registered in Initialize, and it does so
            // before base.Terminate runs.
            this.ViewContainer.UnregisterHelpSupport(this);
            this.ViewContainer.UnregisterHelpSupport(MsnpActivities);
            this.ViewContainer.UnregisterHelpSupport(MsnpCharts);
            this.ViewContainer.UnregisterHelpSupport(MsnpStatistics);
            this.ViewContainer.UnregisterHelpSupport(LogSearch);
            this.ViewContainer.UnregisterHelpSupport(Alerts);
            this.ViewContainer.UnregisterHelpSupport(Report);

            base.Terminate();
        }

        private void InitializeMenu()
        {
            // Each item pairs a caption, the image of the matching sidebar link, and a handler
            // that navigates with a null argument to the same view type as that link's click
            // handler. Each shortcut is Ctrl+Shift plus a letter, for example Ctrl+Shift+P for the
            // activity panel.
            ToolStripMenuItem MsnpActivityMenu = new ToolStripMenuItem("Painel de Atividades", MsnpActivities.Image, delegate(object sender, EventArgs e)
            {
                this.ViewContainer.NavigateTo(typeof(MsnpActivityView), null);
            });
            MsnpActivityMenu.Name = "MsnpActivityMenu";
            MsnpActivityMenu.ShortcutKeys = Keys.Control | Keys.Shift | Keys.P;
            MsnpActivityMenu.ShowShortcutKeys = true;

            ToolStripMenuItem MsnpChartMenu = new ToolStripMenuItem("Gráficos", MsnpCharts.Image, delegate(object sender, EventArgs e)
            {
                this.ViewContainer.NavigateTo(typeof(MsnpChartView), null);
            });
            MsnpChartMenu.Name = "MsnpChartMenu";
            MsnpChartMenu.ShortcutKeys = Keys.Control | Keys.Shift | Keys.F;
            MsnpChartMenu.ShowShortcutKeys = true;

            ToolStripMenuItem MsnpStatisticMenu = new ToolStripMenuItem("Estatísticas", MsnpStatistics.Image, delegate(object sender, EventArgs e)
            {
                this.ViewContainer.NavigateTo(typeof(MsnpStatisticView), null);
            });
            MsnpStatisticMenu.Name = "MsnpStatisticMenu";
            MsnpStatisticMenu.ShortcutKeys = Keys.Control | Keys.Shift | Keys.T;
            MsnpStatisticMenu.ShowShortcutKeys = true;

            ToolStripMenuItem MsnpSearchMenu = new ToolStripMenuItem("Pesquisar Logs", LogSearch.Image, delegate(object sender, EventArgs e)
            {
                this.ViewContainer.NavigateTo(typeof(SearchView), null);
            });
            MsnpSearchMenu.Name = "MsnpSearchMenu";
            MsnpSearchMenu.ShortcutKeys = Keys.Control | Keys.Shift | Keys.L;
            MsnpSearchMenu.ShowShortcutKeys = true;

            ToolStripMenuItem MsnpReportMenu = new ToolStripMenuItem("Relatórios", Report.Image, delegate(object sender, EventArgs e)
            {
                this.ViewContainer.NavigateTo(typeof(ReportView), null);
            });
            MsnpReportMenu.Name = "MsnpReportMenu";
            MsnpReportMenu.ShortcutKeys = Keys.Control | Keys.Shift | Keys.R;
            MsnpReportMenu.ShowShortcutKeys = true;

            ToolStripMenuItem MsnpAlertMenu = new ToolStripMenuItem("Alertas", Alerts.Image, delegate(object sender, EventArgs e)
            {
                this.ViewContainer.NavigateTo(typeof(MsnpAlertView), null);
            });
            MsnpAlertMenu.Name = "MsnpAlertMenu";
            MsnpAlertMenu.ShortcutKeys = Keys.Control | Keys.Shift | Keys.A;
            MsnpAlertMenu.ShowShortcutKeys = true;

            // The items are appended in the same order in which InitializeSideBar adds the links:
            // activities, charts, statistics, log search, reports, alerts.
            this.myMenu.Text = this.Text;
            this.myMenu.Name = "MsnpActivitiesMenu";
            this.myMenu.DropDownItems.Add(MsnpActivityMenu);
            this.myMenu.DropDownItems.Add(MsnpChartMenu);
            this.myMenu.DropDownItems.Add(MsnpStatisticMenu);
            this.myMenu.DropDownItems.Add(MsnpSearchMenu);
            this.myMenu.DropDownItems.Add(MsnpReportMenu);
            this.myMenu.DropDownItems.Add(MsnpAlertMenu);
        }

        protected override void InitializeSideBar()
        {
            // Clearing first stops a repeated call from adding the links twice. The links are
            // created in one order but added in the menu's order, and base.InitializeSideBar runs
            // only after the list is filled.
            this.myLinkLabel.Clear();
            MsnpActivities = this.NewLinkLabel("Painel de Atividades", "SAActivities", new LinkLabelLinkClickedEventHandler(this.MsnpActivities_LinkClicked));
            Alerts = this.NewLinkLabel("Alertas", "SAAlerts", new LinkLabelLinkClickedEventHandler(this.Alerts_LinkClicked));
            Report = this.NewLinkLabel("Relatórios", "activities", new LinkLabelLinkClickedEventHandler(this.Report_LinkClicked));
            LogSearch = this.NewLinkLabel("Pesquisa de Logs", "monitor", new LinkLabelLinkClickedEventHandler(this.LogSearch_LinkClicked));
            MsnpStatistics = this.NewLinkLabel("Estatísticas", "SAStatistics", new LinkLabelLinkClickedEventHandler(this.MsnpStatistics_LinkClicked));
            MsnpCharts = this.NewLinkLabel("Gráficos", "SACharts", new LinkLabelLinkClickedEventHandler(this.MsnpCharts_LinkClicked));

            myLinkLabel.Add(MsnpActivities);
            myLinkLabel.Add(MsnpCharts);
            myLinkLabel.Add(MsnpStatistics);
            myLinkLabel.Add(LogSearch);
            myLinkLabel.Add(Report);
            myLinkLabel.Add(Alerts);


            base.InitializeSideBar();

        }

        /// <summary>
        /// The six link handlers ignore the sender and the event arguments. Each one opens a single
        /// view type with a null argument, mirroring the menu delegates in InitializeMenu.
        /// </summary>
        private void MsnpActivities_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ViewContainer.NavigateTo(typeof(MsnpActivityView), null);
        }

        private void LogSearch_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ViewContainer.NavigateTo(typeof(SearchView), null);
        }

        private void Alerts_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ViewContainer.NavigateTo(typeof(MsnpAlertView), null);
        }

        private void Report_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ViewContainer.NavigateTo(typeof(ReportView), null);
        }

        private void MsnpCharts_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ViewContainer.NavigateTo(typeof(MsnpChartView), null);
        }

        private void MsnpStatistics_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ViewContainer.NavigateTo(typeof(MsnpStatisticView), null);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not during
            // finalization. The base class then releases its own resources in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is the designer layout. It suspends layout on both the panel and the control, sets
        /// fixed sizes with font-based autoscaling, and then resumes without forcing an immediate
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SidebarPanel.SuspendLayout();
            this.SuspendLayout();
            this.SidebarPanel.Size = new System.Drawing.Size(198, 144);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MsnpActivitySidebar";
            this.Size = new System.Drawing.Size(200, 171);
            this.SidebarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
