/*
 * Downloads revision disciplines as one whole set rather than per item. ItemSyncs is not read.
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
    public class DownloadRevisionDisciplineTask : AccessibleTask
    {
        public override string TaskName { get { return "Download RevisionDiscipline"; } }

        public override int TaskPriority { get { return 4; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            reqItem.LastSyncTimestamp = -1; //we don't need to sync for each item.
            using (var syncHelper = new RevisionDisciplineSyncHelper(reqItem))
            {
                // The helper is disposed after the call, even if it throws.
                return syncHelper.GetRevisionDiscipline();
            }
        }
    }
}
