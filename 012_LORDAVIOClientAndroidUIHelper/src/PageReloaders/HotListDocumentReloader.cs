/*
 * Reports the end of a hot list download to the notification list page. It finds the page
 * repository by request id and goes on only for a NotificationListBindRepository. For a
 * DownloadHotlistDocumentsRequest, it logs the item count and passes on the downloaded ids; any
 * other request type passes an empty list.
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
    public class HotListDocumentReloader : UiResponseBase
    {
        public HotListDocumentReloader()
        {
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            var pageBindRepository = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id);
            if (pageBindRepository == null)
                return;

            if (!(pageBindRepository is NotificationListBindRepository notificationListBindRepository))
                return;

            // itemCount is used only in the log line.
            int itemCount = 0;
            var downloadHotlistRequest = request as DownloadHotlistDocumentsRequest;
            if (downloadHotlistRequest != null)
            {
                itemCount = downloadHotlistRequest.ItemCount;
                SyncManager.Current.Logger.PrintLog($"Hot List check update done: {itemCount} documents ");
            }

            // Other request types yield a new empty list in place of ids, so the page event still
            // fires.
            var downloadIds = downloadHotlistRequest != null ? downloadHotlistRequest.DownloadIds : new List<long>();

            notificationListBindRepository.RaiseFinishedDownloadHotlistDoucmentsCompleted(downloadIds);
        }
    }
}
