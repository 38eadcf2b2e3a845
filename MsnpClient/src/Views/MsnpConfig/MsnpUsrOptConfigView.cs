using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;

using MilaRo;

using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.MsnpConfig {
	public class MsnpUsrOptConfigView : ViewBase {
		private IContainer components;

		protected CustomPanel Item;
		protected Label ItemHeader;
		private SimpleActionBar ActionBar;
		private Label FriendlyAppendLabel;
		private Label GuestsGraceLabel;
		private Label GuestsJailLabel;
		private Label PersonalMessageLabel;
		private Label ImplicitSuperLabel;
		private Label PersonalMultimediaLabel;
		private GroupBox Friendly;
		private GroupBox Guests;
		private CheckBox fixedFriendlyHard;
		private TextBox friendlyAppend;
		private CheckBox fixedFriendly;
		private CheckBox guestsPermit;
		private ComboBox guestsJail;
		private GroupBox User;
		private TextBox personalMessageText;
		private ComboBox implicitSuper;
		private TextBox personalMultimediaText;
		private NumericUpDown guestsGrace;
		private TextBox friendlyPrepend;
		private Label FriendlyPrependLabel;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.Item = new CustomPanel();
			this.User = new System.Windows.Forms.GroupBox();
			this.personalMultimediaText = new System.Windows.Forms.TextBox();
			this.PersonalMultimediaLabel = new System.Windows.Forms.Label();
			this.personalMessageText = new System.Windows.Forms.TextBox();
			this.PersonalMessageLabel = new System.Windows.Forms.Label();
			this.implicitSuper = new System.Windows.Forms.ComboBox();
			this.ImplicitSuperLabel = new System.Windows.Forms.Label();
			this.Friendly = new System.Windows.Forms.GroupBox();
			this.friendlyPrepend = new System.Windows.Forms.TextBox();
			this.FriendlyPrependLabel = new System.Windows.Forms.Label();
			this.friendlyAppend = new System.Windows.Forms.TextBox();
			this.FriendlyAppendLabel = new System.Windows.Forms.Label();
			this.fixedFriendly = new System.Windows.Forms.CheckBox();
			this.fixedFriendlyHard = new System.Windows.Forms.CheckBox();
			this.Guests = new System.Windows.Forms.GroupBox();
			this.guestsGrace = new System.Windows.Forms.NumericUpDown();
			this.guestsJail = new System.Windows.Forms.ComboBox();
			this.GuestsJailLabel = new System.Windows.Forms.Label();
			this.GuestsGraceLabel = new System.Windows.Forms.Label();
			this.guestsPermit = new System.Windows.Forms.CheckBox();
			this.ItemHeader = new System.Windows.Forms.Label();
			this.ActionBar = new SimpleActionBar();
			this.Item.SuspendLayout();
			this.User.SuspendLayout();
			this.Friendly.SuspendLayout();
			this.Guests.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.guestsGrace)).BeginInit();
			this.SuspendLayout();
			// 
			// Item
			// 
			this.Item.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.Item.BackColor = System.Drawing.Color.Transparent;
			this.Item.Controls.Add(this.User);
			this.Item.Controls.Add(this.Friendly);
			this.Item.Controls.Add(this.Guests);
			this.Item.Controls.Add(this.ItemHeader);
			this.Item.FillColor = System.Drawing.Color.Empty;
			this.Item.Location = new System.Drawing.Point(10, 10);
			this.Item.Name = "Item";
			this.Item.Size = new System.Drawing.Size(480, 440);
			this.Item.TabIndex = 4;
			this.Item.UsePageBackground = true;
			this.Item.Resize += new System.EventHandler(this.Item_Resize);
			// 
			// User
			// 
			this.User.Controls.Add(this.personalMultimediaText);
			this.User.Controls.Add(this.PersonalMultimediaLabel);
			this.User.Controls.Add(this.personalMessageText);
			this.User.Controls.Add(this.PersonalMessageLabel);
			this.User.Controls.Add(this.implicitSuper);
			this.User.Controls.Add(this.ImplicitSuperLabel);
			this.User.Location = new System.Drawing.Point(20, 40);
			this.User.Name = "User";
			this.User.Size = new System.Drawing.Size(440, 120);
			this.User.TabIndex = 5;
			this.User.TabStop = false;
			this.User.Text = "Usuário";
			// 
			// personalMultimediaText
			// 
			this.personalMultimediaText.Location = new System.Drawing.Point(140, 80);
			this.personalMultimediaText.Name = "personalMultimediaText";
			this.personalMultimediaText.Size = new System.Drawing.Size(280, 20);
			this.personalMultimediaText.TabIndex = 5;
			this.personalMultimediaText.TextChanged += new System.EventHandler(this.personalMultimediaText_TextChanged);
			// 
			// PersonalMultimediaLabel
			// 
			this.PersonalMultimediaLabel.Location = new System.Drawing.Point(10, 80);
			this.PersonalMultimediaLabel.Name = "PersonalMultimediaLabel";
			this.PersonalMultimediaLabel.Size = new System.Drawing.Size(130, 20);
			this.PersonalMultimediaLabel.TabIndex = 4;
			this.PersonalMultimediaLabel.Text = "Mensagem multimídia:";
			this.PersonalMultimediaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// personalMessageText
			// 
			this.personalMessageText.Location = new System.Drawing.Point(140, 50);
			this.personalMessageText.Name = "personalMessageText";
			this.personalMessageText.Size = new System.Drawing.Size(280, 20);
			this.personalMessageText.TabIndex = 3;
			this.personalMessageText.TextChanged += new System.EventHandler(this.personalMessageText_TextChanged);
			// 
			// PersonalMessageLabel
			// 
			this.PersonalMessageLabel.Location = new System.Drawing.Point(10, 50);
			this.PersonalMessageLabel.Name = "PersonalMessageLabel";
			this.PersonalMessageLabel.Size = new System.Drawing.Size(130, 20);
			this.PersonalMessageLabel.TabIndex = 2;
			this.PersonalMessageLabel.Text = "Mensagem pessoal:";
			this.PersonalMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// implicitSuper
			// 
			this.implicitSuper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.implicitSuper.FormattingEnabled = true;
			this.implicitSuper.Location = new System.Drawing.Point(140, 20);
			this.implicitSuper.Name = "implicitSuper";
			this.implicitSuper.Size = new System.Drawing.Size(140, 21);
			this.implicitSuper.TabIndex = 1;
			// 
			// ImplicitSuperLabel
			// 
			this.ImplicitSuperLabel.Location = new System.Drawing.Point(10, 20);
			this.ImplicitSuperLabel.Name = "ImplicitSuperLabel";
			this.ImplicitSuperLabel.Size = new System.Drawing.Size(130, 20);
			this.ImplicitSuperLabel.TabIndex = 0;
			this.ImplicitSuperLabel.Text = "Perfil padrão:";
			this.ImplicitSuperLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Friendly
			// 
			this.Friendly.Controls.Add(this.friendlyPrepend);
			this.Friendly.Controls.Add(this.FriendlyPrependLabel);
			this.Friendly.Controls.Add(this.friendlyAppend);
			this.Friendly.Controls.Add(this.FriendlyAppendLabel);
			this.Friendly.Controls.Add(this.fixedFriendly);
			this.Friendly.Controls.Add(this.fixedFriendlyHard);
			this.Friendly.Location = new System.Drawing.Point(20, 170);
			this.Friendly.Name = "Friendly";
			this.Friendly.Size = new System.Drawing.Size(440, 130);
			this.Friendly.TabIndex = 3;
			this.Friendly.TabStop = false;
			this.Friendly.Text = "Nome amigável";
			// 
			// friendlyPrepend
			// 
			this.friendlyPrepend.Location = new System.Drawing.Point(200, 17);
			this.friendlyPrepend.Name = "friendlyPrepend";
			this.friendlyPrepend.Size = new System.Drawing.Size(220, 20);
			this.friendlyPrepend.TabIndex = 5;
			// 
			// FriendlyPrependLabel
			// 
			this.FriendlyPrependLabel.AutoSize = true;
			this.FriendlyPrependLabel.Location = new System.Drawing.Point(17, 20);
			this.FriendlyPrependLabel.Name = "FriendlyPrependLabel";
			this.FriendlyPrependLabel.Size = new System.Drawing.Size(181, 13);
			this.FriendlyPrependLabel.TabIndex = 4;
			this.FriendlyPrependLabel.Text = "Adicionar prefixo ao nome amigável:";
			this.FriendlyPrependLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// friendlyAppend
			// 
			this.friendlyAppend.Location = new System.Drawing.Point(200, 43);
			this.friendlyAppend.Name = "friendlyAppend";
			this.friendlyAppend.Size = new System.Drawing.Size(220, 20);
			this.friendlyAppend.TabIndex = 3;
			// 
			// FriendlyAppendLabel
			// 
			this.FriendlyAppendLabel.Location = new System.Drawing.Point(17, 42);
			this.FriendlyAppendLabel.Name = "FriendlyAppendLabel";
			this.FriendlyAppendLabel.Size = new System.Drawing.Size(180, 20);
			this.FriendlyAppendLabel.TabIndex = 2;
			this.FriendlyAppendLabel.Text = "Adicionar sufixo ao nome amigável:";
			this.FriendlyAppendLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fixedFriendly
			// 
			this.fixedFriendly.AutoSize = true;
			this.fixedFriendly.Location = new System.Drawing.Point(32, 78);
			this.fixedFriendly.Name = "fixedFriendly";
			this.fixedFriendly.Size = new System.Drawing.Size(197, 17);
			this.fixedFriendly.TabIndex = 1;
			this.fixedFriendly.Text = "Impedir mudança de nome amigável";
			this.fixedFriendly.UseVisualStyleBackColor = true;
			this.fixedFriendly.CheckedChanged += new System.EventHandler(this.fixedFriendly_CheckedChanged);
			// 
			// fixedFriendlyHard
			// 
			this.fixedFriendlyHard.AutoSize = true;
			this.fixedFriendlyHard.Location = new System.Drawing.Point(47, 101);
			this.fixedFriendlyHard.Name = "fixedFriendlyHard";
			this.fixedFriendlyHard.Size = new System.Drawing.Size(193, 17);
			this.fixedFriendlyHard.TabIndex = 0;
			this.fixedFriendlyHard.Text = "Forçar presença de nome amigável";
			this.fixedFriendlyHard.UseVisualStyleBackColor = true;
			// 
			// Guests
			// 
			this.Guests.Controls.Add(this.guestsGrace);
			this.Guests.Controls.Add(this.guestsJail);
			this.Guests.Controls.Add(this.GuestsJailLabel);
			this.Guests.Controls.Add(this.GuestsGraceLabel);
			this.Guests.Controls.Add(this.guestsPermit);
			this.Guests.Location = new System.Drawing.Point(20, 310);
			this.Guests.Name = "Guests";
			this.Guests.Size = new System.Drawing.Size(440, 120);
			this.Guests.TabIndex = 2;
			this.Guests.TabStop = false;
			this.Guests.Text = "Usuários visitantes";
			// 
			// guestsGrace
			// 
			this.guestsGrace.Increment = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.guestsGrace.Location = new System.Drawing.Point(240, 50);
			this.guestsGrace.Maximum = new decimal(new int[] {
            12000,
            0,
            0,
            0});
			this.guestsGrace.Name = "guestsGrace";
			this.guestsGrace.Size = new System.Drawing.Size(80, 20);
			this.guestsGrace.TabIndex = 25;
			this.guestsGrace.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			// 
			// guestsJail
			// 
			this.guestsJail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.guestsJail.FormattingEnabled = true;
			this.guestsJail.Location = new System.Drawing.Point(240, 80);
			this.guestsJail.Name = "guestsJail";
			this.guestsJail.Size = new System.Drawing.Size(180, 21);
			this.guestsJail.TabIndex = 4;
			// 
			// GuestsJailLabel
			// 
			this.GuestsJailLabel.Location = new System.Drawing.Point(70, 80);
			this.GuestsJailLabel.Name = "GuestsJailLabel";
			this.GuestsJailLabel.Size = new System.Drawing.Size(170, 21);
			this.GuestsJailLabel.TabIndex = 3;
			this.GuestsJailLabel.Text = "Setor padrão para os visitantes:";
			this.GuestsJailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// GuestsGraceLabel
			// 
			this.GuestsGraceLabel.Location = new System.Drawing.Point(20, 50);
			this.GuestsGraceLabel.Name = "GuestsGraceLabel";
			this.GuestsGraceLabel.Size = new System.Drawing.Size(220, 20);
			this.GuestsGraceLabel.TabIndex = 1;
			this.GuestsGraceLabel.Text = "Validade dos usuários visitantes (segundos):";
			this.GuestsGraceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// guestsPermit
			// 
			this.guestsPermit.AutoSize = true;
			this.guestsPermit.Location = new System.Drawing.Point(20, 30);
			this.guestsPermit.Name = "guestsPermit";
			this.guestsPermit.Size = new System.Drawing.Size(154, 17);
			this.guestsPermit.TabIndex = 0;
			this.guestsPermit.Text = "Permitir usuários visitantes";
			this.guestsPermit.UseVisualStyleBackColor = true;
			this.guestsPermit.CheckedChanged += new System.EventHandler(this.guestsPermit_CheckedChanged);
			// 
			// ItemHeader
			// 
			this.ItemHeader.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.ItemHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ItemHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.ItemHeader.Location = new System.Drawing.Point(1, 1);
			this.ItemHeader.Name = "ItemHeader";
			this.ItemHeader.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.ItemHeader.Size = new System.Drawing.Size(479, 24);
			this.ItemHeader.TabIndex = 1;
			this.ItemHeader.Text = "Configurações básicas";
			this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ActionBar
			// 
			this.ActionBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.ActionBar.BackColor = System.Drawing.Color.Transparent;
			this.ActionBar.FillColor = System.Drawing.Color.Empty;
			this.ActionBar.Location = new System.Drawing.Point(10, 454);
			this.ActionBar.Name = "ActionBar";
			this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
			this.ActionBar.Size = new System.Drawing.Size(480, 36);
			this.ActionBar.TabIndex = 5;
			this.ActionBar.UsePageBackground = true;
			this.ActionBar.Action += new System.EventHandler<ActionEventArgs>(this.ActionBar_Action);
			// 
			// MsnpUsrOptConfigView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ActionBar);
			this.Controls.Add(this.Item);
			this.Name = "MsnpUsrOptConfigView";
			this.Size = new System.Drawing.Size(500, 500);
			this.Item.ResumeLayout(false);
			this.User.ResumeLayout(false);
			this.User.PerformLayout();
			this.Friendly.ResumeLayout(false);
			this.Friendly.PerformLayout();
			this.Guests.ResumeLayout(false);
			this.Guests.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.guestsGrace)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		protected MsnpPlugin Plugin {
			get {
				MsnpPlugin msnp = Server.Plugins["msnp"].Interface as MsnpPlugin;
				if ( msnp == null ) {
					throw new InvalidOperationException(LocalizationProvider.GetToken("PluginNotLoadedException"));
				}
				return msnp;
			}
		}

		public MsnpUsrOptConfigView() {
			InitializeComponent();
		}

		private void Item_Resize(object sender, EventArgs e) {
			ItemHeader.Width = Item.Width - 3;
		}

		public override void EnterView(object[] parameters) {
			base.EnterView(parameters);
			LoadPersonList();
			LoadNodeList();
			LoadData();
		}

		private void LoadPersonList() {
			implicitSuper.Items.Clear();
			implicitSuper.Items.Add("");

			MsnpPerson[] list = new MsnpPerson[0];
			WrapServerCall(delegate {
				list = Plugin.Objects.PersonObjects;
			} );

			foreach (MsnpPerson person in list) {
				if (person.PersonType == MsnpPersonTypes.Super) {
					implicitSuper.Items.Add(person.Name);
				}
			}
		}

		private void LoadNodeList() {
			guestsJail.Items.Clear();

			MsnpNode node = null;
			WrapServerCall(delegate {
				node = Plugin.Root;
			} );

			RecurseNode(node, 0);
		}

		private void RecurseNode(MsnpNode node, int level) {
			string indent = "";
			for (int i = 0; i < level; i++) {
				indent += "  ";
			}
			string []parts = node.Name.Split('/');
			string name = parts[parts.Length-1];
			NodeInfo info = new NodeInfo(indent + name, node.Name);
			guestsJail.Items.Add(info);

			for (int i = 0; i < node.Count; i++) {
				if (node[i] is MsnpNode) {
					RecurseNode(node[i] as MsnpNode, level + 1);
				}
			}
		}

		private void LoadData() {
			fixedFriendlyHard.Checked = Plugin.Variables.FixedFriendlyHard;
			fixedFriendly.Checked = Plugin.Variables.FixedFriendly;
			guestsPermit.Checked = Plugin.Variables.GuestsPermit;
			guestsGrace.Enabled = guestsPermit.Checked;
			guestsJail.Enabled = guestsPermit.Checked;
			friendlyAppend.Text = Plugin.Variables.FriendlyAppend;
			friendlyPrepend.Text = Plugin.Variables.FriendlyPrepend;
			personalMessageText.Text = Plugin.Variables.PersonalMessageText;
			personalMultimediaText.Text = Plugin.Variables.PersonalMultimediaText;

			guestsGrace.Value = Plugin.Variables.GuestsGrace;

			string tmpJail = Plugin.Variables.GuestsJail;
			string tmpPlace = Plugin.Variables.ImplicitSuper;

			guestsJail.SelectedIndex = 0;
			for (int i = 0; i < guestsJail.Items.Count; i++) {
				if (String.Compare(((NodeInfo)guestsJail.Items[i]).Value, tmpJail, true) == 0) {
					guestsJail.SelectedIndex = i;
					break;
				}
			}

			implicitSuper.SelectedIndex = 0;
			for (int i = 0; i < implicitSuper.Items.Count; i++) {
				if (String.Compare((string)implicitSuper.Items[i], tmpPlace, true) == 0) {
					implicitSuper.SelectedIndex = i;
					break;
				}
			}
			fixedFriendlyHard.Enabled = fixedFriendly.Checked;
		}

		private void SaveData() {
			Plugin.Variables.FixedFriendlyHard = fixedFriendlyHard.Checked;
			Plugin.Variables.FixedFriendly = fixedFriendly.Checked;
			Plugin.Variables.GuestsPermit = guestsPermit.Checked;
			Plugin.Variables.FriendlyAppend = friendlyAppend.Text;
			Plugin.Variables.FriendlyPrepend = friendlyPrepend.Text;
			Plugin.Variables.PersonalMessageText = personalMessageText.Text;
			Plugin.Variables.PersonalMultimediaText = personalMultimediaText.Text;
			Plugin.Variables.GuestsGrace = (int)guestsGrace.Value;

			Plugin.Variables.ImplicitSuper = implicitSuper.Text;
			if (guestsJail.SelectedIndex != -1) {
				Plugin.Variables.GuestsJail = ((NodeInfo)guestsJail.SelectedItem).Value;
			} else {
				Plugin.Variables.GuestsJail = guestsJail.Text;
			}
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

		private void ActionBar_Action(object sender, ActionEventArgs e) {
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

		private void personalMessageText_TextChanged(object sender, EventArgs e) {
			ValidateEntryData();
		}

		private void personalMultimediaText_TextChanged(object sender, EventArgs e) {
			ValidateEntryData();
		}

		private void ValidateEntryData() {
			bool valid = true;
			if (personalMessageText.Text.IndexOf('"') != -1) {
				valid = false;
			}
			if (personalMultimediaText.Text.IndexOf('"') != -1) {
				valid = false;
			}
			if (valid) {
				ActionBar.EnableAction("Apply");
			} else {
				ActionBar.DisableAction("Apply");
			}
		}

		private void guestsPermit_CheckedChanged(object sender, EventArgs e) {
			guestsGrace.Enabled = guestsPermit.Checked;
			guestsJail.Enabled = guestsPermit.Checked;
		}

		private void fixedFriendly_CheckedChanged(object sender, EventArgs e) {
			fixedFriendlyHard.Enabled = fixedFriendly.Checked;
		}
	}
}
