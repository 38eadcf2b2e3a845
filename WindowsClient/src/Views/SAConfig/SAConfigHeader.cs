using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.SAConfig {
	/// <summary>
	/// Header of the server configuration view.
	/// </summary>
	public class SAConfigHeader : HeaderBase {
		public SAConfigHeader() {
			this.Name = "SAConfigHeader";
			this.Text = "Configurações do Servidor";
			base.Image = Resources.config_configuracoes_servidor;
		}
	}
}
