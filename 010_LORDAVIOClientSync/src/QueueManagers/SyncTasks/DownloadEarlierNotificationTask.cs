/*
 * Fetches older inbox notifications, at most 25 per request, through NotificationSyncHelper, and
 * labels them "Earlier".
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadEarlierNotificationTask : AccessibleTask
    {
        public override string TaskName => "Download Earlier Notifications";

        public override int TaskPriority => 4;

        public override SyncResultItem DoSync()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(RequestSplitter);

			// The limit is set before the helper is built so that the helper's request item
			// carries the limit of 25.
			requestItem.ResultLimit = 25;
			var syncHelper = new NotificationSyncHelper(requestItem);
			// Unlike SyncNotificationTask, this call excludes no document ids and always uses the
			// InBox type.
			return syncHelper.SyncNotifications(ToDoItemType.InBox,
                ToDoListStyle.ToDoList,
                null, "Earlier", RequestSplitter);
        }
    }
}
