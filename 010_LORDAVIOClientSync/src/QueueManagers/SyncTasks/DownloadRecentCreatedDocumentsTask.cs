/*
 * Queued sync task that fetches recently created documents through its helper, using only the
 * request item and ignoring queued item ids, at the priority value of the document-with-attachment
 * download.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadRecentCreatedDocumentsTask : AccessibleTask
    {
        public override string TaskName => "Downloading Recent Created Documents";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadDocumentWithAttachment;

        public override SyncResultItem DoSync()
        {
            using (RecentCreatedDocumentsSyncHelper helper = new RecentCreatedDocumentsSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                return helper.GetRecentCreatedDocuments();
            }

        }
    }
}
