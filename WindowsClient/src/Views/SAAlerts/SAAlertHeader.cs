using System.ComponentModel;
using System.Windows.Forms;

using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.SAAlerts
{
    public class SAAlertHeader : HeaderBase
    {
        private IContainer components = null;

        public SAAlertHeader() : base()
        {
            InitializeComponent();
            Text = "Alertas";
            Image = Resources.atividades_alertas;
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
