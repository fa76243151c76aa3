/*
 * Downloads folders with their counts for all ids in ItemSyncs, in one FolderSyncHelper call.
 */
using System.Linq;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadFoldersWithCountTask : AccessibleTask
    {
        public override string TaskName { get { return "Download Folders"; } }

        public override int TaskPriority { get { return 6; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            
            // The second constructor argument is true. The helper is disposed once the call
            // returns or throws.
            using (var syncHelper = new FolderSyncHelper(reqItem, true))
            {
                return syncHelper.GetFoldersWithCount(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
