/*
 * Flags for what a search matches; Default equals None, value zero.
 */
namespace MsnpClient.Configuration
{
    #region Application Configuration

    public enum SearchContentTypes
    {
        None = 0x00,
        Message = 0x01,
        FileName = 0x02,
        Default = None,
    }

    #endregion
}
