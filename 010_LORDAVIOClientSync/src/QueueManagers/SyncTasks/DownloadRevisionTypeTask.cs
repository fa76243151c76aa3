/*
 * Downloads revision types in one call, with LastSyncTimestamp on the request item set to -1 and
 * ItemSyncs unused.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Connector.CXApi;


namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadRevisionTypeTask : AccessibleTask
    {
        public override string TaskName { get { return "Download RevisionType"; } }

        public override int TaskPriority { get { return 6; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            reqItem.LastSyncTimestamp = -1; //we don't need to sync for each item.
            using (var syncHelper = new RevisionTypeSyncHelper(reqItem))
            {
                // The result is returned directly, and the helper is disposed afterwards.
                return syncHelper.GetRevisionType();
            }
        }
    }
}
