/*
 * Downloads one PrjDocSetting, looked up by the code held in the first queued item's ObjectId.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadPrjDocSettingTask : AccessibleTask
	{
        public override string TaskName => "Download PrjDocSettings";
        public override int TaskPriority => 7;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new PrjDocSettingSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // FirstOrDefault yields null when SyncItems is empty, and that null is passed to
                // GetPrjDocSettingByCode as is; later items are ignored.
                return syncHelper.GetPrjDocSettingByCode(SyncItems.Select(t=>t.ObjectId).FirstOrDefault());
            }
        }
    }
}
