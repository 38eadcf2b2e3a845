using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Search
{
    /// <summary>
    /// Shows the conversations chosen in the search results, one row per event. Parameters are
    /// {List&lt;MsnpLogItem&gt; conversations, user, contact, start, end}.
    /// </summary>
    public class ConversationView : ViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private CustomPanel Item;
        private Label ItemHeader;
        private CustomListView ItemList;
        private ColumnHeader TimeColumn;
        private ColumnHeader UserColumn;
        private ColumnHeader ContactColumn;
        private ColumnHeader FromColumn;
        private ColumnHeader ActivityColumn;
        private ColumnHeader DetailColumn;
        private ColumnHeader BlockedColumn;
        private SearchDetailActions ActionBar;
        private PrintDocument myDocument;

        /// <summary>
        /// Next row to print; the pages of one print job continue from here.
        /// </summary>
        private int myPrintRow;

        public ConversationView()
        {
            InitializeComponent();
            ItemList.Name = "ConversationList";
        }

        public override void EnterView(object[] parameters)
        {
            ItemList.Items.Clear();

            if (parameters != null && parameters.Length > 0 && parameters[0] is List<MsnpLogItem>)
            {
                ItemHeader.Text = "Conversas de " + parameters[1] + " com " + parameters[2];

                foreach (MsnpLogItem conversation in (List<MsnpLogItem>)parameters[0])
                {
                    if (conversation == null)
                        continue;

                    foreach (MsnpLogItemDetail detail in conversation.Items)
                    {
                        ListViewItem row = new ListViewItem(new string[] {
                            ToLocalTime(detail.Time),
                            conversation.User,
                            conversation.Contact,
                            detail.User,
                            detail.Type == MsnpLogItemType.Activity ? detail.Activity : detail.Type.ToString(),
                            detail.Detail,
                            detail.IsBlocked ? "Sim" : "Não" });
                        ItemList.Items.Add(row);
                    }
                }
            }

            if (ItemList.Items.Count > 0)
            {
                ActionBar.EnableAction("CopyConversation");
                ActionBar.EnableAction("Print");
                ActionBar.EnableAction("ExportToExcel");
            }
            else
            {
                ActionBar.DisableAction("CopyConversation");
                ActionBar.DisableAction("Print");
                ActionBar.DisableAction("ExportToExcel");
            }

            base.EnterView(parameters);
        }

        public override string Title
        {
            get { return ItemHeader.Text; }
        }

        /// <summary>
        /// Log times are seconds since 1970-01-01 UTC, as in the search results.
        /// </summary>
        private static string ToLocalTime(string time)
        {
            int seconds;
            if (!int.TryParse(time, out seconds))
                return time;
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime().ToString("dd/MM/yyyy HH:mm:ss");
        }

        /// <summary>
        /// The conversation as plain text, one line per row: "[time] from (activity): text".
        /// </summary>
        public string ConversationText
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (ListViewItem row in ItemList.Items)
                    text.AppendLine(GetLine(row));
                return text.ToString();
            }
        }

        private static string GetLine(ListViewItem row)
        {
            return "[" + row.SubItems[0].Text + "] " + row.SubItems[3].Text + " (" + row.SubItems[4].Text + ")" +
                (row.SubItems[6].Text == "Sim" ? " [bloqueado]" : "") + ": " + row.SubItems[5].Text;
        }

        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "Back":
                    ParentContainer.Back();
                    break;
                case "CopyConversation":
                    Clipboard.SetText(ConversationText);
                    break;
                case "Print":
                    Print();
                    break;
                case "ExportToExcel":
                    new WindowsClient.Report.ExcelProvider().ExportToExcel(ItemHeader.Text, ItemList, true);
                    break;
            }
        }

        /// <summary>
        /// Opens the print preview, from which the conversation is printed.
        /// </summary>
        public void Print()
        {
            myPrintRow = 0;
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = myDocument;
                preview.ShowDialog(this);
            }
        }

        private void myDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top;
            float lineHeight = Font.GetHeight(e.Graphics);

            if (myPrintRow == 0)
            {
                e.Graphics.DrawString(ItemHeader.Text, new Font(Font, FontStyle.Bold), Brushes.Black, e.MarginBounds.Left, y);
                y += lineHeight * 2;
            }

            while (myPrintRow < ItemList.Items.Count && y + lineHeight <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(GetLine(ItemList.Items[myPrintRow]), Font, Brushes.Black, e.MarginBounds.Left, y);
                y += lineHeight;
                myPrintRow++;
            }

            e.HasMorePages = myPrintRow < ItemList.Items.Count;
            if (!e.HasMorePages)
                myPrintRow = 0;
        }

        private void Item_Resize(object sender, EventArgs e)
        {
            ItemHeader.Width = Item.Width - 3;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Item = new CustomPanel();
            this.ItemHeader = new Label();
            this.ItemList = new CustomListView();
            this.TimeColumn = new ColumnHeader();
            this.UserColumn = new ColumnHeader();
            this.ContactColumn = new ColumnHeader();
            this.FromColumn = new ColumnHeader();
            this.ActivityColumn = new ColumnHeader();
            this.DetailColumn = new ColumnHeader();
            this.BlockedColumn = new ColumnHeader();
            this.ActionBar = new SearchDetailActions();
            this.myDocument = new PrintDocument();
            this.Item.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Item.BackColor = Color.Transparent;
            this.Item.Controls.Add(this.ItemList);
            this.Item.Controls.Add(this.ItemHeader);
            this.Item.FillColor = Color.Empty;
            this.Item.Location = new Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Size = new Size(780, 286);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            this.Item.Resize += new EventHandler(this.Item_Resize);
            // 
            // ItemHeader
            // 
            this.ItemHeader.Location = new Point(0, 0);
            this.ItemHeader.Name = "ItemHeader";
            this.ItemHeader.Size = new Size(777, 24);
            this.ItemHeader.TabIndex = 0;
            this.ItemHeader.Text = "Conversas";
            this.ItemHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ItemList
            // 
            this.ItemList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ItemList.Columns.AddRange(new ColumnHeader[] {
            this.TimeColumn,
            this.UserColumn,
            this.ContactColumn,
            this.FromColumn,
            this.ActivityColumn,
            this.DetailColumn,
            this.BlockedColumn});
            this.ItemList.FullRowSelect = true;
            this.ItemList.GridLines = true;
            this.ItemList.HideSelection = false;
            this.ItemList.Location = new Point(10, 30);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new Size(758, 246);
            this.ItemList.TabIndex = 1;
            this.ItemList.UseCompatibleStateImageBehavior = false;
            this.ItemList.View = View.Details;
            // 
            // TimeColumn
            // 
            this.TimeColumn.Text = "Data/Hora";
            this.TimeColumn.Width = 120;
            // 
            // UserColumn
            // 
            this.UserColumn.Text = "Usuário";
            this.UserColumn.Width = 120;
            // 
            // ContactColumn
            // 
            this.ContactColumn.Text = "Contato";
            this.ContactColumn.Width = 120;
            // 
            // FromColumn
            // 
            this.FromColumn.Text = "Remetente";
            this.FromColumn.Width = 120;
            // 
            // ActivityColumn
            // 
            this.ActivityColumn.Text = "Evento";
            this.ActivityColumn.Width = 90;
            // 
            // DetailColumn
            // 
            this.DetailColumn.Text = "Conteúdo";
            this.DetailColumn.Width = 200;
            // 
            // BlockedColumn
            // 
            this.BlockedColumn.Text = "Bloqueado";
            this.BlockedColumn.Width = 70;
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ActionBar.BackColor = Color.Transparent;
            this.ActionBar.FillColor = Color.Empty;
            this.ActionBar.Location = new Point(10, 300);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new Padding(8);
            this.ActionBar.Size = new Size(780, 36);
            this.ActionBar.TabIndex = 1;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new EventHandler<ActionEventArgs>(this.ActionBar_Action);
            // 
            // myDocument
            // 
            this.myDocument.DocumentName = "Conversa";
            this.myDocument.PrintPage += new PrintPageEventHandler(this.myDocument_PrintPage);
            // 
            // ConversationView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Controls.Add(this.Item);
            this.Name = "ConversationView";
            this.Size = new Size(800, 346);
            this.Item.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
