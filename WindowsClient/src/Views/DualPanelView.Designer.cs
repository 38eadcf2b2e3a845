namespace WindowsClient.Presentation.Views
{
    /// <summary>
    /// general form for views displaying a list of entities with the possibility of expansion to a detail view
    /// </summary>
    partial class DualPanelView<THead, TList, TDetail>
        where THead : HeaderBase, new()
        where TList : ViewBase, new()
        where TDetail : ViewBase, new()
    {

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DualPanelView<THead, TList, TDetail>));
            this.headerPanel = new WindowsClient.Presentation.Controls.ViewContainerPanel();
            this.header1 = new THead();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listView1 = new TList();
            this.detailView1 = new TDetail();
            this.headerPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.headerPanel.Controls.Add(this.header1);
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(400, 70);
            this.headerPanel.TabIndex = 0;
            // 
            // header1
            // 
            this.header1.BackColor = System.Drawing.SystemColors.Window;
            this.header1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.header1.Location = new System.Drawing.Point(0, 0);
            this.header1.Name = "header";
            this.header1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 71);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.detailView1);
            this.splitContainer1.Size = new System.Drawing.Size(400, 229);
            this.splitContainer1.SplitterDistance = 116;
            this.splitContainer1.TabIndex = 1;
            // 
            // list
            // 
            this.listView1.BackColor = System.Drawing.SystemColors.Control;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "list";
            this.listView1.Size = new System.Drawing.Size(400, 116);
            this.listView1.TabIndex = 0;
            // 
            // detail
            // 
            this.detailView1.BackColor = System.Drawing.SystemColors.Control;
            this.detailView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailView1.Location = new System.Drawing.Point(0, 0);
            this.detailView1.Name = "detail";
            this.detailView1.Size = new System.Drawing.Size(400, 112);
            this.detailView1.TabIndex = 0;
            // 
            // ThreePanelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.headerPanel);
            this.Name = "ThreePanelView";
            this.headerPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// panel containing the header
        /// </summary>
        protected System.Windows.Forms.Panel headerPanel;
        protected System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// panel containing the list view
        /// </summary>
        protected TList listView1;
        /// <summary>
        /// panel containing the detail view
        /// </summary>
        protected TDetail detailView1;
        /// <summary>
        /// instance of the header control
        /// </summary>
        protected THead header1;
    }
}
