using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.Objects
{
    /// <summary>
    /// Title and icon of the expression screen.
    /// </summary>
    public class ExprHeader : WindowsClient.Presentation.Views.HeaderBase
    {
        private Container components = null;

        public ExprHeader() {
            InitializeComponent();

            this.Text = "Gerenciamento de Expressões";
            base.Image = Resources.regras_expressoes;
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
