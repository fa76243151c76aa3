/*
 * Queued sync task that fetches comments for all queued items in one call to the comment helper,
 * which is created here without a using block.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadCommentTask : AccessibleTask
    {
        public override string TaskName => "Download Comment";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadComment;

        public override SyncResultItem DoSync()
        {
            var helper = new CommentSyncHepler(QueueManagerHelper.GetRequestItem(RequestSplitter));
            // All items go in as one array; what happens with an empty array is up to the helper.
            return helper.GetDocumentComments(ItemSyncs.ToArray());
        }
    }
}
