using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.MsnpConfig
{
    /// <summary>
    /// Header of the "Configurações Avançadas" page: its title and icon.
    /// </summary>
    public class MsnpAdvHeader : WindowsClient.Presentation.Views.HeaderBase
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

        public MsnpAdvHeader()
        {
            InitializeComponent();
            this.Text = "Configurações Avançadas";
            base.Image = Resources.config_avancadas;
        }
    }
}
