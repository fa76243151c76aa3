/*
 * Turns the 3D object ids the server returns for the request's ObjectId into
 * DownloadCpiObject3DTask batches, passing 100 as the batch size. No timestamp is read or stored:
 * GetTimeStamp returns 0 and SaveTimestamp does nothing, so no progress is recorded between runs.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadCpiObject3DRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(this);
            var itemSyncs = CXApplication.ServiceManager.GetObject3DIds(requestItem, (int)SyncRequest.ObjectId);
            // A null or empty id list returns an empty task array instead of calling the batcher.
            if (itemSyncs == null || !itemSyncs.Any())
            {
                return new SyncTaskExecuter[] { };
            }

            return QueueManagerHelper.GetTasksInBatches(this, itemSyncs,
                 (requestSplitter, ids) => new DownloadCpiObject3DTask() { ItemSyncs = ids, RequestSplitter = requestSplitter }, 100);
        }


        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.PushTimestamp;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.None; }
        }

        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            // for cpi 3d object, we don't save time stamp. 
        }

    }
}
