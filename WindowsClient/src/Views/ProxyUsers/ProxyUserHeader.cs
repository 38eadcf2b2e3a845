using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.ProxyUsers {
	/// <summary>
	/// Header of the proxy users view.
	/// </summary>
	public class ProxyUserHeader : HeaderBase {
		public ProxyUserHeader() {
			this.Name = "ProxyUserHeader";
			this.Text = "Usuários de Proxy";
			base.Image = Resources.config_usuarios_proxy;
		}
	}
}
