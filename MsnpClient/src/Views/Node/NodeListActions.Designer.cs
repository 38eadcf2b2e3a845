namespace MsnpClient.Views.Node {
	partial class NodeListActions {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			WindowsClient.Presentation.IPresentationManager resources = 
				(WindowsClient.Presentation.IPresentationManager)(
					new WindowsClient.Presentation.ResourceManager(
						typeof(NodeListActions).Name,
						true,
						null,
						null,
						false,
						false,
						null,
						WindowsClient.Presentation.LocalizationProvider.Instance)
				);
			this.CustomCaptionButton1 = new WindowsClient.Presentation.Controls.CustomCaptionButton();
			this.CustomCaptionButton2 = new WindowsClient.Presentation.Controls.CustomCaptionButton();
			this.SuspendLayout();
			// 
			// CustomCaptionButton1
			// 
			this.CustomCaptionButton1.CaptionKey = resources.GetToken("nodelist_add");
			this.CustomCaptionButton1.Location = new System.Drawing.Point(8, 8);
			this.CustomCaptionButton1.Name = "CustomCaptionButton1";
			this.CustomCaptionButton1.Size = new System.Drawing.Size(90, 20);
			this.CustomCaptionButton1.TabIndex = 0;
			this.CustomCaptionButton1.Click += new System.EventHandler(this.CustomCaptionButton1_Click);
			// 
			// CustomCaptionButton2
			// 
			this.CustomCaptionButton2.CaptionKey = resources.GetToken("nodelist_remove");
			this.CustomCaptionButton2.Location = new System.Drawing.Point(104, 8);
			this.CustomCaptionButton2.Name = "CustomCaptionButton2";
			this.CustomCaptionButton2.Size = new System.Drawing.Size(90, 20);
			this.CustomCaptionButton2.TabIndex = 1;
			this.CustomCaptionButton2.Click += new System.EventHandler(this.CustomCaptionButton2_Click);
			// 
			// NodeListActions
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.CustomCaptionButton2);
			this.Controls.Add(this.CustomCaptionButton1);
			this.FillColor = System.Drawing.Color.Empty;
			this.Padding = new System.Windows.Forms.Padding(8);
			this.UsePageBackground = true;
			this.Controls.SetChildIndex(this.CustomCaptionButton1, 0);
			this.Controls.SetChildIndex(this.CustomCaptionButton2, 0);
			this.ResumeLayout(false);

		}

		#endregion

		private WindowsClient.Presentation.Controls.CustomCaptionButton CustomCaptionButton1;
		private WindowsClient.Presentation.Controls.CustomCaptionButton CustomCaptionButton2;
	}
}
