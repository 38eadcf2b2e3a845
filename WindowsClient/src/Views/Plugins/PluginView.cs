using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.Plugins
{
	/// <summary>
	/// The plug-in management view: the plug-in list with its actions under a header.
	/// </summary>
	public class PluginView : SinglePanelView<PluginHeader, PluginListView>
	{
		public override void Initialize()
		{
			base.Initialize();
			ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_plugins.html");
		}

		public override void Terminate()
		{
			ParentContainer.UnregisterHelpSupport(this);
			base.Terminate();
		}
	}
}
