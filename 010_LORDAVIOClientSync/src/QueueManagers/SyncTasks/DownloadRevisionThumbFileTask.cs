/*
 * Queued sync task that downloads the thumbnail file of one revision, given by the first item id,
 * through the revision-thumb-file helper.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadRevisionThumbFileTask : AccessibleTask
    {
        public override string TaskName => "Download Revision Thumb File";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadAttachment;

        public override SyncResultItem DoSync()
        {
            var revisionFileSyncHelper = new RevisionThumbFileSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            // Only the first id counts; an empty item list throws on the index.
            return revisionFileSyncHelper.DownloadRevisionThumbFile(ItemSyncs.Select(t => (int) t.Id).ToArray()[0]);
        }
    }
}
