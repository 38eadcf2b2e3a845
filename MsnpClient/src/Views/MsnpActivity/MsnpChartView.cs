using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WindowsClient.Presentation.Views;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.MsnpActivity
{
	public class MsnpChartView : SinglePanelView<MsnpChartHeader, MsnpGraphView>
	{
		#region Components
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor
		public MsnpChartView()
		{
			this.InitializeComponent();
		}
		#endregion

		#region VisualView
		public override void Initialize()
		{
			base.Initialize();
			ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, @"manual/msn_atividades.html#estatisticas");
		}

		public override void Terminate()
		{
			ParentContainer.UnregisterHelpSupport(this);
			base.Terminate();
		}
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
