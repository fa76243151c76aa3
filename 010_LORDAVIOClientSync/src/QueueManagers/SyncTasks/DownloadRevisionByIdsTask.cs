/*
 * Downloads revisions together with their annotations for a batch of ids.
 * DownloadPlanRevisionRequest queues these tasks, built with batch size 10.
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
    public class DownloadRevisionByIdsTask : AccessibleTask
    {
        public override string TaskName { get { return "Download Revision"; } }

        public override int TaskPriority { get { return 12; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            using (var syncHelper = new RevisionSyncHelper(reqItem))
            {
                // A single helper call covers the whole batch, and its result goes back unchanged;
                // the helper is then disposed.
                return syncHelper.GetRevisionsWithAnnotation(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
