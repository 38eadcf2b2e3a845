using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views.Rules;
namespace WindowsClient.Presentation.Sidebar {
    /// <summary>
    /// Sidebar section that opens the firewall rules view, as a link and as a menu entry.
    /// </summary>
    public class SidebarSARules : SidebarItem {
        private System.Windows.Forms.LinkLabel Rules;
        private System.ComponentModel.IContainer components = null;
        public SidebarSARules() {
            InitializeComponent();
            Text = "Regras";
            // The link label must exist before the menu reads its image.
            InitializeSideBar();
            InitializeMenu();
        }
        public override void Initialize() {
            base.Initialize();
            ViewContainer.RegisterHelpSupport(this as Control, HelpNavigator.Topic, "manual/norlalor_regras.html");
            ViewContainer.RegisterHelpSupport(Rules, HelpNavigator.Topic, "manual/norlalor_regras.html");
        }
        public override void Terminate() {
            ViewContainer.UnregisterHelpSupport(this);
            ViewContainer.UnregisterHelpSupport(Rules);
            base.Terminate();
        }
        private void InitializeMenu() {
            myMenu.DropDownItems.Clear();
            ToolStripMenuItem RuleMenu = new ToolStripMenuItem("Gerenciamento de Regras", Rules.Image, delegate(object sender, EventArgs e) {
                ViewContainer.NavigateTo(typeof(RuleView));
            });
            RuleMenu.Name = "RuleMenu";
            RuleMenu.ShortcutKeys = Keys.G | Keys.Shift | Keys.Control;
            RuleMenu.ShowShortcutKeys = true;
            myMenu.Text = Text;
            myMenu.Name = "RulesMenu";
            myMenu.DropDownItems.Add(RuleMenu);
        }
        #region Methods
        protected override void InitializeSideBar() {
            myLinkLabel.Clear();
            Rules = NewLinkLabel("Gerenciamento de Regras", "management_rules", new LinkLabelLinkClickedEventHandler(Rules_LinkClicked));
            myLinkLabel.Add(Rules);
            base.InitializeSideBar();
        }
        #endregion
        #region Events
        private void Rules_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ViewContainer.NavigateTo(typeof(RuleView));
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region InitializeComponent
        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SidebarSARules";
            this.Size = new System.Drawing.Size(200, 56);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
