/*
 * Marks project users as not accessible by handing every queued item to
 * PrjUserSyncHelper.SetNotAccessiblePrjUserIds and returning its result.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class SetNotAccessiblePrjUsersTask : NotAccessibleTask
    {
        public override string TaskName => "Set Non-accessible PrjUsers";
        public override int TaskPriority => 5;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new PrjUserSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The whole collection is passed rather than ids, and the using block disposes the
                // helper afterwards.
                return syncHelper.SetNotAccessiblePrjUserIds(ItemSyncs);
            }
        }
    }
}
