/*
 * Declares only the handler delegate for DataRequestEventArgs events.
 */
namespace WindowsClient.Presentation.Controls
{
    public delegate void DataRequestEventHandler(object sender, DataRequestEventArgs e);
}
