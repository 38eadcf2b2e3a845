using System;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views
{
   /// <summary>
   /// Places two views side by side, split by a movable bar; both are created by the parameterless
   /// constructor and forward every lifecycle call. As their container it passes every request on
   /// to its own container.
   /// </summary>
   public class SbsPanelView< TLeft, TRight > : ViewBase, IViewContainer
      where TLeft: ViewBase, new()
      where TRight: ViewBase, new()
   {
      private SplitContainer Split;

      public SbsPanelView()
      {
         this.Split = new SplitContainer();
         this.Split.Dock = DockStyle.Fill;
         this.Split.Name = "Split";
         TLeft left = new TLeft();
         left.Dock = DockStyle.Fill;
         TRight right = new TRight();
         right.Dock = DockStyle.Fill;
         this.Split.Panel1.Controls.Add( left );
         this.Split.Panel2.Controls.Add( right );
         this.Controls.Add( this.Split );
         this.Name = "SbsPanelView";
      }

      public TLeft LeftPanel
      {
         get { return (TLeft)Split.Panel1.Controls[ 0 ]; }
      }

      public TRight RightPanel
      {
         get { return (TRight)Split.Panel2.Controls[ 0 ]; }
      }

      public override void AttachToServer( MilaRo.RemoteServer connection )
      {
         base.AttachToServer( connection );
         LeftPanel.AttachToServer( connection );
         RightPanel.AttachToServer( connection );
      }

      public override void EnterView( params object[] parameters )
      {
         LeftPanel.EnterView( parameters );
         RightPanel.EnterView( parameters );
         base.EnterView( parameters );
      }

      public override object[] LeaveView()
      {
         LeftPanel.LeaveView();
         RightPanel.LeaveView();
         return base.LeaveView();
      }

      public override void Initialize()
      {
         base.Initialize();
         LeftPanel.Initialize();
         RightPanel.Initialize();
      }

      public override void Terminate()
      {
         base.Terminate();
         LeftPanel.Terminate();
         RightPanel.Terminate();
      }

      public override void RefreshView()
      {
         base.RefreshView();
         LeftPanel.RefreshView();
         RightPanel.RefreshView();
      }

      public override void FilterChanged()
      {
         base.FilterChanged();
         LeftPanel.FilterChanged();
         RightPanel.FilterChanged();
      }

      #region IViewContainer Members

      IView IViewContainer.CurrentView { get { return ParentContainer.CurrentView; } }
      void IViewContainer.RegisterView( IView view ) { ParentContainer.RegisterView( view ); }
      void IViewContainer.UnregisterView( IView view ) { ParentContainer.UnregisterView( view ); }
      void IViewContainer.NavigateTo( IView view, object[] parameters ) { ParentContainer.NavigateTo( view, parameters ); }
      void IViewContainer.NavigateTo( Type viewType, params object[] parameters ) { ParentContainer.NavigateTo( viewType, parameters ); }
      void IViewContainer.AttachToServer( MilaRo.RemoteServer connection ) { ParentContainer.AttachToServer( connection ); }
      void IViewContainer.SelectContext( string contextName ) { ParentContainer.SelectContext( contextName ); }
      void IViewContainer.SelectContext( string contextName, Type viewType ) { ParentContainer.SelectContext( contextName, viewType ); }
      void IViewContainer.Notify( object[] parameters ) { ParentContainer.Notify( parameters ); }
      void IViewContainer.RegisterHelpSupport( Control ctl, HelpNavigator navigator, string topic ) { ParentContainer.RegisterHelpSupport( ctl, navigator, topic ); }
      void IViewContainer.RegisterHelpSupport( Control ctl, HelpNavigator navigator, string topic, string tooltip ) { ParentContainer.RegisterHelpSupport( ctl, navigator, topic, tooltip ); }
      void IViewContainer.UnregisterHelpSupport( Control ctl ) { ParentContainer.UnregisterHelpSupport( ctl ); }
      void IViewContainer.Back() { ParentContainer.Back(); }
      void IViewContainer.Forward() { ParentContainer.Forward(); }
      bool IViewContainer.CheckFilter( ListViewItem lvi ) { return ParentContainer.CheckFilter( lvi ); }
      string IViewContainer.GetFilter() { return ParentContainer.GetFilter(); }
      void IViewContainer.SetFilter( string filter ) { ParentContainer.SetFilter( filter ); }
      bool IViewContainer.IsPluginLoaded( string plugin ) { return ParentContainer.IsPluginLoaded( plugin ); }
      void IViewContainer.DoAction( ContainerActions action ) { ParentContainer.DoAction( action ); }
      void IViewContainer.WrapServerCall( TaskHandler task, TaskHandler onError, ServiceWrapperBehaviorFlags flags ) { ParentContainer.WrapServerCall( task, onError, flags ); }

      #endregion
   }
}
