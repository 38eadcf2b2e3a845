namespace WindowsClient.Presentation.Controls
{
    public enum ItemStates
    {
        /// <summary>
        /// Refers to None, so it equals 0.
        /// </summary>
        Default = None,

        None = 0,
        Normal = None,
        Added = 1,
        Removed = 2,
        Frozen = 3,
        EndConversation = 4,
        SearchResult = 5,

        /// <summary>
        /// Names the msnp list views use for the same states: a new row, a row fading out (or no
        /// longer consistent with the server), a row matching the search filter, a row back in
        /// step once the filter is cleared, and a row that may not be changed.
        /// </summary>
        Created = Added,
        Deleting = Removed,
        Inconsistent = Removed,
        Filtered = SearchResult,
        Hidden = SearchResult,
        Synchronized = None,
        Locked = Frozen
    }
}
