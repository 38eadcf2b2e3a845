using System;
using System.Windows.Forms;
using System.Drawing;
using Presentation = WindowsClient.Presentation.Views;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Person {
    partial class PersonDetailView {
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
            this.txtHandle = new System.Windows.Forms.TextBox();
            this.HandleLabel = new System.Windows.Forms.Label();
            this.txtFriendly = new System.Windows.Forms.TextBox();
            this.FriendlyLabel = new System.Windows.Forms.Label();
            this.ProfileTab = new System.Windows.Forms.TabPage();
            this.SelectedOnly = new System.Windows.Forms.CheckBox();
            this.SuperList = new System.Windows.Forms.CheckedListBox();
            this.ProfileLabel = new System.Windows.Forms.Label();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.ProfileTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Size = new System.Drawing.Size(780, 240);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(80, 104);
            this.txtDescription.Size = new System.Drawing.Size(192, 20);
            this.txtDescription.TabIndex = 8;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(8, 104);
            this.DescriptionLabel.Size = new System.Drawing.Size(72, 20);
            this.DescriptionLabel.TabIndex = 7;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(80, 8);
            this.txtName.Size = new System.Drawing.Size(192, 20);
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(8, 8);
            this.NameLabel.Size = new System.Drawing.Size(72, 20);
            // 
            // ItemHeader
            // 
            this.ItemHeader.Size = new System.Drawing.Size(777, 23);
            this.ItemHeader.Text = "Editar dados do usuário";
            // 
            // Info
            // 
            this.Info.Controls.Add(this.ProfileTab);
            this.Info.Size = new System.Drawing.Size(758, 197);
            this.Info.Resize += new System.EventHandler(this.Info_Resize);
            this.Info.Controls.SetChildIndex(this.ProfileTab, 0);
            this.Info.Controls.SetChildIndex(this.ObjectTab, 0);
            // 
            // ObjectTab
            // 
            this.ObjectTab.Controls.Add(this.txtFriendly);
            this.ObjectTab.Controls.Add(this.FriendlyLabel);
            this.ObjectTab.Controls.Add(this.txtHandle);
            this.ObjectTab.Controls.Add(this.HandleLabel);
            this.ObjectTab.Size = new System.Drawing.Size(750, 171);
            this.ObjectTab.Controls.SetChildIndex(this.NameLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.HandleLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtHandle, 0);
            this.ObjectTab.Controls.SetChildIndex(this.FriendlyLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtFriendly, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtName, 0);
            this.ObjectTab.Controls.SetChildIndex(this.DescriptionLabel, 0);
            this.ObjectTab.Controls.SetChildIndex(this.txtDescription, 0);
            // 
            // txtHandle
            // 
            this.txtHandle.Location = new System.Drawing.Point(80, 72);
            this.txtHandle.MaxLength = 255;
            this.txtHandle.Name = "txtHandle";
            this.txtHandle.Size = new System.Drawing.Size(192, 20);
            this.txtHandle.TabIndex = 6;
            this.txtHandle.Leave += new System.EventHandler(this.txtHandle_Leave);
            this.txtHandle.TextChanged += new System.EventHandler(this.txtHandle_TextChanged);
            // 
            // HandleLabel
            // 
            this.HandleLabel.Location = new System.Drawing.Point(8, 72);
            this.HandleLabel.Name = "HandleLabel";
            this.HandleLabel.Size = new System.Drawing.Size(72, 20);
            this.HandleLabel.TabIndex = 5;
            this.HandleLabel.Text = "E-mail:";
            this.HandleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFriendly
            // 
            this.txtFriendly.Location = new System.Drawing.Point(80, 40);
            this.txtFriendly.MaxLength = 255;
            this.txtFriendly.Name = "txtFriendly";
            this.txtFriendly.Size = new System.Drawing.Size(192, 20);
            this.txtFriendly.TabIndex = 4;
            this.txtFriendly.Leave += new System.EventHandler(this.txtFriendly_Leave);
            this.txtFriendly.TextChanged += new System.EventHandler(this.txtFriendly_TextChanged);
            // 
            // FriendlyLabel
            // 
            this.FriendlyLabel.Location = new System.Drawing.Point(8, 40);
            this.FriendlyLabel.Name = "FriendlyLabel";
            this.FriendlyLabel.Size = new System.Drawing.Size(72, 20);
            this.FriendlyLabel.TabIndex = 3;
            this.FriendlyLabel.Text = "Amigável:";
            this.FriendlyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProfileTab
            // 
            this.ProfileTab.Controls.Add(this.SelectedOnly);
            this.ProfileTab.Controls.Add(this.SuperList);
            this.ProfileTab.Controls.Add(this.ProfileLabel);
            this.ProfileTab.Location = new System.Drawing.Point(4, 22);
            this.ProfileTab.Name = "ProfileTab";
            this.ProfileTab.Padding = new System.Windows.Forms.Padding(3);
            this.ProfileTab.Size = new System.Drawing.Size(750, 171);
            this.ProfileTab.TabIndex = 1;
            this.ProfileTab.Text = "Perfis";
            this.ProfileTab.UseVisualStyleBackColor = true;
            // 
            // SelectedOnly
            // 
            this.SelectedOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectedOnly.Location = new System.Drawing.Point(10, 146);
            this.SelectedOnly.Name = "SelectedOnly";
            this.SelectedOnly.Size = new System.Drawing.Size(330, 20);
            this.SelectedOnly.TabIndex = 21;
            this.SelectedOnly.Text = "Exibir apenas itens selecionados";
            this.SelectedOnly.UseVisualStyleBackColor = true;
            this.SelectedOnly.CheckedChanged += new System.EventHandler(this.SelectedOnly_CheckedChanged);
            // 
            // SuperList
            // 
            this.SuperList.CheckOnClick = true;
            this.SuperList.FormattingEnabled = true;
            this.SuperList.IntegralHeight = false;
            this.SuperList.Location = new System.Drawing.Point(10, 30);
            this.SuperList.Name = "SuperList";
            this.SuperList.Size = new System.Drawing.Size(330, 110);
            this.SuperList.Sorted = true;
            this.SuperList.TabIndex = 20;
            this.SuperList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.SuperList_ItemCheck);
            // 
            // ProfileLabel
            // 
            this.ProfileLabel.Location = new System.Drawing.Point(10, 10);
            this.ProfileLabel.Name = "ProfileLabel";
            this.ProfileLabel.Size = new System.Drawing.Size(730, 20);
            this.ProfileLabel.TabIndex = 19;
            this.ProfileLabel.Text = "Selecione os Perfis dos quais este usuário faz parte:";
            this.ProfileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PersonDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PersonDetailView";
            this.Size = new System.Drawing.Size(800, 300);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.ProfileTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected TextBox txtHandle;
        protected Label HandleLabel;
        protected TextBox txtFriendly;
        protected Label FriendlyLabel;
        protected CheckedListBox SuperList;
        protected Label ProfileLabel;
        protected TabPage ProfileTab;
        private CheckBox SelectedOnly;
    }
}
