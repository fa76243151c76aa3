/*
 * Queued sync task that loads document settings for one code taken from the first sync item, with
 * a fixed priority of 7 rather than an enum value.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadPrjDocSettingByCodeTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download PrjDocSettings"; }
        }

        public override int TaskPriority
        {
            get { return 7; }
        }

        public override SyncResultItem DoSync()
        {
            using (var helper = new PrjDocSettingSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Reads SyncItems directly; with no items FirstOrDefault yields the default id
                // instead of throwing.
                return helper.GetPrjDocsettingsByCode(SyncItems.Select(t => t.Id).FirstOrDefault());
            }
        }
    }
}
