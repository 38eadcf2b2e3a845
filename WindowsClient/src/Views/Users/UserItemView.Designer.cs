namespace WindowsClient.Presentation.Views.Users
{
    partial class UserItemView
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
            this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
            this.Info = new System.Windows.Forms.TabControl();
            this.ObjectTab = new System.Windows.Forms.TabPage();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.UserLabel = new System.Windows.Forms.Label();
            this.numLevel = new System.Windows.Forms.NumericUpDown();
            this.RealNameLabel = new System.Windows.Forms.Label();
            this.LevelLabel = new System.Windows.Forms.Label();
            this.txtRealName = new System.Windows.Forms.TextBox();
            this.PluginTab = new System.Windows.Forms.TabPage();
            this.SelectedOnly = new System.Windows.Forms.CheckBox();
            this.PluginsLabel = new System.Windows.Forms.Label();
            this.RefList = new System.Windows.Forms.CheckedListBox();
            this.ItemHeader = new System.Windows.Forms.Label();
            this.NameColumn = new System.Windows.Forms.ColumnHeader();
            this.ActionBar = new WindowsClient.Presentation.Views.Users.UserItemActions();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLevel)).BeginInit();
            this.PluginTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.Info);
            this.Item.Controls.Add(this.ItemHeader);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Size = new System.Drawing.Size(780, 240);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            this.Item.Resize += new System.EventHandler(this.Item_Resize);
            // 
            // Info
            // 
            this.Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Info.Controls.Add(this.ObjectTab);
            this.Info.Controls.Add(this.PluginTab);
            this.Info.Location = new System.Drawing.Point(10, 32);
            this.Info.Name = "Info";
            this.Info.SelectedIndex = 0;
            this.Info.Size = new System.Drawing.Size(760, 197);
            this.Info.TabIndex = 0;
            this.Info.Resize += new System.EventHandler(this.Info_Resize);
            // 
            // ObjectTab
            // 
            this.ObjectTab.Controls.Add(this.DescriptionLabel);
            this.ObjectTab.Controls.Add(this.txtDescription);
            this.ObjectTab.Controls.Add(this.txtUser);
            this.ObjectTab.Controls.Add(this.UserLabel);
            this.ObjectTab.Controls.Add(this.numLevel);
            this.ObjectTab.Controls.Add(this.RealNameLabel);
            this.ObjectTab.Controls.Add(this.LevelLabel);
            this.ObjectTab.Controls.Add(this.txtRealName);
            this.ObjectTab.Location = new System.Drawing.Point(4, 22);
            this.ObjectTab.Name = "ObjectTab";
            this.ObjectTab.Padding = new System.Windows.Forms.Padding(3);
            this.ObjectTab.Size = new System.Drawing.Size(752, 171);
            this.ObjectTab.TabIndex = 0;
            this.ObjectTab.Text = "Propriedades";
            this.ObjectTab.UseVisualStyleBackColor = true;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.DescriptionLabel.Location = new System.Drawing.Point(10, 100);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(70, 20);
            this.DescriptionLabel.TabIndex = 7;
            this.DescriptionLabel.Text = "Descrição:";
            this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DescriptionLabel.Visible = false;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(80, 100);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(336, 20);
            this.txtDescription.TabIndex = 8;
            this.txtDescription.Visible = false;
            this.txtDescription.Leave += new System.EventHandler(this.txtDescription_Leave);
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // txtUser
            // 
            this.txtUser.Enabled = false;
            this.txtUser.Location = new System.Drawing.Point(80, 10);
            this.txtUser.MaxLength = 255;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(336, 20);
            this.txtUser.TabIndex = 2;
            this.txtUser.Leave += new System.EventHandler(this.txtUser_Leave);
            this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
            // 
            // UserLabel
            // 
            this.UserLabel.BackColor = System.Drawing.Color.Transparent;
            this.UserLabel.Location = new System.Drawing.Point(10, 10);
            this.UserLabel.Name = "UserLabel";
            this.UserLabel.Size = new System.Drawing.Size(70, 20);
            this.UserLabel.TabIndex = 1;
            this.UserLabel.Text = "Usuário:";
            this.UserLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numLevel
            // 
            this.numLevel.Location = new System.Drawing.Point(80, 70);
            this.numLevel.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numLevel.Name = "numLevel";
            this.numLevel.Size = new System.Drawing.Size(120, 20);
            this.numLevel.TabIndex = 6;
            this.numLevel.ValueChanged += new System.EventHandler(this.numLevel_ValueChanged);
            this.numLevel.Leave += new System.EventHandler(this.numLevel_Leave);
            // 
            // RealNameLabel
            // 
            this.RealNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.RealNameLabel.Location = new System.Drawing.Point(10, 40);
            this.RealNameLabel.Name = "RealNameLabel";
            this.RealNameLabel.Size = new System.Drawing.Size(70, 20);
            this.RealNameLabel.TabIndex = 3;
            this.RealNameLabel.Text = "Nome:";
            this.RealNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LevelLabel
            // 
            this.LevelLabel.BackColor = System.Drawing.Color.Transparent;
            this.LevelLabel.Location = new System.Drawing.Point(10, 70);
            this.LevelLabel.Name = "LevelLabel";
            this.LevelLabel.Size = new System.Drawing.Size(70, 20);
            this.LevelLabel.TabIndex = 5;
            this.LevelLabel.Text = "Nível:";
            this.LevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRealName
            // 
            this.txtRealName.Location = new System.Drawing.Point(80, 40);
            this.txtRealName.MaxLength = 255;
            this.txtRealName.Name = "txtRealName";
            this.txtRealName.Size = new System.Drawing.Size(336, 20);
            this.txtRealName.TabIndex = 4;
            this.txtRealName.Leave += new System.EventHandler(this.txtRealName_Leave);
            this.txtRealName.TextChanged += new System.EventHandler(this.txtRealName_TextChanged);
            // 
            // PluginTab
            // 
            this.PluginTab.Controls.Add(this.SelectedOnly);
            this.PluginTab.Controls.Add(this.PluginsLabel);
            this.PluginTab.Controls.Add(this.RefList);
            this.PluginTab.Location = new System.Drawing.Point(4, 22);
            this.PluginTab.Name = "PluginTab";
            this.PluginTab.Padding = new System.Windows.Forms.Padding(3);
            this.PluginTab.Size = new System.Drawing.Size(752, 171);
            this.PluginTab.TabIndex = 1;
            this.PluginTab.Text = "Plugins Permitidos";
            this.PluginTab.UseVisualStyleBackColor = true;
            // 
            // SelectedOnly
            // 
            this.SelectedOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectedOnly.Location = new System.Drawing.Point(10, 147);
            this.SelectedOnly.Name = "SelectedOnly";
            this.SelectedOnly.Size = new System.Drawing.Size(330, 20);
            this.SelectedOnly.TabIndex = 3;
            this.SelectedOnly.Text = "Exibir apenas itens selecionados";
            this.SelectedOnly.UseVisualStyleBackColor = true;
            this.SelectedOnly.CheckedChanged += new System.EventHandler(this.SelectedOnly_CheckedChanged);
            // 
            // PluginsLabel
            // 
            this.PluginsLabel.Location = new System.Drawing.Point(10, 10);
            this.PluginsLabel.Name = "PluginsLabel";
            this.PluginsLabel.Size = new System.Drawing.Size(730, 20);
            this.PluginsLabel.TabIndex = 2;
            this.PluginsLabel.Text = "Selecione os plugins permitidos para o usuário:";
            this.PluginsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RefList
            // 
            this.RefList.AllowDrop = true;
            this.RefList.CheckOnClick = true;
            this.RefList.IntegralHeight = false;
            this.RefList.Location = new System.Drawing.Point(10, 30);
            this.RefList.Name = "RefList";
            this.RefList.Size = new System.Drawing.Size(330, 110);
            this.RefList.Sorted = true;
            this.RefList.TabIndex = 1;
            this.RefList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.RefList_ItemCheck);
            // 
            // ItemHeader
            // 
            this.ItemHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemHeader.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ItemHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ItemHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ItemHeader.Location = new System.Drawing.Point(1, 1);
            this.ItemHeader.Name = "ItemHeader";
            this.ItemHeader.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ItemHeader.Size = new System.Drawing.Size(780, 23);
            this.ItemHeader.TabIndex = 1;
            this.ItemHeader.Text = "Edição de Usuário Administrativo";
            this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NameColumn
            // 
            this.NameColumn.Text = "Nome";
            this.NameColumn.Width = 100;
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 254);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(780, 36);
            this.ActionBar.TabIndex = 1;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // UserItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Controls.Add(this.Item);
            this.Name = "UserItemView";
            this.Size = new System.Drawing.Size(800, 300);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLevel)).EndInit();
            this.PluginTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private WindowsClient.Presentation.Controls.CustomPanel Item;
        private System.Windows.Forms.TextBox txtRealName;
        private System.Windows.Forms.Label RealNameLabel;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label UserLabel;
        private System.Windows.Forms.Label ItemHeader;
        private System.Windows.Forms.NumericUpDown numLevel;
        private System.Windows.Forms.Label LevelLabel;
        private UserItemActions ActionBar;
        private System.Windows.Forms.CheckedListBox RefList;
        private System.Windows.Forms.ColumnHeader NameColumn;
        private System.Windows.Forms.TabControl Info;
        private System.Windows.Forms.TabPage ObjectTab;
        private System.Windows.Forms.TabPage PluginTab;
        private System.Windows.Forms.Label PluginsLabel;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.CheckBox SelectedOnly;
    }
}
