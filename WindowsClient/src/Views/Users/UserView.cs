using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using MilaRo;

using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views.Users {

	/// <summary>
	/// The view for managing users.
	/// </summary>
	public class UserView : DualPanelView<AdminUserHeader, UserListView, UserItemView> {
		private System.ComponentModel.IContainer components;

		#region Instance variables

		/// <summary>
		/// A convenient alias for the <c>ListView</c> cast to UserListView.
		/// </summary>
		protected UserListView ListView {
			get {
				return this.listView1;
			}
		}

		/// <summary>
		/// A convenient alias for the <c>ItemView</c> cast to UserItemView.
		/// </summary>
		protected UserItemView ItemView {
			get {
				return this.detailView1;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UserView"/> class.
		/// </summary>
		public UserView() {
			InitializeComponent();

			// Handlers are attached once here, after InitializeComponent, so each list or detail
			// action reaches this view exactly once.
			ListView.ActionAdd += new EventHandler(ThreePanelView_ActionAdd);
			ListView.ActionClone += new EventHandler(ThreePanelView_ActionClone);
			ListView.SelectionChanged += new EventHandler(ThreePanelView_SelectionChanged);
			ListView.ActionRemove += new EventHandler(ThreePanelView_ActionRemove);

			ItemView.ActionApply += new EventHandler(ItemView_ActionApply);
			ItemView.ActionCancel += new EventHandler(ItemView_ActionCancel);
			ItemView.ActionChangePassword += new EventHandler(ItemView_ActionChangePassword);
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// Performs any initialization code necessary.
		/// </summary>
		public override void Initialize() {
			base.Initialize();

			// register for F1 (Help) event

			ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_configuracoes.html#admin");
		}

		/// <summary>
		/// Performs shutdown code.
		/// </summary>
		public override void Terminate() {
			// unregister for the HelpRequested event

			ParentContainer.UnregisterHelpSupport(this);

			// Help is unregistered before base.Terminate, the reverse of Initialize, which
			// registers after base.Initialize.
			base.Terminate();
		}

		/// <summary>
		/// Does a request to the server for the users list.
		/// </summary>
		/// <param name="parameters">The parameters.</param>
		public override void EnterView(object[] parameters) {
			// The user list is requested before the base entry runs.
			WrapServerCall(delegate() {
				Server.Users.List();
			}, ServiceWrapperBehaviorFlags.ThrowAuthExceptions);

			base.EnterView(parameters);
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Handles the action of canceling editing.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void ItemView_ActionCancel(object sender, EventArgs e) {
			ListView.Focus();
		}


		/// <summary>
		/// Handles the applying action on <see cref="ItemView"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ItemView_ActionApply(object sender, EventArgs e) {
			ListView.RefreshView();
		}

		/// <summary>
		/// Handles the ActionRemove event of the ThreePanelView control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ThreePanelView_ActionRemove(object sender, EventArgs e) {
			Remove();
		}

		/// <summary>
		/// Handles the selection change.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ThreePanelView_SelectionChanged(object sender, EventArgs e) {
			Edit();
		}

		/// <summary>
		/// Handles the action of cloning an item.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ThreePanelView_ActionClone(object sender, EventArgs e) {
			Clone();
		}

		/// <summary>
		/// Handles the adding of a new item.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ThreePanelView_ActionAdd(object sender, EventArgs e) {
			Add();
		}

		/// <summary>
		/// Handles the password change action.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ItemView_ActionChangePassword(object sender, EventArgs e) {
		}
		#endregion

		#region Event helpers

		/// <summary>
		/// Handles the removal of the currently selected user.
		/// </summary>
		private void Remove() {
			if (ListView.SelectedItemNames.Count > 0) {
				List<String> names = new List<String>();
				foreach (CustomListViewItem item in ListView.SelectedItemNames) {
					// if it's removed, skip. Only for multiple selections
					if (item.State != ItemStates.Removed) {
						names.Add(item.Name);
					}

					// The detail panel is cleared for every selected user it is showing, including
					// ones already marked removed, so it never keeps displaying a user being
					// deleted.
					if (this.ItemView.CurrentObjectName == item.Name) {
						// clear current item
						this.ItemView.EnterView(null);
					}
				}

				DialogResult appConfirm = DialogResult.No;
				// Exactly one name gets the singular prompt; any other count gets the list prompt
				// with the names joined by ", ".
				if (names.Count == 1) {
					appConfirm = MessageBox.Show(
						String.Format(LocalizationProvider.GetToken("UserRemovePrompt"), names[0]),
						"Norlalor",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);
				}
				else {
					appConfirm = MessageBox.Show(
						String.Format(LocalizationProvider.GetToken("UserRemoveManyPrompt"), String.Join(", ", names.ToArray())),
						"Norlalor",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);
				}

				if (appConfirm == DialogResult.Yes) {
					TaskHandler handler = null;
					// Each user is removed in its own wrapped server call, one request per name.
					foreach (string username in names) {
						handler = delegate() {
							Server.Users.Remove(username);
						};
						WrapServerCall(handler);
					}
					// The selection is cleared only after a confirmed removal; on No it is kept.
					ListView.SelectedItemNames.Clear();
				}
			}

			// Runs on every path, including no selection and a declined prompt.
			RefreshView();
		}


		/// <summary>
		/// Handles the action of editing the user.
		/// </summary>
		private void Edit() {
			// Only a single selected user that is not marked removed is shown for editing;
			// multiple selections, no selection or a removed item clear the panel.
			if (ListView.SelectedItemNames.Count == 1 && ((CustomListViewItem)ListView.SelectedItemNames[0]).State != ItemStates.Removed) {
				string userName = ListView.SelectedItemName;
				try {
					ItemView.EnterView(new object[] { userName });
				}
				catch {
					ItemView.ResetView();
					throw;
				}
			}
			else {
				ItemView.ResetView();
			}
		}

		/// <summary>
		/// Handles the action of cloning the user.
		/// </summary>
		private void Clone() {
			if (ListView.SelectedItemNames.Count == 1) {
				string username = ListView.SelectedItemName;
				// Only the real name, level and plugins are carried over; every other field keeps
				// the value of a fresh User, so the copy needs its own name and password.
				User clonedObject = new User();
				// Read from the users already held in Server.Users, the same collection the list
				// is loaded into.
				User source = Server.Users[username];

				clonedObject.RealName = source.RealName;
				clonedObject.Level = source.Level;
				foreach (string plugin in source.Plugins) {
					clonedObject.AddPlugin(plugin);
				}

				try {
					ItemView.EnterView(new object[] { clonedObject });
				}
				catch {
					ItemView.ResetView();
					throw;
				}
			}
		}

		/// <summary>
		/// Handles the action of adding a new user.
		/// </summary>
		protected virtual void Add() {
			try {
				ItemView.EnterView(new object[] { new User() });
			}
			catch {
				ItemView.ResetView();
				throw;
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
