using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using MilaRo;
using MilaRo.Plugins.Msnp;
using MsnpClient.Configuration;
using MsnpClient.Views.Search;

namespace MsnpClient.Views.MsnpActivity
{
    /// <summary>
    /// Online list of the msnp plug-in (the msnp counterpart of SAThreadsView): one row per server
    /// thread that carries msnp data, the user's login session ("Online") or one of its
    /// conversations. Rows below the thresholds of their kind are left out.
    /// </summary>
    public class MsnpThreadsView : ViewBase
    {
        /// <summary>
        /// Column order; the status column must stay at OnlineListSorter's index 5.
        /// </summary>
        private const int USER_COLUMN = 0, CONTACT_COLUMN = 1, CREATION_COLUMN = 2, SENT_COLUMN = 3, RECEIVED_COLUMN = 4,
            STATUS_COLUMN = 5, BLOCKED_COLUMN = 6, TIME_COLUMN = 7;

        private System.ComponentModel.IContainer components;
        private CustomPanel Item;
        private GroupBox Panel;
        protected CustomListView ItemList;
        private MsnpThreadsActions ActionBar;
        private Timer tmrUpdate;
        private NumericUpDown[] myOnline;
        private NumericUpDown[] myConversation;
        private int mySortColumn = -1;
        private bool mySortAscending;
        private bool isLoading;

        public event UserSelectedEventHandler UserSelected;

        public MsnpThreadsView()
        {
            InitializeComponent();
            myOnline = CreateThresholds("Online:", 20);
            myConversation = CreateThresholds("Conversas:", 50);
            ItemList.Name = "MsnpThreadList";
        }

        protected MsnpPlugin Plugin
        {
            get
            {
                MsnpPlugin msnpPlugin = Server.Plugins["msnp"].Interface as MsnpPlugin;

                if (msnpPlugin == null)
                    throw new InvalidOperationException(WindowsClient.Presentation.LocalizationProvider.GetToken("PluginNotLoadedException"));

                return msnpPlugin;
            }
        }

        /// <summary>
        /// One row of threshold boxes: messages sent, received, blocked and minutes of
        /// conversation.
        /// </summary>
        private NumericUpDown[] CreateThresholds(string title, int top)
        {
            string[] labels = new string[] { title, "Enviadas:", "Recebidas:", "Bloqueadas:", "Minutos:" };
            NumericUpDown[] boxes = new NumericUpDown[4];
            for (int i = 0; i < labels.Length; i++)
            {
                Label label = new Label();
                label.Location = new System.Drawing.Point(i == 0 ? 10 : 80 + (i - 1) * 170, top);
                label.Size = new System.Drawing.Size(i == 0 ? 70 : 80, 20);
                label.Text = labels[i];
                label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                Panel.Controls.Add(label);
                if (i == 0)
                    continue;

                NumericUpDown box = new NumericUpDown();
                box.Location = new System.Drawing.Point(160 + (i - 1) * 170, top);
                box.Maximum = decimal.MaxValue;
                box.Size = new System.Drawing.Size(80, 20);
                box.ValueChanged += new EventHandler(Threshold_ValueChanged);
                Panel.Controls.Add(box);
                boxes[i - 1] = box;
            }
            return boxes;
        }

        private static void LoadThresholds(NumericUpDown[] boxes, MsnpThreadListThresholdConfig config)
        {
            boxes[0].Value = config.MessagesSent;
            boxes[1].Value = config.MessagesReceived;
            boxes[2].Value = config.MessagesBlocked;
            boxes[3].Value = (decimal)Math.Min((double)boxes[3].Maximum, config.ConversationTime.TotalMinutes);
        }

        private static void SaveThresholds(NumericUpDown[] boxes, MsnpThreadListThresholdConfig config)
        {
            config.MessagesSent = (ulong)boxes[0].Value;
            config.MessagesReceived = (ulong)boxes[1].Value;
            config.MessagesBlocked = (ulong)boxes[2].Value;
            config.ConversationTime = TimeSpan.FromMinutes((double)boxes[3].Value);
        }

