using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.Objects
{
    /// <summary>
    /// Title and icon of the time object screen.
    /// </summary>
    public class TimeHeader : WindowsClient.Presentation.Views.HeaderBase
    {
        private Container components = null;

        public TimeHeader() {
            InitializeComponent();

            this.Text = "Gerenciamento de Horários";
            base.Image = Resources.regras_horarios;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
