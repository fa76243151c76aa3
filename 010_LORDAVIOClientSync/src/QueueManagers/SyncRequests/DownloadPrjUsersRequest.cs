using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of contacts to be synchronized.
    /// </summary>
	public class DownloadPrjUsersRequest : ItemSyncRequestSplitter
    {
        /// <summary>
        /// DownloadPrjRolesRequest resets this key when the project roles change.
        /// </summary>
        public override string TimeStampPropertyName => "PrjUser";

        /// <summary>
        /// Gets a list of item sync from api.
        /// </summary>
        /// <returns>The list of <see cref="LORDAVIO.Client.Connector.CXApi.ItemSync"/>.</returns>
        protected override IEnumerable<Connector.CXApi.ItemSync> GetItemSyncListFromApi()
        {
            return CXApplication.ServiceManager.GetAllPrjUserIds(QueueManagerHelper.GetRequestItem(this));
        }

        /// <summary>
        /// Generates the positive tasks.
        /// </summary>
        /// <returns>The list of sync tasks.</returns>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Users are downloaded in tasks of at most 50 ids, so 101 users give three tasks of
            // 50, 50 and 1.
            return QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(), (requestSplitter, ids) => new DownloadPrjUsersTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 50);
        }

        /// <summary>
        /// Generates the negtive tasks.
        /// </summary>
        /// <returns>The list of sync tasks.</returns>
        public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {
            // Despite the name, this holds the ids that are not accessible.
            var accessiblePrjUserIds = GetNonAccessbileItemSyncList();
            // The array holds a null entry when there is nothing to mark.
            return new[] { accessiblePrjUserIds.Any() ? new SetNotAccessiblePrjUsersTask { RequestSplitter = this, ItemSyncs = accessiblePrjUserIds } : null };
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
