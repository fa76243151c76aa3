/*
 * Marks the revision plans in ItemSyncs as not accessible, through DefectPlanSyncHelper. It shares
 * priority 7 with DownloadDefectPlanTask.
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
    public class SetNotAccessibleDefectPlanTask : NotAccessibleTask
    {
        public override string TaskName { get { return "Set Non-accessible DefectPlan"; } }

        public override int TaskPriority { get { return 7; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            using (var syncHelper = new DefectPlanSyncHelper(reqItem))
            {
                // The full ItemSync objects are passed, timestamps included, rather than bare ids.
                return syncHelper.SetNotAccessibleRevisionPlans(ItemSyncs);
            }
        }
    }
}
