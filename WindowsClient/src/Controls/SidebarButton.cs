using System;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
    /// <summary>
    /// A selectable entry of a sidebar section. A click selects it and raises ItemSelected; the
    /// section then clears the State of its other buttons.
    /// </summary>
    public class SidebarButton : Label
    {
        private bool myState;

        public event EventHandler ItemSelected;

        public bool State
        {
            get { return myState; }
            set
            {
                myState = value;
                this.BackColor = value ? System.Drawing.SystemColors.Highlight : System.Drawing.Color.Transparent;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            State = true;
            if (ItemSelected != null)
            {
                ItemSelected(this, e);
            }
        }
    }
}
