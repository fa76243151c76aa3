/*
 * Tells the notification list page how many notifications a sync brought. It covers a regular
 * check and a download of earlier notifications. Unregistered requests, and repositories of other
 * types, are ignored.
 */
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

namespace LORDAVIO.Client.Android.UIHelper.PageReloaders
{
    public class NotificationListReloader : UiResponseBase
    {
        public NotificationListReloader()
        {
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            var pageBindRepository = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id);
            if (pageBindRepository == null)
                return;

            if (!(pageBindRepository is NotificationListBindRepository notificationListBindRepository))
                return;

            // The count stays 0 for request types other than the two below, and the page is still
            // notified with 0.
            int notificationNum = 0;
            if (request is SyncNotificationRequest syncNotificationRequest)
            {
                notificationNum = syncNotificationRequest.FinishedItemCount;
                SyncManager.Current.Logger.PrintLog($"Notification check update done: {notificationNum} documents ");
            }

            // The two type checks run in turn, so a request matching both would report this count.
            if (request is DownloadEarlierNotificationRequest downloadEarlierRequest)
            {
                notificationNum = downloadEarlierRequest.FinishedItemCount;
                SyncManager.Current.Logger.PrintLog($"Notification check Earlier done: {notificationNum} documents ");
            }

            notificationListBindRepository.RaiseFinishedNotificationsDownloadCompleted(notificationNum);
        }
    }
}
