using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.MsnpActivity
{
    /// <summary>
    /// Header of the "Alertas" page: its title and icon.
    /// </summary>
    public class MsnpAlertHeader : WindowsClient.Presentation.Views.HeaderBase
    {
        private Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        public MsnpAlertHeader()
        {
            InitializeComponent();
            this.Text = "Alertas";
            base.Image = Resources.atividades_alertas;
        }
    }
}
