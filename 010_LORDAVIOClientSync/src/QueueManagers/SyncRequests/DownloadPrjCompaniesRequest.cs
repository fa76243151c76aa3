using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of companies to be sychronized.
    /// </summary>
    public class DownloadPrjCompaniesRequest : ItemSyncRequestSplitter
    {
        /// <summary>
        /// The key under which the company sync timestamp is stored; DownloadPrjRolesRequest resets
        /// this same key to force a full reload.
        /// </summary>
        public override string TimeStampPropertyName => "PrjCompany";

        /// <summary>
        /// Gets a list of item sync from api.
        /// </summary>
        /// <returns>A list of <see cref="LORDAVIO.Client.Connector.CXApi.ItemSync"/>.</returns>
        protected override IEnumerable<Connector.CXApi.ItemSync> GetItemSyncListFromApi()
        {
            return CXApplication.ServiceManager.GetAllPrjCompanyIds(QueueManagerHelper.GetRequestItem(this));
        }

        /// <summary>
        /// Generates the positive tasks.
        /// </summary>
        /// <returns>An enumberation of syncronization task.</returns>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Accessible companies are split into tasks of at most 50 ids, so 120 companies give
            // three tasks of 50, 50 and 20.
            return QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(), (requestSplitter, ids) => new DownloadPrjCompaniesTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 50);
        }

        /// <summary>
        /// Generates the negtive tasks.
        /// </summary>
        /// <returns>An enumberation of syncronization task.</returns>
        public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {
            // The name reads "accessible" but the list holds the ids the server marks as not
            // accessible.
            var accessiblePrjCompanyIds = GetNonAccessbileItemSyncList();
            // The array holds a null entry when nothing is inaccessible, so the caller has to skip
            // null tasks.
            return new[] { accessiblePrjCompanyIds.Any() ? new SetNotAccessiblePrjCompaniesTask { RequestSplitter = this, ItemSyncs = accessiblePrjCompanyIds } : null };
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
