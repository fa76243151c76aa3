/*
 * Queued sync task that downloads notifications through a helper built from this splitter's
 * request item; the queued items are never read.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadNotificationTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download Notifications"; }
        }

        public override int TaskPriority
        {
            get { return (int)SyncTaskPriority.DownloadNotifications; }
        }

        public override SyncResultItem DoSync()
        {
            var notifSyncHelper = new NotificationSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            // The helper's result is returned as it comes, with no extra counts or timestamps set
            // here.
            SyncResultItem result = notifSyncHelper.DownloadNotifications();
            return result;
        }
    }
}
