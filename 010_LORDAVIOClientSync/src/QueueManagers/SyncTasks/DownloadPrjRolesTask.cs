/*
 * Queued sync task that downloads project roles in one helper call; no item ids are passed, and it
 * reuses the document-settings priority value.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadPrjRolesTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download PrjRoles"; }
        }

        public override int TaskPriority
        {
            get { return (int)SyncTaskPriority.DownloadPrjDocSettings; }
        }

        public override SyncResultItem DoSync()
        {
            using (var helper = new PrjRoleSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The helper works from the request item alone and is disposed after returning.
                return helper.GetPrjRoles();
            }
        }
    }
}
