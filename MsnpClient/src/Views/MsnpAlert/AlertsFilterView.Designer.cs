namespace MsnpClient.Views.MsnpAlert
{
    partial class AlertsFilterView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.Item.SuspendLayout();
            this.SearchTabs.SuspendLayout();
            this.ChatTab.SuspendLayout();
            this.ActivityTab.SuspendLayout();
            this.BlockTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemHeader
            // 
            this.ItemHeader.Text = "Alertas de eventos";
            // 
            // AllActivities
            // 
            this.AllActivities.Click += new System.EventHandler(this.AllActivities_Click);
            // 
            // clbActivities
            // 
            this.clbActivities.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbActivities_ItemCheck);
            // 
            // AllBlocks
            // 
            this.AllBlocks.Click += new System.EventHandler(this.AllBlocks_Click);
            // 
            // clbBlocks
            // 
            this.clbBlocks.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbBlocks_ItemCheck);
            // 
            // ActionBar
            // 
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // ActivityLabel
            // 
            this.ActivityLabel.Text = "Selecione as atividades a serem alertadas:";
            // 
            // BlocksLabel
            // 
            this.BlocksLabel.Text = "Selecione as atividades bloqueadas a serem alertadas:";
            // 
            // AlertsFilterView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AlertsFilterView";
            this.Item.ResumeLayout(false);
            this.SearchTabs.ResumeLayout(false);
            this.ChatTab.ResumeLayout(false);
            this.ActivityTab.ResumeLayout(false);
            this.ActivityTab.PerformLayout();
            this.BlockTab.ResumeLayout(false);
            this.BlockTab.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
