namespace LORDAVIO.Client.QueueManager
{
    /// <summary>
    /// Selects whether the latest or the earlier timestamp is used.
    /// </summary>
    public enum TimestampDirectionType
    {
        /// <summary>
        /// The latest
        /// </summary>
        Latest = 1,
        /// <summary>
        /// The earlier
        /// </summary>
        Earlier = 2
    }
}
