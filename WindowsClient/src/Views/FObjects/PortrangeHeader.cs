using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// Header of the port-range objects view.
	/// </summary>
	public class PortrangeHeader : HeaderBase {
		public PortrangeHeader() {
			this.Name = "PortrangeHeader";
			this.Text = "Portas (Intervalo)";
			base.Image = Resources.objetos_portas_intervalo;
		}
	}
}
