using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.Objects
{
    /// <summary>
    /// Title and icon of the resource screen.
    /// </summary>
    public class ImbitmapHeader : WindowsClient.Presentation.Views.HeaderBase
    {
        private Container components = null;

        public ImbitmapHeader() {
            InitializeComponent();

            this.Text = "Gerenciamento de Recursos";
            base.Image = Resources.regras_recursos;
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
