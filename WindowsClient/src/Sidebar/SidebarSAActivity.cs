/*
 * Builds a sidebar section and a matching drop-down menu that both open the same four views:
 * SAActivityView, SAChartView, SAStatisticView and SAAlertView. The constructor runs the designer
 * setup, sets the caption, creates the link labels and only then builds the menu, because each
 * menu item takes its image from a link label and the menu takes the section's caption. Initialize
 * ties a help topic anchor to the section and to each link. Terminate removes those same five
 * registrations before handing over to the base class.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.SAActivity;
using WindowsClient.Presentation.Views.SAAlerts;
namespace WindowsClient.Presentation.Sidebar {
    public class SidebarSAActivity : SidebarItem {
        /// <summary>
        /// These four links are created in InitializeSideBar rather than by the designer, so they
        /// stay null until it runs and InitializeMenu must come after it.
        /// </summary>
        private System.Windows.Forms.LinkLabel SAActivities;
        private System.Windows.Forms.LinkLabel SACharts;
        private System.Windows.Forms.LinkLabel SAStatistics;
        private System.Windows.Forms.LinkLabel SAAlerts;
        /// <summary>
        /// Remains null unless designer-generated components are added, which is why Dispose checks
        /// it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public SidebarSAActivity() {
            InitializeComponent();
            Text = "Atividades";
            // InitializeSideBar must run before InitializeMenu, because the menu items read
            // SAActivities.Image and the other link images, which would fail while the links are
            // still null.
            InitializeSideBar();
            InitializeMenu();
        }
        public override void Initialize() {
            // The base setup runs first, then the section and each link get their own anchor
            // within the same help page.
            base.Initialize();
            //
            // Help
            //
            ViewContainer.RegisterHelpSupport(this as Control, HelpNavigator.Topic, "manual/norlalor_atividades.html");
            ViewContainer.RegisterHelpSupport(SAActivities, HelpNavigator.Topic, "manual/norlalor_atividades.html#painel");
            ViewContainer.RegisterHelpSupport(SACharts, HelpNavigator.Topic, "manual/norlalor_atividades.html#estatisticas");
            ViewContainer.RegisterHelpSupport(SAStatistics, HelpNavigator.Topic, "manual/norlalor_atividades.html#resumo");
            ViewContainer.RegisterHelpSupport(SAAlerts, HelpNavigator.Topic, "manual/norlalor_atividades.html#alertas");
        }
        public override void Terminate() {
            // Unregisters exactly the five controls registered in Initialize, and calls the base
            // Terminate last, mirroring the order in Initialize.
            ViewContainer.UnregisterHelpSupport(this);
            ViewContainer.UnregisterHelpSupport(SAActivities);
            ViewContainer.UnregisterHelpSupport(SACharts);
            ViewContainer.UnregisterHelpSupport(SAStatistics);
            ViewContainer.UnregisterHelpSupport(SAAlerts);
            base.Terminate();
        }
        private void InitializeMenu() {
            // Clearing first means a repeated call replaces the four items instead of appending
            // duplicates.
            myMenu.DropDownItems.Clear();
            ToolStripMenuItem ActivityMenu = new ToolStripMenuItem("Painel de Atividades", SAActivities.Image, delegate(object sender, EventArgs e) {
                ViewContainer.NavigateTo(typeof(SAActivityView));
            });
            ActivityMenu.Name = "ActivityMenu";
            // Ctrl+Shift+P; the other items use Ctrl+Shift+F, T and A, so each of the four views
            // has its own shortcut.
            ActivityMenu.ShortcutKeys = Keys.P | Keys.Shift | Keys.Control;
            ActivityMenu.ShowShortcutKeys = true;
            ToolStripMenuItem ChartMenu = new ToolStripMenuItem("Gráficos", SACharts.Image, delegate(object sender, EventArgs e) {
                ViewContainer.NavigateTo(typeof(SAChartView));
            });
            ChartMenu.Name = "ChartMenu";
            ChartMenu.ShortcutKeys = Keys.F | Keys.Shift | Keys.Control;
            ChartMenu.ShowShortcutKeys = true;
            ToolStripMenuItem StatisticMenu = new ToolStripMenuItem("Estatísticas", SAStatistics.Image, delegate(object sender, EventArgs e) {
                ViewContainer.NavigateTo(typeof(SAStatisticView));
            });
            StatisticMenu.Name = "StatisticMenu";
            StatisticMenu.ShortcutKeys = Keys.T | Keys.Shift | Keys.Control;
            StatisticMenu.ShowShortcutKeys = true;
            ToolStripMenuItem mnuAlerts = new ToolStripMenuItem("Alertas", SAAlerts.Image, delegate(object sender, EventArgs e) {
                ViewContainer.NavigateTo(typeof(SAAlertView));
            });
            mnuAlerts.Name = "AlertMenu";
            mnuAlerts.ShortcutKeys = Keys.A | Keys.Shift | Keys.Control;
            mnuAlerts.ShowShortcutKeys = true;
            // The menu caption copies Text, so it shows whatever the constructor set before this
            // method ran.
            myMenu.Text = Text;
            myMenu.Name = "ActivitiesMenu";
            myMenu.DropDownItems.Add(ActivityMenu);
            myMenu.DropDownItems.Add(ChartMenu);
            myMenu.DropDownItems.Add(StatisticMenu);
            myMenu.DropDownItems.Add(mnuAlerts);
        }
        #region Methods
        protected override void InitializeSideBar() {
            // The list is emptied and then filled in display order before base.InitializeSideBar
            // runs, so the base sees exactly these four links.
            myLinkLabel.Clear();
            SAActivities = NewLinkLabel("Painel de Atividades", "SAActivities", new LinkLabelLinkClickedEventHandler(SAActivities_LinkClicked));
            SACharts = NewLinkLabel("Gráficos", "SACharts", new LinkLabelLinkClickedEventHandler(SACharts_LinkClicked));
            SAStatistics = NewLinkLabel("Estatísticas", "SAStatistics", new LinkLabelLinkClickedEventHandler(SAStatistics_LinkClicked));
            SAAlerts = NewLinkLabel("Alertas", "SAAlerts", new LinkLabelLinkClickedEventHandler(SAAlerts_LinkClicked));
            myLinkLabel.Add(SAActivities);
            myLinkLabel.Add(SACharts);
            myLinkLabel.Add(SAStatistics);
            myLinkLabel.Add(SAAlerts);
            base.InitializeSideBar();
        }
        #endregion
        #region Events
        /// <summary>
        /// Each link handler targets the same view type as its matching menu item, so a click and
        /// the shortcut lead to the same place.
        /// </summary>
        private void SAActivities_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ViewContainer.NavigateTo(typeof(SAActivityView));
        }
        private void SAAlerts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ViewContainer.NavigateTo(typeof(SAAlertView));
        }
        private void SACharts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ViewContainer.NavigateTo(typeof(SAChartView));
        }
        private void SAStatistics_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ViewContainer.NavigateTo(typeof(SAStatisticView));
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing) {
            // Only owned components are disposed here, and only on an explicit dispose; the base
            // class handles the rest.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region InitializeComponent
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // SidebarSAActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SidebarSAActivity";
            this.Size = new System.Drawing.Size(200, 128);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
