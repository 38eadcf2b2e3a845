/*
 * Provides the action bar for the relation list screen, with Add, Remove and Back buttons plus
 * four move buttons: first, up, down and last.
 */
using System.ComponentModel;

namespace WindowsClient.Presentation.Views.Rules
{
    public class RelationListActions : DynamicActionBar
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes the bar to 800 by 36, with ActionPanel 784 wide inside it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ActionPanel
            // 
            this.ActionPanel.Size = new System.Drawing.Size(784, 20);
            // 
            // RelationListActions
            // 
            this.Name = "RelationListActions";
            this.Size = new System.Drawing.Size(800, 36);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Localization and ResizeButtons run only after all seven actions are registered, so each
        /// new button is included in both.
        /// </summary>
        public RelationListActions()
        {
            this.InitializeComponent();

            this.AddAction("Add", "Adicionar");
            this.AddAction("Remove", "Remover");
            this.AddAction("Back", "Voltar");
            this.AddAction("MoveFirst", "Primeiro");
            this.AddAction("MoveUp", "Acima");
            this.AddAction("MoveDown", "Abaixo");
            this.AddAction("MoveLast", "Último");
            
            LocalizationProvider.Configure(this);
            this.ResizeButtons();
        }
    }
}
