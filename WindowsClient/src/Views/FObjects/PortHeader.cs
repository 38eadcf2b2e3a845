using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// Header of the port objects view.
	/// </summary>
	public class PortHeader : HeaderBase {
		public PortHeader() {
			this.Name = "PortHeader";
			this.Text = "Portas";
			base.Image = Resources.objetos_portas;
		}
	}
}
