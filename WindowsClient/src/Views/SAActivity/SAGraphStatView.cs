/*
 * Pairs SAGraphView and SAStatsView through the generic SbsPanelView base and adds no members of
 * its own.
 */
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation;
using WindowsClient.Graph;

using MilaRo;

namespace WindowsClient.Presentation.Views.SAActivity
{
    public class SAGraphStatView : SbsPanelView<SAGraphView, SAStatsView>
    {
        public SAGraphStatView()
        {
        }
    }
}
