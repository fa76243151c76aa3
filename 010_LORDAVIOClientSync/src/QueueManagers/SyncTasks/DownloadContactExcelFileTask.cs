/*
 * Queues a contact Excel file download. It builds a request item from RequestSplitter, hands it to
 * PrjUserSyncHelper and returns that helper's result unchanged.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadContactExcelFileTask : AccessibleTask
	{
        public override string TaskName => "Download Contact Excel File";
        public override int TaskPriority => 12;

        public override SyncResultItem DoSync()
        {
            var prjUserHelper = new PrjUserSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
			// No ItemSyncs are read, so what is downloaded depends only on the request item.
			return prjUserHelper.DownloadContactExcelFile();
		}
    }
}
