/*
 * Queued sync task that calls TickOffNotifications on a notification helper, building its own
 * request item from the current application session instead of the splitter, so the splitter's
 * settings do not reach the helper.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class TickOffNotificationsTask : AccessibleTask
    {
        public override string TaskName => "Tick Off Notification";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadNotifications;

        public override SyncResultItem DoSync()
        {
            var notifSyncHelper = new NotificationSyncHelper(new RequestItem {Session = CXApplication.Current.Session});
            return notifSyncHelper.TickOffNotifications();
        }
    }
}
