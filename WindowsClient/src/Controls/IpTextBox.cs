/*
 * Plain TextBox subtype; its constructor adds no behaviour of its own.
 */
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Controls
{
    public class IpTextBox : TextBox
    {
        public IpTextBox()
        {
        }
    }
}
