/*
 * Downloads form layouts for the ItemSyncs ids through one FormLayoutSyncHelper.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadFormLayoutsTask : AccessibleTask
    {
        public override string TaskName { get { return "Download FormLayout"; } }

        public override int TaskPriority { get { return 4; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);

            using (var syncHelper = new FormLayoutSyncHelper(reqItem))
            {
                // Ids are cast to int, and the helper's result is returned as the task's result.
                return syncHelper.GetFormLayouts(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
