namespace MsnpClient.Views.Relation {
    partial class RelationDetailView {

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.ActionBar = new WindowsClient.Presentation.Views.SimpleActionBar();
            this.ContactLabel = new System.Windows.Forms.Label();
            this.DirectionLabel = new System.Windows.Forms.Label();
            this.ActionLabel = new System.Windows.Forms.Label();
            this.cboDirection = new System.Windows.Forms.ComboBox();
            this.cboAction = new System.Windows.Forms.ComboBox();
            this.cboContact = new System.Windows.Forms.ComboBox();
            this.RestrictionsTab = new System.Windows.Forms.TabPage();
            this.SelectedOnly = new System.Windows.Forms.CheckBox();
            this.RestrictionsLabel = new System.Windows.Forms.Label();
            this.RestrictionList = new System.Windows.Forms.CheckedListBox();
            this.IsEnabled = new System.Windows.Forms.CheckBox();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.RestrictionsTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Size = new System.Drawing.Size(480, 340);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(432, 64);
            this.txtDescription.Visible = false;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(368, 64);
            this.DescriptionLabel.Visible = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(432, 32);
            this.txtName.Visible = false;
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(368, 32);
            this.NameLabel.Visible = false;
            // 
            // ItemHeader
            // 
            this.ItemHeader.Size = new System.Drawing.Size(477, 23);
            // 
            // Info
            // 
            this.Info.Controls.Add(this.RestrictionsTab);
            this.Info.Size = new System.Drawing.Size(458, 297);
            this.Info.Resize += new System.EventHandler(this.Info_Resize);
            this.Info.SelectedIndexChanged += new System.EventHandler(this.Info_SelectedIndexChanged);
            this.Info.Controls.SetChildIndex(this.RestrictionsTab, 0);
            this.Info.Controls.SetChildIndex(this.ObjectTab, 0);
            // 
            // ObjectTab
            // 
            this.ObjectTab.Controls.Add(this.ContactLabel);
            this.ObjectTab.Controls.Add(this.DirectionLabel);
            this.ObjectTab.Controls.Add(this.ActionLabel);
            this.ObjectTab.Controls.Add(this.cboDirection);
            this.ObjectTab.Controls.Add(this.IsEnabled);
            this.ObjectTab.Controls.Add(this.cboAction);
            this.ObjectTab.Controls.Add(this.cboContact);
            this.ObjectTab.Size = new System.Drawing.Size(450, 271);
            this.ObjectTab.Controls.SetChildIndex(this.cboContact, 0);
            this.ObjectTab.Controls.SetChildIndex(this.cboAction, 0);
            this.ObjectTab.Controls.SetChildIndex(this.IsEnabled, 0);
            this.ObjectTab.Controls.SetChildIndex(this.cboDirection, 0);
            this.ObjectTab.Controls.SetChildIndex(this.ActionLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.DirectionLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.ContactLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.DescriptionLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.NameLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtDescription, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtName, 0);
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 354);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(480, 36);
            this.ActionBar.TabIndex = 4;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // ContactLabel
            // 
            this.ContactLabel.Location = new System.Drawing.Point(10, 10);
            this.ContactLabel.Name = "ContactLabel";
            this.ContactLabel.Size = new System.Drawing.Size(64, 20);
            this.ContactLabel.TabIndex = 17;
            this.ContactLabel.Text = "Contato:";
            this.ContactLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DirectionLabel
            // 
            this.DirectionLabel.Location = new System.Drawing.Point(10, 40);
            this.DirectionLabel.Name = "DirectionLabel";
            this.DirectionLabel.Size = new System.Drawing.Size(64, 20);
            this.DirectionLabel.TabIndex = 19;
            this.DirectionLabel.Text = "Direção:";
            this.DirectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ActionLabel
            // 
            this.ActionLabel.Location = new System.Drawing.Point(10, 70);
            this.ActionLabel.Name = "ActionLabel";
            this.ActionLabel.Size = new System.Drawing.Size(64, 20);
            this.ActionLabel.TabIndex = 21;
            this.ActionLabel.Text = "Ação:";
            this.ActionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDirection
            // 
            this.cboDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDirection.FormattingEnabled = true;
            this.cboDirection.Location = new System.Drawing.Point(80, 40);
            this.cboDirection.Name = "cboDirection";
            this.cboDirection.Size = new System.Drawing.Size(288, 21);
            this.cboDirection.TabIndex = 20;
            this.cboDirection.SelectedIndexChanged += new System.EventHandler(this.cboDirection_SelectedIndexChanged);
            this.cboDirection.Leave += new System.EventHandler(this.cboDirection_Leave);
            // 
            // cboAction
            // 
            this.cboAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAction.FormattingEnabled = true;
            this.cboAction.Location = new System.Drawing.Point(80, 70);
            this.cboAction.Name = "cboAction";
            this.cboAction.Size = new System.Drawing.Size(288, 21);
            this.cboAction.TabIndex = 22;
            this.cboAction.SelectedIndexChanged += new System.EventHandler(this.cboAction_SelectedIndexChanged);
            this.cboAction.Leave += new System.EventHandler(this.cboAction_Leave);
            // 
            // cboContact
            // 
            this.cboContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboContact.FormattingEnabled = true;
            this.cboContact.Location = new System.Drawing.Point(80, 10);
            this.cboContact.Name = "cboContact";
            this.cboContact.Size = new System.Drawing.Size(288, 21);
            this.cboContact.TabIndex = 18;
            this.cboContact.SelectedIndexChanged += new System.EventHandler(this.cboContact_SelectedIndexChanged);
            this.cboContact.Leave += new System.EventHandler(this.cboContact_Leave);
            // 
            // RestrictionsTab
            // 
            this.RestrictionsTab.Controls.Add(this.SelectedOnly);
            this.RestrictionsTab.Controls.Add(this.RestrictionsLabel);
            this.RestrictionsTab.Controls.Add(this.RestrictionList);
            this.RestrictionsTab.Location = new System.Drawing.Point(4, 22);
            this.RestrictionsTab.Name = "RestrictionsTab";
            this.RestrictionsTab.Size = new System.Drawing.Size(450, 271);
            this.RestrictionsTab.TabIndex = 1;
            this.RestrictionsTab.Text = "Permissões / Restrições";
            this.RestrictionsTab.UseVisualStyleBackColor = true;
            // 
            // SelectedOnly
            // 
            this.SelectedOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectedOnly.Location = new System.Drawing.Point(10, -54);
            this.SelectedOnly.Name = "SelectedOnly";
            this.SelectedOnly.Size = new System.Drawing.Size(330, 20);
            this.SelectedOnly.TabIndex = 26;
            this.SelectedOnly.Text = "Exibir apenas itens selecionados";
            this.SelectedOnly.UseVisualStyleBackColor = true;
            this.SelectedOnly.CheckedChanged += new System.EventHandler(this.SelectedOnly_CheckedChanged);
            // 
            // RestrictionsLabel
            // 
            this.RestrictionsLabel.Location = new System.Drawing.Point(10, 10);
            this.RestrictionsLabel.Name = "RestrictionsLabel";
            this.RestrictionsLabel.Size = new System.Drawing.Size(430, 20);
            this.RestrictionsLabel.TabIndex = 24;
            this.RestrictionsLabel.Text = "Selecione as restrições aplicadas entre o usuário e o contato:";
            this.RestrictionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RestrictionList
            // 
            this.RestrictionList.CheckOnClick = true;
            this.RestrictionList.FormattingEnabled = true;
            this.RestrictionList.IntegralHeight = false;
            this.RestrictionList.Location = new System.Drawing.Point(10, 30);
            this.RestrictionList.Name = "RestrictionList";
            this.RestrictionList.Size = new System.Drawing.Size(330, 210);
            this.RestrictionList.Sorted = true;
            this.RestrictionList.TabIndex = 25;
            this.RestrictionList.SelectedIndexChanged += new System.EventHandler(this.RestrictionList_SelectedIndexChanged);
            this.RestrictionList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.RestrictionList_ItemCheck);
            // 
            // IsEnabled
            // 
            this.IsEnabled.AutoSize = true;
            this.IsEnabled.Location = new System.Drawing.Point(80, 100);
            this.IsEnabled.Name = "IsEnabled";
            this.IsEnabled.Size = new System.Drawing.Size(103, 17);
            this.IsEnabled.TabIndex = 23;
            this.IsEnabled.Text = "Habilitar relação";
            this.IsEnabled.UseVisualStyleBackColor = true;
            this.IsEnabled.CheckedChanged += new System.EventHandler(this.Enabled_CheckedChanged);
            // 
            // RelationDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Name = "RelationDetailView";
            this.Size = new System.Drawing.Size(500, 400);
            this.Controls.SetChildIndex(this.ActionBar, 0);
            this.Controls.SetChildIndex(this.Item, 0);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.RestrictionsTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private WindowsClient.Presentation.Views.SimpleActionBar ActionBar;
        private System.Windows.Forms.Label ContactLabel;
        private System.Windows.Forms.Label DirectionLabel;
        private System.Windows.Forms.Label ActionLabel;
        private System.Windows.Forms.ComboBox cboDirection;
        private System.Windows.Forms.ComboBox cboAction;
        private System.Windows.Forms.ComboBox cboContact;
        private System.Windows.Forms.TabPage RestrictionsTab;
        private System.Windows.Forms.Label RestrictionsLabel;
        private System.Windows.Forms.CheckedListBox RestrictionList;
        private System.Windows.Forms.CheckBox SelectedOnly;
        private System.Windows.Forms.CheckBox IsEnabled;
    }
}
