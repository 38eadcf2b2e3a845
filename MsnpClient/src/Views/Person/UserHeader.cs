using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MsnpClient.Properties;
using WindowsClient.Presentation.Views;
using Image = System.Drawing.Image;

namespace MsnpClient.Views.Person
{
    /// <summary>
    /// Header of the MSN users screen.
    /// </summary>
    public class UserHeader : WindowsClient.Presentation.Views.HeaderBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// The title and image are assigned after InitializeComponent so that the designer's setup
        /// cannot overwrite them.
        /// </summary>
        public UserHeader() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.Text = "Gerenciamento de Usuários";
            
            // Goes to the base header, which shows it next to the title.
            base.Image = Resources.pessoas_usuarios;
        }

        /// <summary>
        /// Disposes the designer container only when it exists and disposal is explicit.
        /// </summary>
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
