/*
 * Queued sync task that saves related documents for the request's object id and search string,
 * ignoring the queued items; the third argument is true only when revOffset is 1.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class SaveRelatedDocumentTask : AccessibleTask
    {
        public override string TaskName => "Save Related Documents";

        public override int TaskPriority => (int)SyncTaskPriority.DownloadLowResRevision;

        public override SyncResultItem DoSync()
        {
            var helper = new DocumentUploadSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            return helper.SaveRelatedDocument(RequestSplitter.SyncRequest.ObjectId, RequestSplitter.SyncRequest.searchString, RequestSplitter.SyncRequest.revOffset == 1);
        }
    }
}
