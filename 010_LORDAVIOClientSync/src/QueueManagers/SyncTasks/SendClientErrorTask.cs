/*
 * Queued sync task that sends one client error, identified by the first item id, and reports
 * success without sending when no items are queued.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class SendClientErrorTask : AccessibleTask
    {
        public override string TaskName => "Send Client Error";

        public override int TaskPriority => (int) SyncTaskPriority.SendClientError;

        public override SyncResultItem DoSync()
        {
            using (ClientErrorSyncHelper helper = new ClientErrorSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Items beyond the first are ignored; the using block disposes the helper in both
                // branches.
                if (ItemSyncs.Any())
                {
                    return helper.SendClientError(ItemSyncs.Select(t => t.Id).ToArray()[0]);
                }

                return new SyncResultItem() {IsFailed = false};
            }
        }
    }
}
