using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// Raised after a tree item has been moved.
	/// </summary>
	public delegate void TreeItemMovedEventHandler(object sender, TreeItemMovedEventArgs e);
}

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// The object of the dragged node and the node it was dropped on (null for the empty area).
	/// </summary>
	public class TreeItemMovedEventArgs : System.EventArgs
	{
		private object myData;
		private TreeNode myDestination;

		public TreeItemMovedEventArgs(object data, TreeNode destination)
		{
			myData = data;
			myDestination = destination;
		}

		public object Data
		{
			get { return myData; }
		}

		public TreeNode Destination
		{
			get { return myDestination; }
		}
	}
}
