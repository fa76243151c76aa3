/*
 * Fetches sync requests from SyncManager.Current.SyncService in the background work delegate and
 * raises LoadQueueManagerListCompleted with that list, unfiltered, from the completion callback.
 */
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class QueueManagerPageRunTimeBindRepository : QueueManagerPageBindRepository
    {
        public override void LoadQueueManagerListAsync()
        {
            Async<IList<SyncRequest>>.RunAsync(
                () =>
                {
                    var syncRequests = SyncManager.Current.SyncService.GetRequests();
                    return syncRequests;
                },
                data =>
                {
                    this.RaiseQueueManagerListCompleted(data);
                });
        }
    }
}
