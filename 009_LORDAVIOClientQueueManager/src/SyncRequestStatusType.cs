namespace LORDAVIO.Client.QueueManager
{
    /// <summary>
    /// Stop has the highest value, but the numbers are not a strict order of progress.
    /// </summary>
    public enum SyncRequestStatusType
    {
        /// <summary>
        /// Request is queued
        /// </summary>
        Queued = 1,
        /// <summary>
        /// Tasks generated
        /// </summary>
        TasksGenerated = 2,
        /// <summary>
        /// Request failed when tasks generated
        /// </summary>
        RequestFailedWhenTaskGenerated = 3,
        /// <summary>
        /// Not sure but some task completed in this request is incompleted
        /// </summary>
        TaskErrorOccured = 4,
        /// <summary>
        /// The completed with error
        /// </summary>
        CompletedWithError = 5,
        /// <summary>
        /// The completed
        /// </summary>
        Completed = 6,
        /// <summary>
        /// The stop
        /// </summary>
        Stop = 7
    }
}
