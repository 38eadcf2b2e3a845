using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.Report
{
    /// <summary>
    /// Header of the "Relatórios" page: its title and icon.
    /// </summary>
    public class ReportHeader : WindowsClient.Presentation.Views.HeaderBase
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

        public ReportHeader()
        {
            InitializeComponent();
            this.Text = "Relatórios";
            base.Image = Resources.atividades_relatorios;
        }
    }
}
