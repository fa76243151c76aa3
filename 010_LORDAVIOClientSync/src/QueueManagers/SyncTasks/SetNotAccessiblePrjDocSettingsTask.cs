/*
 * Marks project document settings as not accessible by handing every queued item to
 * PrjDocSettingSyncHelper and returning its result.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class SetNotAccessiblePrjDocSettingsTask : NotAccessibleTask
    {
        public override string TaskName => "Set Non-accessible PrjDocSettings";
        public override int TaskPriority => 7;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new PrjDocSettingSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The full ItemSyncs collection is passed as is; the using block disposes the
                // helper after the call.
                return syncHelper.SetNotAccessiblePrjDocSettings(ItemSyncs);
            }
        }
    }
}
