using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.MsnpConfig
{
    /// <summary>
    /// Header of the "Configurações Básicas" page: its title and icon.
    /// </summary>
    public class MsnpUsrOptHeader : WindowsClient.Presentation.Views.HeaderBase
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

        public MsnpUsrOptHeader()
        {
            InitializeComponent();
            this.Text = "Configurações Básicas";
            base.Image = Resources.configuracoes_todo;
        }
    }
}
