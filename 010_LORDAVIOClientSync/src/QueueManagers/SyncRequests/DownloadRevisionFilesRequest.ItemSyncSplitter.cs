/*
 * Lists accessible Source and Compare revisions as ItemSyncs whose Timestamp is the revision's
 * RevInfo. GeneratePositiveTasks turns the items returned by GetAccessibleItemSyncList into
 * DownloadRevisionFileTask batches without passing an explicit size, and GetBatchSize is
 * overridden to return 1. DownloadAllRevisionFilesRequest derives from this class.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;


namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadRevisionFilesRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get
            {
                return "RevisionFile";
            }
        }

        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            IEnumerable<ItemSync> itemSyncs = CXApplication.ServiceManager.GetAccessibleRevisionIds(QueueManagerHelper.GetRequestItem(this));
            // Revision details are fetched only when there are accessible ids, and GetRequestItem
            // is called afresh for each service call.
            if (itemSyncs.Count() > 0)
            {
                Revision[] revisions = CXApplication.ServiceManager.GetRevisions(QueueManagerHelper.GetRequestItem(this),
                   itemSyncs.Select(r => (int)r.Id).ToArray());

                revisions = revisions.Where(r => r.Type == RevisionType.Source || r.Type == RevisionType.Compare).ToArray();

                foreach (var revision in revisions)
                {
                    // A revision with no RevInfo gets Timestamp 0.
                    yield return new ItemSync { Id = revision.Id, Timestamp = revision.RevInfo.HasValue ? revision.RevInfo.Value : 0 };
                }
            }
        }

        protected override int GetBatchSize()
        {
            return 1;
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var itemSyncs = GetAccessibleItemSyncList();

            return QueueManagerHelper.GetTasksInBatches(this, itemSyncs, (requestSplitter, ids) =>
                    new DownloadRevisionFileTask { ItemSyncs = ids, RequestSplitter = requestSplitter });
        }
    }
}
