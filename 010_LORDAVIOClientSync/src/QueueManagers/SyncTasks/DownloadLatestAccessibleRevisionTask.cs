/*
 * Queued sync task that downloads one revision of the first item, choosing between a lookup by
 * offset and a plain revision fetch.
 */
using System.Linq;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadLatestAccessibleRevisionTask : AccessibleTask
    {
        public override string TaskName => "Download Latest-accessible Revision";

        public override int TaskPriority => (int)SyncTaskPriority.DownloadHighResRevision;

        public override SyncResultItem DoSync()
        {
            using (RevisionSyncHelper syncHelper = new RevisionSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // A positive revOffset on the request is forwarded with the id; zero or negative
                // falls back to GetRevision with true. An empty item list throws in either branch.
                if (SyncTask.SyncRequest.revOffset > 0)
                    return syncHelper.GetRevisionById(ItemSyncs.Select(t => t.Id).ToArray()[0], SyncTask.SyncRequest.revOffset);
                else
                   return syncHelper.GetRevision(ItemSyncs.Select(t => t.Id).ToArray()[0], true);
            } 
        }
    }
}
