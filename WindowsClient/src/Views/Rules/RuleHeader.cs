using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.Rules {
	/// <summary>
	/// Header of the firewall rules view.
	/// </summary>
	public class RuleHeader : HeaderBase {
		public RuleHeader() {
			this.Name = "RuleHeader";
			this.Text = "Gerenciamento de Regras";
			base.Image = Resources.regras_gerenciamento;
		}
	}
}
