/*
 * Draws one row of a metrics table: the row text right-aligned on the left, then Columns
 * equal-width columns, each split into one sub-column or, for InOut, two. Setting Columns or
 * MetricType resizes the backing string arrays, SetItemText writes one cell, and OnPaint reads
 * them all to draw. Each change invalidates the control unless BeginUpdate is in effect; EndUpdate
 * clears that and repaints once. RecalculateSize reports the width the text plus all columns need.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WindowsClient.Presentation.Controls
{
    public enum MetricType
    {
        SingleValue,
        InOut,

        Default = SingleValue,
        /// <summary>The names MsnpStatsPanel uses for one value and for an in/out pair.</summary>
        Numeric = SingleValue,
        Transfer = InOut
    }

    public class MetricItem : Control
    {
        #region Inner Classes

        /// <summary>
        /// Holds one column's cell texts, one per sub-column. The initial one-slot array is
        /// replaced in OnColumnsChanged and resized in OnMetricTypeChanged.
        /// </summary>
        private class ColumnItem
        {
            public string[] data = new string[1];
        }

        #endregion

        private MetricType _type;
        private int _columns;
        private int _columnWidth;
        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate; while it is true, changes skip Invalidate.
        /// It is a single flag, so with nested BeginUpdate calls the first EndUpdate ends the
        /// update.
        /// </summary>
        private bool _isUpdating;

        /// <summary>
        /// One entry per column, kept at length Columns by OnColumnsChanged. It starts empty, so
        /// until Columns is set painting draws only the title and bottom line.
        /// </summary>
        private ColumnItem[] _columnData;

        public event EventHandler ColumnsChanged;
        public event EventHandler ColumnWidthChanged;
        public event EventHandler MetricTypeChanged;

        #region Constructors

        public MetricItem()
        {
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer sends all drawing through
            // OnPaint into a buffer. ResizeRedraw repaints on every resize, which matters because
            // the title area is derived from the client width.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            _columnData = new ColumnItem[0];
        }

        #endregion

        #region Methods

        public MetricType MetricType
        {
            get { return _type; }
            set
            {
                _type = value;

                OnMetricTypeChanged(new EventArgs());
            }
        }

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

        public override string ToString()
        {
            return Text;
        }

        protected virtual void OnMetricTypeChanged(EventArgs e)
        {
            // Existing cell arrays take the new sub-column count. Going from InOut to SingleValue
            // drops each column's second value; going back adds a null slot, which paints as
            // empty.
            for (int i = 0; i < _columnData.Length; i++)
            {
                Array.Resize(ref _columnData[i].data, GetNumSubColumns());
            }

            // raise the MetricTypeChanged event
            if (MetricTypeChanged != null)
                MetricTypeChanged(this, e);

            if (!_isUpdating)
                Invalidate();
        }

        protected virtual void OnColumnsChanged(EventArgs e)
        {
            int oldCount = _columnData.Length;
            // Array.Resize keeps the leading entries. Shrinking drops the trailing columns with
            // their text, and growing leaves null slots that the loop below fills. A negative
            // Columns makes Array.Resize throw.
            Array.Resize(ref _columnData, _columns);

            for (int i = oldCount; i < _columnData.Length; i++)
            {
                // Only new columns are created, and they are sized by the current MetricType, so
                // Columns and MetricType can be set in either order.
                _columnData[i] = new ColumnItem();
                _columnData[i].data = new string[GetNumSubColumns()];
            }

            // raise the ColumnsChanged event
            if (ColumnsChanged != null)
                ColumnsChanged(this, e);

            if (!_isUpdating)
                Invalidate();
        }

        protected virtual void OnColumnWidthChanged(EventArgs e)
        {
            // raise the ColumnWidthChanged event
            if (ColumnWidthChanged != null)
                ColumnWidthChanged(this, e);

            if (!_isUpdating)
                Invalidate();
        }

        /// <summary>
        /// Indexes are not checked here: column must be below Columns and subItem below the
        /// sub-column count (2 only for InOut), or the array access throws.
        /// </summary>
        public void SetItemText(int column, int subItem, string text)
        {
            _columnData[column].data[subItem] = text;

            if (!_isUpdating)
                Invalidate();
        }

        public void BeginUpdate()
        {
            _isUpdating = true;
        }

        public void EndUpdate()
        {
            // Clears the flag and always invalidates, even if nothing changed while updating.
            _isUpdating = false;

            // refresh
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Example: client width 300, Columns 2 and ColumnWidth 80 give totalWidth 160 and
            // metricWidth 140, which is the area left for the title.
            int totalWidth = _columns * _columnWidth;

            int metricWidth = this.ClientRectangle.Width - totalWidth;
            int numSubColumns = this.GetNumSubColumns();

            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Far;
            fmt.LineAlignment = StringAlignment.Center;
            // Far alignment right-aligns the title and every value inside its rectangle, and
            // NoWrap keeps each on one line.
            fmt.FormatFlags = StringFormatFlags.DisplayFormatControl | StringFormatFlags.NoWrap;

            Rectangle nameRect = new Rectangle(0, 0, metricWidth, this.ClientRectangle.Height);

            // draw the control title
            e.Graphics.DrawString(this.Text, this.Font, SystemBrushes.ControlText, nameRect, fmt);

            // draw bounds
            int x = metricWidth;
            Point topLeft = new Point(0, 0);
            Point topRight = new Point(this.ClientRectangle.Width - 1, 0);
            Point bottomLeft = new Point(0, this.ClientRectangle.Height - 1);
            Point bottomRight = new Point(this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);

            // A control named Header draws its bottom line in the caption colour; any other row
            // uses the darker control colour.
            if (this.Name == "Header")
                e.Graphics.DrawLine(SystemPens.ActiveCaption, bottomLeft, bottomRight);
            else
                e.Graphics.DrawLine(SystemPens.ControlDark, bottomLeft, bottomRight);
            
                // draw the item values
            for (int i = 0; i < _columnData.Length; i++)
            {
                for (int j = 0; j < numSubColumns; j++)
                {
                    // draw column bounds
                    Point headerTop = new Point(x, 0);
                    Point headerBottom = new Point(x, this.ClientRectangle.Height);

                    // The condition reduces to j != 0: a dark line splits the two halves of an
                    // InOut column, a caption-coloured line starts each column after the first,
                    // and the first column gets no left line. In the example above with InOut,
                    // sub-columns start at 140, 180, 220 and 260, and lines fall at 180 (dark),
                    // 220 (caption) and 260 (dark).
                    if ((i != 0 && j != 0) || (i == 0 && j != 0))
                        e.Graphics.DrawLine(SystemPens.ControlDark, headerTop, headerBottom);
                    else if (i != 0 && j == 0)
                        e.Graphics.DrawLine(SystemPens.ActiveCaption, headerTop, headerBottom);

                    // draw inner text
                    if (_columnData[i].data[j] != null)
                    {
                        // Null cells are skipped. Each value gets the sub-column width by integer
                        // division, so ColumnWidth 81 with InOut gives halves 40 pixels wide.
                        Rectangle rect = ClipTextRectangle(_columnData[i].data[j], x, 0, _columnWidth / numSubColumns, this.ClientRectangle.Height, e.Graphics, true);

                        e.Graphics.DrawString(
                            _columnData[i].data[j], this.Font,
                            SystemBrushes.ControlText,
                            rect,
                            fmt);
                    }

                    x += _columnWidth / this.GetNumSubColumns();
                }
            }
        }

        /// <summary>
        /// Returns the rectangle spanning left, top, maxWidth and maxHeight; OnPaint draws each
        /// value into it.
        /// </summary>
        private Rectangle ClipTextRectangle(string text, int left, int top, int maxWidth, int maxHeight, Graphics g, bool alignRight)
        {
            Rectangle rect = new Rectangle(left, top, maxWidth, maxHeight);

            return rect;
        }

        /// <summary>
        /// InOut gives two sub-columns; SingleValue and its aliases Default and Numeric give one.
        /// </summary>
        private int GetNumSubColumns()
        {
            MetricType type = this.MetricType;

            if ( type == MetricType.InOut )
                return 2;
            else
                return 1;
        }

        /// <summary>
        /// The width is all columns plus the measured title, and the height is the title's height,
        /// with ToSize truncating to whole pixels. Example: Columns 2, ColumnWidth 80 and a title
        /// of 95 by 15 give 255 by 15. The Graphics is disposed before returning.
        /// </summary>
        internal Size RecalculateSize()
        {
            Graphics g = this.CreateGraphics();
            Size textSize = g.MeasureString(this.Text, this.Font).ToSize();

            int width = _columnWidth * _columns + textSize.Width;

            g.Dispose();
            g = null;

            return new Size(width, textSize.Height);
        }

        #endregion
    }
}
