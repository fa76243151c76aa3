using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    /// <summary>
    /// Downloads one attachment. A child request stops early when its request is gone or canceled.
    /// </summary>
    public class DownloadAttachmentTask : AccessibleTask
    {
        public override string TaskName => "Download Attachment";

        public override int TaskPriority => (int)SyncTaskPriority.DownloadAttachment;

        public override SyncResultItem DoSync()
        {
            using (AttachmentSyncHelper helper = new AttachmentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The cancel check runs only for child requests, meaning those with a
                // ParentSyncRequestId above zero.
                if (RequestSplitter.SyncRequest.ParentSyncRequestId > 0)
                {
                    // Looks up the request by this request's own Id.
                    var parentRequest = Ioc.Resolve<ISyncService>().GetRequest(RequestSplitter.SyncRequest.Id);
                    //If the parent request has been canceled, then stop downloading
                    if (parentRequest == null || parentRequest.Status == SyncRequestStatusType.Canceled)
                    {
                        // A stop is reported as success with one item finished, so the queue drops
                        // the item rather than retrying it.
                        SyncResultItem cancelResult = new SyncResultItem() { IsFailed = false, ActuallySyncedItems = 1, FinshedItems = 1 };
                        return cancelResult;
                    }
                }
                // Only the first id is used, and an empty batch throws at [0]. The bool tells the
                // helper that this is a child request.
                return helper.DownloadAttachment(ItemSyncs.Select(t => (int) t.Id).ToArray()[0], isThumbNail: false, isFavDownload: RequestSplitter.SyncRequest.ParentSyncRequestId>0);
            }
        }
    }
}
