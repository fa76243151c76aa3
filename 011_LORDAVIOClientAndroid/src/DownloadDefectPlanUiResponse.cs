/*
 * Handles a finished defect plan download by looking up the UI object registered for the request
 * Id. If that object is a weakly held DocumentListFragment that still exists and is showing defect
 * plans, it reloads them.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;
using System;

namespace LORDAVIO.Client.Android
{
    class DownloadDefectPlanUiResponse : UiResponseBase
    {
        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            var uiObject = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id);
            if (uiObject != null)
            {
                // Any other object type, or a fragment that has already been collected, is
                // ignored.
                var displayControl = uiObject as WeakReference<DocumentListFragment>;
                DocumentListFragment fragment;
                if (displayControl != null && displayControl.TryGetTarget(out fragment))
                {
                    if (fragment.showDefectPlans)
                    {
                        fragment.LoadDefectPlan();
                    }
                }
            }
        }
    }
}
