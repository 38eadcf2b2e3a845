using System.ComponentModel;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Search
{
    /// <summary>
    /// Action bar of the log search results; the action names are what SearchListView switches
    /// on.
    /// </summary>
    public class SearchListActions : DynamicActionBar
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

        public SearchListActions()
        {
            this.InitializeComponent();

            this.AddAction("Detail", "Detalhar");
            this.AddAction("Check", "Marcar todos");
            this.AddAction("ClearCheck", "Desmarcar todos");
            this.AddAction("ExportToExcel", "Exportar para o Excel");

            LocalizationProvider.Configure(this);
            ResizeButtons();
        }
    }
}
