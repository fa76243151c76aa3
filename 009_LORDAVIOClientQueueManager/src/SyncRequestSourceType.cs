namespace LORDAVIO.Client.QueueManager
{
    /// <summary>
    /// Records whether a request came from the UI or from elsewhere.
    /// </summary>
    public enum SyncRequestSourceType
    {
        /// <summary>
        /// The UI
        /// </summary>
        Ui = 1,
        /// <summary>
        /// The other
        /// </summary>
        Other = 2
    }
}
