/*
 * Downloads the tender database through a TenderSyncHelper built from the request item; no queued
 * ids are read, and the helper's result is returned unchanged.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadTenderDatabaseTask : AccessibleTask
	{
        public override string TaskName => "Download Tender Database";
        public override int TaskPriority => 11;

        public override SyncResultItem DoSync()
        {
            var helper = new TenderSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            return helper.DownloadTenderDatabase();
        }
    }
}
