using System.Windows.Forms;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Node {
	public class NodeListActions : DynamicActionBar {
		private System.ComponentModel.IContainer components = null;

		public NodeListActions() {
			InitializeComponent();

			this.AddAction("Add", "Adicionar");
			this.AddAction("Remove", "Remover");

			LocalizationProvider.Configure(this);
			this.ResizeButtons();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Initialization
		private void InitializeComponent() {
			this.SuspendLayout();
			this.Name = "NodeListActions";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
