using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Android;


/// <summary>
/// When a sync request of the publication space completes, hands it to the folder page that queued it
/// (its UiResponseAction, held weakly so a closed page is not kept alive).
/// </summary>
class PublicationSpaceFolderListPageReloader : UiResponseBase
{
    public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
    {
        base.OnRequestCompleted(request, syncResult);
        var uiObject = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id);
        if (uiObject is WeakReference<Action<object, SyncRequestSplitter, SyncResultItem>> reference && reference.TryGetTarget(out var action) && action != null)
        {
            action(this, request, syncResult);
        }
    }
}
