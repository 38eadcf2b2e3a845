/*
 * Sets up the activity panel's header, giving it a fixed Portuguese title and the panel icon once
 * the designer initialization has run. Dispose frees the designer container before passing control
 * to the base class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;
using WindowsClient.Properties;
using MilaRo;

namespace WindowsClient.Presentation.Views.SAActivity
{
    public class SAActivityHeader : HeaderBase
    {
        private IContainer components = null;

        public SAActivityHeader() : base()
        {
            InitializeComponent();
            // Title and image are set after InitializeComponent, so they override any values the
            // designer code might set.
            Text = "Painel de Atividades";
            Image = Resources.welcome_ico_painel;
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose (disposing);
        }

		#region Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion 
    }
}
