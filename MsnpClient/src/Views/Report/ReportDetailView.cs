using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Report
{
    /// <summary>
    /// Builds the report the filter raised and shows it: each table row of the XHTML document is
    /// one line, each image (logo, chart) is drawn where it stands. The same lines are printed.
    /// </summary>
    public class ReportDetailView : ViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private CustomPanel Item;
        private Panel Page;
        private ReportDetailActions ActionBar;
        private PrintDocument myDocument;

        /// <summary>
        /// The report in reading order: a string is a line of text, an Image is drawn whole.
        /// </summary>
        private List<object> myBlocks = new List<object>();
        private XmlDocument myXhtml;
        private int myPrintBlock;

        public ReportDetailView()
        {
            InitializeComponent();
            EnableOrDisableActions();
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
        /// The XHTML document of the report shown, null before the first report.
        /// </summary>
        public XmlDocument Xhtml
        {
            get { return myXhtml; }
        }

        /// <summary>
        /// ReportView passes the report to build; entering without one keeps what is shown.
        /// </summary>
        public override void EnterView(object[] parameters)
        {
            if (parameters != null && parameters.Length > 0 && parameters[0] is Report)
            {
                Report report = (Report)parameters[0];
                XmlDocument xhtml = null;

                WrapServerCall(delegate()
                {
                    xhtml = report.GetXhtmlData(Server, Plugin);
                });

                if (xhtml != null)
                {
                    myXhtml = xhtml;
                    myBlocks.Clear();
                    ReadBlocks(xhtml.DocumentElement["body"]);
                    Page.AutoScrollMinSize = new Size(0, MeasureBlocks(0, myBlocks.Count));
                    Page.Invalidate();
                }
            }

            EnableOrDisableActions();
            base.EnterView(parameters);
        }

        private void ReadBlocks(XmlNode node)
        {
            if (node == null)
                return;

            foreach (XmlNode child in node.ChildNodes)
            {
                XmlElement element = child as XmlElement;
                if (element == null)
                    continue;

                if (element.LocalName == "img")
                {
                    string file = element.GetAttribute("src").Replace('\\', Path.DirectorySeparatorChar);
                    if (File.Exists(file))
                    {
                        using (Image image = Image.FromFile(file))
                            myBlocks.Add(new Bitmap(image));
                    }
                }
                else if (element.LocalName == "tr" && element.SelectSingleNode(".//*[local-name()='table' or local-name()='img']") == null)
                {
                    List<string> cells = new List<string>();
                    foreach (XmlNode cell in element.ChildNodes)
                        cells.Add(cell.InnerText.Trim());
                    myBlocks.Add(String.Join("  |  ", cells.ToArray()));
                }
                else if (element.SelectSingleNode("*") == null)
                {
                    if (element.InnerText.Trim().Length > 0)
                        myBlocks.Add(element.InnerText.Trim());
                }
                else
                {
                    ReadBlocks(element);
                }
            }
        }

        private int BlockHeight(object block)
        {
            return block is Image ? ((Image)block).Height + 4 : Font.Height + 2;
        }

        private int MeasureBlocks(int first, int last)
        {
            int height = 0;
            for (int i = first; i < last; i++)
                height += BlockHeight(myBlocks[i]);
            return height;
        }

        private void DrawBlock(Graphics g, object block, float x, float y)
        {
            if (block is Image)
                g.DrawImage((Image)block, x, y, ((Image)block).Width, ((Image)block).Height);
            else
                g.DrawString((string)block, Font, Brushes.Black, x, y);
        }

        private void Page_Paint(object sender, PaintEventArgs e)
        {
            int y = Page.AutoScrollPosition.Y + 4;
            foreach (object block in myBlocks)
            {
                DrawBlock(e.Graphics, block, Page.AutoScrollPosition.X + 4, y);
                y += BlockHeight(block);
            }
        }

        private void EnableOrDisableActions()
        {
            if (myBlocks.Count > 0)
            {
                ActionBar.EnableAction("PrintPreview");
                ActionBar.EnableAction("Print");
            }
            else
            {
                ActionBar.DisableAction("PrintPreview");
                ActionBar.DisableAction("Print");
            }
        }

        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "Configure":
                    using (PageSetupDialog setup = new PageSetupDialog())
                    {
                        setup.Document = myDocument;
                        setup.ShowDialog(this);
                    }
                    break;
                case "PrintPreview":
                    using (PrintPreviewDialog preview = new PrintPreviewDialog())
                    {
                        preview.Document = myDocument;
                        preview.ShowDialog(this);
                    }
                    break;
                case "Print":
                    using (PrintDialog print = new PrintDialog())
                    {
                        print.Document = myDocument;
                        if (print.ShowDialog(this) == DialogResult.OK)
                            myDocument.Print();
                    }
                    break;
            }
        }

        /// <summary>
        /// Prints the blocks page by page; a block never splits across pages.
        /// </summary>
        private void myDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top;

            while (myPrintBlock < myBlocks.Count)
            {
                object block = myBlocks[myPrintBlock];
                if (y + BlockHeight(block) > e.MarginBounds.Bottom && y > e.MarginBounds.Top)
                    break;
                DrawBlock(e.Graphics, block, e.MarginBounds.Left, y);
                y += BlockHeight(block);
                myPrintBlock++;
            }

            e.HasMorePages = myPrintBlock < myBlocks.Count;
            if (!e.HasMorePages)
                myPrintBlock = 0;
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
            this.Page = new Panel();
            this.ActionBar = new ReportDetailActions();
            this.myDocument = new PrintDocument();
            this.Item.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Item.BackColor = Color.Transparent;
            this.Item.Controls.Add(this.Page);
            this.Item.FillColor = Color.Empty;
            this.Item.Location = new Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Padding = new Padding(11);
            this.Item.Size = new Size(780, 286);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            // 
            // Page
            // 
            this.Page.AutoScroll = true;
            this.Page.BackColor = Color.White;
            this.Page.BorderStyle = BorderStyle.FixedSingle;
            this.Page.Dock = DockStyle.Fill;
            this.Page.Name = "Page";
            this.Page.TabIndex = 0;
            this.Page.Paint += new PaintEventHandler(this.Page_Paint);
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
            this.myDocument.DocumentName = "Relatório";
            this.myDocument.PrintPage += new PrintPageEventHandler(this.myDocument_PrintPage);
            // 
            // ReportDetailView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Controls.Add(this.Item);
            this.Name = "ReportDetailView";
            this.Size = new Size(800, 346);
            this.Item.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
