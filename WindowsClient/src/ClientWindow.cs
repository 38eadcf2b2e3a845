/*
 * Hosts a set of views (controls implementing IView) inside the Views panel, shows one at a time
 * and keeps a back/forward history of up to 20 breadcrumbs. RegisterView adds each view hidden and
 * sized to the panel, and AttachToServer hands the current RemoteServer to every registered view.
 * NavigateTo by type picks the first registered matching view, redirecting to SALicenseView while
 * the license is invalid. The private NavigateTo leaves the current view, records history, enters
 * and shows the new one, then selects the owning module's context. Many virtual members are empty
 * hooks for subclasses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.SAConfig;
using MilaRo;

namespace WindowsClient.Presentation
{
	public partial class ClientWindow : System.Windows.Forms.Form, IViewContainer
	{
		/// <summary>
		/// Read by NavigateTo to find which module owns the newly shown view, so it must be
		/// assigned before navigating to a non-null view.
		/// </summary>
		protected List<IClientModule> myLoadedModules;
		protected string currentContext;
		/// <summary>
		/// The view now shown; its Control is the only one made visible by navigation.
		/// </summary>
		protected IView myCurrentView;
		/// <summary>
		/// NavigateTo(Type) reads LicenseInformation from it, so AttachToServer must run first.
		/// </summary>
		protected RemoteServer myConnection;

		/// <summary>
		/// One history entry: a view and the parameters to pass to EnterView when it is revisited.
		/// </summary>
		public class Breadcrumb
		{
			IView myView;
			object[] myParameters;

			public Breadcrumb(IView view, object[] parameters)
			{
				myView = view;
				myParameters = parameters;
			}

			public IView View
			{
				get { return myView; }
			}

			public object[] Parameters
			{
				get { return myParameters; }
				set { myParameters = value; }
			}
		}

		protected List<Breadcrumb> myNavigationBreadcrumbs = new List<Breadcrumb>();
		/// <summary>
		/// Index of the breadcrumb for the current view; Back and Forward move it without changing
		/// the list.
		/// </summary>
		protected int myNavigationPosition;
		protected volatile bool hasChangedAuth = false;

		public ClientWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			myCurrentView = null;
			hasChangedAuth = false;
		}

		#region Navigation

		/// <summary>
		/// Drops any forward history, stores the leaving view's exit parameters on its own crumb
		/// (the last after slicing) so Back restores that state, then appends. Example: 20 crumbs
		/// at position 19 grow to 21, index 0 is removed, position becomes 19.
		/// </summary>
		protected virtual void CreateBreadcrumbs(IView view, object[] parameters, object[] exitParameters)
		{
			Breadcrumb is_crumb = new Breadcrumb(view, parameters);
			SliceBreadcrumbs();
			if(myNavigationBreadcrumbs.Count > 0 && exitParameters != null)
				myNavigationBreadcrumbs[myNavigationBreadcrumbs.Count - 1].Parameters = exitParameters;
			myNavigationBreadcrumbs.Add(is_crumb);
			if(myNavigationBreadcrumbs.Count > 20)
				myNavigationBreadcrumbs.RemoveAt(0);
			myNavigationPosition = myNavigationBreadcrumbs.Count - 1;
		}

		public virtual void Forward()
		{
			// createBreadcrumb is false in Forward and Back so replaying history does not rewrite
			// it.
			if(myNavigationPosition < myNavigationBreadcrumbs.Count - 1)
			{
				myNavigationPosition++;
				NavigateTo(myNavigationBreadcrumbs[myNavigationPosition].View, myNavigationBreadcrumbs[myNavigationPosition].Parameters, false);
			}
		}

		/// <summary>
		/// Default filter hooks accept every item and hold no filter.
		/// </summary>
		public virtual bool CheckFilter(ListViewItem lvi)
		{
			return true;
		}

		public virtual string GetFilter()
		{
			return null;
		}

		public virtual void SetFilter(string filter)
		{

		}

		public virtual void DoAction(ContainerActions action)
		{

		}

		public virtual void Back()
		{
			if(myNavigationPosition > 0)
			{
				myNavigationPosition--;
				NavigateTo(myNavigationBreadcrumbs[myNavigationPosition].View, myNavigationBreadcrumbs[myNavigationPosition].Parameters, false);
			}
		}

		public IView CurrentView
		{
			get { return myCurrentView; }
		}

		#endregion

		public void RegisterHelpSupport(Control ctl, HelpNavigator navigator, string url)
		{
			this.HelpProvider.SetHelpNavigator(ctl, navigator);
			this.HelpProvider.SetHelpKeyword(ctl, url);
			this.HelpProvider.SetShowHelp(ctl, true);
		}

		public void RegisterHelpSupport(Control ctl, HelpNavigator navigator, string url, string tooltip)
		{
			HelpProvider.SetHelpString(ctl, tooltip);
			RegisterHelpSupport(ctl, navigator, url);
		}

		public void UnregisterHelpSupport(Control ctl)
		{
			this.HelpProvider.SetHelpKeyword(ctl, null);
			this.HelpProvider.SetShowHelp(ctl, false);
		}

		/// <summary>
		/// The view must be a Control. It starts hidden, fills the panel and is anchored on all
		/// sides so it resizes with it.
		/// </summary>
		public void RegisterView(IView view)
		{
			Control ctl = view as System.Windows.Forms.Control;
			this.Views.Controls.Add(ctl);
			ctl.Visible = false;
			ctl.Size = new Size(Views.ClientRectangle.Width, Views.ClientRectangle.Height);
			ctl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			// The panel's minimum size grows to the largest minimum of any registered view;
			// ClientWindow_Shown enlarges the form to fit it.
			if(ctl.MinimumSize.Width > Views.MinimumSize.Width)
				Views.MinimumSize = new Size(ctl.MinimumSize.Width, Views.MinimumSize.Height);
			if(ctl.MinimumSize.Height > Views.MinimumSize.Height)
				Views.MinimumSize = new Size(Views.MinimumSize.Width, ctl.MinimumSize.Height);

			view.ViewUpdated += new ViewUpdatedEventHandler(View_ViewUpdated);
			// Views registered before a connection exists are attached later by AttachToServer.
			if(this.myConnection != null)
				view.AttachToServer(myConnection);
			view.Initialize();
		}

		public void UnregisterView(IView view)
		{
			Control ctl = view as Control;
			// Views not in the panel are ignored; otherwise the view is terminated and detached
			// before removal.
			if(Views.Controls.Contains(ctl))
			{
				view.Terminate();
				view.AttachToServer(null);
				Views.Controls.Remove(ctl);
			}
		}

		public void NavigateTo(Type viewType, object[] parameters)
		{
			if(!typeof(IView).IsAssignableFrom(viewType))
				throw new ArgumentException("Tipo informado não implementa interface IView.");
			if(myConnection.LicenseInformation.Valid == false && viewType != typeof(SALicenseView))
			{
				//Check and enforce status
				viewType = typeof(SALicenseView);
			}
			IView nextView = null;
			// Search follows panel order, and a subclass of viewType also matches.
			foreach(Control view in Views.Controls)
			{
				if(viewType.IsAssignableFrom(view.GetType()))
				{
					nextView = view as IView;
					break;
				}
			}
			if(nextView != null)
				NavigateTo(nextView, parameters);
			else
				throw new Exception("Nenhuma view do tipo informado foi encontrada.");
		}

		public void NavigateTo(IView view, object[] parameters)
		{
			NavigateTo(view, parameters, true);
		}

		/// <summary>
		/// LeaveView runs on the current view before anything else, so its exit parameters can be
		/// stored in history.
		/// </summary>
		private void NavigateTo(IView view, object[] parameters, bool createBreadcrumb)
		{
			Control currentView = null;
			object[] exitParameters = null;
			if(myCurrentView != null)
			{
				exitParameters = myCurrentView.LeaveView();
				currentView = (Control)myCurrentView;
			}
			// A null view only hides the current control; history is untouched.
			if(view == null && currentView != null)
			{
				currentView.Visible = false;
				return;
			}
			// Set outside this class; Auth runs once before the next view is entered.
			if(hasChangedAuth)
			{
				this.myConnection.Auth();
				hasChangedAuth = false;
			}
			if(createBreadcrumb)
				CreateBreadcrumbs(view, parameters, exitParameters);
			UpdateStatusBar();
			try
			{
				myCurrentView = view;
				if(myCurrentView != null)
				{
					myCurrentView.EnterView(parameters);
					((Control)myCurrentView).Visible = true;
				
					if(currentView != null && currentView != view)
						currentView.Visible = false;

					// Finds the module whose views include the new view and switches to its
					// context. The loop stops only when a switch is made, so a match already in
					// the current context keeps searching.
					foreach(IClientModule module in myLoadedModules)
					{
						IView[] mods = module.GetViews();
						bool breakLoop = false;
						foreach(IView mod in mods)
						{
							if(mod == this.myCurrentView)
							{
								if( currentContext != module.GetModuleName())
								{
									SelectContext(module.GetModuleName(), false);
									breakLoop = true;
									break;
								}
							}
						}
						if(breakLoop)
						break;
					}
				}
			}
			catch(InsufficientPermissionsException)
			{
                // Clearing myCurrentView stops Back from calling LeaveView on the failed view;
                // Back shows the previous crumb and SliceBreadcrumbs then removes the failed one
                // after it.
                myCurrentView = null;
                Back();
                SliceBreadcrumbs();
			}
			catch(Exception ex)
            {
				ExceptionWindow w = new ExceptionWindow(ex);
				w.ShowDialog();
				myCurrentView = null;
				Back();
				SliceBreadcrumbs();
			}
		}

		/// <summary>
		/// Removes every crumb after the current position. Example: 5 crumbs at position 2 leave 3.
		/// </summary>
		private void SliceBreadcrumbs()
		{
			if(this.myNavigationPosition < this.myNavigationBreadcrumbs.Count - 1)
			{
				while(this.myNavigationPosition + 1 < this.myNavigationBreadcrumbs.Count)
					this.myNavigationBreadcrumbs.RemoveAt(myNavigationPosition + 1);
			}
		}

		#region ViewContainer Members

		/// <summary>
		/// Disconnects the previous connection before replacing it, then passes the new one to
		/// every view in the panel.
		/// </summary>
		public virtual void AttachToServer(RemoteServer connection)
		{
			if(this.myConnection != null)
				this.myConnection.Disconnect();
			myConnection = connection;
			foreach(object obj in this.Views.Controls)
			{
				if(obj is IView)
					((IView)obj).AttachToServer(connection);
			}
		}

		public virtual bool IsPluginLoaded(string plugin)
		{
			if(myConnection != null)
			{
				// Matches by name, then reads InUse through the collection's name indexer; false
				// when there is no connection or no match.
				foreach(Plugin p in myConnection.Plugins)
				{
					if(p.Name == plugin)
						return myConnection.Plugins[plugin].InUse;
				}
			}
			return false;
		}

		/// <summary>
		/// NavigateTo calls SelectContext(string, bool), so context switching only happens if a
		/// subclass overrides it.
		/// </summary>
		public virtual void SelectContext(string context)
		{

		}

		public virtual void SelectContext(string context, System.Type viewType)
		{

		}

		public virtual void SelectContext(string context, bool changeCurrentView)
		{

		}

		public virtual void SelectContext(string context, System.Type viewType, bool changeCurrentView)
		{

		}

		public virtual void Notify(object[] parameters)
		{

		}

		public virtual void ApplyConfig()
		{
			LocalizationProvider.Configure(this);
		}

		public virtual void UpdateStatusBar()
		{

		}

		private void View_ViewUpdated(object sender, ViewUpdatedEventArgs e)
		{

		}

		#endregion

		private void ClientWindow_Shown(object sender, System.EventArgs e)
		{
			// Adds the border size (form size minus client size) so the client area reaches the
			// minimum. Example: width 416, client 400, minimum 600 gives 616.
			if (this.ClientRectangle.Width < this.Views.MinimumSize.Width)
				this.Width = this.Views.MinimumSize.Width + (this.Width - this.ClientRectangle.Width);
			if (this.ClientRectangle.Height < this.Views.MinimumSize.Height)
				this.Height = this.Views.MinimumSize.Height + (this.Height - this.ClientRectangle.Height);
		}

		/// <summary>
		/// Both WrapServerCall overloads do nothing here.
		/// </summary>
		[Obsolete("Use the WrapServerCall(TaskHandler, TaskHandler, BehaviorFlags) instead.")]
		public virtual void WrapServerCall(TaskHandler task, TaskHandler onError, bool throwAuthExceptions)
		{
		}

		public virtual void WrapServerCall(TaskHandler task, TaskHandler onError, ServiceWrapperBehaviorFlags flags) {
		}
	}
}
