using System.ComponentModel;
using MsnpClient.Properties;

namespace MsnpClient.Views.Node
{
    /// <summary>
    /// Title and icon of the sector screen.
    /// </summary>
    public class NodeHeader : WindowsClient.Presentation.Views.HeaderBase
    {
        private Container components = null;

        public NodeHeader() {
            InitializeComponent();

            this.Text = "Gerenciamento de Setores";
            base.Image = Resources.setores;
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
