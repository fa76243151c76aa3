/*
 * Downloads the revision plans for every id in ItemSyncs in one DefectPlanSyncHelper call and
 * returns that result unchanged.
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
    public class DownloadDefectPlanTask : AccessibleTask
    {
        public override string TaskName { get { return "Download RevisionPlan"; } }

        public override int TaskPriority { get { return 7; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            using (var syncHelper = new DefectPlanSyncHelper(reqItem))
            {
                // Ids are cast to int. The helper is disposed once the call returns or throws.
                return syncHelper.GetRevisionPlans(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
