/*
 * Shows the welcome screen: a license status heading with an explanation, task links that navigate
 * within the parent container, and help links that open topics in a compiled help file. On each
 * entry into the view, license data is fetched through a wrapped server call. One of four outcomes
 * is then shown: expired, valid with a seat count, invalid with a trial link, or an error when
 * nothing came back. The trial link starts a process on a localized address. The constructor runs
 * InitializeComponent, which lays out the controls and wires the link handlers.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;
using System.Diagnostics;
using System.Drawing;

namespace MsnpClient.Views.Welcome
{
    public class MsnpWelcome : WelcomeViewBase
    {
        private System.ComponentModel.IContainer components;
        private Label LicenseInfo;
        private LinkLabel TaskNodes;
        private LinkLabel TaskUsers;
        private LinkLabel TaskContacts;
        private LinkLabel TaskResources;
        private LinkLabel HelpActivities;
        private LinkLabel HelpResources;
        private LinkLabel HelpUsers;
        private LinkLabel HelpNodes;
        private LinkLabel TaskConfig;
        private Label LicenseInfoExplain;
        private LinkLabel TaskLicenseTrial;

        public MsnpWelcome()
            : base()
        {
            this.InitializeComponent();
        }
        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);
            // licenseInfo stays null if the wrapped call throws, because the empty catch discards
            // the exception; null then routes to the final else branch.
            MilaRo.License licenseInfo = null;
            try { WrapServerCall((TaskHandler)(delegate() { licenseInfo = this.Server.LicenseInformation; }), WindowsClient.Presentation.ServiceWrapperBehaviorFlags.ShowMessageBox); }
            catch { }

            if ((licenseInfo != null) && licenseInfo.Valid)
            {
                // Validity is checked first, so only a valid license is tested for expiry, against
                // local time.
                if (licenseInfo.Expiration < DateTime.Now)
                {
                    this.LicenseInfo.Text = LocalizationProvider.GetToken("ExpiredLicenseEx");
                    this.LicenseInfoExplain.Text = LocalizationProvider.GetToken("ExpiredLicenseExplain");
                    this.TaskLicenseTrial.Visible = false;
                    this.LicenseInfo.ForeColor = Color.Red;
                }
                else
                {
                    // Picks the plugin entry whose Name equals msnp exactly. This reads
                    // LicenseInformation from the server again rather than reusing licenseInfo.
                    MilaRo.PluginInfo plugInfo = Array.Find<MilaRo.PluginInfo>(this.Server.LicenseInformation.Plugins, delegate(MilaRo.PluginInfo plug) { return plug.Name == "msnp"; });
                    // The designer gives the heading 12pt bold; a current license shrinks it to
                    // 8pt bold.
                    this.LicenseInfo.Font = new Font("Tahoma", 8f, FontStyle.Bold);
                    this.LicenseInfo.Text = string.Format(LocalizationProvider.GetToken("LicenseInfoEx"), licenseInfo.Owner);
                    this.TaskLicenseTrial.Visible = false;
                    this.LicenseInfo.ForeColor = SystemColors.WindowText;
                    // A Seats value of -1 means no limit. For example, Seats 25 fills the
                    // MsnLicenseInfoEx template with 25, while -1 fills it with the localized
                    // UnlimitedLicense text.
                    if (plugInfo.Seats != -1)
                        this.LicenseInfoExplain.Text = string.Format(LocalizationProvider.GetToken("MsnLicenseInfoEx"), plugInfo.Seats);
                    else
                        this.LicenseInfoExplain.Text = string.Format(LocalizationProvider.GetToken("MsnLicenseInfoEx"), LocalizationProvider.GetToken("UnlimitedLicense"));
                }
            }
            else if ((licenseInfo != null) && !licenseInfo.Valid)
            {
                this.LicenseInfo.Text = LocalizationProvider.GetToken("InvalidLicenseEx");
                this.LicenseInfoExplain.Text = LocalizationProvider.GetToken("InvalidLicenseExplain");
                // This is the only branch that reveals the trial link; the designer creates it
                // hidden.
                this.TaskLicenseTrial.Visible = true;
                this.LicenseInfo.ForeColor = Color.Red;
            }
            else
            {
                // Reached when licenseInfo is null, meaning the server call failed or returned
                // nothing.
                this.LicenseInfo.Text = LocalizationProvider.GetToken("LicenseError");
                this.LicenseInfoExplain.Text = LocalizationProvider.GetToken("LicenseErrorExplain");
                this.LicenseInfo.ForeColor = SystemColors.WindowText;
                this.TaskLicenseTrial.Visible = false;
                this.LicenseInfo.ForeColor = Color.Red;
            }

        }

        /// <summary>
        /// Each task handler passes a view type to ParentContainer.NavigateTo.
        /// </summary>
        private void TaskNodes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParentContainer.NavigateTo(typeof(Node.NodeView));
        }
        private void TaskUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParentContainer.NavigateTo(typeof(Person.UserView));
        }
        private void TaskContacts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParentContainer.NavigateTo(typeof(Person.ContactView));
        }
        private void TaskResources_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParentContainer.NavigateTo(typeof(Objects.ImbitmapView));
        }
        private void TaskActivities_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParentContainer.NavigateTo(typeof(MsnpActivity.MsnpActivityView));
        }

        private void TaskConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParentContainer.NavigateTo(typeof(MsnpConfig.MsnpUsrOptView));
        }

        /// <summary>
        /// Each help handler opens a topic page inside the same .chm file, with this control as the
        /// parent of the help window.
        /// </summary>
        private void HelpNodes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(this, "norlalor.chm", HelpNavigator.Topic, "manual/msn_setores.html");
        }

        private void HelpUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(this, "norlalor.chm", HelpNavigator.Topic, "manual/msn_pessoas.html");
        }

        private void HelpResources_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(this, "norlalor.chm", HelpNavigator.Topic, "manual/msn_recursos.html");
        }

        private void HelpActivities_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(this, "norlalor.chm", HelpNavigator.Topic, "manual/msn_atividades.html");
        }

        /// <summary>
        /// Draws a two-pixel etched rule across the sender's full width: a Control-colored line at
        /// y=0 above a ControlLightLight line at y=1.
        /// </summary>
        private void Separator_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.Control, new Point(0, 0), new Point(((Control)sender).Width, 0));
            e.Graphics.DrawLine(SystemPens.ControlLightLight, new Point(0, 1), new Point(((Control)sender).Width, 1));
        }

        private void TaskLicenseTrial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The address is a localization token, so each language can point to its own page.
            // Process.Start hands the address to the shell, which opens it with the default
            // handler.
            ProcessStartInfo startInfo = new ProcessStartInfo(LocalizationProvider.GetToken("TrialLicenseURl"));
            Process.Start(startInfo);
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Separator1, Separator2, Separator4 and ChooseTask belong to the base view. Each
        /// SetChildIndex(…, 0) moves a control to the front, so the control moved last,
        /// TaskLicenseTrial, ends up topmost. Task links form a left column at x=32, spaced 24
        /// pixels apart starting at y=206; help links form a matching right column at x=315.
        /// </summary>
        private void InitializeComponent()
        {
            this.LicenseInfo = new System.Windows.Forms.Label();
            this.TaskNodes = new System.Windows.Forms.LinkLabel();
            this.TaskUsers = new System.Windows.Forms.LinkLabel();
            this.TaskContacts = new System.Windows.Forms.LinkLabel();
            this.TaskResources = new System.Windows.Forms.LinkLabel();
            this.TaskConfig = new System.Windows.Forms.LinkLabel();
            this.HelpActivities = new System.Windows.Forms.LinkLabel();
            this.HelpResources = new System.Windows.Forms.LinkLabel();
            this.HelpUsers = new System.Windows.Forms.LinkLabel();
            this.HelpNodes = new System.Windows.Forms.LinkLabel();
            this.LicenseInfoExplain = new System.Windows.Forms.Label();
            this.TaskLicenseTrial = new System.Windows.Forms.LinkLabel();
            this.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator2)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.TaskLicenseTrial);
            this.Panel.Controls.Add(this.LicenseInfoExplain);
            this.Panel.Controls.Add(this.HelpActivities);
            this.Panel.Controls.Add(this.HelpResources);
            this.Panel.Controls.Add(this.HelpUsers);
            this.Panel.Controls.Add(this.HelpNodes);
            this.Panel.Controls.Add(this.TaskConfig);
            this.Panel.Controls.Add(this.TaskResources);
            this.Panel.Controls.Add(this.TaskContacts);
            this.Panel.Controls.Add(this.TaskUsers);
            this.Panel.Controls.Add(this.TaskNodes);
            this.Panel.Controls.Add(this.LicenseInfo);
            this.Panel.Controls.SetChildIndex(this.Separator1, 0);
            this.Panel.Controls.SetChildIndex(this.ChooseTask, 0);
            this.Panel.Controls.SetChildIndex(this.LicenseInfo, 0);
            this.Panel.Controls.SetChildIndex(this.TaskNodes, 0);
            this.Panel.Controls.SetChildIndex(this.TaskUsers, 0);
            this.Panel.Controls.SetChildIndex(this.TaskContacts, 0);
            this.Panel.Controls.SetChildIndex(this.TaskResources, 0);
            this.Panel.Controls.SetChildIndex(this.TaskConfig, 0);
            this.Panel.Controls.SetChildIndex(this.HelpNodes, 0);
            this.Panel.Controls.SetChildIndex(this.HelpUsers, 0);
            this.Panel.Controls.SetChildIndex(this.HelpResources, 0);
            this.Panel.Controls.SetChildIndex(this.HelpActivities, 0);
            this.Panel.Controls.SetChildIndex(this.LicenseInfoExplain, 0);
            this.Panel.Controls.SetChildIndex(this.TaskLicenseTrial, 0);
            // 
            // LicenseInfo
            // 
            this.LicenseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LicenseInfo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LicenseInfo.Location = new System.Drawing.Point(20, 88);
            this.LicenseInfo.Name = "LicenseInfo";
            this.LicenseInfo.Size = new System.Drawing.Size(461, 28);
            this.LicenseInfo.TabIndex = 29;
            // 
            // TaskNodes
            // 
            this.TaskNodes.Image = global::MsnpClient.Properties.Resources.regras_setores;
            this.TaskNodes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskNodes.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskNodes.Location = new System.Drawing.Point(32, 206);
            this.TaskNodes.Name = "TaskNodes";
            this.TaskNodes.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskNodes.Size = new System.Drawing.Size(197, 16);
            this.TaskNodes.TabIndex = 32;
            this.TaskNodes.TabStop = true;
            this.TaskNodes.Text = "Gerenciar estrutura da organização";
            this.TaskNodes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskNodes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskNodes_LinkClicked);
            // 
            // TaskUsers
            // 
            this.TaskUsers.Image = global::MsnpClient.Properties.Resources.pessoas_usuarios;
            this.TaskUsers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskUsers.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskUsers.Location = new System.Drawing.Point(32, 230);
            this.TaskUsers.Name = "TaskUsers";
            this.TaskUsers.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskUsers.Size = new System.Drawing.Size(116, 16);
            this.TaskUsers.TabIndex = 33;
            this.TaskUsers.TabStop = true;
            this.TaskUsers.Text = "Gerenciar usuários";
            this.TaskUsers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskUsers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskUsers_LinkClicked);
            // 
            // TaskContacts
            // 
            this.TaskContacts.Image = global::MsnpClient.Properties.Resources.pessoas_contatos;
            this.TaskContacts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskContacts.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskContacts.Location = new System.Drawing.Point(32, 254);
            this.TaskContacts.Name = "TaskContacts";
            this.TaskContacts.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskContacts.Size = new System.Drawing.Size(118, 16);
            this.TaskContacts.TabIndex = 34;
            this.TaskContacts.TabStop = true;
            this.TaskContacts.Text = "Gerenciar contatos";
            this.TaskContacts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskContacts.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskContacts_LinkClicked);
            // 
            // TaskResources
            // 
            this.TaskResources.Image = global::MsnpClient.Properties.Resources.regras_recursos;
            this.TaskResources.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskResources.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskResources.Location = new System.Drawing.Point(32, 278);
            this.TaskResources.Name = "TaskResources";
            this.TaskResources.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskResources.Size = new System.Drawing.Size(117, 16);
            this.TaskResources.TabIndex = 35;
            this.TaskResources.TabStop = true;
            this.TaskResources.Text = "Gerenciar recursos";
            this.TaskResources.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskResources.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskResources_LinkClicked);
            // 
            // TaskConfig
            // 
            this.TaskConfig.Image = global::MsnpClient.Properties.Resources.config_usuarios;
            this.TaskConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskConfig.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.TaskConfig.Location = new System.Drawing.Point(32, 302);
            this.TaskConfig.Name = "TaskConfig";
            this.TaskConfig.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.TaskConfig.Size = new System.Drawing.Size(134, 16);
            this.TaskConfig.TabIndex = 37;
            this.TaskConfig.TabStop = true;
            this.TaskConfig.Text = "Configurações básicas";
            this.TaskConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TaskConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TaskConfig_LinkClicked);
            // 
            // HelpActivities
            // 
            this.HelpActivities.Image = global::MsnpClient.Properties.Resources.ajuda_tela_inicial;
            this.HelpActivities.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpActivities.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpActivities.Location = new System.Drawing.Point(315, 278);
            this.HelpActivities.Name = "HelpActivities";
            this.HelpActivities.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.HelpActivities.Size = new System.Drawing.Size(232, 16);
            this.HelpActivities.TabIndex = 41;
            this.HelpActivities.TabStop = true;
            this.HelpActivities.Text = "Como monitorar as atividades dos usuários";
            this.HelpActivities.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpActivities.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpActivities_LinkClicked);
            // 
            // HelpResources
            // 
            this.HelpResources.Image = global::MsnpClient.Properties.Resources.regras_recursos;
            this.HelpResources.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpResources.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpResources.Location = new System.Drawing.Point(315, 254);
            this.HelpResources.Name = "HelpResources";
            this.HelpResources.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.HelpResources.Size = new System.Drawing.Size(228, 16);
            this.HelpResources.TabIndex = 40;
            this.HelpResources.TabStop = true;
            this.HelpResources.Text = "Como estabelecer permissões e restrições";
            this.HelpResources.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpResources.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpResources_LinkClicked);
            // 
            // HelpUsers
            // 
            this.HelpUsers.Image = global::MsnpClient.Properties.Resources.pessoas_usuarios;
            this.HelpUsers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpUsers.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpUsers.Location = new System.Drawing.Point(315, 230);
            this.HelpUsers.Name = "HelpUsers";
            this.HelpUsers.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.HelpUsers.Size = new System.Drawing.Size(146, 16);
            this.HelpUsers.TabIndex = 39;
            this.HelpUsers.TabStop = true;
            this.HelpUsers.Text = "Como cadastrar usuários";
            this.HelpUsers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpUsers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpUsers_LinkClicked);
            // 
            // HelpNodes
            // 
            this.HelpNodes.Image = global::MsnpClient.Properties.Resources.regras_setores;
            this.HelpNodes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpNodes.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpNodes.Location = new System.Drawing.Point(315, 206);
            this.HelpNodes.Name = "HelpNodes";
            this.HelpNodes.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.HelpNodes.Size = new System.Drawing.Size(239, 16);
            this.HelpNodes.TabIndex = 38;
            this.HelpNodes.TabStop = true;
            this.HelpNodes.Text = "Como inserir a estrutura de sua organização";
            this.HelpNodes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HelpNodes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpNodes_LinkClicked);
            // 
            // LicenseInfoExplain
            // 
            this.LicenseInfoExplain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LicenseInfoExplain.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.LicenseInfoExplain.Location = new System.Drawing.Point(20, 116);
            this.LicenseInfoExplain.Name = "LicenseInfoExplain";
            this.LicenseInfoExplain.Size = new System.Drawing.Size(570, 32);
            this.LicenseInfoExplain.TabIndex = 30;
            // 
            // TaskLicenseTrial
            // 
            this.TaskLicenseTrial.Image = global::MsnpClient.Properties.Resources.ico_licenciamento;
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
            // MsnpWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MsnpWelcome";
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
