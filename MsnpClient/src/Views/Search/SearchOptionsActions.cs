/*
 * Action bar with two actions, keyed Search and Back, configured through LocalizationProvider and
 * sized once both are added.
 */
using System.Windows.Forms;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Search
{
	public class SearchOptionsActions : DynamicActionBar
	{
		private System.ComponentModel.IContainer components;

		public SearchOptionsActions()
		{
			InitializeComponent();

            base.AddAction("Search", "Pesquisar");                        
			base.AddAction("Back", "Voltar");
			
            // Configure runs after both actions exist, and ResizeButtons comes last so it follows
            // any change Configure makes.
            LocalizationProvider.Configure(this);

			base.ResizeButtons();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
