using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.MsnpConfig
{
    /// <summary>
    /// Header of the "Alertas e Notificações" page: its title and icon.
    /// </summary>
    public class MsnpAlertOptHeader : WindowsClient.Presentation.Views.HeaderBase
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

        public MsnpAlertOptHeader()
        {
            InitializeComponent();
            this.Text = "Alertas e Notificações";
            base.Image = Resources.alertas_e_notificacoes;
        }
    }
}
