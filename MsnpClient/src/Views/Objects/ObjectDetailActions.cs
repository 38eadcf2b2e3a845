using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Objects
{
    /// <summary>
    /// Apply, Rollback and Cancel for the time, expression and resource editors.
    /// </summary>
    public class ObjectDetailActions : SimpleActionBar
    {
        private System.ComponentModel.IContainer components;

        public ObjectDetailActions()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
