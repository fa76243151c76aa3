/*
 * Syncs the documents of the queued tender packages by passing every ItemSyncs Id to
 * TenderSyncHelper.SyncTenderPackageDocs.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadTenderPackageDocsTask : AccessibleTask
	{
        public override string TaskName => "Download TenderPackageDocs";
        public override int TaskPriority => 7;

        public override SyncResultItem DoSync()
        {
            var helper = new TenderSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            // Unlike most sibling tasks, the ids keep their original type and are not cast to int.
            return helper.SyncTenderPackageDocs(ItemSyncs.Select(x=> x.Id));
        }
    }
}
