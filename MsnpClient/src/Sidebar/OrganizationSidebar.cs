/*
 * Adds an organization entry to the sidebar: one link and one menu item, both navigating to
 * NodeView with no argument. The constructor lays out the control, sets the title, builds the
 * link, then the menu. Initialize and Terminate register and drop the help topic for this item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MsnpClient.Views.Node;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;

namespace MsnpClient.Sidebar
{
	public class OrganizationSidebar : SidebarItem
	{
		private System.ComponentModel.IContainer components;
		LinkLabel NodeLink;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SidebarPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SidebarPanel
			// 
			this.SidebarPanel.Size = new System.Drawing.Size(198, 32);
			// 
			// OrganizationSidebar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "OrganizationSidebar";
			this.Size = new System.Drawing.Size(200, 59);
			this.SidebarPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public OrganizationSidebar()
		{
			InitializeComponent();


			this.Text = "Setores";
			InitializeSideBar();
			// Must follow InitializeSideBar, since the menu item takes its image from NodeLink,
			// which is null before then.
			InitializeMenu();
		}

		public override void Initialize()
		{
			base.Initialize();
			ViewContainer.RegisterHelpSupport(this, HelpNavigator.Topic, @"manual/msn_setores.html");
		}

		public override void Terminate()
		{
			ViewContainer.UnregisterHelpSupport(this);
			base.Terminate();
		}

		private void InitializeMenu()
		{
				ToolStripMenuItem nodeItem = new ToolStripMenuItem("Setores", NodeLink.Image, delegate(object sender, EventArgs e) { ViewContainer.NavigateTo(typeof(NodeView), null); });
				nodeItem.Name = "NodeMenu";
				nodeItem.ShortcutKeys = ((Keys)(((Keys.Control | Keys.Shift)
							| Keys.S)));
				nodeItem.ShowShortcutKeys = true;

			this.myMenu.Text = this.Text;
			this.myMenu.Name = "OrganizationMenu";
			this.myMenu.DropDownItems.Add(nodeItem);
		}

		protected override void InitializeSideBar()
		{
			// Cleared first so that a repeated call leaves one link rather than duplicates; the
			// base call comes after the list is filled.
			myLinkLabel.Clear();
            NodeLink = NewLinkLabel("Setores", "sectors_rules", NodeLink_LinkClicked);
			myLinkLabel.Add(NodeLink);

			base.InitializeSideBar();
		}

		private void NodeLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ViewContainer.NavigateTo(typeof(NodeView), null);
		}
	}
}
