/*
 * Queued sync task that fetches the document setting ids of recently created documents through its
 * helper, taking no input from the queued items; the helper is disposed after the call.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadRecentCreatedDocumentDocSettingIdsTask : AccessibleTask
    {
        public override string TaskName => "Downloading Recent Created Document Types";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadRecentCreatedTypes;

        public override SyncResultItem DoSync()
        {
            using (RecentCreatedDocumentDocSettingIdsSyncHelper helper = new RecentCreatedDocumentDocSettingIdsSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Every input comes from the request item built from the splitter.
                return helper.GetRecentCreatedDocumentDocSettingIds();
            }

        }
    }
}
