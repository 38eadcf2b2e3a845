/*
 * Stacks item controls vertically inside an auto-scrolling panel, with 12-pixel margins at the
 * sides and between items. Add places each new item below the running bottom edge myTop. When any
 * item changes State or visibility, RefreshStates lays out all visible items again and recomputes
 * myTop. A selection in one item clears the selections in all the others. BeginUpdate and
 * EndUpdate pass through to every item and suppress this control's painting meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;

using MilaRo;
using System.Drawing;

namespace WindowsClient.Presentation.Controls
{
    public class Sidebar : UserControl
    {
        /// <summary>
        /// Bottom edge of the last placed item, without its trailing margin. Add adds the 12-pixel
        /// gap before placing the next item.
        /// </summary>
        private int myTop;
        private bool myIsUpdating;

        public Sidebar()
        {
            InitializeComponent();
            myTop = 0;
            this.BackColor = System.Drawing.SystemColors.Window;
            
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // While updating, painting is skipped entirely, base.OnPaint included, so Paint
            // handlers do not run either.
            if (myIsUpdating == true)
                return;

            if (Application.RenderWithVisualStyles == true)
            {
                System.Windows.Forms.VisualStyles.VisualStyleElement backElement = System.Windows.Forms.VisualStyles.VisualStyleElement.ExplorerBar.HeaderBackground.Normal;
                System.Windows.Forms.VisualStyles.VisualStyleRenderer renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(backElement);
                renderer.DrawBackground(e.Graphics, this.ClientRectangle);
            }

            base.OnPaint(e);
        }

        protected IViewContainer ViewContainer
        {
            // Null when the parent does not implement IViewContainer.
            get { return this.Parent as IViewContainer; }
        }

        #region Sidebar Members

        /// <summary>
        /// The context string is not read. Items that link to viewType get State true, and other
        /// items keep their state. The foreach cast requires every child control to be a
        /// SidebarItem.
        /// </summary>
        public void SetContext(string context, Type viewType)
        {
            foreach (SidebarItem item in Controls)
            {
                if (item.LinksToView(viewType))
                    item.State = true;
            }
        }

        public IView CurrentView
        {
            get { throw new NotSupportedException(); }
        }

        public void Add(SidebarItem item)
        {
            // beginning of next item is equal to myTop + margin + item.Height
            myTop += 12;
            item.Visible = true;

            // sets item in its position
            item.Location = new Point(12, myTop);
            // Leaves 12 pixels on each side; the right anchor keeps that margin as the sidebar
            // resizes.
            item.Width = this.Width - 24;

            item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // connect events
            item.StateChanged += new EventHandler(item_NotifyStateChange);
            item.ItemSelected += new EventHandler(item_ItemSelected);
            item.VisibleChanged += new EventHandler(item_NotifyStateChange);

            this.Controls.Add(item);

            // added after so the item can calculate its height
            item.Initialize();

            // update myTop
            if (item.State == true)
                myTop += item.OriginalHeight;
            else
                myTop += item.Height;
        }

        /// <summary>
        /// Keeps selection exclusive: UnselectItems is called on every item except the sender.
        /// </summary>
        void item_ItemSelected(object sender, EventArgs e)
        {
            foreach (SidebarItem currentItem in Controls)
            {
                if (currentItem == sender)
                    continue;

                currentItem.UnselectItems();
            }
        }

        void item_NotifyStateChange(object sender, EventArgs e)
        {
            RefreshStates();
        }

        public void RefreshStates()
        {
            // Example: visible items 40 and 60 high get tops 12 and 64. currentTop ends at 136 and
            // myTop becomes 124, the bottom of the second item. With no visible items, myTop is 0.
            int currentTop = 12;

            for (int i = 0; i < this.Controls.Count; ++i)
            {
                // ignore hidden items
                if (this.Controls[i].Visible == false)
                    continue;
                
                this.Controls[i].Top = currentTop;
                currentTop += this.Controls[i].Height + 12;
            }

            myTop = currentTop - 12;
        }

        public void Remove(SidebarItem item)
        {
            // removes from controls
            this.Controls.Remove(item);

            // relays out remaining items and recomputes myTop
            RefreshStates();
        }

        public void RemoveAt(int index)
        {
            Remove(this.Controls[index] as SidebarItem);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SidebarContainer
            // 
            this.AutoScroll = true;
            this.CausesValidation = false;
            this.Name = "SidebarContainer";
            this.Size = new System.Drawing.Size(209, 150);
            this.ResumeLayout(false);
        }

        public SidebarItem[] GetItems()
        {
            SidebarItem[] items = new SidebarItem[Controls.Count];
            // Copying into a SidebarItem array throws if any child control is of another type.
            Controls.CopyTo(items, 0);
            return items;
        }

        internal void ClearItems()
        {
            // Removes children from the front until none remain, then resets myTop so the next Add
            // starts at the top margin.
            while (Controls.Count > 0)
                Controls.RemoveAt(0);

            myTop = 0;
        }

        public void BeginUpdate()
        {
            // Items enter update mode before this control's flag is set; EndUpdate does the
            // reverse, clearing the flag before the items resume.
            foreach (SidebarItem item in Controls)
            {
                item.BeginUpdate();
            }

            this.myIsUpdating = true;
        }

        public void EndUpdate()
        {
            this.myIsUpdating = false;

            foreach (SidebarItem item in Controls)
            {
                item.EndUpdate();
            }
        }

        #endregion
    }
}
