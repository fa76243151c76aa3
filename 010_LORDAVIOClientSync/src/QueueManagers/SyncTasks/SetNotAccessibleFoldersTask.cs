/*
 * Marks folders as not accessible. As a NotAccessibleTask, it passes the whole ItemSyncs
 * collection to FolderSyncHelper.SetNotAccessibleFolders and returns its result.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class SetNotAccessibleFoldersTask : NotAccessibleTask
    {
        public override string TaskName => "Set Non-accessible Folders";
        public override int TaskPriority => 6;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new FolderSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The items are handed over unchanged rather than reduced to int ids as the
                // download tasks do.
                return syncHelper.SetNotAccessibleFolders(ItemSyncs);
            }
        }
    }
}
