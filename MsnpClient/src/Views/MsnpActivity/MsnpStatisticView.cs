using System.ComponentModel;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.MsnpActivity
{
    /// <summary>
    /// The MSN statistics summary page: header above, the day, week and month figures below.
    /// </summary>
    public class MsnpStatisticView : SinglePanelView<MsnpStatisticHeader, MsnpStatsView>
    {
        private System.ComponentModel.Container components = null;

        public MsnpStatisticView()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            base.Initialize();
            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_atividades.html#resumo");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);
            base.Terminate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
