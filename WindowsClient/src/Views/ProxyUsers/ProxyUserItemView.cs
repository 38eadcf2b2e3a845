using System;
using System.Windows.Forms;
using MilaRo;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views.ProxyUsers
{
	/// <summary>
	/// Editor for one proxy user: name and description. A new user gets its password from the
	/// password window when it is applied.
	/// </summary>
	public class ProxyUserItemView : ViewBase
	{
		public event EventHandler ActionApply;
		public event EventHandler ActionCancel;

		private ProxyUser myObject;

		private CustomPanel Item;
		private Label NameLabel;
		private Label DescriptionLabel;
		private TextBox txtName;
		private TextBox txtDescription;
		private SimpleActionBar ActionBar;

		public ProxyUserItemView()
		{
			InitializeComponent();
		}

		public override void Initialize()
		{
			base.Initialize();
			SetControlEnabled(false);
		}

		public override void EnterView(object[] parameters)
		{
			RollbackQuietly();
			myObject = null;
			if (parameters != null && parameters[0] is ProxyUser)
				myObject = (ProxyUser)parameters[0];
			else if (parameters != null && parameters[0] is string)
				WrapServerCall(delegate () { myObject = Server.ProxyUsers[(string)parameters[0]]; });

			if (myObject != null)
			{
				txtName.Text = myObject.Name;
				txtDescription.Text = myObject.Description;
				myObject.BeginTransaction();
				SetControlEnabled(true);
			}
			else
				ResetView();
			base.EnterView(parameters);
		}

		public override object[] LeaveView()
		{
			RollbackQuietly();
			return base.LeaveView();
		}

		public override void ResetView()
		{
			RollbackQuietly();
			myObject = null;
			txtName.Text = "";
			txtDescription.Text = "";
			SetControlEnabled(false);
		}

		/// <summary>
		/// Asks the new password and sends it at once for the user being edited.
		/// </summary>
		public void ChangePassword()
		{
			if (myObject == null || !myObject.IsAttached)
				return;
			using (ChangePasswordWindow wnd = new ChangePasswordWindow())
			{
				if (wnd.ShowDialog() == DialogResult.OK)
				{
					WrapServerCall(delegate ()
					{
						myObject.SetPassword(wnd.Password);
						myObject.CommitTransaction();
						myObject.BeginTransaction();
					});
				}
			}
		}

		// Drops the edits not applied; code 27 means the user is already gone.
		private void RollbackQuietly()
		{
			if (myObject == null || !myObject.IsAttached || Server == null || !Server.IsConnected)
				return;
			WrapServerCall(delegate ()
			{
				try
				{
					myObject.RollbackTransaction();
				}
				catch (MilaRoException exception)
				{
					if (exception.Response.Header.ReturnCode != 27)
						throw;
				}
			});
		}

		private void SetControlEnabled(bool enabled)
		{
			txtName.Enabled = enabled;
			txtDescription.Enabled = enabled;
			if (enabled)
			{
				ValidateData();
				ActionBar.EnableAction("Cancel");
				ActionBar.EnableAction("Rollback");
			}
			else
			{
				ActionBar.DisableAction("Apply");
				ActionBar.DisableAction("Cancel");
				ActionBar.DisableAction("Rollback");
			}
		}

		// Apply needs a valid name.
		private void ValidateData()
		{
			if (IsValidName(txtName.Text))
				ActionBar.EnableAction("Apply");
			else
				ActionBar.DisableAction("Apply");
		}

		/// <summary>
		/// A new user is created with the password from the password window (nothing happens on
		/// Cancel there); an existing one is committed.
		/// </summary>
		private void Apply()
		{
			myObject.Name = txtName.Text;
			myObject.Description = txtDescription.Text;
			string password = null;
			if (!myObject.IsAttached)
			{
				using (ChangePasswordWindow wnd = new ChangePasswordWindow())
				{
					if (wnd.ShowDialog() != DialogResult.OK)
						return;
					password = wnd.Password;
				}
			}
			WrapServerCall(delegate ()
			{
				if (!myObject.IsAttached)
					Server.ProxyUsers.Add(myObject, password);
				myObject.CommitTransaction();
				myObject.BeginTransaction();
			}, delegate () { Cancel(); });
			if (ActionApply != null)
				ActionApply(this, new EventArgs());
		}

		private void Cancel()
		{
			ResetView();
			if (ActionCancel != null)
				ActionCancel(this, new EventArgs());
		}

		private void Rollback()
		{
			RollbackQuietly();
			if (myObject != null)
			{
				txtName.Text = myObject.Name;
				txtDescription.Text = myObject.Description;
				myObject.BeginTransaction();
			}
		}

		private void ActionBar_Action(object sender, ActionEventArgs e)
		{
			switch (e.ActionName)
			{
				case "Apply":
					Apply();
					break;
				case "Cancel":
					Cancel();
					break;
				case "Rollback":
					Rollback();
					break;
			}
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			ValidateData();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.Item = new CustomPanel();
			this.NameLabel = new Label();
			this.DescriptionLabel = new Label();
			this.txtName = new TextBox();
			this.txtDescription = new TextBox();
			this.ActionBar = new SimpleActionBar();
			this.Item.SuspendLayout();
			this.SuspendLayout();
			// 
			// Item
			// 
			this.Item.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.Item.BackColor = System.Drawing.Color.Transparent;
			this.Item.Controls.Add(this.NameLabel);
			this.Item.Controls.Add(this.txtName);
			this.Item.Controls.Add(this.DescriptionLabel);
			this.Item.Controls.Add(this.txtDescription);
			this.Item.FillColor = System.Drawing.Color.Empty;
			this.Item.Location = new System.Drawing.Point(10, 10);
			this.Item.Name = "Item";
			this.Item.Size = new System.Drawing.Size(780, 240);
			this.Item.TabIndex = 0;
			this.Item.UsePageBackground = true;
			// 
			// NameLabel
			// 
			this.NameLabel.Location = new System.Drawing.Point(10, 16);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(70, 16);
			this.NameLabel.Text = "Nome:";
			this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(84, 16);
			this.txtName.MaxLength = 255;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(336, 20);
			this.txtName.TabIndex = 1;
			this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Location = new System.Drawing.Point(10, 48);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(70, 16);
			this.DescriptionLabel.Text = "Descrição:";
			this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(84, 48);
			this.txtDescription.MaxLength = 255;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(336, 20);
			this.txtDescription.TabIndex = 2;
			// 
			// ActionBar
			// 
			this.ActionBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.ActionBar.BackColor = System.Drawing.Color.Transparent;
			this.ActionBar.FillColor = System.Drawing.Color.Empty;
			this.ActionBar.Location = new System.Drawing.Point(10, 254);
			this.ActionBar.Name = "ActionBar";
			this.ActionBar.Padding = new Padding(8);
			this.ActionBar.Size = new System.Drawing.Size(780, 36);
			this.ActionBar.TabIndex = 3;
			this.ActionBar.UsePageBackground = true;
			this.ActionBar.Action += new EventHandler<ActionEventArgs>(this.ActionBar_Action);
			// 
			// ProxyUserItemView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.Item);
			this.Controls.Add(this.ActionBar);
			this.Name = "ProxyUserItemView";
			this.Size = new System.Drawing.Size(800, 300);
			this.Item.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
