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
        Stop = 7,
        /// <summary>
        /// Paused (FavouriteRequest generates no tasks while its request is paused)
        /// </summary>
        Paused = 8,

        // Other spellings of the statuses above, as callers in 006, 010, 011 and 012 write them.
        Created = Queued,
        WaitingForProcess = Queued,
        Waiting = Queued,
        Unfinished = Queued,
        Processing = TasksGenerated,
        InProgress = TasksGenerated,
        Failed = RequestFailedWhenTaskGenerated,
        Error = CompletedWithError,
        RetryFailed = CompletedWithError,
        Finish = Completed,
        Canceled = Stop,
        Cancelled = Stop
    }
}
