/*
 * Syncs the latest notifications, at most 25 per request. The first sync takes inbox items only;
 * later syncs take all item types and exclude documents that the local notification service
 * returns for the current user.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class SyncNotificationTask : AccessibleTask
    {
        public override string TaskName => "Sync Notifications";

        public override int TaskPriority => 10;

        public override SyncResultItem DoSync()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(RequestSplitter);

			// Set before the helper is constructed so that its request item carries the limit.
			requestItem.ResultLimit = 25;
			var syncHelper = new NotificationSyncHelper(requestItem);
			var itemType = ToDoItemType.InBox;
			long[] excludedDocIds = null;

			// A positive LastSyncTimestamp marks an earlier sync; at 0 the type stays InBox and
			// excludedDocIds stays null.
			if (requestItem.LastSyncTimestamp > 0L)
			{
				itemType = ToDoItemType.All;
				var service = LORDAVIO.Client.Core.Ioc.Resolve<LORDAVIO.Client.Core.ToDo.INotificationService>();
				// Document ids are read for the session's PrjUserId with the flag true, and the
				// result is materialised into an array before the sync call.
				excludedDocIds = service.GetDocumentIdsByNotificationStaus(requestItem.Session.PrjUserId, true).ToArray();
			}
			var syncResult = syncHelper.SyncNotifications(itemType,
					ToDoListStyle.ToDoList,
					excludedDocIds, "Latest", RequestSplitter);
            return syncResult;
        }
    }
}
