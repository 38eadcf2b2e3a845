namespace MsnpClient.Views.Person
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class PersonListView
    {
        #region Custom Members

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ActionBar = new PersonListActions();
            this.NameColumn = new System.Windows.Forms.ColumnHeader();
            this.HandleColumn = new System.Windows.Forms.ColumnHeader();
            this.ProfileColumn = new System.Windows.Forms.ColumnHeader();
            this.DescriptionColumn = new System.Windows.Forms.ColumnHeader();
            this.FriendlyColumn = new System.Windows.Forms.ColumnHeader();
            this.Item.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemList
            // 
            this.ItemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameColumn,
            this.HandleColumn,
            this.ProfileColumn,
            this.DescriptionColumn,
            this.FriendlyColumn});
            this.ItemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this.ItemList.SelectedIndexChanged += new System.EventHandler(this.ItemList_SelectedIndexChanged);
            this.ItemList.Click += new System.EventHandler(this.ItemList_Click);
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 300);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(780, 36);
            this.ActionBar.TabIndex = 9;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // NameColumn
            // 
            this.NameColumn.Text = "Nome";
            this.NameColumn.Width = 150;
            // 
            // HandleColumn
            // 
            this.HandleColumn.DisplayIndex = 2;
            this.HandleColumn.Text = "E-mail";
            this.HandleColumn.Width = 150;
            // 
            // ProfileColumn
            // 
            this.ProfileColumn.DisplayIndex = 3;
            this.ProfileColumn.Text = "Perfis";
            this.ProfileColumn.Width = 150;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.DisplayIndex = 4;
            this.DescriptionColumn.Text = "Descrição";
            this.DescriptionColumn.Width = 200;
            // 
            // FriendlyColumn
            // 
            this.FriendlyColumn.DisplayIndex = 1;
            this.FriendlyColumn.Text = "Nome amigável";
            this.FriendlyColumn.Width = 150;
            // 
            // PersonListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Name = "PersonListView";
            this.Controls.SetChildIndex(this.Item, 0);
            this.Controls.SetChildIndex(this.ActionBar, 0);
            this.Item.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
