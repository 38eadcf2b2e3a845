/*
 * Edits a contact on top of PersonDetailView. It hides the list, the profile label and the profile
 * tab, and adds an action bar whose Apply, Cancel, Rollback and EditRelations buttons call
 * inherited methods of the same names. Button state follows SetControlEnabled and
 * ValidateEntryData. The handle is stored between slashes: LoadData shows it without them, and
 * leaving the handle box wraps a changed value back in them.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Views;
using MilaRo.Plugins.Msnp;
using MsnpClient.Properties;

namespace MsnpClient.Views.Person.Contact
{
    public class ContactDetailView : PersonDetailView
    {
		private System.ComponentModel.IContainer components;
		private SimpleActionBar ActionBar;

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ActionBar = new WindowsClient.Presentation.Views.SimpleActionBar();
            this.ProfileTab.SuspendLayout();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // SuperList
            // 
            this.SuperList.Visible = false;
            // 
            // ProfileLabel
            // 
            this.ProfileLabel.Visible = false;
            // 
            // ItemHeader
            // 
            this.ItemHeader.Text = "Editar dados do contato";
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.Location = new System.Drawing.Point(10, 254);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(780, 36);
            this.ActionBar.TabIndex = 4;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // ContactDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Name = "ContactDetailView";
            this.Controls.SetChildIndex(this.ActionBar, 0);
            this.Controls.SetChildIndex(this.Item, 0);
            this.ProfileTab.ResumeLayout(false);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion

         public ContactDetailView() : base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			//Add any initialization after the InitializeComponent() call
            this.Name = "ContactDetailView";
        }

        public override void Initialize()
        {
            base.Initialize();

            // The profile tab is removed only after base.Initialize has run.
            Info.TabPages.Remove(ProfileTab);
        }

        protected override void SetControlEnabled(bool enabled)
        {
            base.SetControlEnabled(enabled);

            if(enabled)            
            {
                ActionBar.EnableAction("Apply");
                ActionBar.EnableAction("Cancel");
                ActionBar.EnableAction("Rollback");
                // EditRelations needs an attached object, so a null or detached object keeps it
                // disabled even while the view is enabled.
                if (this.myObject != null && this.myObject.IsAttached)
                    ActionBar.EnableAction("EditRelations");
                else
                    ActionBar.DisableAction("EditRelations");
            }
            else
            {
                ActionBar.DisableAction("Apply");
                ActionBar.DisableAction("Cancel");
                ActionBar.DisableAction("Rollback");
                ActionBar.DisableAction("EditRelations");
                
            }
        }

        protected override bool ValidateEntryData()
        {
            bool valid = base.ValidateEntryData();

            if(valid)
            {
                valid = ( txtHandle.Text != "" && txtHandle.Text.IndexOf(" ")==-1 && txtHandle.Text.IndexOf("@")>-1);
            }
            // Handle Changes
            if (valid && (this.hasChanges || (this.myObject != null && this.myObject.HasPendingChanges)))
                ActionBar.EnableAction("Apply");
            else
                ActionBar.DisableAction("Apply");

            // Rollback
            if (this.myObject != null && this.myObject.IsAttached &&
                (this.hasChanges || (this.myObject != null && this.myObject.HasPendingChanges)))
                ActionBar.EnableAction("Rollback");
            else
                ActionBar.DisableAction("Rollback");

            return valid;
        }


        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            // Action names other than these four do nothing.
            switch (e.ActionName)
            {
                case "Apply": Apply(); break;
                case "Cancel": Cancel(); break;
                case "EditRelations": EditRelations(); break;
                case "Rollback":  Rollback(); break;
            }
        }

        protected override void txtHandle_Leave(object sender, EventArgs e)
        {
            if (((MsnpPerson)myObject).Handle != this.txtHandle.Text)
                ((MsnpPerson)myObject).Handle = "/" + this.txtHandle.Text + "/";
        }

        protected override void LoadData()
        {
            base.LoadData();

            myIsLoading = true;

            MsnpPerson oMsnpPerson = ((MsnpPerson)myObject);

            if (!string.IsNullOrEmpty(oMsnpPerson.Handle) && oMsnpPerson.Handle.Substring(0, 1) == "/" && 
                        oMsnpPerson.Handle.Substring(oMsnpPerson.Handle.Length - 1, 1) == "/")
                this.txtHandle.Text = oMsnpPerson.Handle.Substring(1, oMsnpPerson.Handle.Length - 2);

            this.myIsLoading = false;

            // Refreshes the Apply and Rollback state for the freshly loaded data.
            ValidateEntryData();
        }

    }
}
