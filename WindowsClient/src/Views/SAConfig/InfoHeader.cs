using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.SAConfig {
	/// <summary>
	/// Header of the server information view.
	/// </summary>
	public class InfoHeader : HeaderBase {
		public InfoHeader() {
			this.Name = "InfoHeader";
			this.Text = "Informações do Servidor";
			base.Image = Resources.info_servidor;
		}
	}
}
