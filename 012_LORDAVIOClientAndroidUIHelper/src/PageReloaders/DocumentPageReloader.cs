/*
 * Refreshes an open document page after a sync request completes. It resolves the page repository
 * by request id. It stops when none is registered or when its DocumentID is 0, and it reloads the
 * document type and the document only when the sync changed at least one item.
 */
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Android.UIHelper.PageReloaders
{
    public class DocumentPageReloader : UiResponseBase
    {
        private DocumentPageBindRepository _documentPageBindRepository;

        public DocumentPageReloader()
        {
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            var pageBindRepository = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id);
            if (pageBindRepository == null)
                return;

            // The registered object must be a DocumentPageBindRepository, because the direct cast
            // throws on any other type.
            _documentPageBindRepository = (DocumentPageBindRepository) pageBindRepository;
            if (_documentPageBindRepository.DocumentID == 0)
                return;

            // When no items were synced, the page is left unchanged and no reload is issued.
            if (syncResult.ActuallySyncedItems > 0)
            {
                _documentPageBindRepository.LoadDocumentTypeAndDocumentAsync(0,
                        _documentPageBindRepository.DocumentID);
            }

        }
    }
}
