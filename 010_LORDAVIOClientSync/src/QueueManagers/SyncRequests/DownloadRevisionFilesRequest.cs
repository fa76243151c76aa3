using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of revision files to be synchronized.
    /// </summary>
	public class DownloadRevisionFilesRequest : UserTimestampSyncRequestSplitter
    {
        /// <summary>
        /// This shares the "Revision" key with DownloadRevisionsRequest, so both read and move the
        /// same timestamp.
        /// </summary>
        public override string TimeStampPropertyName => "Revision";

        /// <summary>
        /// Generate a set of synchronization tasks.
        /// </summary>
        /// <returns>The synchronization tasks set.</returns>
        /// <remarks>This method is a virtual method and it must be called to create the sync tasks which will be excuted by the queue manager. If this method is not overrided by sub classes, an empty set will be returned.</remarks>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // The id source is passed as a method group, so the revision ids are fetched by the
            // helper; each revision gets its own task.
            return QueueManagerHelper.GetTasksInBatches(this, Core.CXApplication.ServiceManager.GetLatestUploadedAccessibleRevisionIds, (requestSplitter, ids) => new DownloadRevisionFileTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 1);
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
