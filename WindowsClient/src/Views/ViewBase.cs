/*
 * Base user control for views that sit inside a view container: it tracks whether the view is
 * active, keeps a server connection, and raises ViewUpdated and ViewLayoutChanged notifications
 * that a subclass can mute. EnterView marks the view active and calls RefreshView, and LeaveView
 * clears that flag; subclasses override these hooks and Initialize, RefreshView and Terminate.
 * Server calls go to the container found by ParentContainer, which looks past split-container
 * layers. Static helpers restore ListView selections after a task runs and check identifier-like
 * names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using WindowsClient.Properties;
using System.Runtime.CompilerServices;

namespace WindowsClient.Presentation.Views
{
	/// <summary>
	/// Summary description for ViewBase.
	/// </summary>
	public class ViewBase : UserControl, IView
	{
		private System.ComponentModel.IContainer components;
		private bool myIsActive;
		private MilaRo.RemoteServer myServerConnection;
		private bool myDisableNotifications;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)  {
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
		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ViewBase";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Size = new System.Drawing.Size(400, 300);
			this.ResumeLayout(false);
			this.Font = SystemFonts.DialogFont;
		}
		#endregion

		/// <summary>
		/// Static, so one pen is shared by every view instance and subclass; Dispose does not
		/// release it.
		/// </summary>
		protected static Pen borderPen = new Pen(Color.FromArgb(127, 157, 185));

		public ViewBase() {
			// AllPaintingInWmPaint together with OptimizedDoubleBuffer paints in one buffered pass
			// to reduce flicker, and ResizeRedraw repaints the whole control on every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			InitializeComponent();
			this.BackColor = SystemColors.Control;
			myServerConnection = null;
			myViewUpdatedDelegate = null;
			myViewLayoutChangedDelegate = null;
			myDisableNotifications = false;
			myIsActive = false;
		}

		#region IView Members
		private ViewUpdatedEventHandler myViewUpdatedDelegate;
		public event ViewUpdatedEventHandler ViewUpdated {
			// Synchronized locks the instance during add and remove, so two threads subscribing at
			// once cannot lose a delegate in Combine or Remove.
			[
				MethodImpl(MethodImplOptions.Synchronized)
			]
			add {
				myViewUpdatedDelegate = (ViewUpdatedEventHandler)Delegate.Combine(myViewUpdatedDelegate, value); 
			}
			
			[
				MethodImpl(MethodImplOptions.Synchronized)
			]
			remove {
				myViewUpdatedDelegate = (ViewUpdatedEventHandler)Delegate.Remove(myViewUpdatedDelegate, value); 
			}
		}

		private ViewLayoutChangedEventHandler myViewLayoutChangedDelegate;
		public event ViewLayoutChangedEventHandler ViewLayoutChanged {
			[
				MethodImpl(MethodImplOptions.Synchronized)
			]
			add {
				myViewLayoutChangedDelegate = (ViewLayoutChangedEventHandler)Delegate.Combine(myViewLayoutChangedDelegate, value); 
			}

			[
				MethodImpl(MethodImplOptions.Synchronized)
			]
			remove {
				myViewLayoutChangedDelegate = (ViewLayoutChangedEventHandler)Delegate.Remove(myViewLayoutChangedDelegate, value); 
			}
		}

		public virtual void EnterView(params object[] parameters) {
			// The flag is set before RefreshView, so an override of RefreshView already sees
			// IsActive as true. The parameters are ignored here.
			myIsActive = true;
			RefreshView();
		}

		public virtual object[] LeaveView() {
			myIsActive = false;
			// No state is handed back by default; overrides may return some.
			return null;
		}

		public virtual void Initialize() {
			// Localizes the control tree, then hooks Resize on every TabControl and its pages so
			// they repaint fully when resized. Each call adds these handlers again.
			LocalizationProvider.Configure(this);
			recurseControls(Controls);
		}

		private void recurseControls(Control.ControlCollection controlCollection) {
			foreach(Control control in controlCollection) {
				// A TabControl's own children are reached only through recurseTabs, which hooks
				// the pages but does not descend into their contents.
				if (control is TabControl) {
					TabControl tabControl = (TabControl)control;
					tabControl.Resize += new EventHandler(TabControl_Resize);
					recurseTabs(tabControl.TabPages);
				}
				else {
					recurseControls(control.Controls);
				}
			}
		}

		private void recurseTabs(TabControl.TabPageCollection tabPageCollection) {
			foreach(TabPage tabPage in tabPageCollection) {
				tabPage.Resize += new EventHandler(TabControl_Resize);
			}
		}

		private void TabControl_Resize(object sender, EventArgs e) {
			((Control)sender).Invalidate();
		}

		public virtual void Terminate() {
		}

		/// <summary>
		/// Prepares the view by attaching it to a server connection.
		/// </summary>
		/// <param name="connection">The connection.</param>
		public virtual void AttachToServer(MilaRo.RemoteServer connection) {
			myServerConnection = connection;
		}

		/// <summary>
		/// Gets the current server connection.
		/// </summary>
		/// <value>The Server.</value>
		protected MilaRo.RemoteServer Server {
			get {
				return myServerConnection;
			}
		}

		/// <summary>
		/// Notifies other views that the data used by this view has been changed.
		/// </summary>
		protected void ViewUpdatedNotification() {
			ViewUpdatedNotification(new ViewUpdatedEventArgs());
		}

		/// <summary>
		/// Notifies other views that the data used by this view has been changed.
		/// </summary>
		/// <param name="e">Any data that should be interchanged because of the notification.</param>
		protected void ViewUpdatedNotification(ViewUpdatedEventArgs e) {
			// Does nothing while notifications are disabled or nobody is subscribed; notifications
			// raised while disabled are dropped, not queued.
			if (!myDisableNotifications && myViewUpdatedDelegate != null) {
				myViewUpdatedDelegate(this, e);
			}
		}

		/// <summary>
		/// Notifies other views that the layout of this view has been changed.
		/// </summary>
		protected void ViewLayoutChangedNotification() {
			ViewLayoutChangedNotification(new ViewLayoutChangedEventArgs());
		}

		/// <summary>
		/// Notifies other views that the layout of this view has been changed.
		/// </summary>
		/// <param name="e">Any data that should be interchanged because of the notification.</param>
		protected void ViewLayoutChangedNotification(ViewLayoutChangedEventArgs e) {
			if (!myDisableNotifications && myViewLayoutChangedDelegate != null) {
				myViewLayoutChangedDelegate(this, e);
			}
		}

		protected void DisableNotifications() {
			// A plain flag, not a counter: a single EnableNotifications turns notifications back
			// on even after several DisableNotifications calls.
			myDisableNotifications = true;
		}

		protected void EnableNotifications() {
			myDisableNotifications = false;
		}

		protected bool IsActive {
			get {
				return myIsActive;
			}
		}

		public virtual string Title {
			get {
				// Null by default; views that show a title override this.
				return null;
			}
		}
		#endregion

		#region IPresentationTier Members
		public virtual void RefreshView() {
		}

		public virtual void ResetView() {
		}

		public virtual bool IsValid() {
			return true;
		}

		public virtual void FilterChanged() {
		}

		public IViewContainer ParentContainer {
			get {
				// A view placed directly in a SplitContainer uses that container's parent. A view
				// in a SplitterPanel skips both the panel and its SplitContainer. If no
				// IViewContainer is found the result is null, and WrapServerCall then fails with a
				// NullReferenceException.
				if (Parent is SplitContainer)
					return Parent.Parent as IViewContainer;
				if (Parent is SplitterPanel)
					return Parent.Parent.Parent as IViewContainer;
				return Parent as IViewContainer;
			}
		}
		#endregion

		#region IWrapperSupport Members
		protected void WrapServerCall(TaskHandler task) {
			// These overloads fill in no error handler and Default flags, and all of them pass the
			// call on to the parent container.
			WrapServerCall(task, null, ServiceWrapperBehaviorFlags.Default);
		}

		protected void WrapServerCall(TaskHandler task, ServiceWrapperBehaviorFlags flags) {
			WrapServerCall(task, null, flags);
		}

		protected void WrapServerCall(TaskHandler task, TaskHandler onError) {
			WrapServerCall(task, onError, ServiceWrapperBehaviorFlags.Default);
		}

		protected void WrapServerCall(TaskHandler task, TaskHandler onError, ServiceWrapperBehaviorFlags flags) {
			ParentContainer.WrapServerCall(task, onError, flags);
		}
		#endregion

		protected static void KeepSelection(System.Windows.Forms.ListView.SelectedIndexCollection listIndices, TaskHandler task) {
			// Restores the selection by position: if the task inserts or removes items, the same
			// indices may now select different items.
			int[] selection = new int[listIndices.Count];
			listIndices.CopyTo(selection, 0);
			task();
			listIndices.Clear();
			foreach(int index in selection) {
				listIndices.Add(index);
			}
		}

		protected static void KeepSelection(System.Windows.Forms.ListView listView, TaskHandler task) {
			// Restores the selection by item Text. For each item that was selected, the first item
			// with equal text is selected. Items that share a text select only that first match,
			// and vanished items stay unselected.
			ListViewItem[] selection = new ListViewItem[listView.SelectedItems.Count];
			listView.SelectedItems.CopyTo(selection, 0);
			task();
			listView.SelectedItems.Clear();
			foreach(ListViewItem item in selection) {
				foreach(ListViewItem newitem in listView.Items) {
					if (newitem.Text == item.Text) {
						newitem.Selected = true;
						break;
					}
				}
			}
		}

		protected static bool IsValidName(string name) {
			// Accepts one or more ASCII letters, digits or underscores, and a leading digit is
			// allowed. For example "ab_1" and "9x" pass, while "a-b", "é" and "" fail.
			if (name == null || name == "")
				return false;

			for (int i = 0; i < name.Length; i++) {
				char c = name[i];
				if ((c < 'a' || c > 'z') && (c < 'A' || c > 'Z') && (c < '0' || c > '9') && c != '_') 
					return false;
			}

			return true;
		}
	}
}
