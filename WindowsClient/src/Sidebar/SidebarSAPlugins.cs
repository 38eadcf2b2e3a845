using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.Plugins;
namespace WindowsClient.Presentation.Sidebar {
    /// <summary>
    /// Sidebar section that leads to the plug-in management view, as a link and as a menu entry.
    /// </summary>
    public class SidebarSAPlugins : SidebarItem {
        private System.Windows.Forms.LinkLabel Plugins;
        private System.ComponentModel.IContainer components = null;
        public SidebarSAPlugins() {
            InitializeComponent();
            Text = "Plug-ins";
            // The link label must exist before the menu reads its image.
            InitializeSideBar();
            InitializeMenu();
        }
        public override void Initialize() {
            base.Initialize();
            ViewContainer.RegisterHelpSupport(this as Control, HelpNavigator.Topic, "manual/norlalor_plugins.html");
            ViewContainer.RegisterHelpSupport(Plugins, HelpNavigator.Topic, "manual/norlalor_plugins.html");
        }
        public override void Terminate() {
            ViewContainer.UnregisterHelpSupport(this);
            ViewContainer.UnregisterHelpSupport(Plugins);
            base.Terminate();
        }
        private void InitializeMenu() {
            myMenu.DropDownItems.Clear();
            ToolStripMenuItem PluginMenu = new ToolStripMenuItem("Gerenciamento de Plug-ins", Plugins.Image, delegate(object sender, EventArgs e) {
                ViewContainer.NavigateTo(typeof(PluginView));
            });
            PluginMenu.Name = "PluginMenu";
            PluginMenu.ShortcutKeys = Keys.G | Keys.Shift | Keys.Control;
            PluginMenu.ShowShortcutKeys = true;
            myMenu.Text = Text;
            myMenu.Name = "PluginsMenu";
            myMenu.DropDownItems.Add(PluginMenu);
        }
        #region Methods
        protected override void InitializeSideBar() {
            myLinkLabel.Clear();
            Plugins = NewLinkLabel("Gerenciamento de Plug-ins", "Plugins", new LinkLabelLinkClickedEventHandler(Plugins_LinkClicked));
            myLinkLabel.Add(Plugins);
            base.InitializeSideBar();
        }
        #endregion
        #region Events
        private void Plugins_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            ViewContainer.NavigateTo(typeof(PluginView));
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
            // 
            // SidebarSAPlugins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SidebarSAPlugins";
            this.Size = new System.Drawing.Size(200, 64);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
