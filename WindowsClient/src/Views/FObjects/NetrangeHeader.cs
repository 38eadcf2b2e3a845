using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// Header of the netrange objects view.
	/// </summary>
	public class NetrangeHeader : HeaderBase {
		public NetrangeHeader() {
			this.Name = "NetrangeHeader";
			this.Text = "Redes (Intervalo)";
			base.Image = Resources.objetos_redes_intervalo;
		}
	}
}
