namespace WindowsClient.Presentation.Views.SAActivity
{
    public class SAThreadsActions : DynamicActionBar
    {
        private System.ComponentModel.IContainer components;

        public SAThreadsActions()
        {
            InitializeComponent();
            AddAction("ThreadCancel", "Desconectar");
            AddAction("ExportToExcel", "Exportar para o Excel");
            LocalizationProvider.Configure(this);
            ResizeButtons();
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
