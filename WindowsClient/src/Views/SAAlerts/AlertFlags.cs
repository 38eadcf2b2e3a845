/*
 * Bit flags for alert kinds; each value is a separate bit, so they can be combined.
 */
using System;

namespace WindowsClient.Presentation.Views.SAAlerts
{
    [FlagsAttribute]
    public enum AlertFlags
    {
        None = 0x00,

        BlockedConnections = 1,
        ConnectionClosed = 2,
        ConnectionEstablished = 4
    }
}
