using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.Users {
	/// <summary>
	/// Header of the administrative users view.
	/// </summary>
	public class AdminUserHeader : HeaderBase {
		public AdminUserHeader() {
			this.Name = "AdminUserHeader";
			this.Text = "Usuários Administrativos";
			base.Image = Resources.config_usuarios_administrativos;
		}
	}
}
