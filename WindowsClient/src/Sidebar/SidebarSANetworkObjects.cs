using System;

using System.Windows.Forms;

using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views.FObjects;

namespace WindowsClient.Presentation.Sidebar
{
    /// <summary>
    /// Filter network objects sidebar.
    /// </summary>
    public partial class SidebarSANetworkObjects : SidebarItem
    {
        #region Private Variables

        LinkLabel Netrange;
        LinkLabel Netmask;
        LinkLabel Ports;
        LinkLabel Portranges;

        #endregion

        #region Methods

        /// <summary>
        /// Class constructor.
        /// </summary>
        public SidebarSANetworkObjects()
        {
            // The designer layout must exist before the sidebar links are built into it.
            InitializeComponent();
            Text = "Objetos";
            InitializeSideBar();
            // The menu comes after the sidebar because each item reuses the image of the matching
            // link label.
            InitializeMenu();
        }

        /// <summary>
        /// Sidebar initialization.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Register help support
            ViewContainer.RegisterHelpSupport(this,
                HelpNavigator.Topic,
                "manual/norlalor_objetos_rede.html");

             // Each object type links to its own anchor in the network objects help page.
             ViewContainer.RegisterHelpSupport(Netrange,
                HelpNavigator.Topic,
                "manual/norlalor_objetos_rede.html#redes_intervalo");

            ViewContainer.RegisterHelpSupport(Netmask,
                HelpNavigator.Topic,
                "manual/norlalor_objetos_rede.html#redes_mascara");

            ViewContainer.RegisterHelpSupport(Ports,
                HelpNavigator.Topic,
                "manual/norlalor_objetos_rede.html#portas");

            ViewContainer.RegisterHelpSupport(Portranges,
                HelpNavigator.Topic,
                "manual/norlalor_objetos_rede.html#portas_intervalo");
        }

        /// <summary>
        /// Sidebar finalization.
        /// </summary>
        public override void Terminate()
        {
            // Unregister help support
            ViewContainer.UnregisterHelpSupport(this);
            // This list mirrors the registrations in Initialize; change both together so no help
            // registration is left behind.
            ViewContainer.UnregisterHelpSupport(Netrange);
            ViewContainer.UnregisterHelpSupport(Netmask);
            ViewContainer.UnregisterHelpSupport(Ports);
            ViewContainer.UnregisterHelpSupport(Portranges);
            // The base is finalized last, after every help registration has been removed.
            base.Terminate();
        }

        /// <summary>
        /// Initializes this menu.
        /// </summary>
        void InitializeMenu()
        {
            //
            // Netranges menu item
            //
            ToolStripMenuItem itmNetrange = new ToolStripMenuItem(
                "Redes (Intervalo)",
                Netrange.Image,
                (s, e) => ViewContainer.NavigateTo(typeof(NetrangeView)));
            itmNetrange.Name = "NetrangeMenu";
            // Shortcut letters here must not clash with those of other sidebars' menus, which use
            // D, X, L, S and E.
            itmNetrange.ShortcutKeys = Keys.Shift | Keys.Control | Keys.I;
            itmNetrange.ShowShortcutKeys = true;

            //
            // Netmasks menu item
            //
            ToolStripMenuItem itmNetmask = new ToolStripMenuItem(
                "Redes (Máscara)",
                Netmask.Image,
                (s, e) => ViewContainer.NavigateTo(typeof(NetmaskView)));
            itmNetmask.Name = "NetmaskMenu";
            itmNetmask.ShortcutKeys = Keys.Shift | Keys.Control | Keys.M;
            itmNetmask.ShowShortcutKeys = true;

            // Ports menu item
            //
            ToolStripMenuItem itmPorts = new ToolStripMenuItem(
                "Portas",
                Ports.Image,
                (s, e) => ViewContainer.NavigateTo(typeof(PortView)));
            itmPorts.Name = "PortMenu";
            itmPorts.ShortcutKeys = Keys.Shift | Keys.Control | Keys.O;
            itmPorts.ShowShortcutKeys = true;

            //
            // Portranges menu item
            //
            ToolStripMenuItem itmPortranges = new ToolStripMenuItem(
                "Portas (Intervalo)",
                Portranges.Image,
                (s, e) => ViewContainer.NavigateTo(typeof(PortrangeView)));
            itmPortranges.Name = "PortrangeMenu";
            itmPortranges.ShortcutKeys = Keys.Shift | Keys.Control | Keys.V;
            itmPortranges.ShowShortcutKeys = true;

            //
            // Network Object root menu item
            //
            myMenu = new ToolStripMenuItem(Text);
            // The root item uses the sidebar Text set in the constructor as its caption, so the
            // constructor must set Text before calling InitializeMenu.
            myMenu.Name = "NetworkObjectMenu";
            // Menu order follows the sidebar link order.
            myMenu.DropDownItems.Add(itmNetrange);
            myMenu.DropDownItems.Add(itmNetmask);
            myMenu.DropDownItems.Add(itmPorts);
            myMenu.DropDownItems.Add(itmPortranges);
        }

        /// <summary>
        /// Initializes this sidebar.
        /// </summary>
        protected override void InitializeSideBar()
        {
            // Clearing first keeps repeated calls from listing each link twice.
            myLinkLabel.Clear();

            this.Netrange = NewLinkLabel(
                "Redes (Intervalo)",
                "Netrange",
                new LinkLabelLinkClickedEventHandler(Netrange_LinkClicked));

            this.Netmask = NewLinkLabel(
                "Redes (Máscara)",
                "Netmask",
                new LinkLabelLinkClickedEventHandler(Netmask_LinkClicked));


            this.Ports = NewLinkLabel(
                "Portas",
                "Ports",
                new LinkLabelLinkClickedEventHandler(Ports_LinkClicked));

            this.Portranges = NewLinkLabel(
                "Portas (Intervalo)",
                "Portranges",
                new LinkLabelLinkClickedEventHandler(Portranges_LinkClicked));


            // The sidebar shows the links in the order they are added here.
            myLinkLabel.Add(Netrange);
            myLinkLabel.Add(Netmask);
            myLinkLabel.Add(Ports);
            myLinkLabel.Add(Portranges);

            // The base call must come after the adds, since it works with the labels already in
            // myLinkLabel.
            base.InitializeSideBar();
        }

        /// <summary>
        /// Occurs when a network host item is selected.
        /// </summary>
        /// <param name="sender">sender of this event.</param>
        /// <param name="e">event data.</param>
        void NetworkHosts_ItemSelected(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Occurs when a network range action is clicked.
        /// </summary>
        /// <param name="sender">sender of this event.</param>
        /// <param name="e">event data.</param>
        void Netrange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Navigation goes by view type; the container decides whether a view is created or
            // reused.
            ViewContainer.NavigateTo(typeof(NetrangeView));
        }

        /// <summary>
        /// Occurs when a network mask action is clicked.
        /// </summary>
        /// <param name="sender">sender of this event.</param>
        /// <param name="e">event data.</param>
        void Netmask_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(NetmaskView));
        }

        /// <summary>
        /// Occurs when a ports action is clicked.
        /// </summary>
        /// <param name="sender">sender of this event.</param>
        /// <param name="e">event data.</param>
        void Ports_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(PortView));
        }

        /// <summary>
        /// Occurs when a port range action is clicked.
        /// </summary>
        /// <param name="sender">sender of this event.</param>
        /// <param name="e">event data.</param>
        void Portranges_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(PortrangeView));
        }

        #endregion
    }
}
