using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Controls;

namespace MsnpClient.Views
{
    /// <summary>
    /// Filter page shared by the alert, report and search screens: it creates every control, and
    /// the subclasses only configure them (texts, sizes, tabs removed, actions added).
    /// </summary>
    public class FilterViewBase : ViewBase
    {
        /// <summary>
        /// One activity per list row, in this order, for both the allowed and the blocked list.
        /// </summary>
        private static readonly Activities[] myActivityFlags = new Activities[] {
            Activities.Message, Activities.File_Transfer, Activities.Voice, Activities.Webcam,
            Activities.Application_Sharing, Activities.Folder_Sharing, Activities.Remote_Desktop,
            Activities.Whiteboard, Activities.Foto_Show, Activities.Netmeeting, Activities.Picture,
            Activities.Datacast_Wink, Activities.Datacast_Nudge };

        private static readonly string[] myActivityNames = new string[] {
            "Mensagens", "Transferência de arquivos", "Voz", "Webcam",
            "Compartilhamento de aplicativos", "Compartilhamento de pastas", "Área de trabalho remota",
            "Quadro de comunicações", "Apresentação de fotos", "Netmeeting", "Imagens",
            "Winks", "Chamar atenção" };

        protected CustomPanel Item;
        protected Label ItemHeader;
        protected TabControl SearchTabs;
        protected TabPage ChatTab;
        protected TabPage ActivityTab;
        protected TabPage BlockTab;
        protected TabPage ContentTab;
        protected DynamicActionBar ActionBar;
        protected GroupBox UserGroup;
        protected GroupBox ChatGroup;
        protected ComboBox cboUser;
        protected ComboBox cboContact;
        protected DateTimePicker dtpStart;
        protected DateTimePicker dtpEnd;
        protected Label ActivityLabel;
        protected CheckBox AllActivities;
        protected CheckedListBox clbActivities;
        protected Label BlocksLabel;
        protected CheckBox AllBlocks;
        protected CheckedListBox clbBlocks;
        protected RadioButton AnyOption;
        protected RadioButton MessageOption;
        protected RadioButton FileOption;
        protected TextBox MessageContent;
        protected TextBox FileContent;
        private Label UserLabel;
        private Label ContactLabel;
        private Label StartLabel;
        private Label EndLabel;

        public FilterViewBase()
        {
            InitializeComponent();

            foreach (string name in myActivityNames)
            {
                clbActivities.Items.Add(name);
                clbBlocks.Items.Add(name);
            }
        }

