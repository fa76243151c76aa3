/*
 * Queued sync task that downloads revisions for all item ids, first lowering the request's
 * last-sync timestamp to the oldest item timestamp.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadRevisionsTask : AccessibleTask
    {
        public override string TaskName => "Download Revision";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadAttachment;

        public override SyncResultItem DoSync()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            // Min throws on an empty item list. E.g. item timestamps 300, 120 and 450 set
            // LastSyncTimestamp to 120 before the helper is built.
            requestItem.LastSyncTimestamp = ItemSyncs.Select(x=>x.Timestamp).Min();
            using (var revisionSyncHelper = new RevisionSyncHelper(requestItem))
            {
                return revisionSyncHelper.GetRevisions(ItemSyncs.Select(t => (int) t.Id));
            } 
        }
    }
}
