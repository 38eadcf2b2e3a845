/*
 * Builds the settings sidebar item. The constructor creates four link labels (basic, alerts,
 * advanced and user licensing), then a drop-down menu with a matching item for each. Each link and
 * its menu item navigate the view container to the same view type. Initialize registers help
 * topics for the sidebar and three of its links, and Terminate unregisters those same four
 * controls, so the two calls bracket the item's use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;

namespace MsnpClient.Sidebar
{
    public partial class MsnpConfigSidebar : SidebarItem
    {
        public MsnpConfigSidebar()
        {
            // Designer setup runs first. It sizes the panel but never creates the link fields, so
            // they stay null until InitializeSideBar assigns them.
            InitializeComponent();
            this.Text = "Configurações";
            this.Name = "MsnpConfigSidebar";

            // This must come before InitializeMenu, because the menu items read the Image of each
            // link field and would dereference null otherwise.
            InitializeSideBar();
            InitializeMenu();
        }

        public override void Initialize()
        {
            base.Initialize();
            //Sidebar's help
            base.ViewContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_configuracoes.html");
            // Each link is registered with its own anchor in the sidebar's manual page.
            // LicenseLink gets no entry, and Terminate leaves it out the same way.
            base.ViewContainer.RegisterHelpSupport(Basic, HelpNavigator.Topic, "manual/msn_configuracoes.html#basicas");
            base.ViewContainer.RegisterHelpSupport(Alerts, HelpNavigator.Topic, "manual/msn_configuracoes.html#alertas");
            base.ViewContainer.RegisterHelpSupport(Advanced, HelpNavigator.Topic, "manual/msn_configuracoes.html#avancadas");
        }

        public override void Terminate()
        {
            // Unregisters exactly the four controls registered in Initialize, then hands off to
            // the base.
            base.ViewContainer.UnregisterHelpSupport(this);
            base.ViewContainer.UnregisterHelpSupport(Basic);
            base.ViewContainer.UnregisterHelpSupport(Alerts);
            base.ViewContainer.UnregisterHelpSupport(Advanced);
            base.Terminate();
        }

        private void InitializeMenu()
        {
            // The local names shadow the link fields, so this. is needed to read the field images.
            // The delegate repeats Basic_LinkClicked's navigation so the menu and the sidebar
            // reach the same view.
            ToolStripMenuItem Basic = new ToolStripMenuItem("Configurações Básicas", this.Basic.Image, delegate(object sender, EventArgs e)
            {
                this.ViewContainer.NavigateTo(typeof(Views.MsnpConfig.MsnpUsrOptView));
            });
            Basic.Name = "BasicMenu";
            // The items use Ctrl+Shift+B, N, V and L for basic, alerts, advanced and licensing.
            Basic.ShortcutKeys = ((Keys.Control | Keys.Shift | Keys.B));
            Basic.ShowShortcutKeys = true;

            ToolStripMenuItem Alerts = new ToolStripMenuItem("Alertas e Notificações", this.Alerts.Image, delegate(object sender, EventArgs e)
            {
                this.ViewContainer.NavigateTo(typeof(Views.MsnpConfig.MsnpAlertOptView));
            });
            Alerts.Name = "AlertsNotificationsMenu";
            Alerts.ShortcutKeys = ((Keys.Control | Keys.Shift | Keys.N));
            Alerts.ShowShortcutKeys = true;

            ToolStripMenuItem Advanced = new ToolStripMenuItem("Configurações Avançadas", this.Advanced.Image, delegate(object sender, EventArgs e)
            {
                this.ViewContainer.NavigateTo(typeof(Views.MsnpConfig.MsnpAdvOptView));
            });
            Advanced.Name = "AdvancedMenu";
            Advanced.ShortcutKeys = ((Keys.Control | Keys.Shift | Keys.V));
            Advanced.ShowShortcutKeys = true;

            ToolStripMenuItem License = new ToolStripMenuItem("Licenciamento de Usuários", this.LicenseLink.Image, delegate(object sender, EventArgs e)
            {
                base.ViewContainer.NavigateTo(typeof(Views.MsnpConfig.MsnpLicPersonView));
            });
            License.Name = "LicensePersonMenu";
            License.ShortcutKeys = ((Keys.Control | Keys.Shift | Keys.L));
            License.ShowShortcutKeys = true;

            // The menu takes the caption "Configurações", because the constructor assigns Text
            // before calling InitializeMenu.
            this.myMenu.Text = this.Text;
            this.myMenu.Name = "ConfigMenu";
            this.myMenu.DropDownItems.Add(Basic);
            this.myMenu.DropDownItems.Add(Alerts);
            this.myMenu.DropDownItems.Add(Advanced);
            this.myMenu.DropDownItems.Add(License);
        }

        protected override void InitializeSideBar()
        {
            // Clearing first keeps the collection to just the four links added below if this
            // method runs more than once.
            this.myLinkLabel.Clear();

            Basic = NewLinkLabel("Configurações básicas",
                "users_config", Basic_LinkClicked);

            Advanced = NewLinkLabel("Configurações avançadas",
                "advanced_config", Advanced_LinkClicked);

            Alerts = NewLinkLabel("Alertas e notificações",
                "alert_notifications", Alerts_LinkClicked);

            LicenseLink = NewLinkLabel("Licenciamento de Usuários",
                "License", LicenseLink_Click);

            // The links are added in the same order as the menu items, which differs from the
            // creation order above.
            myLinkLabel.Add(Basic);
            myLinkLabel.Add(Alerts);
            myLinkLabel.Add(Advanced);
            myLinkLabel.Add(LicenseLink);
            base.InitializeSideBar();
        }

        #region EVENTOS

        private void Basic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            base.ViewContainer.NavigateTo(typeof(Views.MsnpConfig.MsnpUsrOptView));
        }

        private void Alerts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            base.ViewContainer.NavigateTo(typeof(Views.MsnpConfig.MsnpAlertOptView));
        }

        private void Advanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            base.ViewContainer.NavigateTo(typeof(Views.MsnpConfig.MsnpAdvOptView));
        }

        /// <summary>
        /// Unlike the other three handlers, this one takes plain EventArgs, matching the handler
        /// passed to NewLinkLabel for the license link.
        /// </summary>
        private void LicenseLink_Click(object sender, EventArgs e)
        {
            base.ViewContainer.NavigateTo(typeof(Views.MsnpConfig.MsnpLicPersonView));
        }

        #endregion



    }
}
