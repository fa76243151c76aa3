/*
 * Reloads a document-related page when its sync request completes. It takes the same steps as the
 * document page reloader: find the repository by request id, give up on none or on DocumentID 0,
 * and reload the document type and the document only when the sync changed at least one item.
 */
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Android.UIHelper.PageReloaders
{
    public class DocumentRelatedPageReloader : UiResponseBase
    {
        private DocumentPageBindRepository _documentPageBindRepository;

        public DocumentRelatedPageReloader()
        {
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            var pageBindRepository = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id);
            if (pageBindRepository == null)
                return;

            // A direct cast, so a registered object of any other type throws InvalidCastException.
            _documentPageBindRepository = (DocumentPageBindRepository) pageBindRepository;
            if (_documentPageBindRepository.DocumentID == 0)
                return;

            // A sync that changed nothing leaves the page as it is.
            if (syncResult.ActuallySyncedItems > 0)
            {
                _documentPageBindRepository.LoadDocumentTypeAndDocumentAsync(0,
                        _documentPageBindRepository.DocumentID);
            }
        }
    }
}
