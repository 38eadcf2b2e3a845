using System;

using System.Windows.Forms;

using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Search
{
    /// <summary>
    /// Log search page: the filter above, the conversations found below. Parameters
    /// {SearchParameters, null, true} fill the filter and run the search at once.
    /// </summary>
    public class SearchView : DualPanelView<SearchHeader, SearchFilterView, SearchListView>
    {
        private System.ComponentModel.IContainer components;

        public SearchView()
        {
            InitializeComponent();

            listView1.ActionSearch +=
                new EventHandler<SearchParameters>(listView1_ActionSearch);
        }

        public override void Initialize()
        {
            base.Initialize();

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_relatorios.html#pesquisa");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }

        private void listView1_ActionSearch(object sender, SearchParameters e)
        {
            detailView1.EnterView(new object[] { e });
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
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
