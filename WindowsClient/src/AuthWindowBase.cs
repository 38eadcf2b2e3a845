/*
 * Builds a fixed dialog with a logo above a panel and localizes its texts on Load; the constructor
 * lays the controls out first, so LocalizationProvider.Configure overrides the designer texts.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using WindowsClient.Properties;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views.Rules;

using MilaRo;

#endregion


namespace WindowsClient.Presentation
	{
	/// <summary>
	/// Fixed-size dialog of 400x296: the logo fills the top 96 pixels and the panel the remaining
	/// 200.
	/// </summary>
	public class AuthWindowBase : System.Windows.Forms.Form
		{
		protected PictureBox Logo;
		/// <summary>
		/// Derived dialogs can reach this panel below the logo.
		/// </summary>
		protected Panel Panel;
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				// The null check matters because InitializeComponent never assigns components.
				if(components != null)
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
			{
			this.Logo = new PictureBox();
			this.Panel = new Panel();
			((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
			this.SuspendLayout();
			// 
			// Logo
			// 
			this.Logo.BackColor = System.Drawing.SystemColors.Window;
			this.Logo.Image = Resources.norlalor;
			this.Logo.Location = new System.Drawing.Point(0, 0);
			this.Logo.Name = "Logo";
			this.Logo.Size = new System.Drawing.Size(400, 96);
			this.Logo.TabIndex = 19;
			this.Logo.TabStop = false;
			// 
			// Panel
			// 
			this.Panel.Location = new System.Drawing.Point(0, 96);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(400, 200);
			this.Panel.TabIndex = 20;
			// 
			// AuthWindowBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 296);
			this.Controls.Add(this.Panel);
			this.Controls.Add(this.Logo);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AuthWindowBase";
			this.Text = "AuthWindowBase";
			this.Load += new System.EventHandler(this.AuthWindowBase_Load);
			((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
			this.ResumeLayout(false);

			}
		#endregion

		public AuthWindowBase()
			{
			InitializeComponent();
			}

		private void AuthWindowBase_Load(object sender, System.EventArgs e)
			{
			// Localization runs on Load, after InitializeComponent has already set the designer
			// texts.
			LocalizationProvider.Configure(this);
			}
		}
	}
