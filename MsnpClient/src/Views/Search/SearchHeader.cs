using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.Search
{
    /// <summary>
    /// Header of the "Pesquisa de Logs" page: its title and icon.
    /// </summary>
    public class SearchHeader : WindowsClient.Presentation.Views.HeaderBase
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

        public SearchHeader()
        {
            InitializeComponent();
            this.Text = "Pesquisa de Logs";
            base.Image = Resources.atividades_painel;
        }
    }
}
