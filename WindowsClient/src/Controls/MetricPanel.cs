using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// Panel that stacks MetricItem rows at LineHeight each and scrolls them with its own pair of
	/// scrollbars instead of AutoScroll.
	/// </summary>
	public class MetricPanel : System.Windows.Forms.Panel
	{
		#region Private Constant Members

		private const int _offsetTop=0;

		#endregion

		#region Private Members

		private int _columns;
		private int _columnWidth;
		private int _lineHeight;
		
		private HScrollBar hScrollBar1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.PictureBox plug;

		#endregion

		#region Events

		public event EventHandler ColumnsChanged;
		public event EventHandler ColumnWidthChanged;
		public event EventHandler LineHeightChanged;

		#endregion

		#region Constructors

		public MetricPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// User painting with double buffering keeps the rows from flickering while they are
			// moved on every scroll.
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			SetStyle(ControlStyles.ResizeRedraw,true);

			_columns=1;
			_lineHeight=18;
			_columnWidth=50;
			_columns=1;
			this.Font=SystemFonts.MenuFont;
		}

		#endregion

		#region Properties
		public int Columns
		{
			get { return _columns; }
			set 
			{ 
				_columns = value;
				OnColumnsChanged(new EventArgs());
			}
		}

		public int ColumnWidth
		{
			get { return _columnWidth; }
			set 
			{ 
				_columnWidth = value;
				OnColumnWidthChanged(new EventArgs());
			}
		}

		public int LineHeight
		{
			get { return _lineHeight; }
			set 
			{ 
				_lineHeight = value;
				OnLineHeightChanged(new EventArgs());
			}
		}

		#endregion

		#region Virtual Event Invokers

		/// <summary>
		/// The scrollbars hug the bottom and right edges and the plug sits at their meeting corner;
		/// layout is redone after every resize.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			hScrollBar1.Left=0;
			hScrollBar1.Top=ClientRectangle.Height-hScrollBar1.Height;
			hScrollBar1.Width=ClientRectangle.Width;
			vScrollBar1.Top=0;
			vScrollBar1.Left=ClientRectangle.Width-vScrollBar1.Width;
			vScrollBar1.Height=ClientRectangle.Height;
			plug.Top=hScrollBar1.Top;
			plug.Left=vScrollBar1.Left;
			plug.Width=vScrollBar1.Width;
			plug.Height=hScrollBar1.Height;
			RepositionChildren();
		}

		protected virtual void OnColumnsChanged(EventArgs e)
		{
			// Only MetricItem children are updated, so the scrollbars and plug are skipped.
			for (int i=0;i<Controls.Count;i++)
			{
				if (Controls[i] is MetricItem)
				{
					((MetricItem)Controls[i]).Columns=this._columns;
					Controls[i].Invalidate();
				}
			}
			if (ColumnsChanged!=null)
				ColumnsChanged(this,e);
		}

		protected virtual void OnColumnWidthChanged(EventArgs e)
		{
			for (int i=0;i<Controls.Count;i++)
			{
				if (Controls[i] is MetricItem)
				{
					((MetricItem)Controls[i]).ColumnWidth=this._columnWidth;
					Controls[i].Invalidate();
				}
			}
			if (ColumnWidthChanged!=null)
				ColumnWidthChanged(this,e);
		}

		protected virtual void OnLineHeightChanged(EventArgs e)
		{
			RepositionChildren();
			if (LineHeightChanged!=null)
				LineHeightChanged(this,e);
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Resets the children controls positions and scrollbar visibility.
		/// </summary>
		private void RepositionChildren()
		{
			// Below 20 pixels either way the scrollbar arithmetic could yield negative sizes, so
			// layout is left as it was.
			if (ClientRectangle.Width < 20 || ClientRectangle.Height < 20)
				return;
			int minWidth=0;

			// check if the largest child has at least the size of the panel
			int maxWidth=CalculateMaxWidth();
			minWidth=maxWidth;

			// The plug starts hidden and is shown again only when both scrollbars end up visible.
			plug.Visible=false;

			// adjust the horizontal scrollbar
			if (maxWidth<=ClientRectangle.Width)
			{
				// Rows are widened to fill the panel when they are narrower than it, so no
				// horizontal scrolling is needed.
				maxWidth=ClientRectangle.Width;
				hScrollBar1.Visible=false;
				hScrollBar1.Minimum=0;
				hScrollBar1.Maximum=0;
				hScrollBar1.Value=0;
			}
			else
			{
				hScrollBar1.Visible=true;
				hScrollBar1.Maximum=maxWidth+(vScrollBar1.Visible==true?vScrollBar1.Width:0);
				hScrollBar1.Minimum=0;
				// LargeChange is the visible width; with the 17 pixel vertical bar on a 300 wide
				// panel it is 283.
				hScrollBar1.LargeChange=ClientRectangle.Width-(vScrollBar1.Visible==true?vScrollBar1.Width:0);
				hScrollBar1.SmallChange=1;

				if (hScrollBar1.Value>hScrollBar1.Maximum-hScrollBar1.LargeChange-(vScrollBar1.Visible==true?vScrollBar1.Width:0))
				{
					int newPos=hScrollBar1.Maximum-hScrollBar1.LargeChange-(vScrollBar1.Visible==true?vScrollBar1.Width:0);
					// A negative position means content no wider than the view, so scrolling
					// resets to the start.
					if (newPos<0 || newPos>hScrollBar1.Maximum)
						newPos=0;
					hScrollBar1.Value=newPos;
				}
			}


			// The three scrollbar and plug controls are always children, so every other child
			// counts as one row.
			int lines=Controls.Count-2;
			int height=lines*_lineHeight;
			// Rows must fit above the horizontal scrollbar when it is shown, e.g. 300 minus 17
			// leaves 283 pixels.
			int refHeight=ClientRectangle.Height+(hScrollBar1.Visible==true?-1:0)*hScrollBar1.Height;

			// adjust the vertical scrollbar
			if (height <=refHeight)
			{
				vScrollBar1.Visible=false;
				vScrollBar1.Maximum=0; // this triggers ValueChanged
				vScrollBar1.Minimum=0;
				vScrollBar1.Value=0;
			}
			else
			{
				vScrollBar1.Visible=true;
				vScrollBar1.Maximum=height+(hScrollBar1.Visible==true?hScrollBar1.Height:0);
				vScrollBar1.Minimum=0;
				vScrollBar1.SmallChange=1;
				vScrollBar1.LargeChange=ClientRectangle.Height+(hScrollBar1.Visible==true?-1:0)*hScrollBar1.Height;

				if (vScrollBar1.Value>vScrollBar1.Maximum-vScrollBar1.LargeChange)
				{
					int newPos=vScrollBar1.Maximum-vScrollBar1.LargeChange;
					if (newPos<0 || newPos>vScrollBar1.Maximum)
						newPos=0;
					vScrollBar1.Value=newPos;
				}
					
				// The vertical scrollbar takes width from the rows, which may now force a
				// horizontal scrollbar that was not needed before.
				maxWidth-=vScrollBar1.Width;

				// check if we must display a plug picture in between the scrollbars
				if (maxWidth<minWidth)
				{
					plug.Visible=true;
					hScrollBar1.Visible=true;
					hScrollBar1.Maximum=maxWidth+(vScrollBar1.Visible==true?vScrollBar1.Width:0);
					hScrollBar1.Minimum=0;
					hScrollBar1.LargeChange=ClientRectangle.Width-(vScrollBar1.Visible==true?vScrollBar1.Width:0);
					hScrollBar1.SmallChange=1;

					if (hScrollBar1.Value>hScrollBar1.Maximum-hScrollBar1.LargeChange-(vScrollBar1.Visible==true?vScrollBar1.Width:0))
					{
						int newPos=hScrollBar1.Maximum-hScrollBar1.LargeChange-(vScrollBar1.Visible==true?vScrollBar1.Width:0);
						if (newPos<0 || newPos>hScrollBar1.Maximum)
							newPos=0;
						hScrollBar1.Value=newPos;
					}
					// Both bars are shortened so they stop at the plug instead of overlapping in
					// the corner.
					hScrollBar1.Width-=vScrollBar1.Width-1;
					vScrollBar1.Height-=hScrollBar1.Height-1;
					if (hScrollBar1.Value<0) 
						hScrollBar1.Value=0;
				}




			}

			RepositionControls(maxWidth);
		}

		/// <summary>
		/// Finds the width required for the children control so all of them are displayed without clipping.
		/// </summary>
		/// <returns></returns>
		private int CalculateMaxWidth()
		{
			int maxWidth=0;

			for (int i=0;i<Controls.Count;i++)
			{
				if (Controls[i] is MetricItem)
				{
					Size s=((MetricItem)Controls[i]).RecalculateSize();

					if (s.Width>maxWidth)
						maxWidth=s.Width;
				}
			}
			return maxWidth;
		}

		/// <summary>
		/// Reposition the children controls.
		/// </summary>
		/// <param name="maxWidth">The width to use as the width of all children controls.</param>
		private void RepositionControls(int maxWidth)
		{

			// Rows are never narrower than the visible area, so their background fills the panel.
			if (maxWidth<ClientRectangle.Width-(vScrollBar1.Visible==true?vScrollBar1.Width:0))
				maxWidth=ClientRectangle.Width-(vScrollBar1.Visible==true?vScrollBar1.Width:0);

			int top=0;

			// adjust children position
			for (int i=0;i<Controls.Count;i++)
			{
				if (Controls[i] is MetricItem)
				{
					Controls[i].Size=new Size(maxWidth,_lineHeight);
					// Scrolling is done by shifting rows to negative offsets rather than by
					// clipping.
					Controls[i].Location=new Point(-(hScrollBar1.Visible==true?hScrollBar1.Value:0),
						top-(vScrollBar1.Visible==true?vScrollBar1.Value*1:0));

					top+=_lineHeight;
				}

			}

		}

		/// <summary>
		/// Adds a new control to the metric panel.
		/// </summary>
		/// <param name="name">The name of the item for latter reference.</param>
		/// <param name="type">The type of metric to add.</param>
		/// <returns>A reference to the added item</returns>
		public MetricItem AddMetric(string name,MetricType type)
		{
			return AddMetric(name,null,type);
		}

		/// <summary>
		/// Adds a new control to the metric panel.
		/// </summary>
		/// <param name="name">The name of the item for latter reference.</param>
		/// <param name="text">The text of the item.</param>
		/// <param name="metricType">The type of metric to add.</param>
		/// <returns>A reference to the added item</returns>
		public MetricItem AddMetric(string name,string text,MetricType metricType)
		{
			MetricItem item=new MetricItem();
			item.Name=name;
			item.Text=text;
			item.MetricType=metricType;
			item.ColumnWidth=ColumnWidth;
			item.Columns=Columns;

			// The item is added before layout so CalculateMaxWidth and the row count include it.
			Controls.Add(item);
			item.Visible=true;

			RepositionChildren();

			return item;
		}

		/// <summary>
		/// Removes a control from the metric panel.
		/// </summary>
		/// <param name="item">A reference to the control to remove.</param>
		public void RemoveMetric(MetricItem item)
		{
			Controls.Remove(item);
			RepositionChildren();
		}

		#endregion

		#region Auto-Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.hScrollBar1 = new HScrollBar();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.plug = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.plug)).BeginInit();
			this.SuspendLayout();
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Location = new System.Drawing.Point(0, 0);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(80, 17);
			this.hScrollBar1.TabIndex = 0;
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Location = new System.Drawing.Point(0, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 80);
			this.vScrollBar1.TabIndex = 0;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			// 
			// plug
			// 
			this.plug.Location = new System.Drawing.Point(0, 0);
			this.plug.Name = "plug";
			this.plug.Size = new System.Drawing.Size(100, 50);
			this.plug.TabIndex = 0;
			this.plug.TabStop = false;
			// 
			// MetricPanel
			// 
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.plug);
			((System.ComponentModel.ISupportInitialize)(this.plug)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		#region Eventhandlers / Delegates

		/// <summary>
		/// Handles the Scroll event of the horizontal scrollbar.
		/// </summary>
		private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		
		}

		/// <summary>
		/// Handles the Scroll event of the vertical scrollbar.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="sender"></param>
		private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		
		}

		/// <summary>
		/// Handles the ValueChanged of the vertical scrollbar.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// Sets the visible region, this is so the column width variable is read here and not
			// while drawing columns.
			int maxWidth=CalculateMaxWidth();

			// reposition the controls
			RepositionControls(maxWidth);
		
		}

		/// <summary>
		/// Handles the ValueChanged of the horizontal scrollbar.
		/// </summary>
		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// Sets the visible region, this is so the column width variable is read here and not
			// while drawing columns.
			int maxWidth=CalculateMaxWidth();

			// reposition the controls
			RepositionControls(maxWidth);
		}

		#endregion
	}
}