        private void InitializeComponent()
        {
            this.Item = new CustomPanel();
            this.ItemHeader = new Label();
            this.SearchTabs = new TabControl();
            this.ChatTab = new TabPage();
            this.ActivityTab = new TabPage();
            this.BlockTab = new TabPage();
            this.ContentTab = new TabPage();
            this.ActionBar = new DynamicActionBar();
            this.UserGroup = new GroupBox();
            this.ChatGroup = new GroupBox();
            this.UserLabel = new Label();
            this.cboUser = new ComboBox();
            this.ContactLabel = new Label();
            this.cboContact = new ComboBox();
            this.StartLabel = new Label();
            this.dtpStart = new DateTimePicker();
            this.EndLabel = new Label();
            this.dtpEnd = new DateTimePicker();
            this.ActivityLabel = new Label();
            this.AllActivities = new CheckBox();
            this.clbActivities = new CheckedListBox();
            this.BlocksLabel = new Label();
            this.AllBlocks = new CheckBox();
            this.clbBlocks = new CheckedListBox();
            this.AnyOption = new RadioButton();
            this.MessageOption = new RadioButton();
            this.FileOption = new RadioButton();
            this.MessageContent = new TextBox();
            this.FileContent = new TextBox();
            this.Item.SuspendLayout();
            this.SearchTabs.SuspendLayout();
            this.ChatTab.SuspendLayout();
            this.ActivityTab.SuspendLayout();
            this.BlockTab.SuspendLayout();
            this.ContentTab.SuspendLayout();
            this.UserGroup.SuspendLayout();
            this.ChatGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.SearchTabs);
            this.Item.Controls.Add(this.ItemHeader);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Size = new System.Drawing.Size(720, 240);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            // 
            // ItemHeader
            // 
            this.ItemHeader.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ItemHeader.Location = new System.Drawing.Point(0, 0);
            this.ItemHeader.Name = "ItemHeader";
            this.ItemHeader.Size = new System.Drawing.Size(717, 24);
            this.ItemHeader.TabIndex = 0;
            this.ItemHeader.Text = "Pesquisa de logs";
            this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SearchTabs
            // 
            this.SearchTabs.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.SearchTabs.Controls.Add(this.ChatTab);
            this.SearchTabs.Controls.Add(this.ActivityTab);
            this.SearchTabs.Controls.Add(this.BlockTab);
            this.SearchTabs.Controls.Add(this.ContentTab);
            this.SearchTabs.Location = new System.Drawing.Point(10, 30);
            this.SearchTabs.Name = "SearchTabs";
            this.SearchTabs.SelectedIndex = 0;
            this.SearchTabs.Size = new System.Drawing.Size(698, 197);
            this.SearchTabs.TabIndex = 1;
            // 
            // ChatTab
            // 
            this.ChatTab.Controls.Add(this.ChatGroup);
            this.ChatTab.Controls.Add(this.UserGroup);
            this.ChatTab.Name = "ChatTab";
            this.ChatTab.Size = new System.Drawing.Size(690, 171);
            this.ChatTab.TabIndex = 0;
            this.ChatTab.Text = "Conversa";
            this.ChatTab.UseVisualStyleBackColor = true;
            // 
            // UserGroup
            // 
            this.UserGroup.Controls.Add(this.cboUser);
            this.UserGroup.Controls.Add(this.UserLabel);
            this.UserGroup.Location = new System.Drawing.Point(10, 10);
            this.UserGroup.Name = "UserGroup";
            this.UserGroup.Size = new System.Drawing.Size(330, 80);
            this.UserGroup.TabIndex = 0;
            this.UserGroup.TabStop = false;
            this.UserGroup.Text = "Usuário";
            // 
            // UserLabel
            // 
            this.UserLabel.Location = new System.Drawing.Point(6, 20);
            this.UserLabel.Name = "UserLabel";
            this.UserLabel.Size = new System.Drawing.Size(60, 21);
            this.UserLabel.TabIndex = 0;
            this.UserLabel.Text = "Usuário:";
            this.UserLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboUser
            // 
            this.cboUser.Location = new System.Drawing.Point(70, 20);
            this.cboUser.Name = "cboUser";
            this.cboUser.Size = new System.Drawing.Size(250, 21);
            this.cboUser.TabIndex = 1;
            // 
            // ChatGroup
            // 
            this.ChatGroup.Controls.Add(this.dtpEnd);
            this.ChatGroup.Controls.Add(this.EndLabel);
            this.ChatGroup.Controls.Add(this.dtpStart);
            this.ChatGroup.Controls.Add(this.StartLabel);
            this.ChatGroup.Controls.Add(this.cboContact);
            this.ChatGroup.Controls.Add(this.ContactLabel);
            this.ChatGroup.Location = new System.Drawing.Point(350, 10);
            this.ChatGroup.Name = "ChatGroup";
            this.ChatGroup.Size = new System.Drawing.Size(330, 110);
            this.ChatGroup.TabIndex = 1;
            this.ChatGroup.TabStop = false;
            this.ChatGroup.Text = "Conversa";
            // 
            // ContactLabel
            // 
            this.ContactLabel.Location = new System.Drawing.Point(6, 20);
            this.ContactLabel.Name = "ContactLabel";
            this.ContactLabel.Size = new System.Drawing.Size(60, 21);
            this.ContactLabel.TabIndex = 0;
            this.ContactLabel.Text = "Contato:";
            this.ContactLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboContact
            // 
            this.cboContact.Location = new System.Drawing.Point(70, 20);
            this.cboContact.Name = "cboContact";
            this.cboContact.Size = new System.Drawing.Size(250, 21);
            this.cboContact.TabIndex = 1;
            // 
            // StartLabel
            // 
            this.StartLabel.Location = new System.Drawing.Point(6, 50);
            this.StartLabel.Name = "StartLabel";
            this.StartLabel.Size = new System.Drawing.Size(60, 21);
            this.StartLabel.TabIndex = 2;
            this.StartLabel.Text = "De:";
            this.StartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtpStart.Format = DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(70, 50);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(150, 20);
            this.dtpStart.TabIndex = 3;
            // 
            // EndLabel
            // 
            this.EndLabel.Location = new System.Drawing.Point(6, 80);
            this.EndLabel.Name = "EndLabel";
            this.EndLabel.Size = new System.Drawing.Size(60, 21);
            this.EndLabel.TabIndex = 4;
            this.EndLabel.Text = "Até:";
            this.EndLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtpEnd.Format = DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(70, 80);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(150, 20);
            this.dtpEnd.TabIndex = 5;
            // 
            // ActivityTab
            // 
            this.ActivityTab.Controls.Add(this.clbActivities);
            this.ActivityTab.Controls.Add(this.AllActivities);
            this.ActivityTab.Controls.Add(this.ActivityLabel);
            this.ActivityTab.Name = "ActivityTab";
            this.ActivityTab.Size = new System.Drawing.Size(690, 171);
            this.ActivityTab.TabIndex = 1;
            this.ActivityTab.Text = "Atividades";
            this.ActivityTab.UseVisualStyleBackColor = true;
            // 
            // ActivityLabel
            // 
            this.ActivityLabel.Location = new System.Drawing.Point(8, 8);
            this.ActivityLabel.Name = "ActivityLabel";
            this.ActivityLabel.Size = new System.Drawing.Size(674, 20);
            this.ActivityLabel.TabIndex = 0;
            this.ActivityLabel.Text = "Selecione as atividades permitidas:";
            // 
            // AllActivities
            // 
            this.AllActivities.AutoSize = true;
            this.AllActivities.Location = new System.Drawing.Point(10, 30);
            this.AllActivities.Name = "AllActivities";
            this.AllActivities.TabIndex = 1;
            this.AllActivities.Text = "Todas as atividades";
            this.AllActivities.UseVisualStyleBackColor = true;
            this.AllActivities.CheckedChanged += new EventHandler(this.AllActivities_CheckedChanged);
            // 
            // clbActivities
            // 
            this.clbActivities.CheckOnClick = true;
            this.clbActivities.ColumnWidth = 220;
            this.clbActivities.Location = new System.Drawing.Point(10, 55);
            this.clbActivities.MultiColumn = true;
            this.clbActivities.Name = "clbActivities";
            this.clbActivities.Size = new System.Drawing.Size(670, 105);
            this.clbActivities.TabIndex = 2;
            // 
            // BlockTab
            // 
            this.BlockTab.Controls.Add(this.clbBlocks);
            this.BlockTab.Controls.Add(this.AllBlocks);
            this.BlockTab.Controls.Add(this.BlocksLabel);
            this.BlockTab.Name = "BlockTab";
            this.BlockTab.Size = new System.Drawing.Size(690, 171);
            this.BlockTab.TabIndex = 2;
            this.BlockTab.Text = "Bloqueios";
            this.BlockTab.UseVisualStyleBackColor = true;
            // 
            // BlocksLabel
            // 
            this.BlocksLabel.Location = new System.Drawing.Point(8, 8);
            this.BlocksLabel.Name = "BlocksLabel";
            this.BlocksLabel.Size = new System.Drawing.Size(674, 20);
            this.BlocksLabel.TabIndex = 0;
            this.BlocksLabel.Text = "Selecione as atividades bloqueadas:";
            // 
            // AllBlocks
            // 
            this.AllBlocks.AutoSize = true;
            this.AllBlocks.Location = new System.Drawing.Point(10, 30);
            this.AllBlocks.Name = "AllBlocks";
            this.AllBlocks.TabIndex = 1;
            this.AllBlocks.Text = "Todas as atividades bloqueadas";
            this.AllBlocks.UseVisualStyleBackColor = true;
            this.AllBlocks.CheckedChanged += new EventHandler(this.AllBlocks_CheckedChanged);
            // 
            // clbBlocks
            // 
            this.clbBlocks.CheckOnClick = true;
            this.clbBlocks.ColumnWidth = 220;
            this.clbBlocks.Location = new System.Drawing.Point(10, 55);
            this.clbBlocks.MultiColumn = true;
            this.clbBlocks.Name = "clbBlocks";
            this.clbBlocks.Size = new System.Drawing.Size(670, 105);
            this.clbBlocks.TabIndex = 2;
            // 
            // ContentTab
            // 
            this.ContentTab.Controls.Add(this.FileContent);
            this.ContentTab.Controls.Add(this.MessageContent);
            this.ContentTab.Controls.Add(this.FileOption);
            this.ContentTab.Controls.Add(this.MessageOption);
            this.ContentTab.Controls.Add(this.AnyOption);
            this.ContentTab.Name = "ContentTab";
            this.ContentTab.Size = new System.Drawing.Size(690, 171);
            this.ContentTab.TabIndex = 3;
            this.ContentTab.Text = "Conteúdo";
            this.ContentTab.UseVisualStyleBackColor = true;
            // 
            // AnyOption
            // 
            this.AnyOption.Checked = true;
            this.AnyOption.Location = new System.Drawing.Point(10, 20);
            this.AnyOption.Name = "AnyOption";
            this.AnyOption.Size = new System.Drawing.Size(150, 20);
            this.AnyOption.TabIndex = 0;
            this.AnyOption.TabStop = true;
            this.AnyOption.Text = "Qualquer conteúdo";
            this.AnyOption.UseVisualStyleBackColor = true;
            // 
            // MessageOption
            // 
            this.MessageOption.Location = new System.Drawing.Point(10, 50);
            this.MessageOption.Name = "MessageOption";
            this.MessageOption.Size = new System.Drawing.Size(150, 20);
            this.MessageOption.TabIndex = 1;
            this.MessageOption.Text = "Mensagem contendo:";
            this.MessageOption.UseVisualStyleBackColor = true;
            // 
            // MessageContent
            // 
            this.MessageContent.Location = new System.Drawing.Point(170, 50);
            this.MessageContent.Name = "MessageContent";
            this.MessageContent.Size = new System.Drawing.Size(300, 20);
            this.MessageContent.TabIndex = 2;
            // 
            // FileOption
            // 
            this.FileOption.Location = new System.Drawing.Point(10, 80);
            this.FileOption.Name = "FileOption";
            this.FileOption.Size = new System.Drawing.Size(150, 20);
            this.FileOption.TabIndex = 3;
            this.FileOption.Text = "Arquivo com nome:";
            this.FileOption.UseVisualStyleBackColor = true;
            // 
            // FileContent
            // 
            this.FileContent.Location = new System.Drawing.Point(170, 80);
            this.FileContent.Name = "FileContent";
            this.FileContent.Size = new System.Drawing.Size(300, 20);
            this.FileContent.TabIndex = 4;
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 254);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(720, 36);
            this.ActionBar.TabIndex = 1;
            this.ActionBar.UsePageBackground = true;
            // 
            // FilterViewBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Controls.Add(this.Item);
            this.Name = "FilterViewBase";
            this.Size = new System.Drawing.Size(740, 300);
            this.Item.ResumeLayout(false);
            this.SearchTabs.ResumeLayout(false);
            this.ChatTab.ResumeLayout(false);
            this.ActivityTab.ResumeLayout(false);
            this.ActivityTab.PerformLayout();
            this.BlockTab.ResumeLayout(false);
            this.BlockTab.PerformLayout();
            this.ContentTab.ResumeLayout(false);
            this.ContentTab.PerformLayout();
            this.UserGroup.ResumeLayout(false);
            this.ChatGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public bool AllAllowedActivities
        {
            get { return AllActivities.Checked; }
            set { AllActivities.Checked = value; }
        }

