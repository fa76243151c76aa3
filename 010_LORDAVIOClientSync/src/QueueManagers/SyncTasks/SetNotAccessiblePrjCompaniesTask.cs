/*
 * Marks project companies as not accessible by passing the whole ItemSyncs collection to
 * PrjCompanySyncHelper and returning its result.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class SetNotAccessiblePrjCompaniesTask : NotAccessibleTask
    {
        public override string TaskName => "Set Non-accessible PrjCompanies";
        public override int TaskPriority => 4;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new PrjCompanySyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The full item collection is passed, not a projected list of ids, and the helper
                // is disposed afterwards.
                return syncHelper.SetNotAccessiblePrjCompanyIds(ItemSyncs);
            }
        }
    }
}
