using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// Raised after a tree item has been moved.
	/// </summary>
	public delegate void TreeItemMovedEventHandler(object sender, TreeItemMovedEventArgs e);
}
