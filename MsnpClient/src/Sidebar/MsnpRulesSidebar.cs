/*
 * Shows three entries, Horários, Recursos and Expressões, both as sidebar link labels and as
 * drop-down items with Ctrl+Shift shortcuts under a menu titled "Objetos". Clicking a link or
 * choosing a menu item opens TimeView, ImbitmapView or ExprView through ViewContainer.NavigateTo.
 * The constructor builds the link labels before the menu, because the menu items reuse the labels'
 * images. Initialize ties each link label to a manual help topic, and Terminate removes those ties
 * before base teardown runs.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation;

namespace MsnpClient.Sidebar
{
    public class MsnpRulesSidebar : SidebarItem
    {
        private System.Windows.Forms.LinkLabel Times;
        private System.Windows.Forms.LinkLabel Resources;
        private System.Windows.Forms.LinkLabel Expressions;

        private System.ComponentModel.IContainer components;

        public MsnpRulesSidebar()
        {
            InitializeComponent();
            // Set before InitializeMenu, which copies this text into myMenu.Text, so the menu
            // title matches the sidebar title.
            this.Text = "Objetos";
            // Must run before InitializeMenu, which reads Times.Image, Expressions.Image and
            // Resources.Image; otherwise those fields are still null there.
            InitializeSideBar();
            InitializeMenu();
        }

        public override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize, so each link label is registered with a help topic only
            // once the base item has been initialized.
            base.ViewContainer.RegisterHelpSupport(Times, HelpNavigator.Topic, "manual/msn_horarios.html");
            base.ViewContainer.RegisterHelpSupport(Resources, HelpNavigator.Topic, "manual/msn_recursos.html");
            base.ViewContainer.RegisterHelpSupport(Expressions, HelpNavigator.Topic, "manual/msn_expressoes.html");
        }

        public override void Terminate()
        {
            // Removes the three registrations made in Initialize before base.Terminate runs.
            base.ViewContainer.UnregisterHelpSupport(Times);
            base.ViewContainer.UnregisterHelpSupport(Resources);
            base.ViewContainer.UnregisterHelpSupport(Expressions);
            base.Terminate();
        }

        private void InitializeMenu()
        {
            // This handler and Times_LinkClicked open the same view, so a change of target must be
            // made in both places.
            ToolStripMenuItem timesItem = new ToolStripMenuItem("Horários", Times.Image, delegate(object sender, EventArgs e)
            {
                base.ViewContainer.NavigateTo(typeof(MsnpClient.Views.Objects.TimeView), null);
            },
            "TimeMenu");
            // Combined flags mean Ctrl+Shift+H; Expressões uses Ctrl+Shift+X and Recursos uses
            // Ctrl+Shift+E.
            timesItem.ShortcutKeys = Keys.H | Keys.Shift | Keys.Control;
            timesItem.ShowShortcutKeys = true;

            ToolStripMenuItem expressionsItem = new ToolStripMenuItem("Expressões", Expressions.Image, delegate(object sender, EventArgs e)
            {
                base.ViewContainer.NavigateTo(typeof(MsnpClient.Views.Objects.ExprView), null);
            },
            "ExpressionMenu");
            expressionsItem.ShortcutKeys = Keys.X | Keys.Shift | Keys.Control;
            expressionsItem.ShowShortcutKeys = true;

            ToolStripMenuItem resourcesItem = new ToolStripMenuItem("Recursos", Resources.Image, delegate(object sender, EventArgs e)
            {
                base.ViewContainer.NavigateTo(typeof(MsnpClient.Views.Objects.ImbitmapView), null);
            },
            "ResourceMenu");
            resourcesItem.ShortcutKeys = Keys.E | Keys.Shift | Keys.Control;
            resourcesItem.ShowShortcutKeys = true;

            myMenu.Text = this.Text;
            myMenu.Name = "RulesMenu";
            // Added in the same order as the sidebar links: Recursos, Horários, Expressões.
            myMenu.DropDownItems.Add(resourcesItem);
            myMenu.DropDownItems.Add(timesItem);
            myMenu.DropDownItems.Add(expressionsItem);
        }

        protected override void InitializeSideBar()
        {
            // Emptying the list first means a repeated call replaces the three links instead of
            // adding them a second time.
            myLinkLabel.Clear();

            Times = NewLinkLabel("Horários", "time_rules", new LinkLabelLinkClickedEventHandler(Times_LinkClicked));
            Resources = NewLinkLabel("Recursos", "resource_rules", new LinkLabelLinkClickedEventHandler(Resources_LinkClicked));
            Expressions = NewLinkLabel("Expressões", "expressions_rules", new LinkLabelLinkClickedEventHandler(Expressions_LinkClicked));

            // The order of these Add calls sets the order of the links, with Recursos first.
            myLinkLabel.Add(Resources);
            myLinkLabel.Add(Times);
            myLinkLabel.Add(Expressions);

            // Called after the list is filled, so the base method sees all three links.
            base.InitializeSideBar();
        }

        private void Times_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            base.ViewContainer.NavigateTo(typeof(MsnpClient.Views.Objects.TimeView), null);
        }

        private void Expressions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            base.ViewContainer.NavigateTo(typeof(MsnpClient.Views.Objects.ExprView), null);
        }

        private void Resources_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            base.ViewContainer.NavigateTo(typeof(MsnpClient.Views.Objects.ImbitmapView), null);
        }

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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SidebarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SidebarPanel
            // 
            this.SidebarPanel.Size = new System.Drawing.Size(198, 80);
            // 
            // MsnpRulesSidebar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MsnpRulesSidebar";
            this.Size = new System.Drawing.Size(200, 107);
            this.SidebarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
