/*
 * Queued sync task that downloads the file of one revision, identified by the first item id, and
 * succeeds without a download when no items are queued.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadRevisionFileTask : AccessibleTask
    {
        public override string TaskName => "Download Revision File";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadAttachment;

        public override SyncResultItem DoSync()
        {
            // An empty task returns success with no high timestamp set.
            if (!ItemSyncs.Any())
            {
                return new SyncResultItem() {IsFailed = false};
            }
            var revisionFileSyncHelper = new RevisionFileSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            // The second argument is true only when the request's revOffset is exactly 1.
            return revisionFileSyncHelper.DownloadRevisionFile(ItemSyncs.Select(t => (int) t.Id).ToArray()[0],
                SyncTask.SyncRequest.revOffset == 1);
        }
    }
}
