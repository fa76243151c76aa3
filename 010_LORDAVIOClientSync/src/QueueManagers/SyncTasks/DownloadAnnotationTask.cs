/*
 * Downloads annotations one id at a time through a single AnnotationSyncHelper. It sums the
 * FinshedItems each call reports into one result.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadAnnotationTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download Annotation"; }
        }

        public override int TaskPriority
        {
            get { return 4; }
        }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            reqItem.LastSyncTimestamp = -1; //we don't need to sync for each item.
            var result = new SyncResultItem
            {
                IsFailed = false,
                FinshedItems = 0,
            };
            // The helper is disposed after the loop, also when a GetAnnotation call throws.
            using (var syncHelper = new AnnotationSyncHelper(reqItem))
            {
                foreach (var id in ItemSyncs)
                {
                    var itemSyncresult = syncHelper.GetAnnotation((int)id.Id);
                    result.FinshedItems += itemSyncresult.FinshedItems;
                }
            }
            // ActuallySyncedItems is fixed at 1 whatever the number of ids. IsFailed stays false,
            // because per-item results only add to the count.
            result.ActuallySyncedItems = 1;
            result.IsFailed = false;
            return result;
        }
    }
}
