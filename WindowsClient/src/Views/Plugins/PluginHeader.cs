using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.Plugins
{
	/// <summary>
	/// Header of the plug-in management view.
	/// </summary>
	public class PluginHeader : HeaderBase
	{
		public PluginHeader()
		{
			this.Name = "PluginHeader";
			this.Text = "Gerenciamento de Plug-ins";
			base.Image = Resources.plugins_gerenciamento;
		}
	}
}
