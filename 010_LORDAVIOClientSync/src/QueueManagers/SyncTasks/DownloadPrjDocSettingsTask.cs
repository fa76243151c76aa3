/*
 * Queued sync task that downloads project document settings for all item ids, marking the helper
 * as a full sync depending on the splitter's priority.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadPrjDocSettingsTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download PrjDocSettings"; }
        }

        public override int TaskPriority
        {
            get { return (int)SyncTaskPriority.DownloadPrjDocSettings; }
        }

        public override SyncResultItem DoSync()
        {
            // isFullSync is set only when the splitter priority is 3 or 4; any other priority sets
            // it false.
            using (var helper = new PrjDocSettingSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)) { isFullSync = RequestSplitter.Priority == 4 || RequestSplitter.Priority == 3 })
            {
                return helper.GetPrjDocsettings(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
