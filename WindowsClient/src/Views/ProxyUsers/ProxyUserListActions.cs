using System.Resources;

namespace WindowsClient.Presentation.Views.ProxyUsers
{
	/// <summary>
	/// Action bar for the proxy user list offering add, remove, change password and export to
	/// Excel.
	/// </summary>
	public class ProxyUserListActions : DynamicActionBar
	{
        #region Unused
	private System.ComponentModel.IContainer components;
#endregion

        public ProxyUserListActions() : base()
        {
            // Each action gets a key and a default caption; the localization call below may
            // replace the captions.
            AddAction("Add", "Adicionar");
            AddAction("Remove", "Remover");
            AddAction("ChangePassword", "Alterar Senha");
            AddAction("ExportToExcel", "Exportar para o Excel");
            LocalizationProvider.Configure(this);
            // Buttons are sized last, once captions are final, so each fits its text.
            ResizeButtons();
        }
        #region Unused

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ProxyUserListActions
			// 
			this.Name = "ProxyUserListActions";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
