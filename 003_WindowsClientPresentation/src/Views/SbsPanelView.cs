using System.Windows.Forms;

namespace WindowsClient.Presentation.Views
{
   /// <summary>
   /// Places two views side by side, split by a movable bar; both are created by the parameterless
   /// constructor and forward every lifecycle call.
   /// </summary>
   public class SbsPanelView< TLeft, TRight > : ViewBase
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
   }
}
