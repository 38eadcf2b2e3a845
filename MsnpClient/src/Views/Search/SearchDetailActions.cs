/*
 * Provides the action bar for the search detail screen, with Back, copy-conversation, print and
 * Excel-export buttons. The constructor registers all four actions first, and only then lets
 * LocalizationProvider configure the bar and resizes the buttons, so both steps see every action.
 */
using System.ComponentModel;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Search
{
    public class SearchDetailActions : DynamicActionBar
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
                
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        public SearchDetailActions()
        {
            this.InitializeComponent();

            this.AddAction("Back", "Voltar");
            this.AddAction("CopyConversation", "Copiar Conversa");
            this.AddAction("Print", "Imprimir...");
            this.AddAction("ExportToExcel", "Exportar para o Excel");
            
            LocalizationProvider.Configure(this);
            ResizeButtons();
        }
    }
}
