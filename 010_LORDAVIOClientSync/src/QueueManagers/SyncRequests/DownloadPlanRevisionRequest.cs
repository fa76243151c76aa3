/*
 * Schedules downloads of plan revisions whose server timestamp is newer than the one stored
 * locally. LastSyncTimestamp on the request item is forced to 0 before the server is asked for
 * plan revision ids. Each returned id is then checked against the local revision service. The
 * survivors go to the batching helper in groups built with size 10 for DownloadRevisionByIdsTask.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Register;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadPlanRevisionRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(this);
            // Reset before the server call; this request stores no timestamp of its own, so no
            // earlier value is carried into it.
            reqItem.LastSyncTimestamp = 0;
            var items = CXApplication.ServiceManager.GetPlanRevisionIds(reqItem);
            List<ItemSync> itemsWithUpdateRevs = new List<ItemSync>();
            IRevisionService revisionService = Ioc.Resolve<IRevisionService>();
            foreach (var itemSync in items)
            {
                long timestemp = revisionService.GetPlanRevisionTimestemp((int)itemSync.Id);
                // Only a strictly greater server value queues the item: 700 over a local 650 is
                // added, equal values are skipped. Each id costs one local lookup.
                if (itemSync.Timestamp > timestemp)
                    itemsWithUpdateRevs.Add(itemSync);
            }
            return QueueManagerHelper.GetTasksInBatches(this, itemsWithUpdateRevs, (requestSplitter, ids) => new DownloadRevisionByIdsTask()
            {
                ItemSyncs = ids,
                RequestSplitter = requestSplitter,
            }, 10);
        }
        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.FromRemote; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.None; }
        }

        /// <summary>
        /// No timestamp is tracked: this always returns 0 and SaveTimestamp below is empty.
        /// </summary>
        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
        }
    }
}
