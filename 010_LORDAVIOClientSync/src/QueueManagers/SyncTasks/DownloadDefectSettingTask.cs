/*
 * Downloads the plan setting, using the local plan setting's Timestamp as the last-sync point when
 * one exists.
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
    public class DownloadDefectSettingTask : AccessibleTask
    {
        public override string TaskName { get { return "Download PlanSetting"; } }

        public override int TaskPriority { get { return 4; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            reqItem.LastSyncTimestamp = -1; //we don't need to sync for each item.
            var localPlanSetting = Ioc.Resolve<IUserfieldService>().GetPlanSetting();
            if (localPlanSetting != null)
            {
                // This replaces the -1 set above, so a missing local setting leaves -1 in place.
                reqItem.LastSyncTimestamp = localPlanSetting.Timestamp;
            }
            using (var syncHelper = new DefectSettingSyncHelper(reqItem))
            {
                // A SyncRequest.ObjectId of exactly 1 passes true; any other value passes false.
                return syncHelper.GetPlanSetting(SyncTask.SyncRequest.ObjectId == 1);
            }
        }
    }
}
