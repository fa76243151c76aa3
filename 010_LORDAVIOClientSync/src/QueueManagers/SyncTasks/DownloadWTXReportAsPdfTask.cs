/*
 * Downloads a WTX report as a PDF through RevisionSyncHelper, using only the request item built
 * from RequestSplitter; queued ids are not read.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadWTXReportAsPdfTask : AccessibleTask
    {
        public override string TaskName => "Download WTX Report As Pdf";
        public override int TaskPriority => 12;

        public override SyncResultItem DoSync()
        {
            var helper = new RevisionSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
			return helper.DownloadWTXPdfReport();
		}
    }
}
