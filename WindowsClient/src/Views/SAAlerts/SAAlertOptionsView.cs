/*
 * Links three checkboxes to bits of AlertFlags and drives an action bar's Apply and Cancel
 * actions. The Alerts setter stores a baseline and checks boxes while myIsLoadingOptions mutes the
 * checkbox handlers. A user change rebuilds flags with MakeFlags and enables Apply when they
 * differ from the baseline. Apply makes the current boxes the new baseline before notifying
 * listeners.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.SAAlerts
{
	/// <summary>
	/// Alert settings page; Apply stores the checked boxes as flags, Cancel only raises
	/// ActionCancel.
	/// </summary>
	public class SAAlertOptionsView : ViewBase
	{
      public event EventHandler ActionApply;
      public event EventHandler ActionCancel;

      /// <summary>
      /// Baseline for comparison: the last value given to Alerts or built by Apply.
      /// </summary>
      protected AlertFlags myAlertFlags;
      /// <summary>
      /// While true, checkbox changes do not touch the Apply state; the constructor leaves it
      /// false.
      /// </summary>
      protected bool myIsLoadingOptions;
		
		#region Designer

      private System.ComponentModel.IContainer components;
      private SimpleActionBar ActionBar;
      private System.Windows.Forms.GroupBox AlertOptions;
      private System.Windows.Forms.CheckBox BlockAlert;
      private System.Windows.Forms.CheckBox ConnectionClosedAlert;
      private System.Windows.Forms.CheckBox ConnectionEstablishedAlert;
      protected WindowsClient.Presentation.Controls.CustomPanel Item;
      protected System.Windows.Forms.Label ItemHeader;

      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         this.ActionBar = new SimpleActionBar();
         this.AlertOptions = new System.Windows.Forms.GroupBox();
         this.ConnectionClosedAlert = new System.Windows.Forms.CheckBox();
         this.ConnectionEstablishedAlert = new System.Windows.Forms.CheckBox();
         this.BlockAlert = new System.Windows.Forms.CheckBox();
         this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
         this.ItemHeader = new System.Windows.Forms.Label();
         this.AlertOptions.SuspendLayout();
         this.Item.SuspendLayout();
         this.SuspendLayout();
         // 
         // ActionBar
         // 
         this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.ActionBar.BackColor = System.Drawing.Color.Transparent;
         this.ActionBar.FillColor = System.Drawing.Color.Empty;
         this.ActionBar.Location = new System.Drawing.Point(10, 254);
         this.ActionBar.Name = "ActionBar";
         this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
         this.ActionBar.Size = new System.Drawing.Size(380, 36);
         this.ActionBar.TabIndex = 1;
         this.ActionBar.UsePageBackground = true;
         this.ActionBar.Action += new System.EventHandler<ActionEventArgs>(this.ActionBar_Action);
         // 
         // AlertOptions
         // 
         this.AlertOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.AlertOptions.BackColor = System.Drawing.Color.Transparent;
         this.AlertOptions.Controls.Add(this.ConnectionClosedAlert);
         this.AlertOptions.Controls.Add(this.ConnectionEstablishedAlert);
         this.AlertOptions.Controls.Add(this.BlockAlert);
         this.AlertOptions.Location = new System.Drawing.Point(10, 30);
         this.AlertOptions.Name = "AlertOptions";
         this.AlertOptions.Size = new System.Drawing.Size(360, 110);
         this.AlertOptions.TabIndex = 0;
         this.AlertOptions.TabStop = false;
         this.AlertOptions.Text = "Notificar-me Sobre";
         // 
         // ConnectionClosedAlert
         // 
         this.ConnectionClosedAlert.AutoSize = true;
         this.ConnectionClosedAlert.Location = new System.Drawing.Point(10, 80);
         this.ConnectionClosedAlert.Name = "ConnectionClosedAlert";
         this.ConnectionClosedAlert.Size = new System.Drawing.Size(132, 17);
         this.ConnectionClosedAlert.TabIndex = 2;
         this.ConnectionClosedAlert.Text = "Conexões Terminadas";
         this.ConnectionClosedAlert.UseVisualStyleBackColor = true;
         this.ConnectionClosedAlert.CheckedChanged += new System.EventHandler(this.ConnectionClosedAlert_CheckedChanged);
         // 
         // ConnectionEstablishedAlert
         // 
         this.ConnectionEstablishedAlert.AutoSize = true;
         this.ConnectionEstablishedAlert.Location = new System.Drawing.Point(10, 50);
         this.ConnectionEstablishedAlert.Name = "ConnectionEstablishedAlert";
         this.ConnectionEstablishedAlert.Size = new System.Drawing.Size(142, 17);
         this.ConnectionEstablishedAlert.TabIndex = 1;
         this.ConnectionEstablishedAlert.Text = "Conexões Estabelecidas";
         this.ConnectionEstablishedAlert.UseVisualStyleBackColor = true;
         this.ConnectionEstablishedAlert.CheckedChanged += new System.EventHandler(this.ConnectionEstablishedAlert_CheckedChanged);
         // 
         // BlockAlert
         // 
         this.BlockAlert.AutoSize = true;
         this.BlockAlert.Location = new System.Drawing.Point(10, 20);
         this.BlockAlert.Name = "BlockAlert";
         this.BlockAlert.Size = new System.Drawing.Size(132, 17);
         this.BlockAlert.TabIndex = 0;
         this.BlockAlert.Text = "Conexões Bloqueadas";
         this.BlockAlert.UseVisualStyleBackColor = true;
         this.BlockAlert.CheckedChanged += new System.EventHandler(this.BlockAlert_CheckedChanged);
         // 
         // Item
         // 
         this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.Item.BackColor = System.Drawing.Color.Transparent;
         this.Item.Controls.Add(this.AlertOptions);
         this.Item.Controls.Add(this.ItemHeader);
         this.Item.FillColor = System.Drawing.Color.Empty;
         this.Item.Location = new System.Drawing.Point(10, 10);
         this.Item.Name = "Item";
         this.Item.Size = new System.Drawing.Size(380, 240);
         this.Item.TabIndex = 0;
         this.Item.UsePageBackground = true;
         this.Item.Resize += new System.EventHandler(this.Item_Resize);
         // 
         // ItemHeader
         // 
         this.ItemHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.ItemHeader.BackColor = System.Drawing.SystemColors.AppWorkspace;
         this.ItemHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.ItemHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
         this.ItemHeader.Location = new System.Drawing.Point(1, 1);
         this.ItemHeader.Name = "ItemHeader";
         this.ItemHeader.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
         this.ItemHeader.Size = new System.Drawing.Size(380, 23);
         this.ItemHeader.TabIndex = 1;
         this.ItemHeader.Text = "Alertas de Atividades";
         this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // SAAlertOptionsView
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.Item);
         this.Controls.Add(this.ActionBar);
         this.Name = "SAAlertOptionsView";
         this.AlertOptions.ResumeLayout(false);
         this.AlertOptions.PerformLayout();
         this.Item.ResumeLayout(false);
         this.ResumeLayout(false);
      }
		
		#endregion
		
		public SAAlertOptionsView() : base()
		{
			InitializeComponent();
			myIsLoadingOptions = false;
		}
      /// <summary>
      /// Apply is only ever enabled here, when the boxes differ from the stored flags; returning to
      /// the stored state leaves it enabled.
      /// </summary>
      protected void EnableDisableApply()
      {
         AlertFlags flags = MakeFlags();
         // With a stored BlockedConnections and ConnectionClosed newly checked, flags become
         // BlockedConnections | ConnectionClosed, which differs, so Apply is enabled.
         if( flags != myAlertFlags )
         {
            ActionBar.EnableAction( "Apply" );
         }
      }

      /// <summary>
      /// Builds flags from the boxes alone; with none checked the result is None.
      /// </summary>
      private AlertFlags MakeFlags()
      {
         AlertFlags flags = AlertFlags.None;

         if( BlockAlert.Checked )
         {
            flags |= AlertFlags.BlockedConnections;
         }
         if( ConnectionClosedAlert.Checked )
         {
            flags |= AlertFlags.ConnectionClosed;
         }
         if( ConnectionEstablishedAlert.Checked )
         {
            flags |= AlertFlags.ConnectionEstablished;
         }
         return flags;
      }

      public AlertFlags Alerts
      {
         get { return myAlertFlags; }
         // The setter only checks boxes whose flag is set; it never unchecks boxes. It stores the
         // value, so the getter returns the flags last assigned or applied.
         set
         {
            myAlertFlags = value;
            // Setting a box to true raises CheckedChanged only if it was unchecked; the flag keeps
            // those handlers from enabling Apply during load.
            myIsLoadingOptions = true;
            // Masking and comparing with the flag itself requires all of that flag's bits in
            // value.
            if( (value & AlertFlags.BlockedConnections) == AlertFlags.BlockedConnections )
            {
               BlockAlert.Checked = true;
            }
            if( (value & AlertFlags.ConnectionClosed) == AlertFlags.ConnectionClosed )
            {
               ConnectionClosedAlert.Checked = true;
            }
            if( (value & AlertFlags.ConnectionEstablished) == AlertFlags.ConnectionEstablished )
            {
               ConnectionEstablishedAlert.Checked = true;
            }
            // Cleared after the last box so later user clicks reach EnableDisableApply again.
            myIsLoadingOptions = false;
         }
      }
      protected virtual void OnActionApply( EventArgs e )
      {
         // Skips raising when nothing is subscribed.
         if( ActionApply != null )
         {
            ActionApply( this, e );
         }
      }
      protected virtual void OnActionCancel( EventArgs e )
      {
         if( ActionCancel != null )
         {
            ActionCancel( this, e );
         }
      }

      private void ActionBar_Action( object sender, ActionEventArgs e )
      {
         // Any other action name matches no case and does nothing.
         switch( e.ActionName )
         {
            case "Apply":
               // Store the flags before raising the event so handlers reading Alerts see the new
               // choice.
               myAlertFlags = MakeFlags();
               // The boxes now equal the new baseline, so Apply has nothing pending.
               ActionBar.DisableAction( "Apply" );
               OnActionApply( new EventArgs() );
               break;

            case "Cancel":
               // Neither the boxes nor myAlertFlags are reverted here.
               OnActionCancel( new EventArgs() );
               break;
         }
      }

      private void BlockAlert_CheckedChanged( object sender, EventArgs e )
      {
         // All three handlers share this guard, so checks made by the Alerts setter never enable
         // Apply.
         if( !myIsLoadingOptions )
         {
            EnableDisableApply();
         }
      }

      private void ConnectionEstablishedAlert_CheckedChanged( object sender, EventArgs e )
      {
         if( !myIsLoadingOptions )
         {
            EnableDisableApply();
         }
      }

      private void ConnectionClosedAlert_CheckedChanged( object sender, EventArgs e )
      {
         if( !myIsLoadingOptions )
         {
            EnableDisableApply();
         }
      }

      /// <summary>
      /// Item is anchored on all four sides, so resizing the view resizes it and refits the header.
      /// </summary>
      private void Item_Resize( object sender, EventArgs e )
      {
         // Three pixels narrower than the panel; at the initial 380 width the header becomes 377.
         this.ItemHeader.Width = Item.Width -3;
      }
   }
}
