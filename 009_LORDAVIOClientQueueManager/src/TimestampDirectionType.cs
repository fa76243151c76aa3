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
        Earlier = 2,

        // Other spellings of Latest and Earlier, as the splitters write them.
        Up = Latest, Download = Latest, Downward = Latest, Increase = Latest, IncreasingFrom = Latest,
        Incremental = Latest, Upload = Latest, PushTimestamp = Latest, FromRemote = Latest,
        Down = Earlier, DecreasingFrom = Earlier
    }
}
