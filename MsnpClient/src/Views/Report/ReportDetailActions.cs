namespace MsnpClient.Views.Report
{
    /// <summary>
    /// Action bar for report screens, offering printer setup, print preview and print, in that
    /// order.
    /// </summary>
    public class ReportDetailActions : WindowsClient.Presentation.Views.DynamicActionBar
    {
        // Fields
        private System.ComponentModel.IContainer components;

        // Methods
        public ReportDetailActions()
        {
            this.InitializeComponent();
            base.AddAction("Configure", "Configurar impressora...");
            base.AddAction("PrintPreview", "Visualizar impressão...");
            base.AddAction("Print", "Imprimir...");
            // Localization runs after the actions are added so their captions are covered, and
            // buttons are sized last to fit the localized text.
            WindowsClient.Presentation.LocalizationProvider.Configure(this);
            base.ResizeButtons();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
