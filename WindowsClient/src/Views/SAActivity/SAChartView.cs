using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.SAActivity
{
	public class SAChartView : SinglePanelView<SAChartHeader, SAGraphView>
	{
		private System.ComponentModel.IContainer components = null;

		public SAChartView()
		{
			InitializeComponent();
		}

		public override void Initialize()
		{
			base.Initialize();
			ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_atividades.html#estatisticas");
		}

		public override void Terminate()
		{
			ParentContainer.UnregisterHelpSupport(this);
			base.Terminate();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
