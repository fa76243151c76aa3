using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of revision file to be synchronized.
    /// </summary>
    public class DownloadRevisionFileRequest : SyncRequestSplitter
    {
        /// <summary>
        /// ObjectId carries the revision id and is narrowed to int.
        /// </summary>
        public int RevisionId => (int)ObjectId;

        /// <summary>
        /// Generate a set of synchronization tasks.
        /// </summary>
        /// <returns>The generated infomation.</returns>
        /// <remarks>This method is a virtual method and it must be called to create the sync tasks which will be excuted by the queue manager. If this method is not overrided by sub classes, an empty set will be returned.</remarks>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // One task downloads the file of this one revision.
            return new SyncTaskExecuter[] { new DownloadRevisionFileTask { RequestSplitter = this, ItemSyncs = new[] { new ItemSync { Id = RevisionId } } } };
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
        public override SaveTimestampType SaveTimestampType => SaveTimestampType.OnAllRelativeRequestsProcessed;

        /// <summary>
        /// Gets the time stamp.
        /// </summary>
        /// <returns>The time stamp.</returns>
        public override long GetTimeStamp()
        {
            // Zero means this request keeps no sync timestamp of its own.
            return 0;
        }

        /// <summary>
        /// Saves the timestamp.
        /// </summary>
        public override void SaveTimestamp(SyncResultItem syncResult)
        {

        }
        #endregion
    }
}
