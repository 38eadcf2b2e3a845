namespace MsnpClient.Views.Group
{
    public partial class GroupDetailView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ActionBar = new MsnpClient.Views.Group.GroupDetailActions();
            this.RefList = new System.Windows.Forms.CheckedListBox();
            this.MemberList = new System.Windows.Forms.CheckedListBox();
            this.MembersTab = new System.Windows.Forms.TabPage();
            this.SelectedMembersOnly = new System.Windows.Forms.CheckBox();
            this.MembersLabel = new System.Windows.Forms.Label();
            this.ReferencesTab = new System.Windows.Forms.TabPage();
            this.SelectedRefsOnly = new System.Windows.Forms.CheckBox();
            this.ReferencesLabel = new System.Windows.Forms.Label();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.MembersTab.SuspendLayout();
            this.ReferencesTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Size = new System.Drawing.Size(780, 240);
            this.Item.TabIndex = 0;
            // 
            // txtDescription
            // 
            this.txtDescription.TabIndex = 4;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.DescriptionLabel.TabIndex = 3;
            // 
            // txtName
            // 
            this.txtName.TabIndex = 2;
            // 
            // NameLabel
            // 
            this.NameLabel.BackColor = System.Drawing.Color.Transparent;
            this.NameLabel.TabIndex = 1;
            // 
            // ItemHeader
            // 
            this.ItemHeader.Size = new System.Drawing.Size(777, 23);
            // 
            // Info
            // 
            this.Info.Controls.Add(this.MembersTab);
            this.Info.Controls.Add(this.ReferencesTab);
            this.Info.Size = new System.Drawing.Size(760, 197);
            this.Info.TabIndex = 0;
            this.Info.Resize += new System.EventHandler(this.Info_Resize);
            this.Info.Controls.SetChildIndex(this.ReferencesTab, 0);
            this.Info.Controls.SetChildIndex(this.MembersTab, 0);
            this.Info.Controls.SetChildIndex(this.ObjectTab, 0);
            // 
            // ObjectTab
            // 
            this.ObjectTab.Size = new System.Drawing.Size(752, 171);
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
            // RefList
            // 
            this.RefList.CheckOnClick = true;
            this.RefList.FormattingEnabled = true;
            this.RefList.IntegralHeight = false;
            this.RefList.Location = new System.Drawing.Point(10, 30);
            this.RefList.Name = "RefList";
            this.RefList.Size = new System.Drawing.Size(330, 110);
            this.RefList.Sorted = true;
            this.RefList.TabIndex = 9;
            this.RefList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.RefList_ItemCheck);
            // 
            // MemberList
            // 
            this.MemberList.CheckOnClick = true;
            this.MemberList.FormattingEnabled = true;
            this.MemberList.IntegralHeight = false;
            this.MemberList.Location = new System.Drawing.Point(10, 30);
            this.MemberList.Name = "MemberList";
            this.MemberList.Size = new System.Drawing.Size(330, 110);
            this.MemberList.Sorted = true;
            this.MemberList.TabIndex = 6;
            this.MemberList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.MemberList_ItemCheck);
            // 
            // MembersTab
            // 
            this.MembersTab.Controls.Add(this.SelectedMembersOnly);
            this.MembersTab.Controls.Add(this.MembersLabel);
            this.MembersTab.Controls.Add(this.MemberList);
            this.MembersTab.Location = new System.Drawing.Point(4, 22);
            this.MembersTab.Name = "MembersTab";
            this.MembersTab.Padding = new System.Windows.Forms.Padding(3);
            this.MembersTab.Size = new System.Drawing.Size(752, 171);
            this.MembersTab.TabIndex = 1;
            this.MembersTab.Text = "Membros";
            this.MembersTab.UseVisualStyleBackColor = true;
            // 
            // SelectedMembersOnly
            // 
            this.SelectedMembersOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectedMembersOnly.Location = new System.Drawing.Point(10, 146);
            this.SelectedMembersOnly.Name = "SelectedMembersOnly";
            this.SelectedMembersOnly.Size = new System.Drawing.Size(330, 20);
            this.SelectedMembersOnly.TabIndex = 7;
            this.SelectedMembersOnly.Text = "Exibir apenas itens selecionados";
            this.SelectedMembersOnly.UseVisualStyleBackColor = true;
            this.SelectedMembersOnly.CheckedChanged += new System.EventHandler(this.SelectedMembersOnly_CheckedChanged);
            // 
            // MembersLabel
            // 
            this.MembersLabel.Location = new System.Drawing.Point(10, 10);
            this.MembersLabel.Name = "MembersLabel";
            this.MembersLabel.Size = new System.Drawing.Size(730, 20);
            this.MembersLabel.TabIndex = 5;
            this.MembersLabel.Text = "Selecione os usuários membros deste grupo:";
            this.MembersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ReferencesTab
            // 
            this.ReferencesTab.Controls.Add(this.SelectedRefsOnly);
            this.ReferencesTab.Controls.Add(this.ReferencesLabel);
            this.ReferencesTab.Controls.Add(this.RefList);
            this.ReferencesTab.Location = new System.Drawing.Point(4, 22);
            this.ReferencesTab.Name = "ReferencesTab";
            this.ReferencesTab.Padding = new System.Windows.Forms.Padding(3);
            this.ReferencesTab.Size = new System.Drawing.Size(752, 171);
            this.ReferencesTab.TabIndex = 2;
            this.ReferencesTab.Text = "Referências";
            this.ReferencesTab.UseVisualStyleBackColor = true;
            // 
            // SelectedRefsOnly
            // 
            this.SelectedRefsOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectedRefsOnly.Location = new System.Drawing.Point(10, 146);
            this.SelectedRefsOnly.Name = "SelectedRefsOnly";
            this.SelectedRefsOnly.Size = new System.Drawing.Size(330, 20);
            this.SelectedRefsOnly.TabIndex = 10;
            this.SelectedRefsOnly.Text = "Exibir apenas itens selecionados";
            this.SelectedRefsOnly.UseVisualStyleBackColor = true;
            this.SelectedRefsOnly.CheckedChanged += new System.EventHandler(this.SelectedRefsOnly_CheckedChanged);
            // 
            // ReferencesLabel
            // 
            this.ReferencesLabel.Location = new System.Drawing.Point(10, 10);
            this.ReferencesLabel.Name = "ReferencesLabel";
            this.ReferencesLabel.Size = new System.Drawing.Size(730, 20);
            this.ReferencesLabel.TabIndex = 8;
            this.ReferencesLabel.Text = "Selecione os objetos referenciados por este objeto:";
            this.ReferencesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Name = "GroupDetailView";
            this.Size = new System.Drawing.Size(800, 300);
            this.Controls.SetChildIndex(this.ActionBar, 0);
            this.Controls.SetChildIndex(this.Item, 0);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.MembersTab.ResumeLayout(false);
            this.ReferencesTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private GroupDetailActions ActionBar;
        protected System.Windows.Forms.CheckedListBox MemberList;
        protected System.Windows.Forms.CheckedListBox RefList;
        private System.Windows.Forms.TabPage MembersTab;
        private System.Windows.Forms.Label MembersLabel;
        private System.Windows.Forms.TabPage ReferencesTab;
        private System.Windows.Forms.Label ReferencesLabel;
        private System.Windows.Forms.CheckBox SelectedMembersOnly;
        private System.Windows.Forms.CheckBox SelectedRefsOnly;
    }
}