        public override void Initialize()
        {
            base.Initialize();
            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_atividades.html#listagem");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);
            base.Terminate();
        }

        public override void EnterView(object[] parameters)
        {
            MsnpThreadListConfig config = MsnpClientModule.Configuration.UI.ThreadList;

            isLoading = true;
            LoadThresholds(myOnline, config.OnlineThresholds);
            LoadThresholds(myConversation, config.ConversationThresholds);
            isLoading = false;

            tmrUpdate.Interval = config.UpdateInterval > 0 ? config.UpdateInterval : 2000;
            tmrUpdate.Enabled = true;
            ItemList.Items.Clear();

            base.EnterView(parameters);
            RefreshView();
        }

        public override object[] LeaveView()
        {
            tmrUpdate.Enabled = false;

            MsnpThreadListConfig config = MsnpClientModule.Configuration.UI.ThreadList;
            SaveThresholds(myOnline, config.OnlineThresholds);
            SaveThresholds(myConversation, config.ConversationThresholds);

            return base.LeaveView();
        }

        /// <summary>
        /// Lists the threads again and brings the rows in line: new sessions are added, rows of
        /// ended or filtered sessions removed, the others updated.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();

            if (!IsActive || Server == null)
                return;

            List<MilaRo.Thread> threads = new List<MilaRo.Thread>();
            WrapServerCall(delegate()
            {
                Server.Threads.List();
                foreach (MilaRo.Thread t in Server.Threads)
                    threads.Add(t);
            });

            KeepSelection(ItemList, delegate()
            {
                List<string> seen = new List<string>();
                foreach (MilaRo.Thread t in threads)
                {
                    MsnpThreadData data = t.GetPluginData("msnp") as MsnpThreadData;
                    if (data == null || !ValidateFilter(t, data))
                        continue;

                    seen.Add(t.Name);
                    ApplyData(t, data);
                }

                for (int i = ItemList.Items.Count - 1; i >= 0; i--)
                    if (!seen.Contains(ItemList.Items[i].Name))
                        ItemList.Items.RemoveAt(i);
            });

            EnableOrDisableActions();
        }

        private static ulong Stat(MilaRo.Thread t, string key)
        {
            return Convert.ToUInt64(t.GetStatistics(key));
        }

        private static ulong Sent(MilaRo.Thread t)
        {
            return Stat(t, "message-out-textplain-pass");
        }

        private static ulong Received(MilaRo.Thread t)
        {
            return Stat(t, "message-in-textplain-pass");
        }

        private static ulong Blocked(MilaRo.Thread t)
        {
            return Stat(t, "message-in-textplain-block") + Stat(t, "message-out-textplain-block");
        }

        /// <summary>
        /// A session shows only when every count is at or above the threshold of its kind, e.g.
        /// 2 messages sent against an online threshold of 5 hides the login session.
        /// </summary>
        public bool ValidateFilter(MilaRo.Thread t, MsnpThreadData data)
        {
            NumericUpDown[] boxes = data.IsMaster ? myOnline : myConversation;

            return Sent(t) >= boxes[0].Value
                && Received(t) >= boxes[1].Value
                && Blocked(t) >= boxes[2].Value
                && (decimal)(DateTime.Now - t.Creation).TotalMinutes >= boxes[3].Value;
        }

