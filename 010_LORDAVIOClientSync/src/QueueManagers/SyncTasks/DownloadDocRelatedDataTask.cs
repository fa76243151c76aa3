/*
 * Fetches document-related data for all ids in ItemSyncs with one DocumentSyncHelper call.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadDocRelatedDataTask : AccessibleTask
    {
        public override string TaskName { get { return "Download Document related data"; } }

        public override int TaskPriority { get { return 15; } }

        public override SyncResultItem DoSync()
        {
            // The helper is created without a using block, so it is not disposed here.
            var syncHelper = new DocumentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            return syncHelper.GetDocRelatedData(ItemSyncs.Select(t => (int)t.Id));
        }
    }
}
