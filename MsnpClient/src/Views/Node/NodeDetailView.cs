using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;

using MilaRo;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Node {
	/// <summary>
	/// Editor of one sector. A sector's name is its path ("/a/b"); the name box holds only the last
	/// part, and the rest comes from the parent. A new sector is entered with its parent as the
	/// second parameter and becomes its member on Apply.
	/// </summary>
	public class NodeDetailView : DetailViewBase {
		private System.ComponentModel.IContainer components = null;
		private NodeDetailActions ActionBar;
		private MsnpNode myParent;

		public event EventHandler ActionEditRelations;

		public NodeDetailView() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.ActionBar = new NodeDetailActions();
			this.SuspendLayout();
			this.ActionBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.ActionBar.Location = new System.Drawing.Point(10, 254);
			this.ActionBar.Name = "ActionBar";
			this.ActionBar.Size = new System.Drawing.Size(380, 36);
			this.ActionBar.UsePageBackground = true;
			this.ActionBar.Action += new EventHandler<ActionEventArgs>(this.ActionBar_Action);
			this.Controls.Add(this.ActionBar);
			this.Name = "NodeDetailView";
			this.ResumeLayout(false);
		}

		public override void EnterView(object[] parameters) {
			myParent = (parameters != null && parameters.Length > 1) ? parameters[1] as MsnpNode : null;
			base.EnterView(parameters);
			ValidateEntryData();
		}

		/// <summary>
		/// The path of the parent: the given parent for a new sector, else the name up to its last
		/// '/'. The root ("/") gives "".
		/// </summary>
		private string ParentPath {
			get {
				if (myParent != null) return (myParent.Name == "/" ? "" : myParent.Name);
				if (myObject == null || myObject.Name == null || myObject.Name.LastIndexOf('/') < 0) return "";
				return myObject.Name.Substring(0, myObject.Name.LastIndexOf('/'));
			}
		}

		protected override void LoadData() {
			base.LoadData();
			myIsLoading = true;
			string name = (myObject.Name == null ? "" : myObject.Name);
			txtName.Text = name.Substring(name.LastIndexOf('/') + 1);
			myIsLoading = false;
		}

		protected override void txtName_Leave(object sender, EventArgs e) {
			string path = ParentPath + "/" + txtName.Text;
			if (myObject != null && myObject.Name != path && IsValidName(txtName.Text)) {
				myObject.Name = path;
			}
		}

		protected override void AddObjectToServer(MilaRoObjectBase myObject) {
			Plugin.Objects.Add((MsnpNode)myObject);
			if (myParent != null) {
				bool attached = myParent.IsAttached;
				if (attached) myParent.BeginTransaction();
				myParent.Add((MsnpNode)myObject);
				if (attached) myParent.CommitTransaction();
			}
		}

		protected override void Apply() {
			base.Apply();
			myParent = null;
		}

		protected override void SetControlEnabled(bool enabled) {
			base.SetControlEnabled(enabled);
			if (!enabled) {
				ActionBar.DisableAction("Apply");
				ActionBar.DisableAction("Rollback");
				ActionBar.DisableAction("Cancel");
				ActionBar.DisableAction("EditRelations");
			} else {
				ActionBar.EnableAction("Cancel");
			}
		}

		/// <summary>
		/// Apply needs a valid name and something to save; Rollback an attached sector with
		/// changes; relations can be edited once the sector is on the server.
		/// </summary>
		protected override bool ValidateEntryData() {
			bool valid = base.ValidateEntryData();
			bool changed = hasChanges || (myObject != null && myObject.HasPendingChanges);
			bool attached = myObject != null && myObject.IsAttached;

			if (valid && myObject != null && changed) ActionBar.EnableAction("Apply");
			else ActionBar.DisableAction("Apply");
			if (attached && changed) ActionBar.EnableAction("Rollback");
			else ActionBar.DisableAction("Rollback");
			if (attached) ActionBar.EnableAction("EditRelations");
			else ActionBar.DisableAction("EditRelations");
			return valid;
		}

		protected virtual void OnActionEditRelations(EventArgs e) {
			if (ActionEditRelations != null) ActionEditRelations(this, e);
		}

		private void ActionBar_Action(object sender, ActionEventArgs e) {
			switch (e.ActionName) {
				case "Apply":
					Apply();
					break;
				case "Cancel":
					Cancel();
					break;
				case "Rollback":
					Rollback();
					break;
				case "EditRelations":
					OnActionEditRelations(new EventArgs());
					break;
			}
		}
	}
}
