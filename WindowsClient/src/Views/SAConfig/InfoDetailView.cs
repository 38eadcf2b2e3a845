using System;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.SAConfig {
	/// <summary>
	/// Shows what the server tells of itself: host and version, the session's user and the number
	/// of connected sessions, beside the client's version.
	/// </summary>
	public class InfoDetailView : ViewBase {
		private Label Info;

		public InfoDetailView() {
			this.Info = new Label();
			this.Info.Dock = DockStyle.Fill;
			this.Info.Name = "Info";
			this.Info.Padding = new Padding(10);
			this.Controls.Add(this.Info);
			this.Name = "InfoDetailView";
		}

		public override void RefreshView() {
			base.RefreshView();
			if (!IsActive) return;
			WrapServerCall(delegate {
				MilaRo.ServerInformation info = Server.ServerInformation;
				info.Refresh();
				this.Info.Text =
					String.Format(LocalizationProvider.GetToken("StatusServer"), info.Host, info.Version) + Environment.NewLine +
					String.Format(LocalizationProvider.GetToken("VersionInfo"), Application.ProductVersion) + Environment.NewLine +
					String.Format(LocalizationProvider.GetToken("StatusUser"), info.User) + Environment.NewLine +
					String.Format(LocalizationProvider.GetToken("StatusUsers"), info.Users);
			});
		}
	}
}
