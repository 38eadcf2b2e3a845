using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// Header of the netmask objects view.
	/// </summary>
	public class NetmaskHeader : HeaderBase {
		public NetmaskHeader() {
			this.Name = "NetmaskHeader";
			this.Text = "Redes (Máscara)";
			base.Image = Resources.objetos_redes_mascara;
		}
	}
}
