using System;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

using MilaRo;

using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Node {
	public class NodeView : SinglePanelView<NodeHeader, NodeSbsView> {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

		}
		#endregion

		public NodeView() {
			InitializeComponent();

			Detail.LeftPanel.ActionAdd += new EventHandler(Left_ActionAdd);
			Detail.LeftPanel.SelectionChanged += new EventHandler(Left_SelectionChanged);
			Detail.LeftPanel.ActionRemove += new EventHandler(Left_ActionRemove);

			Detail.RightPanel.ActionApply += new EventHandler(Right_ActionApply);
			Detail.RightPanel.ActionCancel += new EventHandler(Right_ActionCancel);
			Detail.RightPanel.ActionEditRelations += new EventHandler(Right_ActionEditRelations);
		}

		public override void Initialize() {
			base.Initialize ();

			ParentContainer.RegisterHelpSupport(this, System.Windows.Forms.HelpNavigator.Topic, "manual/msn_setores.html");
		}

		public override void Terminate() {
			ParentContainer.UnregisterHelpSupport(this);

			base.Terminate();
		}

		protected MsnpPlugin Plugin {
			get {
				MsnpPlugin msnp = Server.Plugins["msnp"].Interface as MsnpPlugin;
				if ( msnp == null ) {
					throw new InvalidOperationException(LocalizationProvider.GetToken("PluginNotLoadedException"));
				}
				return msnp;
			}
		}

		private void Right_ActionEditRelations(object sender, EventArgs e) {
			ParentContainer.NavigateTo(typeof(MsnpClient.Views.Relation.RelationView), Plugin.Objects[Detail.RightPanel.CurrentObjectName]);
		}

		private void Right_ActionCancel(object sender, EventArgs e) {
		}

		private void Right_ActionApply(object sender, EventArgs e) {
		}

		private void Left_ActionRemove(object sender, EventArgs e) {
			if (Detail.RightPanel.CurrentObjectName == Detail.LeftPanel.SelectedItemName) {
				Detail.RightPanel.EnterView(null);
			}
		}

		private void Left_SelectionChanged(object sender, EventArgs e) {
			if (Detail.LeftPanel.SelectedItemName != null && Detail.LeftPanel.SelectedItemName != "") {
				Detail.RightPanel.EnterView(Plugin.Objects[Detail.LeftPanel.SelectedItemName], null);
			} else {
				Detail.RightPanel.ResetView();
			}
		}

		private void Left_ActionAdd(object sender, EventArgs e) {
			MsnpNode parent = null;

			if (Detail.LeftPanel.SelectedItemName != null && Detail.LeftPanel.SelectedItemName != "") {
				WrapServerCall(delegate {
					parent = Plugin.Objects[Detail.LeftPanel.SelectedItemName] as MsnpNode;
				} );
			} else {
				WrapServerCall(delegate {
					parent = Plugin.Root;
				} );
			}

			Detail.RightPanel.EnterView(new MsnpNode(), parent);
		}

		public override object[] LeaveView() {
			object[] rPanel = Detail.RightPanel.LeaveView();
			object[] lPanel = Detail.LeftPanel.LeaveView();

			base.LeaveView();

			if (rPanel != null)
				return rPanel;
			return lPanel;
		}
	}
}
