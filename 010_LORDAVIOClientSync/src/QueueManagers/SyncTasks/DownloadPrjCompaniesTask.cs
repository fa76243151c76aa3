/*
 * Queued sync task that passes all item ids, cast to int, to the project-company helper and
 * returns its result, disposing the helper afterwards.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadPrjCompaniesTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download PrjCompanies"; }
        }

        public override int TaskPriority
        {
            get { return (int)SyncTaskPriority.DownloadPrjCompanies; }
        }

        public override SyncResultItem DoSync()
        {
            using (var helper = new PrjCompanySyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Ids were produced by Convert.ToInt32 in ItemSyncs, so this int cast loses
                // nothing.
                return helper.GetPrjCompanies(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
