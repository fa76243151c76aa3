using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of projects to be synchronized.
    /// </summary>
    public class DownloadProjectRequest : UserTimestampSyncRequestSplitter
    {
        /// <summary>
        /// This key is saved per user with the download direction.
        /// </summary>
        public override string TimeStampPropertyName => "Project";

        /// <summary>
        /// ObjectId carries the project id and is narrowed to int.
        /// </summary>
        public int ProjectId => (int)ObjectId;

        /// <summary>
        /// Generate a set of synchronization tasks.
        /// </summary>
        /// <returns>The synchronization tasks set.</returns>
        /// <remarks>This method is a virtual method and it must be called to create the sync tasks which will be excuted by the queue manager. If this method is not overrided by sub classes, an empty set will be returned.</remarks>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Exactly one task is built for this project; no id list is fetched from the server
            // first.
            return new SyncTaskExecuter[] { new DownloadProjectTask { RequestSplitter = this, ItemSyncs = new[] { new Connector.CXApi.ItemSync { Id = ProjectId } } } };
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
