namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// Sql type
    /// </summary>
    public enum DbOperationType
    {
        /// <summary>
        /// Distinguishes reading from writing database work.
        /// </summary>
        Read,
        Write
    }

}
