/*
 * Fetches saved-search folders for all queued ids through FolderSyncHelper and returns its result.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadSavedSearchFolderTask : AccessibleTask
    {
        public override string TaskName => "Download SavedSearch Folders";
        public override int TaskPriority => 13;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new FolderSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Uses the same helper as the folder-extension task, but with priority 13; each id
                // is cast to int.
                return syncHelper.GetSavedSearchFolder(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
