namespace WindowsClient.Presentation.Views.Welcome {
    partial class WelcomeView {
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
            this.TaskManageUsers = new System.Windows.Forms.LinkLabel();
            this.LicenseInfo = new System.Windows.Forms.Label();
            this.TaskLicense = new System.Windows.Forms.LinkLabel();
            this.TaskManageCidr = new System.Windows.Forms.LinkLabel();
            this.TaskManageRules = new System.Windows.Forms.LinkLabel();
            this.HelpRules = new System.Windows.Forms.LinkLabel();
            this.HelpCidr = new System.Windows.Forms.LinkLabel();
            this.HelpLicense = new System.Windows.Forms.LinkLabel();
            this.HelpAdminUsers = new System.Windows.Forms.LinkLabel();
            this.Separator5 = new System.Windows.Forms.PictureBox();
            this.LicenseInfoExplain = new System.Windows.Forms.Label();
            this.TaskLicenseTrial = new System.Windows.Forms.LinkLabel();
            this.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator5)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.TaskLicenseTrial);
            this.Panel.Controls.Add(this.LicenseInfoExplain);
            this.Panel.Controls.Add(this.LicenseInfo);
            this.Panel.Controls.Add(this.HelpRules);
            this.Panel.Controls.Add(this.HelpCidr);
            this.Panel.Controls.Add(this.HelpLicense);
            this.Panel.Controls.Add(this.HelpAdminUsers);
            this.Panel.Controls.Add(this.TaskManageRules);
            this.Panel.Controls.Add(this.TaskManageCidr);
            this.Panel.Controls.Add(this.TaskLicense);
            this.Panel.Controls.Add(this.TaskManageUsers);
            this.Panel.Controls.Add(this.Separator5);
            this.Panel.Controls.SetChildIndex(this.Separator5, 0);
            this.Panel.Controls.SetChildIndex(this.TaskManageUsers, 0);
            this.Panel.Controls.SetChildIndex(this.TaskLicense, 0);
            this.Panel.Controls.SetChildIndex(this.TaskManageCidr, 0);
            this.Panel.Controls.SetChildIndex(this.TaskManageRules, 0);
            this.Panel.Controls.SetChildIndex(this.HelpAdminUsers, 0);
            this.Panel.Controls.SetChildIndex(this.HelpLicense, 0);
            this.Panel.Controls.SetChildIndex(this.HelpCidr, 0);
            this.Panel.Controls.SetChildIndex(this.HelpRules, 0);
            this.Panel.Controls.SetChildIndex(this.LicenseInfo, 0);
            this.Panel.Controls.SetChildIndex(this.Separator1, 0);
            this.Panel.Controls.SetChildIndex(this.ChooseTask, 0);
            this.Panel.Controls.SetChildIndex(this.LicenseInfoExplain, 0);
            this.Panel.Controls.SetChildIndex(this.TaskLicenseTrial, 0);
            // 
            // DisableWelcome
            // 
            this.DisableWelcome.TabIndex = 8;
            // 
            // TaskManageUsers
            // 
            this.TaskManageUsers.Image = global::WindowsClient.Properties.Resources.config_usuarios_administrativos;
            this.TaskManageUsers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskManageUsers.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskManageUsers.Location = new System.Drawing.Point(32, 230);
            this.TaskManageUsers.Margin = new System.Windows.Forms.Padding(0);
            this.TaskManageUsers.Name = "TaskManageUsers";
            this.TaskManageUsers.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskManageUsers.Size = new System.Drawing.Size(191, 16);
            this.TaskManageUsers.TabIndex = 1;
            this.TaskManageUsers.TabStop = true;
            this.TaskManageUsers.Text = "Gerenciar usuários administrativos";
            this.TaskManageUsers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskManageUsers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskManageUsers_LinkClicked);
            // 
            // LicenseInfo
            // 
            this.LicenseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LicenseInfo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LicenseInfo.Location = new System.Drawing.Point(20, 88);
            this.LicenseInfo.Name = "LicenseInfo";
            this.LicenseInfo.Size = new System.Drawing.Size(461, 28);
            this.LicenseInfo.TabIndex = 29;
            // 
            // TaskLicense
            // 
            this.TaskLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TaskLicense.Image = global::WindowsClient.Properties.Resources.ico_licenciamento;
            this.TaskLicense.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskLicense.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskLicense.Location = new System.Drawing.Point(32, 206);
            this.TaskLicense.Name = "TaskLicense";
            this.TaskLicense.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskLicense.Size = new System.Drawing.Size(184, 16);
            this.TaskLicense.TabIndex = 0;
            this.TaskLicense.TabStop = true;
            this.TaskLicense.Text = "Licenciamento";
            this.TaskLicense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskLicense_LinkClicked);
            // 
            // TaskManageCidr
            // 
            this.TaskManageCidr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TaskManageCidr.Image = global::WindowsClient.Properties.Resources.objetos_redes_mascara;
            this.TaskManageCidr.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskManageCidr.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskManageCidr.Location = new System.Drawing.Point(32, 254);
            this.TaskManageCidr.Name = "TaskManageCidr";
            this.TaskManageCidr.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskManageCidr.Size = new System.Drawing.Size(182, 16);
            this.TaskManageCidr.TabIndex = 2;
            this.TaskManageCidr.TabStop = true;
            this.TaskManageCidr.Text = "Gerenciar rede";
            this.TaskManageCidr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskManageCidr.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskManageCidr_LinkClicked);
            // 
            // TaskManageRules
            // 
            this.TaskManageRules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TaskManageRules.Image = global::WindowsClient.Properties.Resources.regras_gerenciamento;
            this.TaskManageRules.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskManageRules.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskManageRules.Location = new System.Drawing.Point(32, 278);
            this.TaskManageRules.Name = "TaskManageRules";
            this.TaskManageRules.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskManageRules.Size = new System.Drawing.Size(184, 16);
            this.TaskManageRules.TabIndex = 3;
            this.TaskManageRules.TabStop = true;
            this.TaskManageRules.Text = "Gerenciar regras de rede";
            this.TaskManageRules.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskManageRules.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskManageRules_LinkClicked);
            // 
            // HelpRules
            // 
            this.HelpRules.Image = global::WindowsClient.Properties.Resources.regras_gerenciamento;
            this.HelpRules.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpRules.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpRules.Location = new System.Drawing.Point(315, 278);
            this.HelpRules.Name = "HelpRules";
            this.HelpRules.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.HelpRules.Size = new System.Drawing.Size(166, 16);
            this.HelpRules.TabIndex = 7;
            this.HelpRules.TabStop = true;
            this.HelpRules.Text = "Configurando regras de rede";
            this.HelpRules.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpRules.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpRules_LinkClicked);
            // 
            // HelpCidr
            // 
            this.HelpCidr.Image = global::WindowsClient.Properties.Resources.objetos_redes_mascara;
            this.HelpCidr.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpCidr.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpCidr.Location = new System.Drawing.Point(315, 254);
            this.HelpCidr.Name = "HelpCidr";
            this.HelpCidr.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.HelpCidr.Size = new System.Drawing.Size(126, 16);
            this.HelpCidr.TabIndex = 6;
            this.HelpCidr.TabStop = true;
            this.HelpCidr.Text = "Configurando a rede";
            this.HelpCidr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpCidr.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpCidr_LinkClicked);
            // 
            // HelpLicense
            // 
            this.HelpLicense.Image = global::WindowsClient.Properties.Resources.ico_licenciamento;
            this.HelpLicense.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpLicense.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpLicense.Location = new System.Drawing.Point(315, 206);
            this.HelpLicense.Name = "HelpLicense";
            this.HelpLicense.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.HelpLicense.Size = new System.Drawing.Size(129, 16);
            this.HelpLicense.TabIndex = 4;
            this.HelpLicense.TabStop = true;
            this.HelpLicense.Text = "Cadastrando licenças";
            this.HelpLicense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpLicense_LinkClicked);
            // 
            // HelpAdminUsers
            // 
            this.HelpAdminUsers.Image = global::WindowsClient.Properties.Resources.config_usuarios_administrativos;
            this.HelpAdminUsers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpAdminUsers.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpAdminUsers.Location = new System.Drawing.Point(315, 230);
            this.HelpAdminUsers.Margin = new System.Windows.Forms.Padding(0);
            this.HelpAdminUsers.Name = "HelpAdminUsers";
            this.HelpAdminUsers.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.HelpAdminUsers.Size = new System.Drawing.Size(188, 16);
            this.HelpAdminUsers.TabIndex = 5;
            this.HelpAdminUsers.TabStop = true;
            this.HelpAdminUsers.Text = "Incluindo usuários administrativos";
            this.HelpAdminUsers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpAdminUsers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpAdminUsers_LinkClicked);
            // 
            // Separator5
            // 
            this.Separator5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Separator5.Location = new System.Drawing.Point(20, 80);
            this.Separator5.Name = "Separator5";
            this.Separator5.Size = new System.Drawing.Size(470, 2);
            this.Separator5.TabIndex = 28;
            this.Separator5.TabStop = false;
            this.Separator5.Paint += new System.Windows.Forms.PaintEventHandler(this.Separator_Paint);
            // 
            // LicenseInfoExplain
            // 
            this.LicenseInfoExplain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LicenseInfoExplain.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.LicenseInfoExplain.Location = new System.Drawing.Point(20, 116);
            this.LicenseInfoExplain.Name = "LicenseInfoExplain";
            this.LicenseInfoExplain.Size = new System.Drawing.Size(570, 32);
            this.LicenseInfoExplain.TabIndex = 30;
            // 
            // TaskLicenseTrial
            // 
            this.TaskLicenseTrial.Image = global::WindowsClient.Properties.Resources.ico_licenciamento;
            this.TaskLicenseTrial.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskLicenseTrial.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskLicenseTrial.Location = new System.Drawing.Point(32, 154);
            this.TaskLicenseTrial.Name = "TaskLicenseTrial";
            this.TaskLicenseTrial.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskLicenseTrial.Size = new System.Drawing.Size(191, 16);
            this.TaskLicenseTrial.TabIndex = 31;
            this.TaskLicenseTrial.TabStop = true;
            this.TaskLicenseTrial.Text = "Obter Licença de Demonstração";
            this.TaskLicenseTrial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskLicenseTrial.Visible = false;
            this.TaskLicenseTrial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskLicenseTrial_LinkClicked);
            // 
            // WelcomeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WelcomeView";
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LinkLabel TaskManageUsers;
        private System.Windows.Forms.Label LicenseInfo;
        private System.Windows.Forms.LinkLabel TaskLicense;
        private System.Windows.Forms.LinkLabel TaskManageCidr;
        private System.Windows.Forms.LinkLabel TaskManageRules;
        private System.Windows.Forms.LinkLabel HelpRules;
        private System.Windows.Forms.LinkLabel HelpCidr;
        private System.Windows.Forms.LinkLabel HelpLicense;
        private System.Windows.Forms.LinkLabel HelpAdminUsers;
        protected System.Windows.Forms.PictureBox Separator5;
        private System.Windows.Forms.Label LicenseInfoExplain;
        private System.Windows.Forms.LinkLabel TaskLicenseTrial;
    }
}
