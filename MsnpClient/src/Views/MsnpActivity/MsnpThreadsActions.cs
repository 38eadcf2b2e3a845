/*
 * Builds an action bar with six actions, each added by a key and a Portuguese caption in the
 * constructor. After all the actions are added, the bar is passed to
 * LocalizationProvider.Configure and its buttons are resized. Dispose releases the container that
 * InitializeComponent creates.
 */
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation;

namespace MsnpClient.Views.MsnpActivity
{
    public class MsnpThreadsActions : DynamicActionBar
    {    
        private System.ComponentModel.IContainer components;

        public MsnpThreadsActions()
        {
            InitializeComponent();
            // The first argument is the action key and the second is the caption shown on the
            // button.
            AddAction("ThreadCancel", "Desconectar");
            AddAction("ServerGraphAndStats", "Visualizar estatísticas gerais");
            AddAction("FilterGraphAndStats", "Visualizar estatísticas de...");
            AddAction("SearchLogs", "Pesquisar logs de...");
            AddAction("View", "Visualizar conversa em tempo real...");
            AddAction("ExportToExcel", "Exportar para o Excel");
            LocalizationProvider.Configure(this);
            // Comes last, after every action has been added and localization has been applied.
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
