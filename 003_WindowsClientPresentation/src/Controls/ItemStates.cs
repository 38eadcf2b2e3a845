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
        SearchResult = 5
    }
}
