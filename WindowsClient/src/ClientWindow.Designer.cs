using WindowsClient.Presentation.Controls;
namespace WindowsClient.Presentation
{
	partial class ClientWindow
	{
		/// <summary>
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected ViewContainerPanel Views;
		protected System.Windows.Forms.HelpProvider HelpProvider;

		/// <summary>
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		/// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código gerado pelo Windows Form Designer

		/// <summary>
		/// Método necessário para suporte do Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.Views = new WindowsClient.Presentation.Controls.ViewContainerPanel();
			this.HelpProvider = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// Views
			// 
			this.Views.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Views.Location = new System.Drawing.Point(0, 0);
			this.Views.Name = "Views";
			this.Views.Size = new System.Drawing.Size(408, 323);
			this.Views.TabIndex = 0;
			// 
			// HelpProvider
			// 
			this.HelpProvider.HelpNamespace = "norlalor.chm";
			// 
			// ClientWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(408, 323);
			this.Controls.Add(this.Views);
			this.Name = "ClientWindow";
			this.Text = "ClientWindow";
			this.Shown += new System.EventHandler(this.ClientWindow_Shown);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
