using System;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// A tree entry that remembers when it was last highlighted, as CustomListViewItem does for
	/// list rows.
	/// </summary>
	public class CustomTreeNode : TreeNode
	{
		public DateTime Stamp;
	}
}
