namespace LORDAVIO.Client.Sync.SyncModel
{
    /// <summary>
    /// Object ids with a meaning of their own; no real object has a negative id.
    /// </summary>
    public enum SystemDocuments
    {
        /// <summary>
        /// The request downloads the revisions of search results, so only their thumbnails.
        /// </summary>
        SearchResults = -1
    }
}
