/*
 * Fetches folder extension data for every queued folder id through FolderSyncHelper and returns
 * its result.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadFoldersExtensionTask : AccessibleTask
    {
        public override string TaskName => "Download Folders Extension";
        public override int TaskPriority => 7;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new FolderSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The ids are narrowed to int and passed as one deferred sequence, which the
                // helper enumerates before the using block disposes it.
                return syncHelper.GetFoldersExtension(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
