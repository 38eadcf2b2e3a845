/*
 * Shows the plugin's node hierarchy as a tree keyed by slash-separated full names and keeps it in
 * step with the server. While the view is active it listens to the plugin's object events and runs
 * a one-second timer. Each tick drops red entries whose highlight has expired, then walks the
 * plugin root again to add missing nodes in green. Collected nodes are painted red rather than
 * removed at once, and renames rewrite keys and may move entries to another parent. Drag moves and
 * removals become plugin calls, while add and selection are raised as events for the host.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MilaRo.Plugins.Msnp;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Node {
	public partial class NodeListView : ViewBase {
		/// <summary>
		/// These colors also act as state markers: the tick, Remove and SelectedItemName compare
		/// BackColor against these exact values, so recoloring a node elsewhere changes how it is
		/// treated.
		/// </summary>
		protected static Color Removed = Color.FromArgb(255, 192, 192);
		protected static Color Added = Color.FromArgb(192, 255, 192);

		/// <summary>
		/// Delegates are built once in the constructor so LeaveView unsubscribes the same instances
		/// EnterView subscribed, and so the cross-thread handlers can re-Invoke themselves.
		/// </summary>
		protected EventHandler<ObjectEventArgs> myCreatedEventHandler;
		protected EventHandler<ObjectEventArgs> myCollectedEventHandler;
		protected EventHandler<ObjectEventArgs> myChangedEventHandler;
		protected EventHandler<ObjectRenameEventArgs> myRenamedEventHandler;

		public NodeListView() {
			InitializeComponent();
			
			myCreatedEventHandler = new EventHandler<ObjectEventArgs>(Server_ObjectCreated);
			myCollectedEventHandler = new EventHandler<ObjectEventArgs>(Server_ObjectCollected);
			myChangedEventHandler = new EventHandler<ObjectEventArgs>(Server_ObjectChanged);
			myRenamedEventHandler = new EventHandler<ObjectRenameEventArgs>(Server_ObjectRenamed);
			treeView1.AllowedType = typeof(MsnpNode);
		}

		/// <summary>
		/// Resolves a tree key to its plugin object when the tree asks for the data behind a name;
		/// a null or empty name leaves e.Value untouched.
		/// </summary>
		private void treeView1_DataRequest(object sender, DataRequestEventArgs e) {
			if (e.Name != null && e.Name != "") {
				e.Value = Plugin.Objects[e.Name];
			}
		}

		/// <summary>
		/// Allows a dragged item to leave its place only if it is an MsnpNode whose name has a
		/// non-empty part before the last slash. Example: "/a/b" gives "/a" and true, while
		/// top-level "/a" gives "" and false.
		/// </summary>
		void treeView1_MoveOusideRequest(object sender, MoveOutsideRequestEventArgs e) {
			if (e.Value is MsnpNode) {
				string oldParentName = ((MsnpNode)e.Value).Name.Substring(0, ((MsnpNode)e.Value).Name.LastIndexOf('/'));

				e.Result = (oldParentName!="");
			} else {
				e.Result = false;
			}
		}

		/// <summary>
		/// Compares the node's parent, taken from its full name, with the drop target's name, both
		/// mapped to "/" when empty, and only when they differ asks the plugin to add the node to
		/// the new parent.
		/// </summary>
		private void treeView1_ItemMoved(object sender, TreeItemMovedEventArgs e) {
			MsnpNode node = e.Data as MsnpNode;
			if (node != null) {
				string oldParentName = node.Name.Substring(0, node.Name.LastIndexOf("/"));
				if (oldParentName == "") oldParentName = "/";

				string newStem = node.Name.Substring(node.Name.LastIndexOf("/") + 1, node.Name.Length - (node.Name.LastIndexOf("/") + 1));
				string newParentName = "";
				if (e.Destination != null) newParentName = e.Destination.Name;
				if (newParentName == "") newParentName = "/";

				if (newParentName!=oldParentName) {
					//we have to move this node

					WrapServerCall(delegate {
						// If the destination name does not resolve to an MsnpNode, nothing
						// happens. Each attached object gets its own transaction around Add,
						// opened parent first and committed in the same order.
						MsnpNode newParent = Plugin.Objects[newParentName] as MsnpNode;
						if (newParent != null) {
							bool parentAttached = newParent.IsAttached;
							bool nodeAttached = node.IsAttached;

							if (parentAttached) newParent.BeginTransaction();
							if (nodeAttached) node.BeginTransaction();

							newParent.Add(node);
							if (parentAttached) newParent.CommitTransaction();
							if (nodeAttached) node.CommitTransaction();
						}
					});
				}
			}
		}

		/// <summary>
		/// Fetches the plugin registered under "msnp"; any failure, including a missing plugin or
		/// one of another type, makes the getter return null instead of throwing.
		/// </summary>
		protected MsnpPlugin Plugin {
			get { 
				try {
					MsnpPlugin mPlugin =
						Server.Plugins["msnp"].Interface as MsnpPlugin;

					if (mPlugin == null) {
						throw new InvalidOperationException(
							LocalizationProvider.GetToken("PluginNotLoadedException")
						);
					}
					return mPlugin;
				} catch {
					return null;
				}
			}
		}

		/// <summary>
		/// Subscribes and clears the tree only when the view is not yet active, so entering again
		/// does not subscribe twice. An optional first parameter, a name string or an MsnpNode,
		/// selects the first matching tree entry.
		/// </summary>
		public override void EnterView(object[] parameters) {
			if (!IsActive) {
				Plugin.Objects.ObjectChanged += myChangedEventHandler;
				Plugin.Objects.ObjectCreated += myCreatedEventHandler;
				Plugin.Objects.ObjectCollected += myCollectedEventHandler;
				Plugin.Objects.ObjectRenamed += myRenamedEventHandler;
				treeView1.Nodes.Clear();
			}
			tmrUpdate.Enabled = true;
			EnableOrDisableActions();
			base.EnterView(parameters);

			if (parameters != null && parameters.Length > 0 && parameters[0]!=null) {
				if (parameters[0] is string) {
					TreeNode[] list = treeView1.Nodes.Find((string)parameters[0], true);
					if (list != null && list.Length > 0) {
						treeView1.SelectedNode = list[0];
					}
				} else if (parameters[0] is MsnpNode) {
					// An MsnpNode is looked up with its ToString text as the key.
					TreeNode[] list = treeView1.Nodes.Find(parameters[0].ToString(), true);
					if (list != null && list.Length > 0) {
						treeView1.SelectedNode = list[0];
					}
				}
			}
		}
		/// <summary>
		/// Stops the timer and detaches the same handler instances. The returned array puts the
		/// selected key first, the string form EnterView accepts for restoring a selection.
		/// </summary>
		public override object[] LeaveView() {
			tmrUpdate.Enabled = false;
			if (Plugin != null) {
				Plugin.Objects.ObjectChanged -= myChangedEventHandler;
				Plugin.Objects.ObjectCreated -= myCreatedEventHandler;
				Plugin.Objects.ObjectCollected -= myCollectedEventHandler;
				Plugin.Objects.ObjectRenamed -= myRenamedEventHandler;
			}
			base.LeaveView();

			if (treeView1.SelectedNode != null) {
				return new object[] { treeView1.SelectedNode.Name, null };
			}
			return null;
		}

		public override void Initialize() {
			base.Initialize();

			treeView1.LoadConfig();
		}

		/// <summary>
		/// Walks the whole plugin root without highlighting, so entries added here keep the default
		/// color. BeginUpdate and EndUpdate batch the changes, and every branch is expanded
		/// afterwards.
		/// </summary>
		public override void RefreshView() {
			base.RefreshView();
			MsnpNode root = Plugin.Root;
			
			treeView1.BeginUpdate();
			recurseTree(root, null, false);
			treeView1.ExpandAll();
			treeView1.EndUpdate();
		}

		/// <summary>
		/// Returns the selected key, or "/" when nothing is selected, or null when the selection is
		/// painted as removed.
		/// </summary>
		public string SelectedItemName {
			get {
				if (treeView1.SelectedNode == null || treeView1.SelectedNode.BackColor != Removed) {
					if (treeView1.SelectedNode != null) return treeView1.SelectedNode.Name;
					return "/";
				}
				return null;
			}
		}

		/// <summary>
		/// Creation is ignored here; new nodes appear on the next timer tick.
		/// </summary>
		protected virtual void Server_ObjectCreated(object sender, ObjectEventArgs e) {
		}
		/// <summary>
		/// The event may arrive on another thread, so the handler re-posts itself to the UI thread
		/// with Invoke. A collected MsnpNode is only marked red with a stamp; the tick removes it
		/// about five seconds later.
		/// </summary>
		protected virtual void Server_ObjectCollected(object sender, ObjectEventArgs e) {
			if (InvokeRequired) {
				Invoke(myCollectedEventHandler, new object[] { sender, e });
				return;
			}

			if (e.Instance is MsnpNode) {
				RemoveFromList(((MsnpNode)e.Instance).Name, true);
			}
		}

		/// <summary>
		/// Searches the whole tree and keeps only an exact match, then either marks it removed with
		/// a stamp or detaches it from its parent or the tree root.
		/// </summary>
		private void RemoveFromList(string name, bool highlight) {
			TreeNode[] found = treeView1.Nodes.Find(name, true);

			TreeNode node = NodeCsFind(found, name);
			if (node != null) {
				if (highlight) {
					node.BackColor = Removed;
					((CustomTreeNode)node).Stamp = DateTime.Now;
				} else {
					if (node.Parent != null) node.Parent.Nodes.Remove(node);
					else treeView1.Nodes.Remove(node);
				}
			}
		}

		protected virtual void Server_ObjectChanged(object sender, ObjectEventArgs e) {
		}

		/// <summary>
		/// Gives the node and all its descendants the new key, then moves it when the parent part
		/// changed. Example: "/a/x" renamed to "/b/x" moves under "/b" if that entry exists;
		/// renamed to "/x", it moves to the tree root.
		/// </summary>
		protected virtual void Server_ObjectRenamed(object sender, ObjectRenameEventArgs e) {
			if (InvokeRequired) {
				Invoke(myRenamedEventHandler, new object[] { sender, e });
				return;
			}

			tmrUpdate.Enabled = false;

			TreeNode[] found = treeView1.Nodes.Find(e.OldName, true);
			TreeNode node = NodeCsFind(found, e.OldName);

			if (node != null) {
				node.Name = e.NewName;
				RecurseRename(node.Nodes, e.OldName, e.NewName);

				//determine if we have to relocate the node in the tree if the node changed parent names
				string oldParentName = e.OldName.Substring(0, e.OldName.LastIndexOf("/"));
				string newParentName = e.NewName.Substring(0, e.NewName.LastIndexOf("/"));
				if (oldParentName == "") oldParentName = "/";
				if (newParentName == "") newParentName = "/";

				// A move happens only when the old parent entry is found or the node sits at the
				// root; if the new parent entry is missing, the node stays where it is.
				if (oldParentName != newParentName) {
					TreeNode[] foundOldParent = treeView1.Nodes.Find(oldParentName, true);
					TreeNode oldParentNode = NodeCsFind(foundOldParent, oldParentName);
	
					//check if nodes should be moved around
					if (oldParentNode != null && oldParentName!="/") {
						TreeNode[] foundNewParent = treeView1.Nodes.Find(newParentName, true);
						TreeNode newParentNode = NodeCsFind(foundNewParent, newParentName); 
						if (newParentNode != null && newParentName!="/") {
							oldParentNode.Nodes.Remove(node);
							newParentNode.Nodes.Add(node);
						} else if (newParentName == "/") {
							oldParentNode.Nodes.Remove(node);
							treeView1.Nodes.Add(node);
						}
					} else if (oldParentName == "/") {
						TreeNode[] foundNewParent = treeView1.Nodes.Find(newParentName, true);
						TreeNode newParentNode = NodeCsFind(foundNewParent, newParentName); 
						if (newParentNode != null && newParentName!="/") {
							treeView1.Nodes.Remove(node);
							newParentNode.Nodes.Add(node);
						}
					}
				}
			}
			tmrUpdate.Enabled = true;
		}

		/// <summary>
		/// Rewrites descendant keys after a rename. Only the leading old name is swapped for the new
		/// one, and StartsWith also matches siblings such as "/ab" when the old
		/// name is "/a".
		/// </summary>
		private void RecurseRename(TreeNodeCollection treeNodeCollection, string oldName, string newName) {
			// Recurses into every child whether or not the parent itself matched.
			foreach (TreeNode i in treeNodeCollection) {
				if (i.Name.StartsWith(oldName)) {
					i.Name = newName + i.Name.Substring(oldName.Length);
				}
				if (i.Nodes.Count > 0) RecurseRename(i.Nodes, oldName, newName);
			}
		}

		/// <summary>
		/// Adds any server node missing from the tree under its parent, matching by full name,
		/// and refreshes its text. With highlight set, new entries turn green and get a stamp so
		/// the tick can clear them. Tree entries absent on the server are never removed here.
		/// </summary>
		private void recurseTree(MsnpNode root, TreeNode parent, bool highlight) {
			for (int i = 0; i < root.Count; i++) {
				if (root[i] is MsnpNode) {
					// Matching looks only among the direct children of the given parent, or the
					// top level, so an entry with the same key elsewhere is not reused.
					TreeNode t = NodeFind(parent, root[i].Name);
					if (t == null) {
						t = new CustomTreeNode();
						t.Name = root[i].Name;
						if (highlight) {
							t.BackColor = Added;
							((CustomTreeNode)t).Stamp = DateTime.Now;
						}
						NodeAdd(parent, t);
					}

					// The tree text is the description when it is non-empty, else the last name
					// segment; "/a/b" splits into "", "a", "b" and shows as "b".
					string[] parts = root[i].Name.Split(new char[] { '/' });
					string displayName = parts[parts.Length - 1];

					t.Text = (root[i].Description!=null && root[i].Description!="" ? root[i].Description : displayName);
					recurseTree((MsnpNode)root[i], t, highlight);
				}
			}
		}

		        private void NodeAdd(TreeNode parent, TreeNode item) {
			if (parent==null) {
				treeView1.Nodes.Add(item); 
				return;
			}
			parent.Nodes.Add(item);
		}

		private TreeNode NodeFind(TreeNode parent, string name) {
			if (parent==null)
				return NodeCsFind(treeView1.Nodes.Find(name, false), name);
			else
				return NodeCsFind(parent.Nodes.Find(name, false), name);
		}

		/// <summary>
		/// TreeNodeCollection.Find matches keys without regard to case, so this narrows the result
		/// to the first case-sensitive exact match, or null.
		/// </summary>
		private TreeNode NodeCsFind(TreeNode[] list, string name) {
			return Array.Find<TreeNode>(list, delegate(TreeNode t) {
				return t.Name == name;
			});
		}

		/// <summary>
		/// Collects expired entries over the whole tree first and removes them after the walk, so
		/// no collection changes while it is enumerated. It then adds new server nodes in green and
		/// updates the buttons.
		/// </summary>
		void tmrUpdate_Tick(object sender, EventArgs e) {
			List<TreeNode> toRemove = new List<TreeNode>();

			for (int i = 0; i < treeView1.Nodes.Count; i++) {
				recurseTick(treeView1.Nodes[i], toRemove);
			}
			 foreach (TreeNode i in toRemove) {
				i.Remove();
			}

			recurseTree(Plugin.Root, null, true);
			EnableOrDisableActions();
		}

		/// <summary>
		/// A stamped entry is acted on by the first tick at least five seconds after its stamp:
		/// green entries return to the tree's background color, red ones are queued for removal.
		/// Children are visited even when their parent is queued.
		/// </summary>
		private void recurseTick(TreeNode treeNode, List<TreeNode> toRemove) {
			DateTime timestamp = ((CustomTreeNode)treeNode).Stamp;
			if (((CustomTreeNode)treeNode).Stamp != DateTime.MinValue) {
				if (DateTime.Now >= (timestamp.AddSeconds(5.0))) {
					if (treeNode.BackColor == Added) {
						treeNode.BackColor = treeView1.BackColor;
					} else if (treeNode.BackColor == Removed) {
						toRemove.Add(treeNode);
					}
				}
			}
			foreach (TreeNode t in treeNode.Nodes) {
				recurseTick(t, toRemove);
			}
		}

		/// <summary>
		/// The add and remove hooks raise their event before refreshing button state; the selection
		/// hook refreshes first.
		/// </summary>
		protected virtual void OnActionAdd(EventArgs e) {
			if (ActionAdd != null) ActionAdd(this, e);
			EnableOrDisableActions();
		}
		protected virtual void OnSelectionChanged(EventArgs e) {
			EnableOrDisableActions();
			if (SelectionChanged != null) SelectionChanged(this, e);
		}
		protected virtual void OnActionRemove(EventArgs e) {
			if (ActionRemove != null) ActionRemove(this, e);
			EnableOrDisableActions();
		}

		public event EventHandler ActionAdd;
		public event EventHandler SelectionChanged;
		public event EventHandler ActionRemove;

		/// <summary>
		/// Only raises ActionAdd; creating the node is left to subscribers.
		/// </summary>
		private void Add() {
			OnActionAdd(new EventArgs());
		}
		private void Edit() {
			OnSelectionChanged(new EventArgs());
		}
		/// <summary>
		/// Ignores a selection already marked removed. The timer is paused during the lookup and
		/// confirmation, then resumed on both return paths. On Yes the object is removed through
		/// the plugin, the selection is cleared and ActionRemove is raised.
		/// </summary>
		private void Remove() {
			if (treeView1.SelectedNode != null && treeView1.SelectedNode.BackColor == Removed) {
				return;
			}
			tmrUpdate.Enabled = false;

			string itemName = treeView1.SelectedNode.Name;
			MsnpNode o = Plugin.Objects[itemName] as MsnpNode;
			if (o == null) {
				tmrUpdate.Enabled = true;
				return;
			}

			DialogResult result = DialogResult.No;
			result = MessageBox.Show(String.Format(
				LocalizationProvider.GetToken("NodeRemovePrompt"), ""), 
				"Norlalor",  
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2 );

			if (result == DialogResult.Yes) {
				Plugin.Objects.Remove(o);

				treeView1.SelectedNode = null;
				OnActionRemove(new EventArgs());
			}
			tmrUpdate.Enabled = true;
		}

		/// <summary>
		/// Action names other than the three listed are ignored.
		/// </summary>
		private void ActionBar_Action(object sender, ActionEventArgs e) {
			switch (e.ActionName) {
				case "Add":
					Add();
					break;
				case "Edit":
					Edit();
					break;
				case "Remove":
					Remove();
					break;
			}
		}

		/// <summary>
		/// Add is always enabled; Remove needs a selection.
		/// </summary>
		private void EnableOrDisableActions() {
			if (treeView1.SelectedNode != null) {
				ActionBar.EnableAction("Add");
				ActionBar.EnableAction("Remove");
			} else {
				ActionBar.EnableAction("Add");
				ActionBar.DisableAction("Remove");
			}
		}

		/// <summary>
		/// A click on empty space clears the selection, and either way SelectionChanged is raised
		/// through Edit.
		/// </summary>
		private void treeView1_MouseUp(object sender, MouseEventArgs e) {
			TreeNode t = treeView1.GetNodeAt(e.Location);
			if (t == null) {
				treeView1.SelectedNode = null;
			} else {
				treeView1.SelectedNode = t;
			}
			Edit();
		}
	}
}
