using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// The tree control of the tree views. A node whose object (asked for by name through
	/// DataRequest) is of AllowedType can be dragged onto another node, or onto the empty area,
	/// which MoveOutsideRequest must accept; the tree then raises ItemMoved and leaves the actual
	/// move to its owner.
	/// </summary>
	public class CustomTreeView : TreeView
	{
		private Type myAllowedType;

		public event DataRequestEventHandler DataRequest;
		public event TreeItemMovedEventHandler ItemMoved;
		public event MoveOutsideRequestEventHandler MoveOutsideRequest;

		public Type AllowedType
		{
			get { return myAllowedType; }
			set { myAllowedType = value; }
		}

		/// <summary>
		/// A tree keeps no columns or sort order in the configuration, so there is nothing to load.
		/// </summary>
		public void LoadConfig()
		{
		}

		private object RequestData(TreeNode node)
		{
			DataRequestEventArgs e = new DataRequestEventArgs(node.Name);
			if (DataRequest != null)
				DataRequest(this, e);
			return e.Value;
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			TreeNode node = e.Item as TreeNode;
			object data = (node == null) ? null : RequestData(node);
			if (data != null && (myAllowedType == null || myAllowedType.IsInstanceOfType(data)))
			{
				SelectedNode = node;
				DoDragDrop(node, DragDropEffects.Move);
			}
		}

		/// <summary>
		/// A node cannot be dropped onto itself or onto one of its own descendants.
		/// </summary>
		private bool CanDrop(TreeNode node, TreeNode target)
		{
			for (TreeNode t = target; t != null; t = t.Parent)
			{
				if (t == node)
					return false;
			}
			return true;
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			TreeNode node = e.Data.GetData(typeof(CustomTreeNode)) as TreeNode;
			TreeNode target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
			e.Effect = (node != null && node.TreeView == this && CanDrop(node, target)) ? DragDropEffects.Move : DragDropEffects.None;
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			TreeNode node = e.Data.GetData(typeof(CustomTreeNode)) as TreeNode;
			if (node == null || node.TreeView != this)
				return;
			MoveNode(node, GetNodeAt(PointToClient(new Point(e.X, e.Y))));
		}

		/// <summary>
		/// Ends a drag of node onto target (null for the empty area).
		/// </summary>
		public void MoveNode(TreeNode node, TreeNode target)
		{
			if (!CanDrop(node, target))
				return;
			object data = RequestData(node);
			if (target == null)
			{
				MoveOutsideRequestEventArgs request = new MoveOutsideRequestEventArgs(data);
				if (MoveOutsideRequest != null)
					MoveOutsideRequest(this, request);
				if (!request.Result)
					return;
			}
			if (ItemMoved != null)
				ItemMoved(this, new TreeItemMovedEventArgs(data, target));
		}
	}
}
