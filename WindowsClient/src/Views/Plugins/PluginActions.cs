using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.Plugins
{
	public class PluginActions : DynamicActionBar
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PluginActions()
		{
			// Every action must be added before Configure and ResizeButtons run, so that both of
			// them see every button.
			AddAction("Load", "Carregar");
			AddAction("Unload", "Descarregar");
			AddAction("Reload", "Recarregar");
			AddAction("ExportToExcel", "Exportar para o Excel");

			//we are not using this winform style view so we need to localize the buttons manually
			LocalizationProvider.Configure(this);
			// Sized after localization, because translated captions can need a different width.
			ResizeButtons();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PluginActions
			// 
			this.Name = "PluginActions";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
