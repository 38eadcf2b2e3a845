/*
 * Header control derived from HeaderBase whose constructor runs designer setup and then assigns a
 * fixed caption and a resource image; the component container created by InitializeComponent is
 * released by Dispose.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MsnpClient.Properties;
using WindowsClient.Presentation.Views;
using Image=System.Drawing.Image;

namespace MsnpClient.Views.MsnpActivity
{
    /// <summary>
    /// Activity panel Header Control
    /// </summary>
    public class MsnpActivityHeader : WindowsClient.Presentation.Views.HeaderBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// The container is disposed only when disposing is true; the base Dispose runs in every
        /// case.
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

        public MsnpActivityHeader() {
            InitializeComponent();
            this.Text = "Painel de Atividades";
            
            base.Image = Resources.ajuda_tela_inicial;
        }
    }
}
