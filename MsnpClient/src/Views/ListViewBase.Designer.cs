namespace MsnpClient.Views
{
    partial class ListViewBase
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
            components = new System.ComponentModel.Container();
            this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
            this.ItemList = new WindowsClient.Presentation.Controls.CustomListView();
            this.tmrUpdate = new System.Windows.Forms.Timer(components);
            this.Item.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.ItemList);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Padding = new System.Windows.Forms.Padding(11);
            this.Item.Size = new System.Drawing.Size(780, 286);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            // 
            // ItemList
            // 
            this.ItemList.AllowDrop = true;
            this.ItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemList.FullRowSelect = true;
            this.ItemList.GridLines = true;
            this.ItemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ItemList.HideSelection = false;
            this.ItemList.Location = new System.Drawing.Point(11, 11);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new System.Drawing.Size(758, 264);
            this.ItemList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ItemList.TabIndex = 0;
            this.ItemList.UseCompatibleStateImageBehavior = false;
            this.ItemList.View = System.Windows.Forms.View.Details;
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 1000;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // ListViewBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Item);
            this.Name = "ListViewBase";
            this.Size = new System.Drawing.Size(800, 346);
            this.Item.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected WindowsClient.Presentation.Controls.CustomListView ItemList;
        protected System.Windows.Forms.Timer tmrUpdate;
        protected WindowsClient.Presentation.Controls.CustomPanel Item;
    }
}
