using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.MsnpActivity
{
    /// <summary>
    /// Header of the "Estatísticas" page: its title and icon.
    /// </summary>
    public class MsnpStatisticHeader : WindowsClient.Presentation.Views.HeaderBase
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

        public MsnpStatisticHeader()
        {
            InitializeComponent();
            this.Text = "Estatísticas";
            base.Image = Resources.atividades_estatisticas;
        }
    }
}
