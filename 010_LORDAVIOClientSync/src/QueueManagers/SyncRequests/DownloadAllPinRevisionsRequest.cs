/*
 * Builds the download tasks for pin revisions. It fetches the server's list of pin revision ids
 * with timestamps and drops those whose locally registered pin timestamp is already current. The
 * rest are split into batches for DownloadRevisionsTask. No sync timestamp is read or stored, so
 * each run compares against the full server answer.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Register;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadAllPinRevisionsRequest : SyncRequestSplitter
    {

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(this);
            IEnumerable<ItemSync> items = CXApplication.ServiceManager.GetAllPinRevisionIds(reqItem);
            // A null or empty server list yields an empty task array, and the local revision
            // service is never queried.
            if (items == null || !items.Any())
            {
                return new SyncTaskExecuter[0];
            }

            // 仅批量下载服务器上面时间戳更新的 pins.
            List<int> ids = items.Select(x => (int)x.Id).ToList() ;
            IRevisionService service = Ioc.Resolve<IRevisionService>();
            IDictionary<int, long> dic = service.GetRegisterIdsWithPinTimestamp(ids);
            // An item is kept when its id is unknown locally or its local timestamp is strictly
            // smaller: local 500 against server 600 is kept, 600 against 600 is skipped. Where is
            // deferred, so dic is read when the batching helper enumerates items.
            items = items.Where(x => !dic.ContainsKey((int)x.Id) || dic[(int)x.Id] < x.Timestamp);

            // The batch size is the last argument, 10. Each task receives its slice as ItemSyncs
            // and this request as its splitter.
            return QueueManagerHelper.GetTasksInBatches(this, items, (requestSplitter, ids_inbatch) => new DownloadRevisionsTask()
            {
                ItemSyncs = ids_inbatch,
                RequestSplitter = requestSplitter,
            }, 10);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.FromRemote; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            // 跟 PlanRevision 的情形一样，也是 Item 的个数有可能会比较大，导致出问题。
            get { return SaveTimestampType.None; }
        }
        
        /// <summary>
        /// GetTimeStamp always returns 0 and SaveTimestamp does nothing, in line with
        /// SaveTimestampType.None.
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
