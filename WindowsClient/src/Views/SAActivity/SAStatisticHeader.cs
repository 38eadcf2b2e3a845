using System.ComponentModel;
using System.Windows.Forms;

using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.SAActivity
{
    public class SAStatisticHeader : HeaderBase
    {
        private IContainer components = null;

        public SAStatisticHeader() : base()
        {
            InitializeComponent();
            Text = "Estatísticas";
            Image = Resources.atividades_painel;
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
