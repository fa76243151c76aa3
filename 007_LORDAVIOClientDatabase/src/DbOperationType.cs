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
        Write,
        /// <summary>
        /// Names the pool's read-only connection.
        /// </summary>
        ReadOnly = Read,
        /// <summary>
        /// Names the pool's write connection, which always works inside a transaction.
        /// </summary>
        Transaction = Write
    }

}
