namespace MsnpClient.Views.MsnpConfig {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using MilaRo.Plugins.Msnp;
    using WindowsClient.Presentation;
    using WindowsClient.Presentation.Controls;
    using WindowsClient.Presentation.Views;

    public class MsnpAlertOptConfigView : WindowsClient.Presentation.Views.ViewBase {
        private System.ComponentModel.IContainer components = null;
        private WindowsClient.Presentation.Views.SimpleActionBar ActionBar;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ActionBar = new WindowsClient.Presentation.Views.SimpleActionBar();
            this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
            this.AvisosNotificacoes = new System.Windows.Forms.TabControl();
            this.AlertsTab = new System.Windows.Forms.TabPage();
            this.messageWarningDisabled = new System.Windows.Forms.CheckBox();
            this.mailNotification = new System.Windows.Forms.CheckBox();
            this.messageWarningJoin = new System.Windows.Forms.CheckBox();
            this.messageWarningSelf = new System.Windows.Forms.CheckBox();
            this.messageWarningWelcome = new System.Windows.Forms.CheckBox();
            this.warningBlockEnable = new System.Windows.Forms.CheckBox();
            this.warningFromLocalMilaro = new System.Windows.Forms.CheckBox();
            this.warningFromMilaro = new System.Windows.Forms.CheckBox();
            this.warningRepeat = new System.Windows.Forms.CheckBox();
            this.warningRepeatAny = new System.Windows.Forms.CheckBox();
            this.NotificationsTab = new System.Windows.Forms.TabPage();
            this.messageWarningTime = new System.Windows.Forms.NumericUpDown();
            this.MessageWarningTimeLabel = new System.Windows.Forms.Label();
            this.messageWarningText = new System.Windows.Forms.TextBox();
            this.warningBlockText = new System.Windows.Forms.TextBox();
            this.MessageWarningTextLabel = new System.Windows.Forms.Label();
            this.messageWarningWelcomeSender = new System.Windows.Forms.TextBox();
            this.MessageWarningWelcomeTextLabel = new System.Windows.Forms.Label();
            this.WarningBlockTextLabel = new System.Windows.Forms.Label();
            this.MessageWarningWelcomeSenderLabel = new System.Windows.Forms.Label();
            this.MessageWarningFontLabel = new System.Windows.Forms.Label();
            this.ChooseFont = new System.Windows.Forms.Button();
            this.fontPreview = new System.Windows.Forms.Label();
            this.messageWarningWelcomeText = new System.Windows.Forms.TextBox();
            this.ItemHeader = new System.Windows.Forms.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.Item.SuspendLayout();
            this.AvisosNotificacoes.SuspendLayout();
            this.AlertsTab.SuspendLayout();
            this.NotificationsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.messageWarningTime)).BeginInit();
            this.SuspendLayout();
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 554);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(480, 36);
            this.ActionBar.TabIndex = 9;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // Item
            // 
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.AvisosNotificacoes);
            this.Item.Controls.Add(this.ItemHeader);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Size = new System.Drawing.Size(480, 540);
            this.Item.TabIndex = 8;
            this.Item.UsePageBackground = true;
            this.Item.Resize += new System.EventHandler(this.Item_Resize);
            // 
            // AvisosNotificacoes
            // 
            this.AvisosNotificacoes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AvisosNotificacoes.Controls.Add(this.AlertsTab);
            this.AvisosNotificacoes.Controls.Add(this.NotificationsTab);
            this.AvisosNotificacoes.Location = new System.Drawing.Point(10, 34);
            this.AvisosNotificacoes.Name = "AvisosNotificacoes";
            this.AvisosNotificacoes.SelectedIndex = 0;
            this.AvisosNotificacoes.Size = new System.Drawing.Size(460, 496);
            this.AvisosNotificacoes.TabIndex = 3;
            // 
            // AlertsTab
            // 
            this.AlertsTab.Controls.Add(this.messageWarningDisabled);
            this.AlertsTab.Controls.Add(this.mailNotification);
            this.AlertsTab.Controls.Add(this.messageWarningJoin);
            this.AlertsTab.Controls.Add(this.messageWarningSelf);
            this.AlertsTab.Controls.Add(this.messageWarningWelcome);
            this.AlertsTab.Controls.Add(this.warningBlockEnable);
            this.AlertsTab.Controls.Add(this.warningFromLocalMilaro);
            this.AlertsTab.Controls.Add(this.warningFromMilaro);
            this.AlertsTab.Controls.Add(this.warningRepeat);
            this.AlertsTab.Controls.Add(this.warningRepeatAny);
            this.AlertsTab.Location = new System.Drawing.Point(4, 22);
            this.AlertsTab.Name = "AlertsTab";
            this.AlertsTab.Padding = new System.Windows.Forms.Padding(3);
            this.AlertsTab.Size = new System.Drawing.Size(452, 470);
            this.AlertsTab.TabIndex = 0;
            this.AlertsTab.Text = "Opções de aviso";
            this.AlertsTab.UseVisualStyleBackColor = true;
            // 
            // messageWarningDisabled
            // 
            this.messageWarningDisabled.AutoSize = true;
            this.messageWarningDisabled.Location = new System.Drawing.Point(20, 20);
            this.messageWarningDisabled.Name = "messageWarningDisabled";
            this.messageWarningDisabled.Size = new System.Drawing.Size(238, 17);
            this.messageWarningDisabled.TabIndex = 2;
            this.messageWarningDisabled.Text = "Permite o envio de avisos de monitoramento";
            this.messageWarningDisabled.UseVisualStyleBackColor = true;
            this.messageWarningDisabled.CheckedChanged += new System.EventHandler(this.messageWarningDisabled_CheckedChanged);
            // 
            // mailNotification
            // 
            this.mailNotification.AutoSize = true;
            this.mailNotification.Location = new System.Drawing.Point(20, 260);
            this.mailNotification.Name = "mailNotification";
            this.mailNotification.Size = new System.Drawing.Size(285, 17);
            this.mailNotification.TabIndex = 0;
            this.mailNotification.Text = "Permite receber notificações de recebimento de e-mail";
            this.mailNotification.UseVisualStyleBackColor = true;
            // 
            // messageWarningJoin
            // 
            this.messageWarningJoin.AutoSize = true;
            this.messageWarningJoin.Location = new System.Drawing.Point(34, 50);
            this.messageWarningJoin.Name = "messageWarningJoin";
            this.messageWarningJoin.Size = new System.Drawing.Size(248, 17);
            this.messageWarningJoin.TabIndex = 3;
            this.messageWarningJoin.Text = "Envia aviso a novos participantes da conversa";
            this.messageWarningJoin.UseVisualStyleBackColor = true;
            // 
            // messageWarningSelf
            // 
            this.messageWarningSelf.AutoSize = true;
            this.messageWarningSelf.Location = new System.Drawing.Point(34, 80);
            this.messageWarningSelf.Name = "messageWarningSelf";
            this.messageWarningSelf.Size = new System.Drawing.Size(242, 17);
            this.messageWarningSelf.TabIndex = 4;
            this.messageWarningSelf.Text = "Envia avisos de monitoramento de conversas";
            this.messageWarningSelf.UseVisualStyleBackColor = true;
            // 
            // messageWarningWelcome
            // 
            this.messageWarningWelcome.AutoSize = true;
            this.messageWarningWelcome.Location = new System.Drawing.Point(34, 110);
            this.messageWarningWelcome.Name = "messageWarningWelcome";
            this.messageWarningWelcome.Size = new System.Drawing.Size(161, 17);
            this.messageWarningWelcome.TabIndex = 5;
            this.messageWarningWelcome.Text = "Envia avisos de boas-vindas";
            this.messageWarningWelcome.UseVisualStyleBackColor = true;
            this.messageWarningWelcome.CheckedChanged += new System.EventHandler(this.messageWarningWelcome_CheckedChanged);
            this.messageWarningWelcome.EnabledChanged += new System.EventHandler(this.messageWarningWelcome_EnabledChanged);
            // 
            // warningBlockEnable
            // 
            this.warningBlockEnable.AutoSize = true;
            this.warningBlockEnable.Location = new System.Drawing.Point(34, 140);
            this.warningBlockEnable.Name = "warningBlockEnable";
            this.warningBlockEnable.Size = new System.Drawing.Size(214, 17);
            this.warningBlockEnable.TabIndex = 6;
            this.warningBlockEnable.Text = "Envia avisos sobre bloqueios realizados";
            this.warningBlockEnable.UseVisualStyleBackColor = true;
            this.warningBlockEnable.CheckedChanged += new System.EventHandler(this.warningBlockEnable_CheckedChanged);
            this.warningBlockEnable.EnabledChanged += new System.EventHandler(this.warningBlockEnable_EnabledChanged);
            // 
            // warningFromLocalMilaro
            // 
            this.warningFromLocalMilaro.AutoSize = true;
            this.warningFromLocalMilaro.Location = new System.Drawing.Point(34, 170);
            this.warningFromLocalMilaro.Name = "warningFromLocalMilaro";
            this.warningFromLocalMilaro.Size = new System.Drawing.Size(397, 17);
            this.warningFromLocalMilaro.TabIndex = 7;
            this.warningFromLocalMilaro.Text = "Exibir apenas um aviso quando usuários estão conectados pelo mesmo Norlalor";
            this.warningFromLocalMilaro.UseVisualStyleBackColor = true;
            // 
            // warningFromMilaro
            // 
            this.warningFromMilaro.AutoSize = true;
            this.warningFromMilaro.Location = new System.Drawing.Point(34, 200);
            this.warningFromMilaro.Name = "warningFromMilaro";
            this.warningFromMilaro.Size = new System.Drawing.Size(416, 17);
            this.warningFromMilaro.TabIndex = 8;
            this.warningFromMilaro.Text = "Exibir apenas um aviso quando usuários estão conectados por Norlalor\'s diferente" +
                "s";
            this.warningFromMilaro.UseVisualStyleBackColor = true;
            // 
            // warningRepeat
            // 
            this.warningRepeat.AutoSize = true;
            this.warningRepeat.Location = new System.Drawing.Point(34, 230);
            this.warningRepeat.Name = "warningRepeat";
            this.warningRepeat.Size = new System.Drawing.Size(338, 17);
            this.warningRepeat.TabIndex = 9;
            this.warningRepeat.Text = "Permite recebimento de avisos repetidos entre usuários do proxy";
            this.warningRepeat.UseVisualStyleBackColor = true;
            this.warningRepeat.Visible = false;
            // 
            // warningRepeatAny
            // 
            this.warningRepeatAny.AutoSize = true;
            this.warningRepeatAny.Location = new System.Drawing.Point(40, 260);
            this.warningRepeatAny.Name = "warningRepeatAny";
            this.warningRepeatAny.Size = new System.Drawing.Size(353, 17);
            this.warningRepeatAny.TabIndex = 10;
            this.warningRepeatAny.Text = "Permite recebimento de avisos repetidos de usuários de outro proxy";
            this.warningRepeatAny.UseVisualStyleBackColor = true;
            this.warningRepeatAny.Visible = false;
            this.warningRepeatAny.CheckedChanged += new System.EventHandler(this.warningRepeatAny_CheckedChanged);
            this.warningRepeatAny.EnabledChanged += new System.EventHandler(this.warningRepeatAny_EnabledChanged);
            // 
            // NotificationsTab
            // 
            this.NotificationsTab.Controls.Add(this.messageWarningTime);
            this.NotificationsTab.Controls.Add(this.MessageWarningTimeLabel);
            this.NotificationsTab.Controls.Add(this.messageWarningText);
            this.NotificationsTab.Controls.Add(this.warningBlockText);
            this.NotificationsTab.Controls.Add(this.MessageWarningTextLabel);
            this.NotificationsTab.Controls.Add(this.messageWarningWelcomeSender);
            this.NotificationsTab.Controls.Add(this.MessageWarningWelcomeTextLabel);
            this.NotificationsTab.Controls.Add(this.WarningBlockTextLabel);
            this.NotificationsTab.Controls.Add(this.MessageWarningWelcomeSenderLabel);
            this.NotificationsTab.Controls.Add(this.MessageWarningFontLabel);
            this.NotificationsTab.Controls.Add(this.ChooseFont);
            this.NotificationsTab.Controls.Add(this.fontPreview);
            this.NotificationsTab.Controls.Add(this.messageWarningWelcomeText);
            this.NotificationsTab.Location = new System.Drawing.Point(4, 22);
            this.NotificationsTab.Name = "NotificationsTab";
            this.NotificationsTab.Padding = new System.Windows.Forms.Padding(3);
            this.NotificationsTab.Size = new System.Drawing.Size(452, 470);
            this.NotificationsTab.TabIndex = 1;
            this.NotificationsTab.Text = "Mensagens de notificação";
            this.NotificationsTab.UseVisualStyleBackColor = true;
            // 
            // messageWarningTime
            // 
            this.messageWarningTime.Increment = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.messageWarningTime.Location = new System.Drawing.Point(20, 90);
            this.messageWarningTime.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.messageWarningTime.Name = "messageWarningTime";
            this.messageWarningTime.Size = new System.Drawing.Size(80, 20);
            this.messageWarningTime.TabIndex = 26;
            this.messageWarningTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // MessageWarningTimeLabel
            // 
            this.MessageWarningTimeLabel.Location = new System.Drawing.Point(20, 70);
            this.MessageWarningTimeLabel.Name = "MessageWarningTimeLabel";
            this.MessageWarningTimeLabel.Size = new System.Drawing.Size(410, 20);
            this.MessageWarningTimeLabel.TabIndex = 25;
            this.MessageWarningTimeLabel.Text = "Intervalo entre envio de avisos (segundos):";
            this.MessageWarningTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // messageWarningText
            // 
            this.messageWarningText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageWarningText.Location = new System.Drawing.Point(20, 40);
            this.messageWarningText.Name = "messageWarningText";
            this.messageWarningText.Size = new System.Drawing.Size(410, 20);
            this.messageWarningText.TabIndex = 19;
            this.messageWarningText.TextChanged += new System.EventHandler(this.messageWarningText_TextChanged);
            // 
            // warningBlockText
            // 
            this.warningBlockText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.warningBlockText.Location = new System.Drawing.Point(20, 260);
            this.warningBlockText.Name = "warningBlockText";
            this.warningBlockText.Size = new System.Drawing.Size(410, 20);
            this.warningBlockText.TabIndex = 23;
            this.warningBlockText.TextChanged += new System.EventHandler(this.messageWarningText_TextChanged);
            // 
            // MessageWarningTextLabel
            // 
            this.MessageWarningTextLabel.Location = new System.Drawing.Point(20, 20);
            this.MessageWarningTextLabel.Name = "MessageWarningTextLabel";
            this.MessageWarningTextLabel.Size = new System.Drawing.Size(310, 20);
            this.MessageWarningTextLabel.TabIndex = 18;
            this.MessageWarningTextLabel.Text = "Mensagem de aviso de monitoramento:";
            this.MessageWarningTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // messageWarningWelcomeSender
            // 
            this.messageWarningWelcomeSender.Location = new System.Drawing.Point(20, 200);
            this.messageWarningWelcomeSender.Name = "messageWarningWelcomeSender";
            this.messageWarningWelcomeSender.Size = new System.Drawing.Size(320, 20);
            this.messageWarningWelcomeSender.TabIndex = 17;
            this.messageWarningWelcomeSender.TextChanged += new System.EventHandler(this.messageWarningText_TextChanged);
            // 
            // MessageWarningWelcomeTextLabel
            // 
            this.MessageWarningWelcomeTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MessageWarningWelcomeTextLabel.Location = new System.Drawing.Point(20, 130);
            this.MessageWarningWelcomeTextLabel.Name = "MessageWarningWelcomeTextLabel";
            this.MessageWarningWelcomeTextLabel.Size = new System.Drawing.Size(400, 20);
            this.MessageWarningWelcomeTextLabel.TabIndex = 20;
            this.MessageWarningWelcomeTextLabel.Text = "Mensagem de boas-vindas:";
            this.MessageWarningWelcomeTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WarningBlockTextLabel
            // 
            this.WarningBlockTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WarningBlockTextLabel.Location = new System.Drawing.Point(20, 240);
            this.WarningBlockTextLabel.Name = "WarningBlockTextLabel";
            this.WarningBlockTextLabel.Size = new System.Drawing.Size(400, 20);
            this.WarningBlockTextLabel.TabIndex = 22;
            this.WarningBlockTextLabel.Text = "Mensagem de aviso de bloqueio:";
            this.WarningBlockTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageWarningWelcomeSenderLabel
            // 
            this.MessageWarningWelcomeSenderLabel.Location = new System.Drawing.Point(20, 180);
            this.MessageWarningWelcomeSenderLabel.Name = "MessageWarningWelcomeSenderLabel";
            this.MessageWarningWelcomeSenderLabel.Size = new System.Drawing.Size(310, 20);
            this.MessageWarningWelcomeSenderLabel.TabIndex = 16;
            this.MessageWarningWelcomeSenderLabel.Text = "E-mail de origem dos avisos de boas-vindas:";
            this.MessageWarningWelcomeSenderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageWarningFontLabel
            // 
            this.MessageWarningFontLabel.Location = new System.Drawing.Point(20, 300);
            this.MessageWarningFontLabel.Name = "MessageWarningFontLabel";
            this.MessageWarningFontLabel.Size = new System.Drawing.Size(130, 20);
            this.MessageWarningFontLabel.TabIndex = 11;
            this.MessageWarningFontLabel.Text = "Fonte dos avisos:";
            this.MessageWarningFontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChooseFont
            // 
            this.ChooseFont.Location = new System.Drawing.Point(190, 320);
            this.ChooseFont.Name = "ChooseFont";
            this.ChooseFont.Size = new System.Drawing.Size(68, 20);
            this.ChooseFont.TabIndex = 13;
            this.ChooseFont.Text = "Alterar...";
            this.ChooseFont.UseVisualStyleBackColor = true;
            this.ChooseFont.Click += new System.EventHandler(this.ChooseFont_Click);
            // 
            // fontPreview
            // 
            this.fontPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fontPreview.Location = new System.Drawing.Point(20, 320);
            this.fontPreview.Name = "fontPreview";
            this.fontPreview.Size = new System.Drawing.Size(160, 20);
            this.fontPreview.TabIndex = 12;
            this.fontPreview.Text = "Tahoma, 8pt";
            this.fontPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // messageWarningWelcomeText
            // 
            this.messageWarningWelcomeText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageWarningWelcomeText.Location = new System.Drawing.Point(20, 150);
            this.messageWarningWelcomeText.Name = "messageWarningWelcomeText";
            this.messageWarningWelcomeText.Size = new System.Drawing.Size(410, 20);
            this.messageWarningWelcomeText.TabIndex = 21;
            this.messageWarningWelcomeText.TextChanged += new System.EventHandler(this.messageWarningText_TextChanged);
            // 
            // ItemHeader
            // 
            this.ItemHeader.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ItemHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ItemHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ItemHeader.Location = new System.Drawing.Point(1, 1);
            this.ItemHeader.Name = "ItemHeader";
            this.ItemHeader.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ItemHeader.Size = new System.Drawing.Size(479, 24);
            this.ItemHeader.TabIndex = 1;
            this.ItemHeader.Text = "Configurações de alertas e notificações";
            this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fontDialog1
            // 
            this.fontDialog1.ShowColor = true;
            // 
            // MsnpAlertOptConfigView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Controls.Add(this.Item);
            this.Name = "MsnpAlertOptConfigView";
            this.Size = new System.Drawing.Size(500, 600);
            this.Item.ResumeLayout(false);
            this.AvisosNotificacoes.ResumeLayout(false);
            this.AlertsTab.ResumeLayout(false);
            this.AlertsTab.PerformLayout();
            this.NotificationsTab.ResumeLayout(false);
            this.NotificationsTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.messageWarningTime)).EndInit();
            this.ResumeLayout(false);

        }

        protected WindowsClient.Presentation.Controls.CustomPanel Item;
        protected System.Windows.Forms.Label ItemHeader;
        
        protected MsnpPlugin Plugin {
            get {
                MsnpPlugin plugin = Server.Plugins["msnp"].Interface as MsnpPlugin;
                if (plugin == null) {
                    throw new InvalidOperationException(LocalizationProvider.GetToken("PluginNotLoadedException"));
                }
        
                return plugin;
            }
        }
        
        public MsnpAlertOptConfigView() {
            InitializeComponent();
        }
        
        public override void EnterView(object[] parameters) {
            base.EnterView(parameters);
            LoadData();
        }
        
        private void LoadData() {
            warningRepeatAny.Checked = Plugin.Variables.WarningRepeatAny;
            warningRepeat.Checked = Plugin.Variables.WarningRepeat;
            warningFromMilaro.Checked = Plugin.Variables.WarningFromMilaro;
            warningFromLocalMilaro.Checked = Plugin.Variables.WarningFromLocalMilaro;
            warningBlockEnable.Checked = Plugin.Variables.WarningBlockEnable;
            messageWarningWelcome.Checked = Plugin.Variables.MessageWarningWelcome;
            messageWarningSelf.Checked = Plugin.Variables.MessageWarningSelf;
            messageWarningJoin.Checked = Plugin.Variables.MessageWarningJoin;
            messageWarningDisabled.Checked = !Plugin.Variables.MessageWarningDisabled;
            mailNotification.Checked = Plugin.Variables.MailNotification;
            warningBlockText.Text = Plugin.Variables.WarningBlockText;
            messageWarningWelcomeText.Text = Plugin.Variables.MessageWarningWelcomeText;
            messageWarningText.Text = Plugin.Variables.MessageWarningText;
            messageWarningWelcomeSender.Text = Plugin.Variables.MessageWarningWelcomeSender;
            messageWarningTime.Value = Plugin.Variables.MessageWarningTime;

            string MessageWarningFont = Plugin.Variables.MessageWarningFont;
            string MessageWarningFontModifier = Plugin.Variables.MessageWarningFontModifier;
            string MessageWarningFontFgColor = Plugin.Variables.MessageWarningFontFgColor.ToUpper();
            while(MessageWarningFontFgColor.Length < 6)
                MessageWarningFontFgColor = "0"+MessageWarningFontFgColor;
            
            int MessageWarningFontFgColorInt = 0;
            for(int i = 0; i < MessageWarningFontFgColor.Length; i++) {
                if(MessageWarningFontFgColor[i] >= '0' && MessageWarningFontFgColor[i] <= '9')
                    MessageWarningFontFgColorInt += (MessageWarningFontFgColor[i] - '0') << ((MessageWarningFontFgColor.Length - 1 - i)*4);
                if(MessageWarningFontFgColor[i] >= 'A' && MessageWarningFontFgColor[i] <= 'F')
                    MessageWarningFontFgColorInt += (MessageWarningFontFgColor[i] - 'A'+ 10) << ((MessageWarningFontFgColor.Length - 1 - i)*4);
            }

            fontDialog1.Color = System.Drawing.Color.FromArgb(MessageWarningFontFgColorInt & 0xFF, (MessageWarningFontFgColorInt >> 8) & 0xFF, (MessageWarningFontFgColorInt >> 16) & 0xFF);
            
            System.Drawing.FontStyle fontstyle = FontStyle.Regular;
            if (MessageWarningFontModifier != null) {
                foreach (char c in MessageWarningFontModifier) {
                    switch (c) {
                        case 'B':
                            fontstyle |= FontStyle.Bold;
                            break;
                        case 'I':
                            fontstyle |= FontStyle.Italic;
                            break;
                        case 'U':
                            fontstyle |= FontStyle.Underline;
                            break;
                        case 'O':
                            fontstyle |= FontStyle.Strikeout;
                            break;
                    }
                }
            }
            
            System.Drawing.Font testFont = new System.Drawing.Font(MessageWarningFont, 8f, fontstyle);
            fontDialog1.Font = testFont;
            fontPreview.Font = fontDialog1.Font;
            fontPreview.ForeColor = fontDialog1.Color;
            fontPreview.Text = fontDialog1.Font.Name;
            messageWarningDisabled_CheckedChanged(null, null);
            warningRepeatAny_CheckedChanged(null, null);
            messageWarningWelcome_CheckedChanged(null, null);
            warningBlockEnable_CheckedChanged(null, null);
        }
        
        private void SaveData() {
            Plugin.Variables.WarningRepeatAny = warningRepeatAny.Checked;
            Plugin.Variables.WarningRepeat = warningRepeat.Checked;
            Plugin.Variables.WarningFromMilaro = warningFromMilaro.Checked;
            Plugin.Variables.WarningFromLocalMilaro = warningFromLocalMilaro.Checked;
            Plugin.Variables.WarningBlockEnable = warningBlockEnable.Checked;
            Plugin.Variables.MessageWarningWelcome = messageWarningWelcome.Checked;
            Plugin.Variables.MessageWarningSelf = messageWarningSelf.Checked;
            Plugin.Variables.MessageWarningJoin = messageWarningJoin.Checked;
            Plugin.Variables.MessageWarningDisabled = !messageWarningDisabled.Checked;
            Plugin.Variables.MailNotification = mailNotification.Checked;
            Plugin.Variables.WarningBlockText = warningBlockText.Text;
            Plugin.Variables.MessageWarningWelcomeText = messageWarningWelcomeText.Text;
            Plugin.Variables.MessageWarningText = messageWarningText.Text;
            Plugin.Variables.MessageWarningWelcomeSender = messageWarningWelcomeSender.Text;
            Plugin.Variables.MessageWarningTime = (int)messageWarningTime.Value;
            
            Plugin.Variables.MessageWarningFont = fontDialog1.Font.Name;
            System.Drawing.Color fontColor = fontDialog1.Color;
            string Cor = string.Format("{0:X2}{1:X2}{2:X2}",fontColor.B,fontColor.G,fontColor.R);
            Plugin.Variables.MessageWarningFontFgColor = Cor;
            
            string FontModifierString = "";
            if (fontDialog1.Font.Italic)
                FontModifierString+="I";
            if (fontDialog1.Font.Bold)
                FontModifierString+="B";
            if (fontDialog1.Font.Underline)
                FontModifierString+="U";
            if (fontDialog1.Font.Strikeout)
                FontModifierString+="O";
            Plugin.Variables.MessageWarningFontModifier = FontModifierString;
        }
        
        private void Apply() {
            SaveData();
        }
        
        private void Cancel() {
            LoadData();
        }
        
        private void Rollback() {
            LoadData();
        }
        
        void ActionBar_Action(object sender, ActionEventArgs e) {
            switch (e.ActionName) {
            case "Apply":
                Apply();
                break;
                
            case "Cancel":
                Cancel();
                break;
                
            case "Rollback":
                Rollback();
                break;
            }
        }
        private TabControl AvisosNotificacoes;
        private TabPage AlertsTab;
        private TabPage NotificationsTab;
        private CheckBox warningRepeatAny;
        private CheckBox warningRepeat;
        private CheckBox warningFromMilaro;
        private CheckBox warningFromLocalMilaro;
        private CheckBox warningBlockEnable;
        private CheckBox messageWarningWelcome;
        private CheckBox messageWarningSelf;
        private CheckBox messageWarningJoin;
        private CheckBox messageWarningDisabled;
        private Button ChooseFont;
        private TextBox warningBlockText;
        private TextBox messageWarningWelcomeText;
        private TextBox messageWarningText;
        private TextBox messageWarningWelcomeSender;
        private Label fontPreview;
        private Label MessageWarningFontLabel;
        private Label WarningBlockTextLabel;
        private Label MessageWarningWelcomeTextLabel;
        private Label MessageWarningTextLabel;
        private Label MessageWarningWelcomeSenderLabel;
        private FontDialog fontDialog1;
        private void ChooseFont_Click(object sender, EventArgs e) {
            DialogResult result = fontDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK) {
                fontPreview.Font = fontDialog1.Font;
                fontPreview.ForeColor = fontDialog1.Color;
                fontPreview.Text = fontDialog1.Font.Name;
            }
        }
        private void Item_Resize(object sender, EventArgs e) {
            ItemHeader.Width = Item.Width - 3;
        }
        private void messageWarningText_TextChanged(object sender, EventArgs e) {
            ValidateEntryData();
        }
        private void ValidateEntryData() {
            bool validOk = true;
            if (messageWarningText.Text.IndexOf("\"") != -1)
                validOk = false;
            if(messageWarningWelcomeText.Text.IndexOf("\"") != -1)
                validOk = false;
            if (warningBlockText.Text.IndexOf("\"") != -1)
                validOk = false;
            if (validOk)
                ActionBar.EnableAction("Apply");
            else 
                ActionBar.DisableAction("Apply");
        }
        private NumericUpDown messageWarningTime;
        private Label MessageWarningTimeLabel;
        private CheckBox mailNotification;
        private void messageWarningDisabled_CheckedChanged(object sender, EventArgs e) {
            messageWarningJoin.Enabled = messageWarningDisabled.Checked;
            messageWarningSelf.Enabled = messageWarningDisabled.Checked;
            messageWarningWelcome.Enabled = messageWarningDisabled.Checked;
            warningBlockEnable.Enabled = messageWarningDisabled.Checked;
            warningFromLocalMilaro.Enabled = messageWarningDisabled.Checked;
            warningFromMilaro.Enabled = messageWarningDisabled.Checked;
            warningRepeat.Enabled = messageWarningDisabled.Checked;
            warningRepeatAny.Enabled = messageWarningDisabled.Checked;
            
            messageWarningText.Enabled = messageWarningDisabled.Checked;
            warningBlockText.Enabled = messageWarningDisabled.Checked && warningBlockEnable.Checked;
            messageWarningWelcomeSender.Enabled = messageWarningDisabled.Checked;
            ChooseFont.Enabled = messageWarningDisabled.Checked;
        }
        
        private void warningRepeatAny_CheckedChanged(object sender, EventArgs e) {
            messageWarningTime.Enabled = warningRepeatAny.Checked && warningRepeatAny.Enabled;
        }
        private void warningRepeatAny_EnabledChanged(object sender, EventArgs e) {
            messageWarningTime.Enabled = warningRepeatAny.Checked && warningRepeatAny.Enabled;
        }
        private void messageWarningWelcome_CheckedChanged(object sender, EventArgs e) {
            messageWarningWelcomeText.Enabled = messageWarningWelcome.Enabled && messageWarningWelcome.Checked;
            messageWarningWelcomeSender.Enabled = messageWarningWelcome.Enabled && messageWarningWelcome.Checked;
        }
        private void messageWarningWelcome_EnabledChanged(object sender, EventArgs e) {
            messageWarningWelcomeText.Enabled = messageWarningWelcome.Enabled && messageWarningWelcome.Checked;
            messageWarningWelcomeSender.Enabled = messageWarningWelcome.Enabled && messageWarningWelcome.Checked;
        }
        private void warningBlockEnable_CheckedChanged(object sender, EventArgs e) {
            warningBlockText.Enabled = messageWarningDisabled.Checked && warningBlockEnable.Checked;
        }
        private void warningBlockEnable_EnabledChanged(object sender, EventArgs e) {
           warningBlockText.Enabled = messageWarningDisabled.Checked && warningBlockEnable.Checked;
        }
    }
}
