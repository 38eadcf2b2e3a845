namespace WindowsClient.Presentation.Views.Users
{
	/// <summary>
	/// Actions of the user editor.
	/// </summary>
	public class UserItemActions : DynamicActionBar
	{
		public UserItemActions()
		{
			AddAction("Apply", "Aplicar");
			AddAction("Rollback", "Reverter");
			AddAction("ChangePassword", "Alterar Senha");
			AddAction("Cancel", "Cancelar");
			LocalizationProvider.Configure(this);
			ResizeButtons();
		}
	}
}
