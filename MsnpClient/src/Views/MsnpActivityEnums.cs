/*
 * Enumerations shared by the activity views: a bit-flag set of messenger activity kinds, and the
 * graph kinds, graph periods, metric sub-items, metric rows and metric periods the views choose
 * between. Members without an explicit value count up from the one before, so in each non-flag
 * enum the order of the members fixes their numbers.
 */
using System;

using WindowsClient.Presentation;

namespace MsnpClient.Views
{
    /// <summary>
    /// Each activity is a single bit, so values combine with | and are tested with &amp;.
    /// </summary>
    [Flags()]
    public enum Activities
    {
        /// <summary>
        /// Default is bit 0x2000, which lies outside All (0x1FFF), so All &amp; Default is zero and
        /// Default never matches a combination of real activities.
        /// </summary>
        Default = 0x2000,
        None = 0x00,
        Message = 0x01,
        File_Transfer = 0x02,
        Voice = 0x04,
        Webcam = 0x08,
        Application_Sharing = 0x0010,
        Folder_Sharing = 0x0020,
        Remote_Desktop = 0x0040,
        Whiteboard = 0x0080,
        Foto_Show = 0x0100,
        Netmeeting = 0x0200,
        Picture = 0x0400,
        Datacast_Wink = 0x0800,
        Datacast_Nudge = 0x1000,
        All = Message | File_Transfer | Voice | Webcam | Application_Sharing | Folder_Sharing | Remote_Desktop | Whiteboard | Foto_Show | Netmeeting | Picture | Datacast_Wink | Datacast_Nudge
    };
}

namespace MsnpClient.Views.MsnpActivity
{
    /// <summary>
    /// TimeGraphProvider handles only TimeUsage (value 3) and passes every other graph to its base
    /// provider.
    /// </summary>
    public enum MsnpGraphs
    {
        Connections,
        Messages,
        MessagesBlocked,
        TimeUsage,
        Filetransfers,
        FiletransfersBlocked,
        VoiceChats,
        VoiceChatsBlocked,
        WebcamChats,
        WebcamChatsBlocked,
        ApplicationSharings,
        ApplicationSharingsBlocked,
        FolderSharings,
        FolderSharingBlocked,
        RemoteDesktopConnections,
        RemoteDesktopConnectionsBlocked,
        WhiteboardSessions,
        WhiteboardSessionsBlocked,
        Slideshows,
        SlideshowsBlocked,
        Pictures,
        PicturesBlocked
    }
    /// <summary>
    /// TimeGraphProvider maps Last31Days to 31 one-day intervals and Last7Days to 7, and maps
    /// Last24Hours or any other value to 24 one-hour intervals.
    /// </summary>
    public enum MsnpGraphPeriod
    {
        Last24Hours,
        Last7Days,
        Last31Days
    }
    public enum MetricSubItem
    {
        /// <summary>
        /// Default shares value 0 with In, so Out is 1.
        /// </summary>
        Default = In,
        In = 0,
        Out
    }
    public enum MetricRow
    {
        Header = 0,
        UserLogins,
        MessagesPass,
        MessagesBlock,
        FileTransfersPass,
        FileTransfersBlock,
        VoiceChatsPass,
        VoiceChatsBlock,
        WebcamChatsPass,
        WebcamChatsBlock,
        ApplicationSharingsPass,
        ApplicationSharingsBlock,
        FolderSharingsPass,
        FolderSharingsBlock,
        RemoteDesktopConnectionsPass,
        RemoteDesktopConnectionsBlock,
        WhiteboardSessionsPass,
        WhiteboardSessionsBlock,
        SlideshowsPass,
        SlideshowsBlock,
        /// <summary>
        /// Rows MsnpStatsPanel names but never shows (its switch skips them); they follow the
        /// shown rows so that those keep their positions.
        /// </summary>
        MessagesIn,
        MessagesOut,
        MsgVolumeIn,
        MsgVolumeOut,
        FtDataIn,
        FtDataOut,
        FtFileIn,
        FtFileOut,
        AsDataIn,
        AsDataOut,
        AsFileIn,
        AsFileOut,
        AsFolderIn,
        AsFolderOut,
        VcBytesInOut,
        VcMsgVolInOut
    }
    public enum MetricPeriod
    {
        Daily,
        Weekly,
        Monthly
    }
}
