/*
 * Downloads revision statuses in a single call. ItemSyncs is not used, and LastSyncTimestamp on
 * the request item is set to -1 first.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadRevisionStatusTask : AccessibleTask
    {
        public override string TaskName { get { return "Download RevisionStatus"; } }

        public override int TaskPriority { get { return 6; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            reqItem.LastSyncTimestamp = -1; //we don't need to sync for each item.
            using (var syncHelper = new RevisionStatusSyncHelper(reqItem))
            {
                // The helper's result is the task's result; the helper is disposed afterwards.
                return syncHelper.GetRevisionStatus();
            }
        }
    }
}
