using System.Drawing;
using System.Windows.Forms;

namespace WindowsClient.Presentation
{
    /// <summary>
    /// Shows a long text, such as an error report, read-only so that it can be copied.
    /// </summary>
    public class TextWindow : Form
    {
        public TextWindow(string text)
        {
            TextBox box = new TextBox();
            box.Multiline = true;
            box.ReadOnly = true;
            box.ScrollBars = ScrollBars.Both;
            box.WordWrap = false;
            box.Dock = DockStyle.Fill;
            box.Text = text;
            this.Controls.Add(box);
            this.Name = "TextWindow";
            this.Text = "Relatório";
            this.ClientSize = new Size(520, 360);
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
