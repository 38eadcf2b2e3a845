/*
 * Closes the generic SbsPanelView over NodeListView and NodeDetailView, adding no members.
 */
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Node
{
    public class NodeSbsView : SbsPanelView<NodeListView, NodeDetailView>
    {
        /// <summary>
        /// Empty body; only the base parameterless constructor runs.
        /// </summary>
        public NodeSbsView()
        {
            
        }
    }
}
