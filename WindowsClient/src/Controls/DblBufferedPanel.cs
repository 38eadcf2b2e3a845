/*
 * A Panel that paints itself fully in its own OnPaint with double buffering, repaints on every
 * resize, and starts with a transparent background.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
    public class DblBufferedPanel : System.Windows.Forms.Panel
    {
        public DblBufferedPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            
            BackColor = System.Drawing.Color.Transparent;
        }
    }
}
