using System;

using WindowsClient.Presentation.Views;

using MilaRo.Plugins.Msnp;
using MsnpClient.Properties;

namespace MsnpClient.Views.Relation {
    /// <summary>
    /// Relations of a user, profile or sector (the first view parameter): the list above, the
    /// editor below.
    /// </summary>
    public class RelationView : DualPanelView<HeaderBase, RelationListView, RelationDetailView> {
        private IRelationContainer myContainer;

        public RelationView() {
            header1.Text = "Gerenciamento de Relações";
            header1.Image = Resources.gerenciamento_relacoes;

            listView1.ActionAdd += new EventHandler(listView1_ActionAdd);
            listView1.SelectionChanged += new EventHandler(listView1_SelectionChanged);
            listView1.ActionRemove += new EventHandler(listView1_ActionRemove);
            detailView1.ActionApply += new EventHandler(detailView1_ActionApply);
        }

        public override void EnterView(object[] parameters) {
            myContainer = (parameters != null && parameters.Length > 0) ? parameters[0] as IRelationContainer : null;
            base.EnterView(parameters);
        }

        /// <summary>
        /// The owner is handed back, so Back and Forward return to its relations.
        /// </summary>
        public override object[] LeaveView() {
            base.LeaveView();
            return new object[] { myContainer };
        }

        private void listView1_ActionAdd(object sender, EventArgs e) {
            detailView1.EnterView(new object[] { new MsnpRelation(), myContainer });
        }

        private void listView1_SelectionChanged(object sender, EventArgs e) {
            if (listView1.SelectedRelation != null) {
                detailView1.EnterView(new object[] { listView1.SelectedRelation, myContainer });
            }
            else {
                detailView1.ResetView();
            }
        }

        private void listView1_ActionRemove(object sender, EventArgs e) {
            if (listView1.SelectedRelation != null && detailView1.CurrentObjectName == listView1.SelectedRelation.Name) {
                detailView1.EnterView(null);
            }
        }

        private void detailView1_ActionApply(object sender, EventArgs e) {
            listView1.RefreshView();
        }
    }
}
