/*
 * Declares the handler signature for user-selected events, which carry UserSelectedEventArgs.
 */
namespace MsnpClient.Views.MsnpActivity
{
    public delegate void UserSelectedEventHandler(object sender, UserSelectedEventArgs e);
}
