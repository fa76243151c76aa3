/*
 * Queued sync task that downloads a single project, identified by the first item id, disposing the
 * project helper afterwards.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadProjectTask:AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download Project"; }
        }

        public override int TaskPriority
        {
            get { return (int)SyncTaskPriority.DownloadPrjRecords; }
        }

        public override SyncResultItem DoSync()
        {
            using (var helper = new ProjectSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                var projectIds = ItemSyncs.Select(t => (int)t.Id).ToArray();
                // No items yields project id 0 instead of an exception; extra items are ignored,
                // e.g. ids 12 and 30 fetch project 12 only.
                var projectId = projectIds.Any() ? projectIds.First() : 0;
                return helper.GetProject(projectId);
            }
        }
    }
}
