namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// Raised when the database cannot be reached; the inner exception holds the cause.
    /// </summary>
    public class DatabaseException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The cause.</param>
        public DatabaseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
