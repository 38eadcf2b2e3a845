/*
 * Pairs MsnpGraphView with MsnpStatsView through SbsPanelView, and all of its behaviour comes from
 * that base class.
 */
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.MsnpActivity
{
    public class MsnpGraphStatsView : SbsPanelView<MsnpGraphView, MsnpStatsView>
    {
        public MsnpGraphStatsView()
        {
        }
    }
}
