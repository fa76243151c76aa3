/*
 * Takes sync request completions without any page update: the constructor and OnRequestCompleted
 * are both empty.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Android.UIHelper.PageReloaders
{
    public class NotificationsTickOffReloader : UiResponseBase
    {
        public NotificationsTickOffReloader()
        {
           
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            
        }
    }
}
