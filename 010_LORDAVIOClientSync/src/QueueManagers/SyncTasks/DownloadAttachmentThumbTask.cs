/*
 * Queued sync task that downloads one attachment thumbnail through the attachment helper, which
 * the using block disposes once the call returns.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadAttachmentThumbTask : AccessibleTask
    {
        public override string TaskName => "Download Attachment";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadAttachmentThumb;

        public override SyncResultItem DoSync()
        {
            using (AttachmentSyncHelper helper = new AttachmentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Only the first item id is sent, and an empty item list throws on the index;
                // isFavDownload is true only when the request has a positive parent request id.
                return helper.DownloadAttachment(ItemSyncs.Select(t => (int) t.Id).ToArray()[0], isFavDownload: RequestSplitter.SyncRequest.ParentSyncRequestId>0, isThumbNail: true);
            }
        }
    }
}
