using System;

namespace LORDAVIO.Client.QueueManager
{
    /// <summary>
    /// Receives the queue's log messages and errors.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Writes the specified message.
        /// </summary>
        /// <param name="message"></param>
        void Write(string message);

        void Error(string message, Exception e);

        void PrintLog(string message, bool isError = false);
    }
}
