/*
 * Queued sync task that passes every item id, cast to int, to the attachment helper in one batch
 * download call and returns the helper's result unchanged.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadAttachmentThumbsTask : AccessibleTask
    {
        public override string TaskName => "Download Attachment";

        public override int TaskPriority => (int)SyncTaskPriority.DownloadAttachment;

        public override SyncResultItem DoSync()
        {
            using (AttachmentSyncHelper helper = new AttachmentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The second argument is always true; the third is true only when the request has
                // a positive parent request id.
                return helper.DownloadAttachments(ItemSyncs.Select(t => (int)t.Id).ToList(), true, RequestSplitter.SyncRequest.ParentSyncRequestId>0);
            }
        }
    }
}
