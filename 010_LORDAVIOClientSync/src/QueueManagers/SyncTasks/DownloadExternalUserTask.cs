/*
 * Downloads external users for all queued ids in one PrjUserSyncHelper call and disposes the
 * helper afterwards.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadExternalUserTask : AccessibleTask
    {
        public override string TaskName => "Download External Users";
        public override int TaskPriority => 4;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new PrjUserSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Each ItemSyncs Id is cast to int before being passed; an empty list passes an
                // empty sequence.
                return syncHelper.GetExternalUsers(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
