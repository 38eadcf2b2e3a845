using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
    /// <summary>
    /// The object name box of the detail views; like IpTextBox, a plain TextBox.
    /// </summary>
    public class NameTextBox : TextBox
    {
        public NameTextBox()
        {
        }
    }
}
