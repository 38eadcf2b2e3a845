/*
 * A collapsible sidebar group: a title strip with a label and a toggle picture sits above
 * SidebarPanel, which holds links or SidebarButtons. A click on the title, label or toggle
 * switches the height between the 26 px strip and the remembered expanded height, and raises
 * StateChanged. Subclasses fill myLinkLabel, lay it out with InitializeSideBar, and then call
 * Initialize. Initialize wires each panel control so that a click clears the other buttons and
 * raises ItemSelected. Showing the control loads the open state from Program.Configuration and
 * hiding it saves the state back, while BeginUpdate and EndUpdate pause the custom painting.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace WindowsClient.Presentation.Controls
{
    public class SidebarItem : UserControl
    {
        /// <summary>
        /// Raised after every toggle in either direction, whether it came from a click or from the
        /// State setter.
        /// </summary>
        public event EventHandler StateChanged;
        /// <summary>
        /// Raised only for panel controls that Initialize wired. The sender is this item, not the
        /// control that was clicked.
        /// </summary>
        public event EventHandler ItemSelected;

        /// <summary>
        /// components owns icoList, so disposing it frees the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SidebarPanel starts at y=26, right under the 26 px title strip, and is anchored on all
        /// four sides. It therefore shrinks to nothing when the item collapses to 26 px and grows
        /// back when it expands. The icoList keys set here are the names that NewLinkLabel's
        /// ImageKey can refer to.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SidebarItem));
            this.titlePanel = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.LinkLabel();
            this.toggle = new System.Windows.Forms.PictureBox();
            this.SidebarPanel = new System.Windows.Forms.Panel();
            this.icoList = new System.Windows.Forms.ImageList(this.components);
            this.titlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toggle)).BeginInit();
            this.SuspendLayout();
            // 
            // titlePanel
            // 
            this.titlePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.titlePanel.Controls.Add(this.titleLabel);
            this.titlePanel.Controls.Add(this.toggle);
            this.titlePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.titlePanel.Location = new System.Drawing.Point(0, 0);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new System.Drawing.Size(200, 26);
            this.titlePanel.TabIndex = 0;
            this.titlePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.titlePanel_Paint);
            this.titlePanel.Click += new System.EventHandler(this.titlePanel_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.titleLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.titleLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.titleLabel.Location = new System.Drawing.Point(11, 8);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(49, 13);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.TabStop = true;
            this.titleLabel.Text = "Sample";
            this.titleLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.titleLabel.Click += new System.EventHandler(this.titleLabel_Click);
            // 
            // toggle
            // 
            this.toggle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toggle.Location = new System.Drawing.Point(177, 2);
            this.toggle.Name = "toggle";
            this.toggle.Size = new System.Drawing.Size(21, 21);
            this.toggle.TabIndex = 0;
            this.toggle.TabStop = false;
            this.toggle.Click += new System.EventHandler(this.toggle_Click);
            this.toggle.Paint += new System.Windows.Forms.PaintEventHandler(this.toggle_Paint);
            // 
            // SidebarPanel
            // 
            this.SidebarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SidebarPanel.Location = new System.Drawing.Point(1, 26);
            this.SidebarPanel.Name = "SidebarPanel";
            this.SidebarPanel.Size = new System.Drawing.Size(198, 123);
            this.SidebarPanel.TabIndex = 1;
            // 
            // icoList
            // 
            this.icoList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icoList.ImageStream")));
            this.icoList.TransparentColor = System.Drawing.Color.Transparent;
            this.icoList.Images.SetKeyName(0, "Ports");
            this.icoList.Images.SetKeyName(1, "Portranges");
            this.icoList.Images.SetKeyName(2, "user");
            this.icoList.Images.SetKeyName(3, "advanced_config");
            this.icoList.Images.SetKeyName(4, "users_config");
            this.icoList.Images.SetKeyName(5, "car");
            this.icoList.Images.SetKeyName(6, "help");
            this.icoList.Images.SetKeyName(7, "planet");
            this.icoList.Images.SetKeyName(8, "alert");
            this.icoList.Images.SetKeyName(9, "alert_notifications");
            this.icoList.Images.SetKeyName(10, "SAAlerts");
            this.icoList.Images.SetKeyName(11, "monitor");
            this.icoList.Images.SetKeyName(12, "SACharts");
            this.icoList.Images.SetKeyName(13, "activities");
            this.icoList.Images.SetKeyName(14, "ServerConfig");
            this.icoList.Images.SetKeyName(15, "AdministrativeUsers");
            this.icoList.Images.SetKeyName(16, "ProxyUsers");
            this.icoList.Images.SetKeyName(17, "text_configurations");
            this.icoList.Images.SetKeyName(18, "block_configurations");
            this.icoList.Images.SetKeyName(19, "time_configurations");
            this.icoList.Images.SetKeyName(20, "todo_configurations");
            this.icoList.Images.SetKeyName(21, "filter");
            this.icoList.Images.SetKeyName(22, "groups_management");
            this.icoList.Images.SetKeyName(23, "blocked");
            this.icoList.Images.SetKeyName(24, "blocked_off");
            this.icoList.Images.SetKeyName(25, "conversation");
            this.icoList.Images.SetKeyName(26, "conversation_off");
            this.icoList.Images.SetKeyName(27, "License");
            this.icoList.Images.SetKeyName(28, "ServerInfo");
            this.icoList.Images.SetKeyName(29, "Netrange");
            this.icoList.Images.SetKeyName(30, "Netmask");
            this.icoList.Images.SetKeyName(31, "contacts");
            this.icoList.Images.SetKeyName(32, "profile");
            this.icoList.Images.SetKeyName(33, "Plugins");
            this.icoList.Images.SetKeyName(34, "expressions_rules");
            this.icoList.Images.SetKeyName(35, "management_rules");
            this.icoList.Images.SetKeyName(36, "time_rules");
            this.icoList.Images.SetKeyName(37, "resource_rules");
            this.icoList.Images.SetKeyName(38, "sectors_rules");
            this.icoList.Images.SetKeyName(39, "SAActivities");
            this.icoList.Images.SetKeyName(40, "email");
            this.icoList.Images.SetKeyName(41, "SAStatistics");
            // 
            // SidebarItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SidebarPanel);
            this.Controls.Add(this.titlePanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "SidebarItem";
            this.Size = new System.Drawing.Size(200, 150);
            this.titlePanel.ResumeLayout(false);
            this.titlePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toggle)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Panel titlePanel;
        private PictureBox toggle;
        /// <summary>
        /// Public host for the item's links and buttons. Initialize, button_ItemSelected and
        /// UnselectItems all walk its Controls.
        /// </summary>
        public Panel SidebarPanel;
        private LinkLabel titleLabel;
        /// <summary>
        /// Shared with every link through NewLinkLabel and InitializeSideBar, so the links show
        /// icons from this list.
        /// </summary>
        protected ImageList icoList;

        /// <summary>
        /// Expanded height to restore. -1 means it has not been recorded yet.
        /// </summary>
        private int myHeight = -1;
        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate. OnPaint and titlePanel_Paint both check it.
        /// </summary>
        private bool myIsUpdating = false;
        /// <summary>
        /// Set only by EnterContext outside the designer. ExitContext saves nothing until it is
        /// true.
        /// </summary>
        private bool myEntered = false;

        public SidebarItem()
        {
            InitializeComponent();

            // Starts empty. Subclasses add labels to it before InitializeSideBar lays them out.
            myLinkLabel = new List<LinkLabel>();
            // An empty menu item, returned by GetToolStripMenu unless a subclass replaces or
            // overrides it.
            myMenu = new ToolStripMenuItem();

            // SupportsTransparentBackColor must be set before BackColor is assigned Transparent
            // below. Without it, Windows Forms rejects a transparent BackColor with an exception.
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            // UserPaint and AllPaintingInWmPaint route all drawing through OnPaint, and
            // DoubleBuffer draws it off-screen first. ResizeRedraw repaints the whole control on
            // resize, which matters because the outline is built from the current width and
            // height.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);

            this.titlePanel.BackColor = System.Drawing.Color.Transparent;
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Left padding of 20 keeps the text clear of the icon drawn at the left edge. The width of
        /// 184 placed at x=8 ends at 192, inside the 198 px panel.
        /// </summary>
        protected virtual LinkLabel NewLinkLabel(string Text, string ImageKey, LinkLabelLinkClickedEventHandler EventOnClick)
        {
            LinkLabel linkLabel = new LinkLabel();
            linkLabel.ImageList = icoList;
            linkLabel.ImageKey = ImageKey;
            linkLabel.ImageAlign = ContentAlignment.MiddleLeft;
            linkLabel.Text = Text;
            linkLabel.Size = new Size(184, 16);
            linkLabel.Padding = new Padding(20, 0, 0, 0);
            linkLabel.LinkBehavior = LinkBehavior.HoverUnderline;

            // The label is only built and returned. The caller must still add it to myLinkLabel or
            // SidebarPanel.
            linkLabel.LinkClicked += EventOnClick;
            return linkLabel;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // While updating, custom drawing is skipped, but base.OnPaint still runs so Paint
            // subscribers are called.
            if (myIsUpdating)
            {
                base.OnPaint(e);
                return;
            }

            Rectangle clientRectangle = this.ClientRectangle;

            int width = clientRectangle.Width;
            int height = clientRectangle.Height;

            if (Application.RenderWithVisualStyles)
            {
                // The outline cuts 2 px off both top corners. Clipping to it keeps the themed
                // background out of those corners.
                System.Drawing.Point[] corners = new System.Drawing.Point[] {
			        new Point(2, 0),
			        new Point(width - 2, 0),
			        new Point(width, 2),
			        new Point(width, height),
			        new Point(0, height),
			        new Point(0, 2),
			        new Point(2, 0),
		        };

                // The first point starts the figure and the other six are lines. The last point
                // repeats (2,0), which closes the outline. At a width of 200, the top edge runs
                // from x=2 to x=198.
                Region region = new Region(new GraphicsPath(corners, new byte[] { (byte)PathPointType.Start, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line }));

                // The clip stays on e.Graphics, so any Paint subscribers called by base.OnPaint
                // below also draw inside the outline.
                e.Graphics.Clip=region;

                System.Windows.Forms.VisualStyles.VisualStyleElement element = System.Windows.Forms.VisualStyles.VisualStyleElement.ExplorerBar.NormalGroupBackground.Normal;
                System.Windows.Forms.VisualStyles.VisualStyleRenderer r = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(element);
                r.DrawBackground(e.Graphics, clientRectangle);
            }
            else
            {
                // DrawRectangle draws one pixel past the given size, hence width-1 and height-1.
                e.Graphics.DrawRectangle(System.Drawing.SystemPens.Control, new Rectangle(new Point(0, 0), new Size(width - 1, height - 1)));
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Builds the same cut-corner outline as OnPaint, but from the title strip's own client
        /// size.
        /// </summary>
        protected virtual void titlePanel_Paint(object sender, PaintEventArgs e)
        {
            if (myIsUpdating)
                return;

            Rectangle clientRectangle = ((Control)sender).ClientRectangle;

            int width = clientRectangle.Width;
            int height = clientRectangle.Height;

            System.Drawing.Point[] corners = new System.Drawing.Point[] {
			    new Point(2, 0),
			    new Point(width - 2, 0),
			    new Point(width, 2),
			    new Point(width, height),
			    new Point(0, height),
			    new Point(0, 2),
			    new Point(2, 0),
		    };

            Region region = new Region(new GraphicsPath(corners, new byte[] { (byte)PathPointType.Start, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line }));

            if (Application.RenderWithVisualStyles)
            {
                System.Windows.Forms.VisualStyles.VisualStyleElement element = System.Windows.Forms.VisualStyles.VisualStyleElement.ExplorerBar.NormalGroupHead.Normal;
                System.Windows.Forms.VisualStyles.VisualStyleRenderer r = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(element);
                r.DrawBackground(e.Graphics, clientRectangle);
                // The clip is set after the themed head is drawn, so it does not cut the head's
                // corners. It only affects later drawing with this Graphics in the same paint.
                e.Graphics.Clip=region;
            }
            else
            {
                // Without visual styles the strip is a plain fill, with no outline and no clip.
                e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Control, ((Control)sender).ClientRectangle);
            }
        }

        /// <summary>
        /// Reset and counted by InitializeSideBar, and read through LinkLabelCount.
        /// </summary>
        private int printedLinkLabel = 0;
        public int LinkLabelCount
        {
            get
            {
                return printedLinkLabel;
            }
        }
        protected List<LinkLabel> myLinkLabel;

        /// <summary>
        /// Lays links in a column starting at y=8, 25 px apart, then adds 30 for the title and
        /// margin. For example, 3 links give 8+75=83, so Height becomes 113.
        /// </summary>
        protected virtual void InitializeSideBar()
        {
            int height = 8;

            printedLinkLabel = 0;

            foreach (LinkLabel linkLabel in myLinkLabel)
            {
                // The list is reassigned so that labels built outside NewLinkLabel also draw from
                // this item's icons.
                linkLabel.ImageList = icoList;
                SidebarPanel.Controls.Add(linkLabel);
                linkLabel.Location = new Point(8, height);
                height += 25;
                printedLinkLabel++;
            }

            this.Height = height + 30;
        }

        /// <summary>
        /// The first call records the current height as the expanded height. Only controls already
        /// in SidebarPanel get wired to selection, so links must be added before this runs.
        /// </summary>
        public virtual void Initialize()
        {
            // Each call subscribes the handlers again. A second call would make each click raise
            // ItemSelected twice.
            LocalizationProvider.Configure(this);
            if (myHeight == -1)
            {
                myHeight = this.Height;
            }

            foreach (Control c in this.SidebarPanel.Controls)
            {
                // SidebarButton is tested first. LinkLabels are wired through Click, so the
                // LinkClicked handler given to NewLinkLabel still runs on its own.
                if (c is SidebarButton)
                {
                    ((SidebarButton)c).ItemSelected += new EventHandler(button_ItemSelected);
                }
                else if (c is LinkLabel)
                {
                    ((LinkLabel)c).Click += new EventHandler(button_ItemSelected);
                }
            }
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        public virtual void Terminate()
        {
        }

        /// <summary>
        /// The title strip, the label and the toggle all lead to Toggle_State, so any of them
        /// collapses or expands the item.
        /// </summary>
        private void titlePanel_Click(object sender, EventArgs e)
        {
            Toggle_State(sender, e);
        }

        /// <summary>
        /// Skipped in the designer, where the stored setting is neither read nor written.
        /// </summary>
        public virtual void EnterContext()
        {
            if (!this.DesignMode)
            {
                // Assigning State may call Toggle_State, so loading a stored value that differs
                // from the current height also raises StateChanged.
                State = Program.Configuration.UI.GetSidebarConfig(this).State;
                myEntered = true;
            }
        }

        /// <summary>
        /// Saves only after the first EnterContext: hiding an item that was never shown (as
        /// RegisterContext does) would overwrite the stored state before it is read.
        /// </summary>
        public virtual void ExitContext()
        {
            if (!this.DesignMode && myEntered)
            {
                Program.Configuration.UI.GetSidebarConfig(this).State = State;
            }
        }

        /// <summary>
        /// The title strip is 26 px high, so a height of exactly 26 means collapsed. Collapsing
        /// saves the current height first, so expanding restores the last expanded height rather
        /// than the designer height.
        /// </summary>
        private void Toggle_State(object sender, EventArgs e)
        {
            // For example, at Height 113 a click stores 113 in myHeight and sets Height to 26. The
            // next click sets Height back to 113.
            if (this.Height > 26)
            {
                myHeight = this.Height;
                this.Height = 26;
            }
            else
            {
                this.Height = myHeight;
            }
            OnStateChanged(new EventArgs());
        }

        /// <summary>
        /// True when expanded. This is derived only from Height &gt; 26, so setting Height directly
        /// also changes it.
        /// </summary>
        public bool State
        {
            get
            {
                // Any height above 26 counts as expanded, including heights set directly by a
                // parent or by InitializeSideBar.
                return (this.Height > 26);
            }
            set
            {
                // Toggles only on a mismatch, so StateChanged fires only when the state really
                // changes.
                if (value != this.Height > 26)
                {
                    Toggle_State(this, new EventArgs());
                }
            }
        }

        private void toggle_Click(object sender, EventArgs e)
        {
            Toggle_State(sender, e);
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                // titleLabel is AutoSize, so the label's width follows the text.
                return titleLabel.Text;
            }
            // Keeps base.Text in step with the visible title.
            set
            {
                titleLabel.Text = value;
                base.Text = value;
            }
        }

        /// <summary>
        /// Stays -1 until Initialize runs or the item is first collapsed.
        /// </summary>
        public int OriginalHeight
        {
            // The same field Toggle_State writes, so after a collapse it holds the last expanded
            // height rather than the first.
            get { return myHeight; }
        }

        private void titleLabel_Click(object sender, EventArgs e)
        {
            Toggle_State(sender, e);
        }

        /// <summary>
        /// The base item links to no view. Subclasses override this to claim view types.
        /// </summary>
        public virtual bool LinksToView(Type viewType)
        {
            return false;
        }

        /// <summary>
        /// Leaves only the sender selected among SidebarButtons before announcing the selection.
        /// </summary>
        private void button_ItemSelected(object sender, EventArgs e)
        {
            // The sender can be a LinkLabel, which is not a SidebarButton, so clicking a link
            // clears every button in the panel.
            foreach (Control control in this.SidebarPanel.Controls)
            {
                if (control is SidebarButton && control != sender)
                {
                    ((SidebarButton)control).State = false;
                }
            }

            // Raised for buttons and links alike, after the other buttons have been cleared.
            OnItemSelected(new EventArgs());
        }

        /// <summary>
        /// Requires Parent to be a Sidebar whose Parent implements IViewContainer. The casts throw
        /// otherwise, and a null Parent throws when its Parent is read.
        /// </summary>
        protected IViewContainer ViewContainer
        {
            get
            {
                return (IViewContainer)((Sidebar)this.Parent).Parent;
            }
        }

        protected virtual void OnStateChanged(EventArgs eventArgs)
        {
            if (StateChanged != null)
            {
                StateChanged(this, eventArgs);
            }
        }

        private void OnItemSelected(EventArgs eventArgs)
        {
            if (ItemSelected != null)
            {
                ItemSelected(this, eventArgs);
            }
        }

        /// <summary>
        /// Clears every SidebarButton, with no exception for a sender and without raising
        /// ItemSelected.
        /// </summary>
        internal void UnselectItems()
        {
            foreach (Control control in this.SidebarPanel.Controls)
            {
                if (control is SidebarButton)
                {
                    ((SidebarButton)control).State = false;
                }
            }
        }

        internal void BeginUpdate()
        {
            // Requests no repaint. toggle_Paint does not check this flag, so the toggle keeps
            // drawing during an update.
            myIsUpdating = true;
        }

        /// <summary>
        /// Clearing the flag alone would not redraw, so the control is invalidated to repaint in
        /// full.
        /// </summary>
        internal void EndUpdate()
        {
            myIsUpdating = false;
            this.Invalidate();
        }

        protected ToolStripMenuItem myMenu;

        public virtual ToolStripMenuItem GetToolStripMenu()
        {
            return myMenu;
        }

        /// <summary>
        /// Static, so one font instance is shared by every SidebarItem.
        /// </summary>
        private static Font toggleFont = new Font("Marlett", 10);
        private void toggle_Paint(object sender, PaintEventArgs e)
        {
            if (Application.RenderWithVisualStyles)
            {
                System.Windows.Forms.VisualStyles.VisualStyleElement element;
                // An expanded item draws the ExplorerBar collapse element, and a collapsed item
                // draws the expand element.
                if (State)
                    element = System.Windows.Forms.VisualStyles.VisualStyleElement.ExplorerBar.NormalGroupCollapse.Normal;
                else
                    element = System.Windows.Forms.VisualStyles.VisualStyleElement.ExplorerBar.NormalGroupExpand.Normal;
                System.Windows.Forms.VisualStyles.VisualStyleRenderer r = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(element);
                r.DrawBackground(e.Graphics, new Rectangle(new System.Drawing.Point(0, 0), toggle.Size));
            }
            else
            {
                // Light lines on the top and left and dark lines on the bottom and right give a
                // raised edge when visual styles are off.
                e.Graphics.DrawLine(System.Drawing.SystemPens.ControlLightLight, new System.Drawing.Point(0, 3), new System.Drawing.Point(toggle.Width - 5, 3));
                e.Graphics.DrawLine(System.Drawing.SystemPens.ControlLightLight, new System.Drawing.Point(0, 3), new System.Drawing.Point(0, toggle.Height - 2));

                e.Graphics.DrawLine(System.Drawing.SystemPens.ControlDark, new System.Drawing.Point(toggle.Width - 5, toggle.Height - 2), new System.Drawing.Point(toggle.Width - 5, 3));
                e.Graphics.DrawLine(System.Drawing.SystemPens.ControlDark, new System.Drawing.Point(toggle.Width - 5, toggle.Height - 2), new System.Drawing.Point(0, toggle.Height - 2));

                // The text box starts at y=5 and is 5 px narrower, which keeps the glyph inside
                // the lines drawn above. With a 21 px toggle, those lines span x 0 to 16 and y 3
                // to 19.
                RectangleF rect = new RectangleF(0, 5, toggle.Width - 5, toggle.Height - 5);
                // State picks which Marlett glyph is drawn inside the raised edge.
                if (State)
                    e.Graphics.DrawString("t", toggleFont, System.Drawing.SystemBrushes.ControlText, rect);
                else
                    e.Graphics.DrawString("u", toggleFont, System.Drawing.SystemBrushes.ControlText, rect);
            }
        }

        /// <summary>
        /// Empty in the base item. Subclasses override it to react to server events.
        /// </summary>
        public virtual void DispatchServerEvent(MilaRo.WatchEventArgs e)
        {
        }

        /// <summary>
        /// Showing loads the stored open state and hiding saves it. ExitContext also runs when
        /// visible but ViewContainer is null.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!DesignMode)
            {
                // Visible is tested first, so hiding the item never reads ViewContainer and
                // reaches ExitContext without the parent casts.
                if (Visible && ViewContainer != null)
                {
                    EnterContext();
                }
                else
                {
                    ExitContext();
                }
            }
            // Runs after the state is loaded or saved, so VisibleChanged subscribers see the
            // updated height.
            base.OnVisibleChanged(e);
        }
    }
}
