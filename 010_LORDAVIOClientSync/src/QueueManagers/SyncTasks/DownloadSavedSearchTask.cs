/*
 * Downloads the Excel export of one saved search, identified by the first queued item's id,
 * through SavedSearchHelper.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadSavedSearchTask : AccessibleTask
    {
        public override string TaskName => "Download SaveSearch Excel File";
        public override int TaskPriority => 14;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper =new SavedSearchHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // ItemSyncs must not be empty and ids after the first are ignored, so [12, 15]
                // exports only 12.
                return syncHelper.DownloadSavedSearchExcelFile(ItemSyncs.Select(t => (int)t.Id).ToList()[0]);
            }
        }
    }
}
