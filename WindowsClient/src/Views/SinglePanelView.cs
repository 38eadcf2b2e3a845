/*
 * Builds a view from a header view stacked above a detail view. Each one is created from its type
 * parameter and is the only control in its own panel. Every lifecycle call (attach, enter, leave,
 * initialize, terminate, refresh, filter change) is passed on to both children, which are reached
 * through Controls[0] of their panels. Unless the detail is one of the composite view types, its
 * Paint event draws an inset border.
 */
using System.Windows.Forms;
using System.Drawing;
using WindowsClient.Presentation;

namespace WindowsClient.Presentation.Views
{
   public class SinglePanelView< THead, TDetail > : ViewBase
      where THead: ViewBase, new()
      where TDetail: ViewBase, new()
   {
      #region ---- Designer ----

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Panel HeaderPanel;
      private System.Windows.Forms.Panel ViewPanel;
      private THead HeaderView;
      private TDetail DetailView;

      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.HeaderPanel = new WindowsClient.Presentation.Controls.ViewContainerPanel();
         this.HeaderView = new THead();
         this.ViewPanel = new WindowsClient.Presentation.Controls.ViewContainerPanel();
         this.DetailView = new TDetail();
         this.HeaderPanel.SuspendLayout();
         this.ViewPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // HeaderPanel
         // 
         this.HeaderPanel.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
         this.HeaderPanel.Controls.Add(this.HeaderView);
         this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
         this.HeaderPanel.Name = "HeaderPanel";
         this.HeaderPanel.Size = new System.Drawing.Size(400, 70);
         this.HeaderPanel.TabIndex = 0;
         // 
         // HeaderView
         // 
         this.HeaderView.BackColor = System.Drawing.Color.White;
         this.HeaderView.Dock = System.Windows.Forms.DockStyle.Fill;
         this.HeaderView.Location = new System.Drawing.Point(0, 0);
         this.HeaderView.Name = "HeaderView";
         this.HeaderView.TabIndex = 0;
         // 
         // ViewPanel
         // 
         this.ViewPanel.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
         this.ViewPanel.Controls.Add(this.DetailView);
         this.ViewPanel.Location = new System.Drawing.Point(0, 71);
         this.ViewPanel.Name = "ViewPanel";
         this.ViewPanel.Size = new System.Drawing.Size(400, 231);
         this.ViewPanel.TabIndex = 0;
         // 
         // DetailView
         // 
         this.DetailView.BackColor = System.Drawing.SystemColors.Control;
         this.DetailView.Dock = System.Windows.Forms.DockStyle.Fill;
         this.DetailView.Location = new System.Drawing.Point(0, 0);
         this.DetailView.Name = "DetailView";
         this.DetailView.Size = new System.Drawing.Size(400, 231);
         this.DetailView.TabIndex = 0;
         // 
         // SinglePanelView
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.ViewPanel);
         this.Controls.Add(this.HeaderPanel);
         this.Name = "SinglePanelView";
         this.HeaderPanel.ResumeLayout(false);
         this.ViewPanel.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
      #endregion
      #region Constructor

      /// <summary>
      /// InitializeComponent must run first, because it creates both panels and the single child
      /// that the check below and every forwarding member read through Controls[0].
      /// </summary>
      public SinglePanelView()
      {
         InitializeComponent();
         // The border is hooked only for a detail that is not itself a composite view; these `is`
         // tests match only these exact type arguments.
         if( !(ViewPanel.Controls[ 0 ] is SbsPanelView< ViewBase, ViewBase >) &&
             !(ViewPanel.Controls[ 0 ] is DualPanelView< HeaderBase, ViewBase, ViewBase >) &&
             !(ViewPanel.Controls[ 0 ] is SinglePanelView< HeaderBase, ViewBase >) )
         {
            ((TDetail)ViewPanel.Controls[ 0 ]).Paint += new PaintEventHandler( Detail_Paint );
         }
      }

      private void Detail_Paint( object sender, PaintEventArgs e )
      {
         // Right and bottom are the last pixel column and row, so a 400 by 231 panel gives r = 399
         // and b = 230.
         int r = ViewPanel.Width -1;
         int b = ViewPanel.Height -1;
         // Dark top and left lines with light right and bottom lines make the detail look sunken.
         e.Graphics.DrawLine( SystemPens.ControlDark, new Point( 0, 0 ), new Point( r, 0 ) );
         e.Graphics.DrawLine( SystemPens.ControlDark, new Point( 0, 0 ), new Point( 0, b ) );
         e.Graphics.DrawLine( SystemPens.ControlLightLight, new Point( r, 0 ), new Point( r, b ) );
         e.Graphics.DrawLine( SystemPens.ControlLightLight, new Point( 0, b ), new Point( r, b ) );
      }

      #endregion

      public THead Header
      {
         get { return (THead)HeaderPanel.Controls[ 0 ];	}
      }

      public TDetail Detail
      {
         get { return (TDetail)ViewPanel.Controls[ 0 ];	}
      }

      public override void AttachToServer( MilaRo.RemoteServer connection )
      {
         base.AttachToServer( connection );
         ((ViewBase)HeaderPanel.Controls[ 0 ]).AttachToServer( connection );
         ((ViewBase)ViewPanel.Controls[ 0 ]).AttachToServer( connection );
      }

      /// <summary>
      /// Children enter before the base, while Initialize, Terminate, RefreshView and FilterChanged
      /// call the base first.
      /// </summary>
      public override void EnterView( params object[] parameters )
      {
         ((ViewBase)HeaderPanel.Controls[ 0 ]).EnterView( parameters );
         ((ViewBase)ViewPanel.Controls[ 0 ]).EnterView( parameters );
         base.EnterView( parameters );
      }

      public override object[] LeaveView()
      {
         ((ViewBase)HeaderPanel.Controls[ 0 ]).LeaveView();
         ((ViewBase)ViewPanel.Controls[ 0 ]).LeaveView();
         // The children's LeaveView results are discarded, and only the base result is returned.
         return base.LeaveView();
      }

      public override void Initialize()
      {
         base.Initialize();
         ((ViewBase)HeaderPanel.Controls[ 0 ]).Initialize();
         ((ViewBase)ViewPanel.Controls[ 0 ]).Initialize();
      }
      public override void Terminate()
      {
         base.Terminate();
         ((ViewBase)HeaderPanel.Controls[ 0 ]).Terminate();
         ((ViewBase)ViewPanel.Controls[ 0 ]).Terminate();
      }

      public override void RefreshView()
      {
         base.RefreshView();
         ((ViewBase)HeaderPanel.Controls[ 0 ]).RefreshView();
         ((ViewBase)ViewPanel.Controls[ 0 ]).RefreshView();
      }

      public override void FilterChanged()
      {
         base.FilterChanged();
         ((ViewBase)HeaderPanel.Controls[ 0 ]).FilterChanged();
         ((ViewBase)ViewPanel.Controls[ 0 ]).FilterChanged();
      }

      /// <summary>
      /// The title is taken from the header view's Text.
      /// </summary>
      public override string Title
      {
         get { return HeaderPanel.Controls[ 0 ].Text; }
      }
   }
}
