/*
 * Syncs tender settings through TenderSyncHelper, driven only by the request item built from
 * RequestSplitter, and returns the helper's result.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadTenderSettingTask : AccessibleTask
	{
        public override string TaskName => "Download TenderSetting";
        public override int TaskPriority => 5;

        public override SyncResultItem DoSync()
        {
            var helper = new TenderSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            return helper.SyncTenderSetting();
        }
    }
}
