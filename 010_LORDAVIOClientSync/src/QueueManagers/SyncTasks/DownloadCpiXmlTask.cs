/*
 * Fetches CpiXml data for all queued items in one call, passing every ItemSyncs id as an int to
 * CpiXmlSyncHelper inside a using block.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadCpiXmlTask : AccessibleTask
    {
        public override string TaskName => "Download CpiXml data";
        public override int TaskPriority => 15;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new CpiXmlSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Uses the same helper as the Object3D and file tasks, but this task's priority is
                // 15 instead of their 16.
                return syncHelper.GetCpiXmls(ItemSyncs.Select(t => (int)t.Id));
            }
        }
    }
}