        private void ApplyData(MilaRo.Thread t, MsnpThreadData data)
        {
            CustomListViewItem item;
            ListViewItem[] found = ItemList.CaseSensitiveFind(t.Name, false);

            if (found.Length > 0)
                item = (CustomListViewItem)found[0];
            else
            {
                item = new CustomListViewItem(new string[] { "", "", "", "", "", "", "", "" });
                item.Name = t.Name;
                if (!ParentContainer.CheckFilter(item))
                    return;
                ItemList.Items.Add(item);
            }

            string[] handles = data.Handles != null ? data.Handles : new string[0];
            ulong blocked = Blocked(t);
            TimeSpan time = DateTime.Now - t.Creation;

            item.SubItems[USER_COLUMN].Text = handles.Length > 0 ? handles[0] : "";
            item.SubItems[CONTACT_COLUMN].Text = handles.Length > 1 ? String.Join(", ", handles, 1, handles.Length - 1) : "";
            item.SubItems[CREATION_COLUMN].Text = t.Creation.ToString("dd/MM HH:mm:ss");
            item.SubItems[SENT_COLUMN].Text = Sent(t).ToString();
            item.SubItems[RECEIVED_COLUMN].Text = Received(t).ToString();
            item.SubItems[STATUS_COLUMN].Text = (data.IsMaster ? "Online" : "Conversa") + (blocked > 0 ? ", com bloqueios" : "");
            // OnlineListSorter orders the status column by this tag: sessions with blocks ('B')
            // first, then conversations ('C') before logins ('O').
            item.Tag = new char[] { blocked > 0 ? 'B' : 'N', data.IsMaster ? 'O' : 'C' };
            item.SubItems[BLOCKED_COLUMN].Text = blocked.ToString();
            item.SubItems[TIME_COLUMN].Text = String.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
        }

        /// <summary>
        /// Handle of the user of the only selected row, null otherwise.
        /// </summary>
        public string SelectedUser
        {
            get
            {
                return ItemList.SelectedItems.Count == 1 ? ItemList.SelectedItems[0].SubItems[USER_COLUMN].Text : null;
            }
        }

        private void EnableOrDisableActions()
        {
            if (ItemList.Items.Count > 0)
                ActionBar.EnableAction("ExportToExcel");
            else
                ActionBar.DisableAction("ExportToExcel");

            if (ItemList.SelectedItems.Count > 0)
                ActionBar.EnableAction("ThreadCancel");
            else
                ActionBar.DisableAction("ThreadCancel");

            // The jumps name one user, so they need exactly one row.
            foreach (string action in new string[] { "FilterGraphAndStats", "SearchLogs", "View" })
                if (ItemList.SelectedItems.Count == 1)
                    ActionBar.EnableAction(action);
                else
                    ActionBar.DisableAction(action);
        }

