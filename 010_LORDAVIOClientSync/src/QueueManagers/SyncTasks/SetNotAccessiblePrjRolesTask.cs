/*
 * Marks project roles as not accessible by passing the whole ItemSyncs collection to
 * PrjRoleSyncHelper and returning its result.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class SetNotAccessiblePrjRolesTask : NotAccessibleTask
    {
        public override string TaskName => "Set Non-accessible PrjRoles";
        public override int TaskPriority => 3;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new PrjRoleSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Items are passed unchanged, not projected to ids, and the helper is disposed
                // when the block ends.
                return syncHelper.SetNotAccessiblePrjRoles(ItemSyncs);
            }
        }
    }
}
