using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// The list control of the list views; its columns are localized by name and its layout is
	/// kept in the configuration under the list's name.
	/// </summary>
	public class CustomListView : ListView
	{
	}
}
