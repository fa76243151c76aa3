using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of common notification sync tasks.
    /// </summary>
    public class DownloadNotificationsRequest : UserTimestampSyncRequestSplitter
    {
        /// <summary>
        /// The key under which this request's sync timestamp is read and saved, so it must stay
        /// stable across releases.
        /// </summary>
        public override string TimeStampPropertyName => "Notification";

        /// <summary>
        /// Generate a set of synchronization tasks.
        /// </summary>
        /// <returns>The synchronization tasks set.</returns>
        /// <remarks>This method is a virtual method and it must be called to create the sync tasks which will be excuted by the queue manager. If this method is not overrided by sub classes, an empty set will be returned.</remarks>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            IList<SyncTaskExecuter> result = new List<SyncTaskExecuter>();
            // A single task with no item ids downloads all notifications, since no per-item list
            // is fetched first.
            result.Add(new DownloadNotificationTask());
            return result;
        }

        /// <summary>
        /// Gets the timestamp direction type before sending requests to the cx server.
        /// </summary>
        /// <value>The type of the timestamp direction.</value>
        public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Download;

        #region Priority
        /// <summary>
        /// Gets the type of the save timestamp.
        /// </summary>
        /// <value>The type of the save timestamp.</value>
        public override SaveTimestampType SaveTimestampType => SaveTimestampType.OnRequestSent;
        #endregion
    }
}
