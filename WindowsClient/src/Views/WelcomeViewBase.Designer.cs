using System;

namespace WindowsClient.Presentation.Views
{
    public class WelcomeViewBase : ViewBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label WelcomeLabel;
        private System.Windows.Forms.Label lblUsername;
        protected WindowsClient.Presentation.Controls.CustomPanel Panel;
        protected System.Windows.Forms.Label HelpLabel;
        protected System.Windows.Forms.Label ChooseTask;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox Logo;
        private WindowsClient.Presentation.Controls.CustomPanel Tip;
        private System.Windows.Forms.Label DidYouKnowLabel;
        private System.Windows.Forms.PictureBox DidYouKnowIcon;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Label TipLabel;
        protected System.Windows.Forms.PictureBox Separator1;
        protected System.Windows.Forms.PictureBox Separator4;
        protected System.Windows.Forms.CheckBox DisableWelcome;
        private System.Windows.Forms.Panel pictureBox3;
        protected System.Windows.Forms.PictureBox Separator2;

        public WelcomeViewBase()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            base.Initialize ();

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument ();
            doc.XmlResolver = null;
            try {
                doc.Load (AppDomain.CurrentDomain.BaseDirectory + "tips.xml");

                string locale = Program.Configuration.UI.Locale;

                System.Xml.XmlElement tips = doc.SelectSingleNode ("/tips/locale[@id='" + locale + "']") as System.Xml.XmlElement;
                if (tips != null && tips.ChildNodes.Count > 0) {
                    Random random = new Random (int.Parse (DateTime.Now.ToString ("yyyyMMdd")));
                    int index = random.Next (tips.ChildNodes.Count);

                    string text = tips.ChildNodes[index].InnerText;

                    lblTip.Text = text;
                } else {
                    TipLabel.Visible = false;
                    Tip.Visible = false;
                }
            } catch {
                TipLabel.Visible = false;
                Tip.Visible = false;
            }
        }

        public override void EnterView(params object[] parameters)
        {
            base.EnterView(parameters);

            if (Server != null) {
                lblUsername.Left = WelcomeLabel.Left + WelcomeLabel.Width;
                lblUsername.Text = (Server.Username != null && Server.Username != "")
                    ? (Server.Users[Server.Username] != null && Server.Users[Server.Username].RealName != null && Server.Users[Server.Username].RealName != "")
                        ? Server.Users[Server.Username].RealName : Server.Username
                    : "Admin";
            }

            DisableWelcome.Checked = Program.Configuration.UI.DisableWelcome;
        }

        public override object[] LeaveView()
        {
            Program.Configuration.UI.DisableWelcome = DisableWelcome.Checked;

            return base.LeaveView();
        }

        private void Separator_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawLine (System.Drawing.SystemPens.Control, new System.Drawing.Point (0, 0), new System.Drawing.Point ((sender as System.Windows.Forms.Control).Width, 0));
            e.Graphics.DrawLine (System.Drawing.SystemPens.ControlLightLight, new System.Drawing.Point (0, 1), new System.Drawing.Point ((sender as System.Windows.Forms.Control).Width, 1));
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.WelcomeLabel = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.Panel = new WindowsClient.Presentation.Controls.CustomPanel();
            this.Separator1 = new System.Windows.Forms.PictureBox();
            this.ChooseTask = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.HelpLabel = new System.Windows.Forms.Label();
            this.Separator2 = new System.Windows.Forms.PictureBox();
            this.Separator4 = new System.Windows.Forms.PictureBox();
            this.Tip = new WindowsClient.Presentation.Controls.CustomPanel();
            this.DidYouKnowLabel = new System.Windows.Forms.Label();
            this.DidYouKnowIcon = new System.Windows.Forms.PictureBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.TipLabel = new System.Windows.Forms.Label();
            this.DisableWelcome = new System.Windows.Forms.CheckBox();
            this.Logo = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.Panel();
            this.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator4)).BeginInit();
            this.Tip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DidYouKnowIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // WelcomeLabel
            // 
            this.WelcomeLabel.AutoSize = true;
            this.WelcomeLabel.BackColor = System.Drawing.Color.Transparent;
            this.WelcomeLabel.Location = new System.Drawing.Point(20, 48);
            this.WelcomeLabel.Name = "WelcomeLabel";
            this.WelcomeLabel.Size = new System.Drawing.Size(60, 13);
            this.WelcomeLabel.TabIndex = 0;
            this.WelcomeLabel.Text = "Bem vindo,";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblUsername.Location = new System.Drawing.Point(84, 48);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(19, 13);
            this.lblUsername.TabIndex = 1;
            this.lblUsername.Text = "    ";
            // 
            // Panel
            // 
            this.Panel.BackColor = System.Drawing.Color.Transparent;
            this.Panel.Controls.Add(this.Separator1);
            this.Panel.Controls.Add(this.ChooseTask);
            this.Panel.Controls.Add(this.lblUsername);
            this.Panel.Controls.Add(this.WelcomeLabel);
            this.Panel.Controls.Add(this.panel1);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.FillColor = System.Drawing.Color.White;
            this.Panel.Location = new System.Drawing.Point(10, 10);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(620, 460);
            this.Panel.TabIndex = 0;
            this.Panel.UsePageBackground = false;
            // 
            // Separator1
            // 
            this.Separator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Separator1.Location = new System.Drawing.Point(20, 80);
            this.Separator1.Name = "Separator1";
            this.Separator1.Size = new System.Drawing.Size(470, 2);
            this.Separator1.TabIndex = 23;
            this.Separator1.TabStop = false;
            this.Separator1.Paint += new System.Windows.Forms.PaintEventHandler(this.Separator_Paint);
            // 
            // ChooseTask
            // 
            this.ChooseTask.AutoSize = true;
            this.ChooseTask.BackColor = System.Drawing.Color.Transparent;
            this.ChooseTask.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ChooseTask.Location = new System.Drawing.Point(20, 185);
            this.ChooseTask.Name = "ChooseTask";
            this.ChooseTask.Size = new System.Drawing.Size(115, 13);
            this.ChooseTask.TabIndex = 12;
            this.ChooseTask.Text = "Escolha uma tarefa";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.HelpLabel);
            this.panel1.Controls.Add(this.Separator2);
            this.panel1.Controls.Add(this.Separator4);
            this.panel1.Controls.Add(this.Tip);
            this.panel1.Controls.Add(this.TipLabel);
            this.panel1.Controls.Add(this.DisableWelcome);
            this.panel1.Controls.Add(this.Logo);
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(617, 457);
            this.panel1.TabIndex = 27;
            // 
            // HelpLabel
            // 
            this.HelpLabel.AutoSize = true;
            this.HelpLabel.BackColor = System.Drawing.Color.Transparent;
            this.HelpLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.HelpLabel.Location = new System.Drawing.Point(293, 183);
            this.HelpLabel.Name = "HelpLabel";
            this.HelpLabel.Size = new System.Drawing.Size(97, 13);
            this.HelpLabel.TabIndex = 16;
            this.HelpLabel.Text = "Ajuda e suporte";
            // 
            // Separator2
            // 
            this.Separator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Separator2.Location = new System.Drawing.Point(20, 177);
            this.Separator2.Name = "Separator2";
            this.Separator2.Size = new System.Drawing.Size(580, 2);
            this.Separator2.TabIndex = 35;
            this.Separator2.TabStop = false;
            // 
            // Separator4
            // 
            this.Separator4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Separator4.Location = new System.Drawing.Point(19, 288);
            this.Separator4.Name = "Separator4";
            this.Separator4.Size = new System.Drawing.Size(579, 2);
            this.Separator4.TabIndex = 33;
            this.Separator4.TabStop = false;
            this.Separator4.Paint += new System.Windows.Forms.PaintEventHandler(this.Separator_Paint);
            // 
            // Tip
            // 
            this.Tip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Tip.BackColor = System.Drawing.Color.Transparent;
            this.Tip.Controls.Add(this.DidYouKnowLabel);
            this.Tip.Controls.Add(this.DidYouKnowIcon);
            this.Tip.Controls.Add(this.lblTip);
            this.Tip.FillColor = System.Drawing.SystemColors.Info;
            this.Tip.Location = new System.Drawing.Point(19, 320);
            this.Tip.Name = "Tip";
            this.Tip.Size = new System.Drawing.Size(580, 96);
            this.Tip.TabIndex = 32;
            this.Tip.UsePageBackground = false;
            // 
            // DidYouKnowLabel
            // 
            this.DidYouKnowLabel.AutoSize = true;
            this.DidYouKnowLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DidYouKnowLabel.Location = new System.Drawing.Point(72, 8);
            this.DidYouKnowLabel.Name = "DidYouKnowLabel";
            this.DidYouKnowLabel.Size = new System.Drawing.Size(110, 14);
            this.DidYouKnowLabel.TabIndex = 2;
            this.DidYouKnowLabel.Text = "Você sabia que...";
            // 
            // DidYouKnowIcon
            // 
            this.DidYouKnowIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.DidYouKnowIcon.Image = global::WindowsClient.Properties.Resources.welcome_img_dica;
            this.DidYouKnowIcon.Location = new System.Drawing.Point(10, 16);
            this.DidYouKnowIcon.Name = "DidYouKnowIcon";
            this.DidYouKnowIcon.Size = new System.Drawing.Size(56, 64);
            this.DidYouKnowIcon.TabIndex = 1;
            this.DidYouKnowIcon.TabStop = false;
            // 
            // lblTip
            // 
            this.lblTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblTip.Location = new System.Drawing.Point(72, 24);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(498, 68);
            this.lblTip.TabIndex = 0;
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TipLabel
            // 
            this.TipLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TipLabel.AutoSize = true;
            this.TipLabel.BackColor = System.Drawing.Color.Transparent;
            this.TipLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.TipLabel.Location = new System.Drawing.Point(19, 296);
            this.TipLabel.Name = "TipLabel";
            this.TipLabel.Size = new System.Drawing.Size(68, 13);
            this.TipLabel.TabIndex = 31;
            this.TipLabel.Text = "Dica do dia";
            // 
            // DisableWelcome
            // 
            this.DisableWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DisableWelcome.AutoSize = true;
            this.DisableWelcome.Location = new System.Drawing.Point(19, 431);
            this.DisableWelcome.Name = "DisableWelcome";
            this.DisableWelcome.Size = new System.Drawing.Size(307, 17);
            this.DisableWelcome.TabIndex = 30;
            this.DisableWelcome.Text = "Não exibir esta tela; ir diretamente ao Painel de Atividades";
            this.DisableWelcome.UseVisualStyleBackColor = true;
            // 
            // Logo
            // 
            this.Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Logo.Image = global::WindowsClient.Properties.Resources.welcome_logo_norlalor;
            this.Logo.Location = new System.Drawing.Point(488, 24);
            this.Logo.Name = "Logo";
            this.Logo.Size = new System.Drawing.Size(112, 72);
            this.Logo.TabIndex = 28;
            this.Logo.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.BackgroundImage = global::WindowsClient.Properties.Resources.welcome_fundo;
            this.pictureBox3.Location = new System.Drawing.Point(145, 46);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(455, 365);
            this.pictureBox3.TabIndex = 34;
            // 
            // WelcomeViewBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Panel);
            this.Name = "WelcomeViewBase";
            this.Size = new System.Drawing.Size(640, 480);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Separator4)).EndInit();
            this.Tip.ResumeLayout(false);
            this.Tip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DidYouKnowIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
