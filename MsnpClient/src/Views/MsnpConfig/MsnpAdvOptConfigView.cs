#define TRACE

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Controls;
using Microsoft.Win32;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.MsnpConfig
{
    #region MsnpAdvOptConfigView

    /// <summary>
    /// The IM preferences configuration UI.
    /// </summary>
    public class MsnpAdvOptConfigView : ViewBase
    {
        #region Designer Fields

        private System.ComponentModel.IContainer components;
        private WindowsClient.Presentation.Views.SimpleActionBar ActionBar;
        protected WindowsClient.Presentation.Controls.CustomPanel Item;
        private System.Windows.Forms.GroupBox Protocol;
        private System.Windows.Forms.GroupBox Crypto;
        protected System.Windows.Forms.Label ItemHeader;
		private System.Windows.Forms.Label MsnpUpperVersionLabel;
		private System.Windows.Forms.Label MsnpLowerVersionLabel;
		private System.Windows.Forms.Label FixedPrivacyLabel;
		private System.Windows.Forms.GroupBox Privacy;
        private System.Windows.Forms.CheckBox cryptoBlockSimp;
        private System.Windows.Forms.CheckBox cryptoBlockOtr;
        private System.Windows.Forms.ComboBox msnpUpperVersion;
        private System.Windows.Forms.ComboBox msnpLowerVersion;
        private System.Windows.Forms.CheckBox unconfirmedOut;
        private System.Windows.Forms.CheckBox tryConntrackHardOut;
        private System.Windows.Forms.CheckBox sourceAddressOut;
        private System.Windows.Forms.CheckBox sourceAddressBlock;
        private System.Windows.Forms.CheckBox logDisabled;
        private System.Windows.Forms.ComboBox fixedPrivacy;
        private System.Windows.Forms.GroupBox Logs;
        private System.Windows.Forms.NumericUpDown LogTime;
        private System.Windows.Forms.Label LogTimeLabel;
        private System.Windows.Forms.Label LogTimeUnit;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ActionBar = new WindowsClient.Presentation.Views.SimpleActionBar();
            this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
            this.Logs = new System.Windows.Forms.GroupBox();
            this.logDisabled = new System.Windows.Forms.CheckBox();
            this.LogTimeUnit = new System.Windows.Forms.Label();
            this.LogTime = new System.Windows.Forms.NumericUpDown();
            this.LogTimeLabel = new System.Windows.Forms.Label();
            this.Privacy = new System.Windows.Forms.GroupBox();
            this.fixedPrivacy = new System.Windows.Forms.ComboBox();
            this.FixedPrivacyLabel = new System.Windows.Forms.Label();
            this.Protocol = new System.Windows.Forms.GroupBox();
            this.unconfirmedOut = new System.Windows.Forms.CheckBox();
            this.tryConntrackHardOut = new System.Windows.Forms.CheckBox();
            this.sourceAddressOut = new System.Windows.Forms.CheckBox();
            this.sourceAddressBlock = new System.Windows.Forms.CheckBox();
            this.msnpUpperVersion = new System.Windows.Forms.ComboBox();
            this.msnpLowerVersion = new System.Windows.Forms.ComboBox();
            this.MsnpUpperVersionLabel = new System.Windows.Forms.Label();
            this.MsnpLowerVersionLabel = new System.Windows.Forms.Label();
            this.Crypto = new System.Windows.Forms.GroupBox();
            this.cryptoBlockSimp = new System.Windows.Forms.CheckBox();
            this.cryptoBlockOtr = new System.Windows.Forms.CheckBox();
            this.ItemHeader = new System.Windows.Forms.Label();
            this.Item.SuspendLayout();
            this.Logs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogTime)).BeginInit();
            this.Privacy.SuspendLayout();
            this.Protocol.SuspendLayout();
            this.Crypto.SuspendLayout();
            this.SuspendLayout();
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 494);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(480, 36);
            this.ActionBar.TabIndex = 7;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // Item
            // 
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.Logs);
            this.Item.Controls.Add(this.Privacy);
            this.Item.Controls.Add(this.Protocol);
            this.Item.Controls.Add(this.Crypto);
            this.Item.Controls.Add(this.ItemHeader);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Size = new System.Drawing.Size(480, 480);
            this.Item.TabIndex = 6;
            this.Item.UsePageBackground = true;
            this.Item.Resize += new System.EventHandler(this.Item_Resize);
            // 
            // Logs
            // 
            this.Logs.Controls.Add(this.logDisabled);
            this.Logs.Controls.Add(this.LogTimeUnit);
            this.Logs.Controls.Add(this.LogTime);
            this.Logs.Controls.Add(this.LogTimeLabel);
            this.Logs.Location = new System.Drawing.Point(20, 380);
            this.Logs.Name = "Logs";
            this.Logs.Size = new System.Drawing.Size(440, 80);
            this.Logs.TabIndex = 7;
            this.Logs.TabStop = false;
            this.Logs.Text = "Logs";
            // 
            // logDisabled
            // 
            this.logDisabled.AutoSize = true;
            this.logDisabled.Location = new System.Drawing.Point(20, 30);
            this.logDisabled.Name = "logDisabled";
            this.logDisabled.Size = new System.Drawing.Size(144, 17);
            this.logDisabled.TabIndex = 8;
            this.logDisabled.Text = "Habilitar geração de logs";
            this.logDisabled.UseVisualStyleBackColor = true;
            this.logDisabled.CheckedChanged += new System.EventHandler(this.logDisabled_CheckedChanged);
            // 
            // LogTimeUnit
            // 
            this.LogTimeUnit.Location = new System.Drawing.Point(240, 50);
            this.LogTimeUnit.Name = "LogTimeUnit";
            this.LogTimeUnit.Size = new System.Drawing.Size(130, 20);
            this.LogTimeUnit.TabIndex = 2;
            this.LogTimeUnit.Text = "dias";
            this.LogTimeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LogTime
            // 
            this.LogTime.Location = new System.Drawing.Point(150, 51);
            this.LogTime.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.LogTime.Name = "LogTime";
            this.LogTime.Size = new System.Drawing.Size(80, 20);
            this.LogTime.TabIndex = 1;
            // 
            // LogTimeLabel
            // 
            this.LogTimeLabel.Location = new System.Drawing.Point(20, 50);
            this.LogTimeLabel.Name = "LogTimeLabel";
            this.LogTimeLabel.Size = new System.Drawing.Size(130, 20);
            this.LogTimeLabel.TabIndex = 0;
            this.LogTimeLabel.Text = "Armazenar logs durante:";
            this.LogTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Privacy
            // 
            this.Privacy.Controls.Add(this.fixedPrivacy);
            this.Privacy.Controls.Add(this.FixedPrivacyLabel);
            this.Privacy.Location = new System.Drawing.Point(20, 230);
            this.Privacy.Name = "Privacy";
            this.Privacy.Size = new System.Drawing.Size(440, 50);
            this.Privacy.TabIndex = 6;
            this.Privacy.TabStop = false;
            this.Privacy.Text = "Privacidade:";
            // 
            // fixedPrivacy
            // 
            this.fixedPrivacy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fixedPrivacy.FormattingEnabled = true;
            this.fixedPrivacy.Location = new System.Drawing.Point(150, 20);
            this.fixedPrivacy.Name = "fixedPrivacy";
            this.fixedPrivacy.Size = new System.Drawing.Size(170, 21);
            this.fixedPrivacy.TabIndex = 10;
            // 
            // FixedPrivacyLabel
            // 
            this.FixedPrivacyLabel.Location = new System.Drawing.Point(20, 20);
            this.FixedPrivacyLabel.Name = "FixedPrivacyLabel";
            this.FixedPrivacyLabel.Size = new System.Drawing.Size(130, 21);
            this.FixedPrivacyLabel.TabIndex = 9;
            this.FixedPrivacyLabel.Text = "Privacidade padrão:";
            this.FixedPrivacyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Protocol
            // 
            this.Protocol.Controls.Add(this.unconfirmedOut);
            this.Protocol.Controls.Add(this.tryConntrackHardOut);
            this.Protocol.Controls.Add(this.sourceAddressOut);
            this.Protocol.Controls.Add(this.sourceAddressBlock);
            this.Protocol.Controls.Add(this.msnpUpperVersion);
            this.Protocol.Controls.Add(this.msnpLowerVersion);
            this.Protocol.Controls.Add(this.MsnpUpperVersionLabel);
            this.Protocol.Controls.Add(this.MsnpLowerVersionLabel);
            this.Protocol.Location = new System.Drawing.Point(20, 40);
            this.Protocol.Name = "Protocol";
            this.Protocol.Size = new System.Drawing.Size(440, 180);
            this.Protocol.TabIndex = 5;
            this.Protocol.TabStop = false;
            this.Protocol.Text = "Protocolo";
            // 
            // unconfirmedOut
            // 
            this.unconfirmedOut.AutoSize = true;
            this.unconfirmedOut.Location = new System.Drawing.Point(20, 70);
            this.unconfirmedOut.Name = "unconfirmedOut";
            this.unconfirmedOut.Size = new System.Drawing.Size(194, 17);
            this.unconfirmedOut.TabIndex = 7;
            this.unconfirmedOut.Text = "Bloquear usuários não-confirmados";
            this.unconfirmedOut.UseVisualStyleBackColor = true;
            // 
            // tryConntrackHardOut
            // 
            this.tryConntrackHardOut.AutoSize = true;
            this.tryConntrackHardOut.Location = new System.Drawing.Point(20, 50);
            this.tryConntrackHardOut.Name = "tryConntrackHardOut";
            this.tryConntrackHardOut.Size = new System.Drawing.Size(225, 17);
            this.tryConntrackHardOut.TabIndex = 6;
            this.tryConntrackHardOut.Text = "Desconectar usuários incorretos/inválidos";
            this.tryConntrackHardOut.UseVisualStyleBackColor = true;
            // 
            // sourceAddressOut
            // 
            this.sourceAddressOut.AutoSize = true;
            this.sourceAddressOut.Location = new System.Drawing.Point(20, 30);
            this.sourceAddressOut.Name = "sourceAddressOut";
            this.sourceAddressOut.Size = new System.Drawing.Size(238, 17);
            this.sourceAddressOut.TabIndex = 5;
            this.sourceAddressOut.Text = "Desconectar usuários com endereço inválido";
            this.sourceAddressOut.UseVisualStyleBackColor = true;
            // 
            // sourceAddressBlock
            // 
            this.sourceAddressBlock.AutoSize = true;
            this.sourceAddressBlock.Location = new System.Drawing.Point(20, 90);
            this.sourceAddressBlock.Name = "sourceAddressBlock";
            this.sourceAddressBlock.Size = new System.Drawing.Size(220, 17);
            this.sourceAddressBlock.TabIndex = 4;
            this.sourceAddressBlock.Text = "Bloquear usuários com endereço inválido";
            this.sourceAddressBlock.UseVisualStyleBackColor = true;
            // 
            // msnpUpperVersion
            // 
            this.msnpUpperVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.msnpUpperVersion.FormattingEnabled = true;
            this.msnpUpperVersion.Location = new System.Drawing.Point(150, 150);
            this.msnpUpperVersion.Name = "msnpUpperVersion";
            this.msnpUpperVersion.Size = new System.Drawing.Size(170, 21);
            this.msnpUpperVersion.TabIndex = 3;
            // 
            // msnpLowerVersion
            // 
            this.msnpLowerVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.msnpLowerVersion.FormattingEnabled = true;
            this.msnpLowerVersion.Location = new System.Drawing.Point(150, 120);
            this.msnpLowerVersion.Name = "msnpLowerVersion";
            this.msnpLowerVersion.Size = new System.Drawing.Size(170, 21);
            this.msnpLowerVersion.TabIndex = 2;
            // 
            // MsnpUpperVersionLabel
            // 
            this.MsnpUpperVersionLabel.Location = new System.Drawing.Point(20, 150);
            this.MsnpUpperVersionLabel.Name = "MsnpUpperVersionLabel";
            this.MsnpUpperVersionLabel.Size = new System.Drawing.Size(130, 21);
            this.MsnpUpperVersionLabel.TabIndex = 1;
            this.MsnpUpperVersionLabel.Text = "Versão máxima permitida:";
            this.MsnpUpperVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MsnpLowerVersionLabel
            // 
            this.MsnpLowerVersionLabel.Location = new System.Drawing.Point(20, 120);
            this.MsnpLowerVersionLabel.Name = "MsnpLowerVersionLabel";
            this.MsnpLowerVersionLabel.Size = new System.Drawing.Size(130, 21);
            this.MsnpLowerVersionLabel.TabIndex = 0;
            this.MsnpLowerVersionLabel.Text = "Versão mínima permitida:";
            this.MsnpLowerVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Crypto
            // 
            this.Crypto.Controls.Add(this.cryptoBlockSimp);
            this.Crypto.Controls.Add(this.cryptoBlockOtr);
            this.Crypto.Location = new System.Drawing.Point(20, 290);
            this.Crypto.Name = "Crypto";
            this.Crypto.Size = new System.Drawing.Size(440, 80);
            this.Crypto.TabIndex = 4;
            this.Crypto.TabStop = false;
            this.Crypto.Text = "Criptografia";
            // 
            // cryptoBlockSimp
            // 
            this.cryptoBlockSimp.AutoSize = true;
            this.cryptoBlockSimp.Location = new System.Drawing.Point(20, 50);
            this.cryptoBlockSimp.Name = "cryptoBlockSimp";
            this.cryptoBlockSimp.Size = new System.Drawing.Size(203, 17);
            this.cryptoBlockSimp.TabIndex = 1;
            this.cryptoBlockSimp.Text = "Bloquear uso de criptografia SimpLite";
            this.cryptoBlockSimp.UseVisualStyleBackColor = true;
            // 
            // cryptoBlockOtr
            // 
            this.cryptoBlockOtr.AutoSize = true;
            this.cryptoBlockOtr.Location = new System.Drawing.Point(20, 30);
            this.cryptoBlockOtr.Name = "cryptoBlockOtr";
            this.cryptoBlockOtr.Size = new System.Drawing.Size(185, 17);
            this.cryptoBlockOtr.TabIndex = 0;
            this.cryptoBlockOtr.Text = "Bloquear uso de criptografia OTR";
            this.cryptoBlockOtr.UseVisualStyleBackColor = true;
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
            this.ItemHeader.Text = "Configurações avançadas";
            this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MsnpAdvOptConfigView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Controls.Add(this.Item);
            this.Name = "MsnpAdvOptConfigView";
            this.Size = new System.Drawing.Size(500, 540);
            this.Item.ResumeLayout(false);
            this.Logs.ResumeLayout(false);
            this.Logs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogTime)).EndInit();
            this.Privacy.ResumeLayout(false);
            this.Protocol.ResumeLayout(false);
            this.Protocol.PerformLayout();
            this.Crypto.ResumeLayout(false);
            this.Crypto.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public MsnpAdvOptConfigView()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
        }

        protected MsnpPlugin Plugin
        {
            get
            {
                MsnpPlugin Plg = this.Server.Plugins["msnp"].Interface as MsnpPlugin;
                if (Plg == null)
                    throw new InvalidOperationException(LocalizationProvider.GetToken("PluginNotLoadedException"));

                return Plg;
            }
        }

        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);

            // configura os combobos
            this.msnpLowerVersion.Items.Clear();
            this.msnpUpperVersion.Items.Clear();
            this.fixedPrivacy.Items.Clear();

            this.msnpLowerVersion.Items.AddRange(new string[] { "", "MSNP6", "MSNP8", "MSNP10", "MSNP11", "MSNP13", "MSNP15" });
            this.msnpUpperVersion.Items.AddRange(new string[] { "", "MSNP6", "MSNP8", "MSNP10", "MSNP11", "MSNP13", "MSNP15" });

            this.fixedPrivacy.Items.AddRange(new string[] { "", "Recebe mensagens de todos", "Recebe apenas de usuários da lista de contatos" });

            LoadData();
        }

        private void LoadData()
        {
            this.cryptoBlockOtr.Checked = this.Plugin.Variables.CryptoBlockOtr;
            this.cryptoBlockSimp.Checked = this.Plugin.Variables.CryptoBlockSimp;

            this.unconfirmedOut.Checked = this.Plugin.Variables.UnconfirmedOut;
            this.tryConntrackHardOut.Checked = this.Plugin.Variables.TryConntrackHardOut;
            this.sourceAddressBlock.Checked = this.Plugin.Variables.SourceAddressBlock;
            this.sourceAddressOut.Checked = this.Plugin.Variables.SourceAddressOut;

            this.logDisabled.Checked = !this.Plugin.Variables.LogDisabled;

            switch (this.Plugin.Variables.FixedPrivacy)
            {
                case "AL":
                    this.fixedPrivacy.SelectedIndex = 1;
                    break;
                case "BL":
                    this.fixedPrivacy.SelectedIndex = 2;
                    break;
                default:
                    this.fixedPrivacy.SelectedIndex = 0;
                    break;
            }

            string lower = this.Plugin.Variables.MsnpLowerVersion;
            string upper = this.Plugin.Variables.MsnpUpperVersion;

            this.msnpLowerVersion.SelectedIndex = 0;
            for (int i = 0; i < this.msnpLowerVersion.Items.Count; i++)
            {
                if (String.Compare(this.msnpLowerVersion.Items[i] as string, lower, true) == 0)
                {
                    this.msnpLowerVersion.SelectedIndex = i;
                    break;
                }
            }

            this.msnpUpperVersion.SelectedIndex = 0;
            for (int i = 0; i < this.msnpUpperVersion.Items.Count; i++)
            {
                if (String.Compare(this.msnpUpperVersion.Items[i] as string, upper, true) == 0)
                {
                    this.msnpUpperVersion.SelectedIndex = i;
                    break;
                }
            }

            int mtime = this.Plugin.Variables.LogFlushMtime;
            int days = mtime / 60 / 60 / 24;
            if (days > 365)
                days = 365;
            this.LogTime.Value = days;

        }

        private void SaveData()
        {
            this.Plugin.Variables.CryptoBlockOtr = this.cryptoBlockOtr.Checked;
            this.Plugin.Variables.CryptoBlockSimp = this.cryptoBlockSimp.Checked;

            this.Plugin.Variables.UnconfirmedOut = this.unconfirmedOut.Checked;
            this.Plugin.Variables.TryConntrackHardOut = this.tryConntrackHardOut.Checked;
            this.Plugin.Variables.SourceAddressBlock = this.sourceAddressBlock.Checked;
            this.Plugin.Variables.SourceAddressOut = this.sourceAddressOut.Checked;

            this.Plugin.Variables.LogDisabled = !this.logDisabled.Checked;

            this.Plugin.Variables.MsnpLowerVersion = this.msnpLowerVersion.Text;
            this.Plugin.Variables.MsnpUpperVersion = this.msnpUpperVersion.Text;

            switch (this.fixedPrivacy.SelectedIndex)
            {
                case 1:
                    this.Plugin.Variables.FixedPrivacy = "AL";
                    break;
                case 2:
                    this.Plugin.Variables.FixedPrivacy = "BL";
                    break;
                default:
                    this.Plugin.Variables.FixedPrivacy = "";
                    break;
            }

            this.Plugin.Variables.LogFlushMtime = (int)(this.LogTime.Value * 60 * 60 * 24);
        }

        private void Apply()
        {
            SaveData();
        }

        private void Cancel()
        {
            LoadData();
        }

        private void Rollback()
        {
            LoadData();
        }

        private void ActionBar_Action(object sender, WindowsClient.Presentation.Views.ActionEventArgs e)
        {
            switch (e.ActionName)
            {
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

        private void Item_Resize(object sender, EventArgs e)
        {
            this.ItemHeader.Width = this.Item.Width - 3;
        }

        private void logDisabled_CheckedChanged(object sender, EventArgs e)
        {
            this.LogTime.Enabled = this.logDisabled.Checked;
        }
    }

    #endregion
}
