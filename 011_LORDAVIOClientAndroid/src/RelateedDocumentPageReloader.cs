/*
 * After a sync request completes, finds the UI object registered for that request's id. If it is a
 * document-list bind repository holding at least one document id, reloads those documents.
 */
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Android;


class RelateedDocumentPageReloader : UiResponseBase
{
    public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
    {
        // The base handling runs before the reload.
        base.OnRequestCompleted(request, syncResult);
        var uiObject = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id);
        if (uiObject is DocumentListPageBindRepository documentListPageBindRepository && documentListPageBindRepository.DocumentIDs != null && documentListPageBindRepository.DocumentIDs.Count > 0)
        {
            // The returned task is not awaited, so this method returns before loading finishes.
            documentListPageBindRepository.LoadDocumentsByIDsAsync(documentListPageBindRepository.DocumentIDs, true);
        }
    }
}
