/*
 * Queued sync task that downloads one revision with its file and thumbnail, taking the first item
 * and deriving two flags from it and the request.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadRevisionFileThumbTask : AccessibleTask
    {
        public override string TaskName => "Download Revision with File and Thumbnail";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadThumbnail;

        public override SyncResultItem DoSync()
        {
            var helper = new RevisionWithFileThumbSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            // Throws when no items are queued. The flags are a positive item timestamp and whether
            // the request object id equals the SearchResults system document.
            var item = ItemSyncs.ToArray()[0];
            return helper.GetRevisionWithFileAndThumb((int)item.Id, item.Timestamp > 0, SyncTask.SyncRequest.ObjectId == (int)SystemDocuments.SearchResults);
        }
    }
}
