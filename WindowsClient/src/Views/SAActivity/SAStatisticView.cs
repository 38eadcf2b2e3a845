using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.SAActivity
{
	public class SAStatisticView : SinglePanelView<SAStatisticHeader, SAStatsView>
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SAStatisticView()
		{
			InitializeComponent();
		}

		public override void Initialize()
		{
			base.Initialize();
			// Registered only after base.Initialize, and removed again in Terminate in the reverse
			// order.
			ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_atividades.html#resumo");
		}

		public override void Terminate()
		{
			// Unregisters before base.Terminate, mirroring the order used in Initialize.
			ParentContainer.UnregisterHelpSupport(this);
			base.Terminate();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
