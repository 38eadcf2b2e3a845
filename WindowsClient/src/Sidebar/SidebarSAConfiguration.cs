/*
 * Builds the administrative configuration sidebar: five link labels and a matching drop-down menu,
 * all navigating the view container to the user, proxy user, license, server configuration and
 * server information views. The constructor must create the labels before the menu, because each
 * menu item borrows its label's image. Initialize and Terminate register and unregister help
 * topics for the sidebar and four of its labels. The proxy user label and its menu item are
 * enabled only while the plugin named "rfc1929" is loaded: this is checked on entering the context
 * and updated from server plugin events.
 */
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Sidebar
{
    /// <summary>
    /// Administrative configuration sidebar.
    /// </summary>
    public partial class SidebarSAConfiguration : SidebarItem
    {
        /// <summary>
        /// Created by InitializeSideBar and null until then; InitializeMenu, Initialize, Terminate
        /// and the event handlers all read them.
        /// </summary>
        LinkLabel Users;
        LinkLabel ServerConfig1;
        LinkLabel ProxyUsers;
        LinkLabel License;
        LinkLabel Info;

        /// <summary>
        /// Kept as a field, unlike the other menu items, because DispatchServerEvent and
        /// EnterContext toggle its Enabled state together with ProxyUsers.
        /// </summary>
        ToolStripMenuItem itmProxyUsers;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public SidebarSAConfiguration()
        {
            InitializeComponent();
            // Text must be set before InitializeMenu, which uses it as the caption of the root
            // menu item.
            Text = "Configurações";
            // Must run before InitializeMenu, whose items read Users.Image, ProxyUsers.Image and
            // the other label images; with null labels those reads would throw a
            // NullReferenceException.
            InitializeSideBar();
            InitializeMenu();
        }

        /// <summary>
        /// Sidebar initialization.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Register help support
            ViewContainer.RegisterHelpSupport(
                this, HelpNavigator.Topic, "manual/norlalor_configuracoes.html");

            // Each label gets its own anchor in the same help page, so help asked for on a label
            // lands on its section, while the sidebar itself maps to the page top.
            ViewContainer.RegisterHelpSupport(
                Users, HelpNavigator.Topic, "manual/norlalor_configuracoes.html#admin");

            ViewContainer.RegisterHelpSupport(ServerConfig1,
                HelpNavigator.Topic, "manual/norlalor_configuracoes.html#servidor");

            ViewContainer.RegisterHelpSupport(ProxyUsers,
                HelpNavigator.Topic, "manual/norlalor_configuracoes.html#proxy");

            ViewContainer.RegisterHelpSupport(License,
                HelpNavigator.Topic, "manual/norlalor_configuracoes.html#licenciamento");
        }

        /// <summary>
        /// Sidebar finalization.
        /// </summary>
        public override void Terminate()
        {
            // Unregister help support
            ViewContainer.UnregisterHelpSupport(this);
            // Mirrors Initialize control by control, and runs before base.Terminate.
            ViewContainer.UnregisterHelpSupport(Users);
            ViewContainer.UnregisterHelpSupport(ServerConfig1);
            ViewContainer.UnregisterHelpSupport(ProxyUsers);
            ViewContainer.UnregisterHelpSupport(License);

            base.Terminate();
        }

        /// <summary>
        /// Initializes this SA configuration menu.
        /// </summary>
        void InitializeMenu()
        {
            //
            // Users menu item
            //
            ToolStripMenuItem itmUsers = new ToolStripMenuItem(
                "Gerenciamento de Usuários Administrativos",
                Users.Image,
                (s, e) => ViewContainer.NavigateTo(typeof(Presentation.Views.Users.UserView)));
            itmUsers.Name = "UserMenu";
            // Ctrl+Shift+D; the items in this menu use the letters D, X, L, S and E, so a new item
            // needs a letter not already taken.
            itmUsers.ShortcutKeys = Keys.Shift | Keys.Control | Keys.D;
            itmUsers.ShowShortcutKeys = true;

            //
            // Proxy Users menu item
            //
            itmProxyUsers = new ToolStripMenuItem(
                "Gerenciamento de Usuários de Proxy",
                ProxyUsers.Image,
                (s, e) => ViewContainer.NavigateTo(typeof(Presentation.Views.ProxyUsers.ProxyUserView)));
            itmProxyUsers.Name = "ProxyUserMenu";
            itmProxyUsers.ShortcutKeys = Keys.Shift | Keys.Control | Keys.X;
            itmProxyUsers.ShowShortcutKeys = true;

            //
            // Licenciamento
            //
            ToolStripMenuItem itmLicence = new ToolStripMenuItem(
                "Licenciamento",
                License.Image,
                (s, e) => ViewContainer.NavigateTo(typeof(WindowsClient.Presentation.Views.SAConfig.SALicenseView)));
            itmLicence.Name = "LicenseMenu";
            itmLicence.ShortcutKeys = Keys.Shift | Keys.Control | Keys.L;
            itmLicence.ShowShortcutKeys = true;

            //
            // Server configuration menu item
            //
            ToolStripMenuItem itmConfig1 = new ToolStripMenuItem(
                "Configurações do Servidor",
                ServerConfig1.Image,
                (s, e) => ViewContainer.NavigateTo(typeof(WindowsClient.Presentation.Views.SAConfig.SAConfigView1)));
            itmConfig1.Name = "ConfigMenu1";
            itmConfig1.ShortcutKeys = Keys.Shift | Keys.Control | Keys.S;
            itmConfig1.ShowShortcutKeys = true;

            //
            // Info menu item
            //
            ToolStripMenuItem itmInfo = new ToolStripMenuItem(
                "Informações do Servidor",
                Info.Image,
                (s, e) => ViewContainer.NavigateTo(typeof(WindowsClient.Presentation.Views.SAConfig.InfoView)));
            itmInfo.Name = "InfoMenu";
            itmInfo.ShortcutKeys = Keys.Shift | Keys.Control | Keys.E;
            itmInfo.ShowShortcutKeys = true;

            //
            // Configurations root menu item
            //
            myMenu = new ToolStripMenuItem(Text);
            // The drop-down order puts proxy users first, matching the order in which
            // InitializeSideBar adds the labels.
            myMenu.Name = "ConfigMenu";
            myMenu.DropDownItems.Add(itmProxyUsers);
            myMenu.DropDownItems.Add(itmUsers);
            myMenu.DropDownItems.Add(itmLicence);
            myMenu.DropDownItems.Add(itmConfig1);
            myMenu.DropDownItems.Add(itmInfo);
        }

        /// <summary>
        /// Initializes this SA configuration sidebar.
        /// </summary>
        protected override void InitializeSideBar()
        {
            // Clearing first keeps a repeated call from adding the five labels twice.
            myLinkLabel.Clear();

            // Each call creates a label from a caption, a name and a click handler; the order of
            // the Add calls below, not of these calls, sets the order in myLinkLabel.
            this.ProxyUsers = NewLinkLabel("Usuários de Proxy", "ProxyUsers",
                new LinkLabelLinkClickedEventHandler(ProxyUsers_LinkClicked));

            this.Users = NewLinkLabel("Usuários Administrativos", "AdministrativeUsers",
                new LinkLabelLinkClickedEventHandler(Users_LinkClicked));

            this.License = NewLinkLabel("Licenciamento", "License",
                new LinkLabelLinkClickedEventHandler(License_LinkClicked));

            this.ServerConfig1 = NewLinkLabel("Configurações do Servidor", "ServerConfig",
                new LinkLabelLinkClickedEventHandler(ServerConfig1_LinkClicked));

            this.Info = NewLinkLabel("Informações do Servidor", "ServerInfo",
                new LinkLabelLinkClickedEventHandler(Info_LinkClicked));

            myLinkLabel.Add(ProxyUsers);
            myLinkLabel.Add(Users);
            myLinkLabel.Add(License);
            myLinkLabel.Add(ServerConfig1);
            myLinkLabel.Add(Info);

            // Runs after the list is filled, so the base sees all five labels.
            base.InitializeSideBar();
        }

        /// <summary>
        /// Same target as the users menu item; both the link path and the menu path navigate by
        /// view type only.
        /// </summary>
        void Users_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(Presentation.Views.Users.UserView));
        }

        void ServerConfig1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(WindowsClient.Presentation.Views.SAConfig.SAConfigView1));
        }

        void ProxyUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicking does nothing unless the "rfc1929" plugin is loaded, even if the label
            // happens to be enabled.
            if (ViewContainer.IsPluginLoaded("rfc1929"))
            {
                ViewContainer.NavigateTo(typeof(Presentation.Views.ProxyUsers.ProxyUserView));
            }
        }

        /// <summary>
        /// Occurs when a info action is clicked.
        /// </summary>
        /// <param name="sender">sender of this event.</param>
        /// <param name="e">event data.</param>
        void Info_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(WindowsClient.Presentation.Views.SAConfig.InfoView));
        }

        void License_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(WindowsClient.Presentation.Views.SAConfig.SALicenseView));
        }

        /// <summary>
        /// Dispatches a watch event related to this sidebar.
        /// </summary>
        /// <param name="e">Event data.</param>
        public override void DispatchServerEvent(MilaRo.WatchEventArgs e)
        {
            // The base handler runs for every event; only messages that are EventMessage go
            // further, and any other message type is ignored here.
            base.DispatchServerEvent(e);
            MilaRo.EventMessage message = e.Message as MilaRo.EventMessage;
            if (message != null)
            {
                // The plugin name is read from the first child of the message document's root
                // element; only the name "rfc1929" affects this sidebar.
                string name = e.Message.Document.DocumentElement.ChildNodes[0].InnerText;
                if (name == "rfc1929")
                {
                    // PluginLoad enables both the label and the menu item; any other code for this
                    // plugin disables both.
                    if (message.Code == MilaRo.WatchCodes.PluginLoad)
                    {
                        ProxyUsers.Enabled = true;
                        itmProxyUsers.Enabled = true;
                    }
                    else
                    {
                        ProxyUsers.Enabled = false;
                        itmProxyUsers.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// This method is executed when this sidebar is about to be entered.
        /// </summary>
        public override void EnterContext()
        {
            base.EnterContext();
            // Re-reads the plugin state on each entry, so the controls are correct even if no
            // plugin event arrived since the last visit; the menu item copies the label's state.
            ProxyUsers.Enabled = ViewContainer.IsPluginLoaded("rfc1929");
            itmProxyUsers.Enabled = ProxyUsers.Enabled;
        }
    }
}
