/*
 * A bar with fixed Apply, Rollback and Cancel buttons, set up the same way as Configure.
 */
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views
{
    public class SimpleActionBar : DynamicActionBar
    {
        public SimpleActionBar() : base()
        {
            this.AddAction("Apply", "Aplicar");
            this.AddAction("Rollback", "Reverter");
            this.AddAction("Cancel", "Cancelar");
            LocalizationProvider.Configure(this);
            ResizeButtons();
        }
    }
}
