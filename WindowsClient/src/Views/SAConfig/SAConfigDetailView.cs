using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.SAConfig {
	/// <summary>
	/// Saves the server's running configuration on the server, exports it to a file and imports it
	/// from one. An import replaces the server's configuration, so ActionImport asks the container
	/// to end the session.
	/// </summary>
	public class SAConfigDetailView : ViewBase {
		private Label Hint;

		public event EventHandler ActionImport;

		public SAConfigDetailView() {
			this.Hint = new Label();
			this.Hint.Dock = DockStyle.Fill;
			this.Hint.Name = "Hint";
			this.Hint.Padding = new Padding(10);
			this.Hint.Text = "Use o menu Servidor para salvar a configuração no servidor, exportá-la para um arquivo ou importá-la de um arquivo.";
			this.Controls.Add(this.Hint);
			this.Name = "SAConfigDetailView";
		}

		public void Commit() {
			WrapServerCall(delegate { Server.Request("milaro", "config-save", null, null); });
		}

		public void Export() {
			using (SaveFileDialog dialog = new SaveFileDialog()) {
				dialog.Filter = "XML (*.xml)|*.xml";
				if (dialog.ShowDialog() != DialogResult.OK) return;
				WrapServerCall(delegate {
					File.WriteAllText(dialog.FileName, Server.Request("milaro", "config-export", null, null).Content);
				});
			}
		}

		public void Import() {
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Filter = "XML (*.xml)|*.xml";
				if (dialog.ShowDialog() != DialogResult.OK) return;
				bool imported = false;
				WrapServerCall(delegate {
					Server.Request("milaro", "config-import", null, File.ReadAllText(dialog.FileName));
					imported = true;
				});
				if (imported && ActionImport != null) ActionImport(this, EventArgs.Empty);
			}
		}
	}
}