        public bool AllBlockedActivities
        {
            get { return AllBlocks.Checked; }
            set { AllBlocks.Checked = value; }
        }

        public Activities AllowedActivities
        {
            get { return GetChecked(clbActivities); }
            set { SetChecked(clbActivities, value); }
        }

        public Activities BlockedActivities
        {
            get { return GetChecked(clbBlocks); }
            set { SetChecked(clbBlocks, value); }
        }

        private static Activities GetChecked(CheckedListBox list)
        {
            Activities result = Activities.None;
            foreach (int index in list.CheckedIndices)
                result |= myActivityFlags[index];
            return result;
        }

        private static void SetChecked(CheckedListBox list, Activities value)
        {
            for (int i = 0; i < myActivityFlags.Length; i++)
                list.SetItemChecked(i, (value & myActivityFlags[i]) == myActivityFlags[i]);
        }

        /// <summary>
        /// While "all" is ticked the single choices do not count, so their list is greyed out.
        /// </summary>
        private void AllActivities_CheckedChanged(object sender, EventArgs e)
        {
            clbActivities.Enabled = !AllActivities.Checked && ActivityTab.Enabled;
        }

        private void AllBlocks_CheckedChanged(object sender, EventArgs e)
        {
            clbBlocks.Enabled = !AllBlocks.Checked && BlockTab.Enabled;
        }

        protected void DisableActivityTabs()
        {
            ActivityTab.Enabled = false;
            BlockTab.Enabled = false;
        }

        protected void EnableActivityTabs()
        {
            ActivityTab.Enabled = true;
            BlockTab.Enabled = true;
            AllActivities_CheckedChanged(this, EventArgs.Empty);
            AllBlocks_CheckedChanged(this, EventArgs.Empty);
        }

        protected void DisableContentTab()
        {
            ContentTab.Enabled = false;
        }

        protected void EnableContentTab()
        {
            ContentTab.Enabled = true;
        }
    }
}