        protected virtual void OnUserSelected(UserSelectedEventArgs e)
        {
            if (UserSelected != null)
                UserSelected(this, e);
        }

        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "ThreadCancel":
                    CancelThreads();
                    break;
                case "ServerGraphAndStats":
                    OnUserSelected(new UserSelectedEventArgs(null));
                    break;
                case "FilterGraphAndStats":
                    OnUserSelected(new UserSelectedEventArgs(SelectedUser));
                    break;
                case "SearchLogs":
                    ParentContainer.NavigateTo(typeof(SearchView), new object[] { TodaysSearch(), null, true });
                    break;
                case "View":
                    ViewConversation();
                    break;
                case "ExportToExcel":
                    new WindowsClient.Report.ExcelProvider().ExportToExcel("Painel de Atividades", ItemList, true);
                    break;
            }
        }

        /// <summary>
        /// Every selected session is ended on the server; the list is read again afterwards.
        /// </summary>
        public void CancelThreads()
        {
            WrapServerCall(delegate()
            {
                foreach (ListViewItem item in ItemList.SelectedItems)
                    Server.Threads.Cancel(item.Name);
            });

            RefreshView();
        }

        /// <summary>
        /// The logs of the selected user (and contact, for a conversation) since midnight.
        /// </summary>
        private SearchParameters TodaysSearch()
        {
            ListViewItem item = ItemList.SelectedItems[0];
            string contact = item.SubItems[CONTACT_COLUMN].Text.Split(',')[0];

            return new SearchParameters(item.SubItems[USER_COLUMN].Text, contact, DateTime.Today, DateTime.Today.AddDays(1),
                Activities.All, Activities.All, MsnpLogType.All, MsnpLogBlockedType.None, null);
        }

        /// <summary>
        /// Shows the conversation of the selected session as logged up to now.
        /// </summary>
        private void ViewConversation()
        {
            SearchParameters p = TodaysSearch();
            MsnpLogSearchResult result = null;

            WrapServerCall(delegate()
            {
                result = Plugin.Logs.Search(p.Start, DateTime.Now.AddMinutes(1), p.User, p.Contact, p.SearchContentType, p.SearchBlockedType, p.ContentFilter);
            });

            if (result != null)
                ParentContainer.NavigateTo(typeof(ConversationView), new object[] { result.Items, p.User, p.Contact, p.Start, p.End });
        }

        private void Threshold_ValueChanged(object sender, EventArgs e)
        {
            if (!isLoading)
                RefreshView();
        }

        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            RefreshView();
        }

        private void ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableOrDisableActions();
        }

        private void ItemList_DoubleClick(object sender, EventArgs e)
        {
            if (SelectedUser != null)
                OnUserSelected(new UserSelectedEventArgs(SelectedUser));
        }

        private void ItemList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            mySortAscending = e.Column == mySortColumn ? !mySortAscending : true;
            mySortColumn = e.Column;
            ItemList.ListViewItemSorter = new OnlineListSorter(e.Column, mySortAscending);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Item = new CustomPanel();
            this.Panel = new GroupBox();
            this.ItemList = new CustomListView();
            this.ActionBar = new MsnpThreadsActions();
            this.tmrUpdate = new Timer(this.components);
            this.Item.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.Panel);
            this.Item.Controls.Add(this.ItemList);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Padding = new Padding(11);
            this.Item.Size = new System.Drawing.Size(780, 286);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            // 
            // Panel
            // 
            this.Panel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Panel.BackColor = System.Drawing.Color.Transparent;
            this.Panel.Location = new System.Drawing.Point(10, 10);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(758, 80);
            this.Panel.TabIndex = 0;
            this.Panel.TabStop = false;
            this.Panel.Text = "Filtro";
            // 
            // ItemList
            // 
            this.ItemList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ItemList.Columns.Add("Usuário", 140);
            this.ItemList.Columns.Add("Contatos", 140);
            this.ItemList.Columns.Add("Início", 90);
            this.ItemList.Columns.Add("Mensagens Enviadas", 80);
            this.ItemList.Columns.Add("Mensagens Recebidas", 80);
            this.ItemList.Columns.Add("Status", 130);
            this.ItemList.Columns.Add("Mensagens Bloqueadas", 80);
            this.ItemList.Columns.Add("Tempo", 70);
            this.ItemList.FullRowSelect = true;
            this.ItemList.GridLines = true;
            this.ItemList.HideSelection = false;
            this.ItemList.Location = new System.Drawing.Point(10, 100);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new System.Drawing.Size(758, 176);
            this.ItemList.TabIndex = 1;
            this.ItemList.UseCompatibleStateImageBehavior = false;
            this.ItemList.View = View.Details;
            this.ItemList.SelectedIndexChanged += new EventHandler(this.ItemList_SelectedIndexChanged);
            this.ItemList.DoubleClick += new EventHandler(this.ItemList_DoubleClick);
            this.ItemList.ColumnClick += new ColumnClickEventHandler(this.ItemList_ColumnClick);
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 300);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(780, 36);
            this.ActionBar.TabIndex = 1;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new EventHandler<ActionEventArgs>(this.ActionBar_Action);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 2000;
            this.tmrUpdate.Tick += new EventHandler(this.tmrUpdate_Tick);
            // 
            // MsnpThreadsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Controls.Add(this.Item);
            this.Name = "MsnpThreadsView";
            this.Size = new System.Drawing.Size(800, 346);
            this.Item.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
