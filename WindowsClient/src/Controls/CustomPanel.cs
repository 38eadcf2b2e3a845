/*
 * Draws a framed panel with two clipped corners and fills it with either the visual-style tab page
 * body or a flat color. OnPaint clips to that outline, fills the inner rectangle, draws the border
 * and a dark right and bottom edge, then calls the base so Paint handlers draw on top.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace WindowsClient.Presentation.Controls
{
    public class CustomPanel: DblBufferedPanel
    {
        protected static Pen borderPen = new Pen(Color.FromArgb(127, 157, 185));
        protected Color myFillColor;

        private bool myUsePageBackground;

        public bool UsePageBackground
        {
            get { return myUsePageBackground; }
            set { myUsePageBackground = value; }
        }

        public Color FillColor
        {
            get { return myFillColor; }
            set { myFillColor = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clip outline covering the whole control, with one pixel cut off the top-right corner
            // and two off the bottom-left.
            Point[] ptHexagon = new Point[]{
                                               new Point(0, 0),
                                               new Point(this.Width-1, 0),
                                               new Point(this.Width, 1),
                                               new Point(this.Width,this.Height),
                                               new Point(2,this.Height),
                                               new Point(0,this.Height-2),
                                               new Point(0,0)        
                                           };

            // Path type 0 starts the figure at the first point, and each 1 joins the next point
            // with a straight line.
            Region hexagonshape = new Region(new GraphicsPath(ptHexagon, new byte[] { 0, 1, 1, 1, 1, 1, 1 }));
            e.Graphics.Clip = hexagonshape;
            Rectangle contentRect = new Rectangle(1, 1, this.Width - 3, this.Height - 3);

            // The themed tab body needs both active visual styles and UsePageBackground; otherwise
            // a flat fill is used.
            if (Application.RenderWithVisualStyles && myUsePageBackground)
            {
                VisualStyleRenderer renderer =
                    new VisualStyleRenderer(VisualStyleElement.Tab.Body.Normal);

                renderer.DrawBackground(e.Graphics, contentRect);
            }
            else
            {
                // An unset color (Color.Empty) or opaque white falls back to the system control
                // color, so white can never be the fill.
                if (FillColor != default(Color) && FillColor != Color.FromArgb(255, 255, 255, 255))
                    e.Graphics.FillRectangle(new SolidBrush(FillColor), contentRect);
                else
                    e.Graphics.FillRectangle(SystemBrushes.Control, contentRect);

            }
            // For a 400x36 panel the fill is (1,1) sized 397x33, the border spans 0..398 by 0..34,
            // and the dark lines run along row 35 and column 399.
            e.Graphics.DrawRectangle(borderPen, new Rectangle(new Point(0, 0), new Size(Width - 2, Height - 2)));
            e.Graphics.DrawLine(SystemPens.ControlDark, new Point(1, Height - 1), new Point(Width - 1, Height - 1));
            e.Graphics.DrawLine(SystemPens.ControlDark, new Point(Width - 1, 1), new Point(Width - 1, Height - 1));

            base.OnPaint(e);
        }
    }
}
