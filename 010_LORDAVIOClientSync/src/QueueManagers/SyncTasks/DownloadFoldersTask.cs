/*
 * Queued sync task that hands all item ids, cast to int, to the folder helper and returns its
 * result, disposing the helper afterwards.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadFoldersTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download Folders"; }
        }

        public override int TaskPriority
        {
            get { return (int)SyncTaskPriority.DownloadFolders; }
        }

        public override SyncResultItem DoSync()
        {
            using (var helper = new FolderSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The id sequence is passed unevaluated, so the Select runs only when the helper
                // enumerates it.
                return helper.GetFolders(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
