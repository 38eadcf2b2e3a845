using System.Windows.Forms;

using WindowsClient.Presentation.Views;
using WindowsClient.Presentation;

namespace MsnpClient.Views.Person
{
    /// <summary>
    /// Apply, Rollback and Cancel of the person editors, plus the relations of the person (as
    /// NodeDetailActions does for sectors).
    /// </summary>
    public class PersonDetailActions : SimpleActionBar
    {
        #region form constructor

        public PersonDetailActions()
        {
            this.InitializeComponent();

            this.AddAction("EditRelations", "Editar Relações...");

            LocalizationProvider.Configure(this);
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
            // PersonDetailActions
            //
            this.Name = "PersonDetailActions";

            this.ResumeLayout(false);
        }
    }
}
