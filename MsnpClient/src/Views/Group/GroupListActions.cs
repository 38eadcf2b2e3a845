using System.Windows.Forms;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation;

namespace MsnpClient.Views.Group {
	/// <summary>
	/// Action bar for the group list: add, clone, remove and export to Excel.
	/// </summary>
	public class GroupListActions : DynamicActionBar {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// GroupListActions
			// 
			this.Name = "GroupListActions";
			this.ResumeLayout(false);

		}


		public GroupListActions() {
			InitializeComponent();

			// The first argument is the action key; the second is the Portuguese default caption.
			AddAction("Add", "Adicionar");
			AddAction("Clone", "Duplicar");
			AddAction("Remove", "Remover");

			AddAction("ExportToExcel", "Exportar para o Excel");

			// Runs after the actions are added, so their captions are included when localizing.
			// The buttons are resized afterwards to fit the final text.
			LocalizationProvider.Configure(this);
			ResizeButtons();
		}
	}
}
