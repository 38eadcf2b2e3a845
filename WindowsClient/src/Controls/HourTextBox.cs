/*
 * A masked box for h:m:s input. In mask "90:90:90" each pair has an optional digit and then a
 * required digit, blanks show as spaces, and entering the box selects its whole text.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Controls
{
    public class HourTextBox : MaskedTextBox
    {
        public HourTextBox()
            : base("90:90:90")
        {
            this.PromptChar = ' ';
        }

        protected override void OnEnter(EventArgs e)
        {
            SelectAll();
            base.OnEnter(e);
        }
    }
}
