/*
 * Reloads the main page's document type list for the item it currently shows, once a sync request
 * completes. Nothing happens when no repository is registered for the request or when CurrentItem
 * is null.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Android.UIHelper.PageReloaders
{
    public class DocumentTypeListPageReloader : UiResponseBase
    {
        private MainPageBindRepository _mainPageBindRepository;

        public DocumentTypeListPageReloader()
        {
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            var pageBindRepository = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id);
            if (pageBindRepository == null)
                return;

            // The registered object must be a MainPageBindRepository, because the direct cast
            // throws otherwise.
            _mainPageBindRepository = (MainPageBindRepository) pageBindRepository;

            if (_mainPageBindRepository.CurrentItem == null)
                return;

            // The reload runs whatever the synced item count, with no check on syncResult.
            _mainPageBindRepository.LoadDocumentTypeListViewModelAsync(_mainPageBindRepository.CurrentItem);
         
        }
    }
}
