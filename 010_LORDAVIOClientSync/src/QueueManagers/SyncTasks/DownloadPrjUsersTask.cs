/*
 * Queued sync task that passes all item ids, cast to int, to the project-user helper and returns
 * its result, disposing the helper afterwards.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadPrjUsersTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download PrjUsers"; }
        }

        public override int TaskPriority
        {
            get { return (int)SyncTaskPriority.DownloadPrjUsers; }
        }

        public override SyncResultItem DoSync()
        {
            using (var helper = new PrjUserSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // An empty item list gives an empty id sequence, which is passed on for the helper
                // to handle.
                return helper.GetPrjUsers(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
