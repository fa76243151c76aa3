/*
 * Turns the object ids carried by the sync request into revision download tasks, pairing each id
 * with its timestamp. The batch helper groups them with 10 as its batch argument. GetTimeStamp
 * returns 0 and SaveTimestamp does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadRevisionRequestByIds : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // A null or empty id list returns an empty array without calling the helper.
            if (SyncRequest.SyncTaskObjectIds == null || !SyncRequest.SyncTaskObjectIds.Any())
            {
                return new SyncTaskExecuter[0];
            }
            var itemsync = SyncRequest.SyncTaskObjectIds.Select(x => new ItemSync { Id = x.ObjectId, Timestamp = x.ObjectTimestamp });
            return QueueManagerHelper.GetTasksInBatches(this, itemsync, (requestSplitter, ids) => new DownloadRevisionByIdsTask { ItemSyncs = ids, RequestSplitter = requestSplitter },10);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Latest; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.DocumentGlobal; }
        }

        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {

        }
    }
}
