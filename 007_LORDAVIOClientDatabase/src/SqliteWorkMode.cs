namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// Sqlite Work mode
    /// </summary>
    public enum SqliteWorkMode
    {
        /// <summary>
        /// Single data reader every time
        /// </summary>
        SingleDataReader,
        /// <summary>
        /// New instance of data reader every time
        /// </summary>
        MultiDataReader,
        /// <summary>
        /// The app's working mode (the default single data reader), in which queries also load
        /// the HasMany lists.
        /// </summary>
        NetworkMode = SingleDataReader
    }
}
