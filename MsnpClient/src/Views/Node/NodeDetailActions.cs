/*
 * An action bar for the node detail view that holds one action, EditRelations, with a fixed label.
 * The constructor builds the layout, adds the action, then runs localization and resizes the
 * buttons.
 */
using System.Windows.Forms;

using WindowsClient.Presentation.Views;
using WindowsClient.Presentation;

using MsnpClient.Properties;

namespace MsnpClient.Views.Node
{
    public class NodeDetailActions : SimpleActionBar
    {
        #region form constructor

        public NodeDetailActions()
        {
            this.InitializeComponent();

            this.AddAction("EditRelations", "Editar Relações...");

            LocalizationProvider.Configure(this);
            // Resizing comes last, after the action has been added and localization has run.
            this.ResizeButtons();
        }

        #endregion

        #region form destructor

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();

            //
            // NodeDetailActions
            //
            this.Name = "NodeDetailActions";

            this.ResumeLayout(false);
        }
    }
}
