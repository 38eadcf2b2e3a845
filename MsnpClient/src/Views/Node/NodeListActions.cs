/*
 * Action bar whose two buttons report clicks to the base class as the named actions "Add" and
 * "Remove".
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Node {
	public partial class NodeListActions : ActionBarBase {
		public NodeListActions() {
			InitializeComponent();
		}

		private void CustomCaptionButton1_Click(object sender, EventArgs e) {
			OnAction("Add");
		}

		private void CustomCaptionButton2_Click(object sender, EventArgs e) {
			OnAction("Remove");
		}
	}
}
