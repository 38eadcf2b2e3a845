/*
 * Builds the people section of the sidebar: four link labels (users, profiles, contacts, groups)
 * and a drop-down menu whose items open the same views through ViewContainer.NavigateTo. The
 * constructor must run InitializeSideBar before InitializeMenu, because each menu item takes its
 * icon from the matching label's Image. Initialize attaches help topics to the sidebar and to each
 * label. Terminate removes the same five registrations before handing back to the base class.
 */
namespace MsnpClient.Sidebar
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using WindowsClient.Presentation.Controls;

    public class MsnpPersonSidebar : SidebarItem
    {
        #region Custom Members

        private IContainer components;

        /// <summary>
        /// These are assigned only in InitializeSideBar and stay null until then. InitializeMenu
        /// reads their Image, and Initialize and Terminate register and unregister them.
        /// </summary>
        private LinkLabel Users = null;
        private LinkLabel Contacts = null;
        private LinkLabel Profile = null;
        private LinkLabel Groups = null;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, not from the finalizer
        /// path, then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SidebarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SidebarPanel
            // 
            SidebarPanel.Size = new System.Drawing.Size(198, 104);
            // 
            // MsnpPersonSidebar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MsnpPersonSidebar";
            this.Size = new System.Drawing.Size(200, 131);
            SidebarPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Code Behind

        public MsnpPersonSidebar()
        {
            InitializeComponent();

            this.Name = "MsnpPersonSidebar";
            // Text is the section caption, and InitializeMenu later copies it into myMenu.Text, so
            // it must be set before that call.
            this.Text = "Pessoas";

            // Order matters: InitializeSideBar assigns the Users, Profile, Contacts and Groups
            // labels, and InitializeMenu reads their Image properties, which would throw a
            // NullReferenceException if the labels were still null.
            InitializeSideBar();
            InitializeMenu();
        }

        /// <summary>
        /// base.Initialize runs first, then help topics are registered: the sidebar as a whole maps
        /// to the people page, and each label maps to its own anchor on that page.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            ViewContainer.RegisterHelpSupport(
                this,
                HelpNavigator.Topic,
                "manual/msn_pessoas.html");

            ViewContainer.RegisterHelpSupport(
                this.Users,
                HelpNavigator.Topic,
                "manual/msn_pessoas.html#usuarios");

            ViewContainer.RegisterHelpSupport(
               this.Profile,
               HelpNavigator.Topic,
               "manual/msn_pessoas.html#perfis");

            ViewContainer.RegisterHelpSupport(
                this.Contacts,
                HelpNavigator.Topic,
                "manual/msn_pessoas.html#contatos");

            ViewContainer.RegisterHelpSupport(
                this.Groups,
                HelpNavigator.Topic,
                "manual/msn_pessoas.html#grupos");
        }

        /// <summary>
        /// Unregisters the same five controls that Initialize registered, then lets the base class
        /// terminate; when adding a link, keep both lists in step.
        /// </summary>
        public override void Terminate()
        {
            ViewContainer.UnregisterHelpSupport(this);
            ViewContainer.UnregisterHelpSupport(Users);
            ViewContainer.UnregisterHelpSupport(this.Profile);
            ViewContainer.UnregisterHelpSupport(this.Contacts);
            ViewContainer.UnregisterHelpSupport(this.Groups);

            base.Terminate();
        }

        /// <summary>
        /// Inside this method the locals Users, Profile, Contacts and Groups are menu items that
        /// shadow the fields, while this.Users and the rest still refer to the link labels whose
        /// images are reused.
        /// </summary>
        private void InitializeMenu()
        {
            // Cria os ítems do menu...
            ToolStripMenuItem Users = new ToolStripMenuItem(
                "Gerenciamento de Usuários",
                this.Users.Image,
                delegate(object sender, EventArgs e)
                {
                    // Opens the same view type as Users_LinkClicked, so the menu and the sidebar
                    // lead to one place.
                    ViewContainer.NavigateTo(typeof(MsnpClient.Views.Person.UserView));
                });
            Users.Name = "UserMenu";
            // Ctrl+Shift+U; the other items use I, C and G.
            Users.ShortcutKeys = Keys.Control | Keys.Shift | Keys.U;
            Users.ShowShortcutKeys = true;

            ToolStripMenuItem Profile = new ToolStripMenuItem(
                "Gerenciamento de Perfis",
                this.Profile.Image,
                delegate(object sender, EventArgs e)
                {
                    ViewContainer.NavigateTo(typeof(MsnpClient.Views.Person.ProfileView));
                });
            Profile.Name = "ProfileMenu";
            Profile.ShortcutKeys = Keys.Control | Keys.Shift | Keys.I;
            Profile.ShowShortcutKeys = true;

            ToolStripMenuItem Contacts = new ToolStripMenuItem(
                "Gerenciamento de Contatos",
                this.Contacts.Image,
                delegate(object sender, EventArgs e)
                {
                    ViewContainer.NavigateTo(typeof(MsnpClient.Views.Person.ContactView));
                });
            Contacts.Name = "ContactMenu";
            Contacts.ShortcutKeys = Keys.Control | Keys.Shift | Keys.C;
            Contacts.ShowShortcutKeys = true;

            ToolStripMenuItem Groups = new ToolStripMenuItem(
                "Gerenciamento de Grupos",
                this.Groups.Image,
                delegate(object sender, EventArgs e)
                {
                    ViewContainer.NavigateTo(typeof(MsnpClient.Views.Group.GroupView));
                });
            Groups.Name = "ContactMenu";
            Groups.ShortcutKeys = Keys.Control | Keys.Shift | Keys.G;
            Groups.ShowShortcutKeys = true;

            // Inicializa o menu...
            myMenu.Text = this.Text;
            // Items are appended in the same order as the link labels in InitializeSideBar.
            myMenu.Name = "PersonMenu";
            myMenu.DropDownItems.Add(Users);
            myMenu.DropDownItems.Add(Profile);
            myMenu.DropDownItems.Add(Contacts);
            myMenu.DropDownItems.Add(Groups);
        }

        #region LinkLabels...

        /// <summary>
        /// Rebuilds the label list from scratch: clearing myLinkLabel first keeps repeated calls
        /// from adding duplicates, and base.InitializeSideBar runs last, once all four labels are
        /// in the list.
        /// </summary>
        protected override void InitializeSideBar()
        {
            myLinkLabel.Clear();

            // Each label is wired to its own click handler, which opens the matching view.
            Users = NewLinkLabel("Usuários", "user", new LinkLabelLinkClickedEventHandler(this.Users_LinkClicked));
            Profile = NewLinkLabel("Perfis", "profile", new LinkLabelLinkClickedEventHandler(this.Profile_LinkClicked));
            Contacts = NewLinkLabel("Contatos", "contacts", new LinkLabelLinkClickedEventHandler(this.Contacts_LinkClicked));
            Groups = NewLinkLabel("Grupos", "groups_management", new LinkLabelLinkClickedEventHandler(this.Groups_LinkClicked));

            myLinkLabel.Add(Users);
            myLinkLabel.Add(Profile);
            myLinkLabel.Add(Contacts);
            myLinkLabel.Add(Groups);

            base.InitializeSideBar();
        }

        /// <summary>
        /// Each click handler ignores sender and the link arguments and only asks ViewContainer to
        /// show a view type; Groups opens a view from the Group namespace instead of Person.
        /// </summary>
        private void Users_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(MsnpClient.Views.Person.UserView));
        }

        private void Profile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(MsnpClient.Views.Person.ProfileView));
        }

        private void Contacts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(MsnpClient.Views.Person.ContactView));
        }

        private void Groups_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewContainer.NavigateTo(typeof(MsnpClient.Views.Group.GroupView));
        }

        #endregion

        #endregion
    }
}
