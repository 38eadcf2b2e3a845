/*
 * Extends the person detail editor into a profile editor whose network source text box is bound by
 * hand to an MsnpPerson's NetworkSource, with a bottom action bar driving the base view's Apply,
 * Cancel, EditRelations and Rollback. LoadData fills the box under the myIsLoading flag, so only
 * user typing sets hasChanges and reruns ValidateEntryData. ValidateEntryData and
 * SetControlEnabled share the job of enabling the buttons. Typed text reaches the object only when
 * the box loses focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using MilaRo;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Person.Profile
{
	/// <summary>
	/// Profile editor built on the person detail view: the handle and friendly-name fields are
	/// hidden, and an advanced tab holds a source IP address/netmask.
	/// </summary>
	public class ProfileDetailView : PersonDetailView
	{
        /// <summary>
        /// Dispose releases this container only when it is non-null, and InitializeComponent here
        /// never assigns it.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        protected PersonDetailActions ActionBar;
        protected System.Windows.Forms.TextBox txtNetworkSource;
        protected System.Windows.Forms.Label NetworkSourceLabel;
        protected System.Windows.Forms.TabPage OptionsTab;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OptionsTab = new System.Windows.Forms.TabPage();
            this.txtNetworkSource = new System.Windows.Forms.TextBox();
            this.NetworkSourceLabel = new System.Windows.Forms.Label();
            this.ActionBar = new MsnpClient.Views.Person.PersonDetailActions();

            this.ProfileTab.SuspendLayout();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.OptionsTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtHandle
            // 
            this.txtHandle.Location = new System.Drawing.Point(352, 8);
            this.txtHandle.Visible = false;
            // 
            // HandleLabel
            // 
            this.HandleLabel.Location = new System.Drawing.Point(280, 8);
            this.HandleLabel.Visible = false;
            // 
            // txtFriendly
            // 
            this.txtFriendly.Enabled = false;
            this.txtFriendly.Location = new System.Drawing.Point(352, 40);
            this.txtFriendly.Visible = false;
            // 
            // FriendlyLabel
            // 
            this.FriendlyLabel.Enabled = false;
            this.FriendlyLabel.Location = new System.Drawing.Point(280, 40);
            this.FriendlyLabel.Visible = false;
            // 
            // ProfileLabel
            // 
            this.ProfileLabel.Size = new System.Drawing.Size(246, 13);
            this.ProfileLabel.Text = "Selecione os Perfis dos quais este perfil faz parte:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(80, 40);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(8, 40);
            // 
            // ItemHeader
            // 
            this.ItemHeader.Text = "Editar dados do perfil";
            // 
            // Info
            //
            this.Info.Controls.Add(this.OptionsTab);
            this.Info.Controls.SetChildIndex(this.ProfileTab, 0);
            this.Info.Controls.SetChildIndex(this.OptionsTab, 0);
            this.Info.Controls.SetChildIndex(this.ObjectTab, 0);


            // 
            // OptionsTab
            // 
            this.OptionsTab.Controls.Add(this.txtNetworkSource);
            this.OptionsTab.Controls.Add(this.NetworkSourceLabel);
            this.OptionsTab.Location = new System.Drawing.Point(4, 22);
            this.OptionsTab.Name = "OptionsTab";
            this.OptionsTab.Padding = new System.Windows.Forms.Padding(3);
            this.OptionsTab.Size = new System.Drawing.Size(750, 171);
            this.OptionsTab.TabIndex = 1;
            this.OptionsTab.Text = "Opções Avançadas";
            this.OptionsTab.UseVisualStyleBackColor = true;
            // 
            // txtNetworkSource
            // 
            this.txtNetworkSource.Location = new System.Drawing.Point(10, 26);
            this.txtNetworkSource.MaxLength = 31;
            this.txtNetworkSource.Name = "txtNetworkSource";
            this.txtNetworkSource.Size = new System.Drawing.Size(264, 20);
            this.txtNetworkSource.TabIndex = 39;
            this.txtNetworkSource.Leave += new System.EventHandler(this.txtNetworkSource_Leave);
            this.txtNetworkSource.TextChanged += new System.EventHandler(this.txtNetworkSource_TextChanged);
            // 
            // NetworkSourceLabel
            // 
            this.NetworkSourceLabel.Location = new System.Drawing.Point(10, 10);
            this.NetworkSourceLabel.Name = "NetworkSourceLabel";
            this.NetworkSourceLabel.Size = new System.Drawing.Size(264, 16);
            this.NetworkSourceLabel.TabIndex = 38;
            this.NetworkSourceLabel.Text = "Endereço IP / Máscara de Rede:";
            this.NetworkSourceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// 
			// ActionBar
			// 
			this.ActionBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ActionBar.BackColor = System.Drawing.Color.Transparent;
			this.ActionBar.FillColor = System.Drawing.Color.Empty;
			this.ActionBar.Location = new System.Drawing.Point(10, 254);
			this.ActionBar.Name = "ActionBar";
			this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
			this.ActionBar.Size = new System.Drawing.Size(780, 36);
			this.ActionBar.TabIndex = 4;
			this.ActionBar.UsePageBackground = true;
			ActionBar.Action += new EventHandler<ActionEventArgs>(ActionBar_Action);
			// 
			// ProfileDetailView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ActionBar);
			this.Name = "ProfileDetailView";
			this.Controls.SetChildIndex(this.ActionBar, 0);
            this.Controls.SetChildIndex(this.Item, 0);

            this.ProfileTab.ResumeLayout(false);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.OptionsTab.ResumeLayout(false);
            this.OptionsTab.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion

		public ProfileDetailView(): base()
		{
			// The base constructor has already created the inherited controls such as txtHandle,
			// Info and ProfileTab, so InitializeComponent can move, hide and retitle them.
			InitializeComponent();
			this.Name = "ProfileDetailView";
		}

        protected override void SetControlEnabled(bool enabled)
        {
            // The base runs first, and then the action bar is brought into line with the new
            // state.
            base.SetControlEnabled(enabled);

            if (enabled)
            {
                ActionBar.EnableAction("Apply");
                ActionBar.EnableAction("Cancel");
                ActionBar.EnableAction("Rollback");
                // Relations can only be edited for an object already attached; a new, unattached
                // one has nothing to relate yet.
                if (myObject != null && myObject.IsAttached)
                {
                    ActionBar.EnableAction("EditRelations");
                }
                else
                {
                    ActionBar.DisableAction("EditRelations");
                }
            }
            else
            {
                // Disabling switches off all four actions, including EditRelations, whatever the
                // object's attached state.
                ActionBar.DisableAction("Apply");
                ActionBar.DisableAction("Cancel");
                ActionBar.DisableAction("Rollback");
                ActionBar.DisableAction("EditRelations");
            }
        }

        protected override void LoadData()
        {
            base.LoadData();
            // The flag makes txtNetworkSource_TextChanged ignore the programmatic fill, so a fresh
            // load does not set hasChanges or enable Apply.
            myIsLoading = true;
            // The cast assumes the bound object is an MsnpPerson, as the Leave handler does.
            txtNetworkSource.Text = ((MsnpPerson)myObject).NetworkSource;
            myIsLoading = false;
        }

        protected override bool ValidateEntryData()
        {
            // The base result is returned unchanged; this override only adjusts Apply and
            // Rollback.
            bool r = base.ValidateEntryData();
            if (r)
            {
                // Apply stays enabled while either the view or the bound object holds unsaved
                // edits, and only when validation passed.
                if (hasChanges || (myObject != null && myObject.HasPendingChanges))
                {
                    ActionBar.EnableAction("Apply");
                }
                else
                {
                    ActionBar.DisableAction("Apply");
                }
            }
            else
            {
                ActionBar.DisableAction("Apply");
            }

            // Rollback needs an attached object to revert to, so it stays disabled for an
            // unattached object regardless of pending edits.
            if (myObject != null && myObject.IsAttached)
            {
                if (hasChanges || (myObject != null && myObject.HasPendingChanges))
                {
                    ActionBar.EnableAction("Rollback");
                }
                else
                {
                    ActionBar.DisableAction("Rollback");
                }
            }
            else
            {
                ActionBar.DisableAction("Rollback");
            }
            return r;
        }

        private void txtNetworkSource_TextChanged(object sender, EventArgs e)
        {
            // Programmatic fills during loading must not count as user edits or flip the action
            // buttons.
            if (!myIsLoading)
            {
                // hasChanges stays true even if the text is typed back to its loaded value, so
                // Apply stays enabled after that.
                hasChanges = true;
                // Validation reruns on every keystroke, so the buttons follow the current text.
                ValidateEntryData();
            }
        }
        /// <summary>
        /// The text box value reaches the object only when focus leaves, and only if it differs, so
        /// an unchanged field never marks the object as modified.
        /// </summary>
        private void txtNetworkSource_Leave(object sender, EventArgs e)
        {
            // Assumes the edited object is an MsnpPerson; any other type throws
            // InvalidCastException here.
            MsnpPerson person = (MsnpPerson)myObject;
            if (txtNetworkSource.Text != person.NetworkSource)
            {
                // Assigning only on a real difference keeps a visit to the field with no change
                // from altering the object.
                person.NetworkSource = txtNetworkSource.Text;
            }
        }

        private void ActionBar_Action(object sender, global::WindowsClient.Presentation.Views.ActionEventArgs e)
        {
            // Unknown action names are ignored.
            switch (e.ActionName)
            {
                // These names must match the strings passed to EnableAction and DisableAction
                // above, or a button's state and its handler fall out of step.
                case "Apply":
                    this.Apply();
                    break;
                case "Cancel":
                    this.Cancel();
                    break;
                case "EditRelations":
                    this.EditRelations();
                    break;
                case "Rollback":
                    this.Rollback();
                    break;
            }
        }
    }
}
