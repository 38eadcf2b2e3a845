using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.SAConfig {
	/// <summary>
	/// The licence screen: shows the server's licence and imports a new licence file. While the
	/// licence is invalid, ClientWindow sends every view request here.
	/// </summary>
	public class SALicenseView : ViewBase {
		private TableLayoutPanel Fields;
		private Label Owner;
		private Label State;
		private Label Expiration;
		private Label Date;
		private Label Version;
		private Label Seats;
		private Button ImportButton;

		public SALicenseView() {
			this.Fields = new TableLayoutPanel();
			this.Fields.ColumnCount = 2;
			this.Fields.Dock = DockStyle.Top;
			this.Fields.AutoSize = true;
			this.Fields.Padding = new Padding(10);
			this.Fields.Name = "Fields";
			this.Owner = AddRow("OwnerLabel", "Proprietário:");
			this.State = AddRow("StateLabel", "Situação:");
			this.Expiration = AddRow("ExpirationLabel", "Validade:");
			this.Date = AddRow("DateLabel", "Emissão:");
			this.Version = AddRow("VersionLabel", "Versão:");
			this.Seats = AddRow("SeatsLabel", "Licenças:");
			this.ImportButton = new Button();
			this.ImportButton.Name = "ImportButton";
			this.ImportButton.Text = "Importar licença...";
			this.ImportButton.AutoSize = true;
			this.ImportButton.Click += delegate { Import(); };
			this.Fields.Controls.Add(this.ImportButton);
			this.Controls.Add(this.Fields);
			this.Name = "SALicenseView";
		}

		private Label AddRow(string name, string caption) {
			Label label = new Label();
			label.Name = name;
			label.Text = caption;
			label.AutoSize = true;
			Label value = new Label();
			value.AutoSize = true;
			this.Fields.Controls.Add(label);
			this.Fields.Controls.Add(value);
			return value;
		}

		public override void RefreshView() {
			base.RefreshView();
			MilaRo.License lic = null;
			WrapServerCall(delegate {
				Server.LicenseInformation.Refresh();
				lic = Server.LicenseInformation;
			});
			if (lic == null) return;
			Owner.Text = lic.Owner != null ? lic.Owner : LocalizationProvider.GetToken("Unlicensed");
			if (!lic.Valid)
				State.Text = LocalizationProvider.GetToken("InvalidLicense");
			else if (lic.Expiration != DateTime.MinValue && lic.Expiration < DateTime.Now)
				State.Text = LocalizationProvider.GetToken("ExpiredLicense");
			else
				State.Text = LocalizationProvider.GetToken("ValidLicense");
			Expiration.Text = lic.Expiration != DateTime.MinValue ? lic.Expiration.ToString("dd/MM/yyyy HH:mm:ss") : LocalizationProvider.GetToken("UnlimitedLicense");
			Date.Text = lic.Date != DateTime.MinValue ? lic.Date.ToString("dd/MM/yyyy HH:mm:ss") : LocalizationProvider.GetToken("NI");
			Version.Text = lic.Version.ToString();
			Seats.Text = "";
			foreach (MilaRo.PluginInfo pinfo in lic.Plugins)
				Seats.Text += pinfo.Name + ": " + pinfo.Seats.ToString() + " ";
		}

		/// <summary>
		/// Sends the chosen licence file to the server, which checks it; a refusal comes back as a
		/// server error through WrapServerCall.
		/// </summary>
		public void Import() {
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				if (dialog.ShowDialog() != DialogResult.OK) return;
				WrapServerCall(delegate { Server.LicenseInformation.Import(File.ReadAllText(dialog.FileName)); });
			}
			if (IsActive) RefreshView();
		}
	}
}
