/*
 * Shows statistics graphs picked from a combo box that lists every graph and period pairing.
 * Initialize fills the list, and EnterView then attaches a new provider, restores the saved
 * selection and draws if the view is visible. LeaveView drops the provider and stores the current
 * index. RefreshGraph draws the selected item.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Graph;

namespace WindowsClient.Presentation.Views.SAActivity
{
    public class SAGraphView : GraphViewBase
    {
        public override void Initialize()
        {
            base.Initialize();

            myIsLoading = true;

            foreach (SAGraphs graph in Enum.GetValues(typeof(SAGraphs)))
            {
                foreach (SAGraphPeriod period in Enum.GetValues(typeof(SAGraphPeriod)))
                {
                    SAGraphInfo info = new SAGraphInfo(graph, period);
                    // Items are added graph by graph, with every period of one graph before the
                    // next, so a saved index only means the same pairing while this order holds.
                    cboGraph.Items.Add(info);
                }
            }

            myIsLoading = false;

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_atividades.html#estatisticas");
        }
        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }
        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);

            GraphProvider = new SAGraphProvider();

            SAGraphConfig config = Program.Configuration.UI.Graph;

            // The stored index is range-checked because it may be -1 or past the item count, and
            // either case leaves the selection unchanged.
            if (config.Selected > -1 && config.Selected < cboGraph.Items.Count)
            {
                cboGraph.SelectedIndex = config.Selected;
            }

            if (this.Visible)
            {
                RefreshGraph();
            }
        }
        public override object[] LeaveView()
        {
            GraphProvider = null;

            Program.Configuration.UI.Graph.Selected = cboGraph.SelectedIndex;

            return base.LeaveView();
        }

        protected void showGraph(SAGraphs graph, SAGraphPeriod period)
        {
            // Relies on the SAGraphProvider assigned in EnterView.
            GraphConfig gconf = ((SAGraphProvider)GraphProvider).CreateGraphConfig(graph, period);
            showGraph(gconf);
        }

        protected override void RefreshGraph()
        {
            if (cboGraph.SelectedItem != null)
            {
                SAGraphInfo info = cboGraph.SelectedItem as SAGraphInfo;

                if (info != null)
                {
                    showGraph(info.Graph, info.Period);
                }
            }
        }
    }
}
