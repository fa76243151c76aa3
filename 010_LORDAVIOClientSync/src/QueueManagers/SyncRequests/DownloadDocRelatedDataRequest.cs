/*
 * Builds the document-related download tasks for the project setting whose id is the request's
 * ObjectId. GeneratePositiveTasks gets that setting's document ids from the document service and
 * wraps each id in an ItemSync with timestamp 0. It passes these to GetTasksInBatches with a
 * DownloadDocRelatedDataTask factory and 100. Timestamps are switched off: GetTimeStamp always
 * returns 0 and SaveTimestamp stores nothing.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadDocRelatedDataRequest: SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var service = Core.Ioc.Resolve<IDocumentService>();
            var allLock = service.GetDocumentIdsByPrjSettingId((int)SyncRequest.ObjectId);
            // A null or empty id list returns an empty task array, so the caller gets no tasks
            // rather than a null sequence.
            if (allLock == null || !allLock.Any())
            {
                return new SyncTaskExecuter[0];
            }

            // Select is lazy, so the ItemSyncs are created only when GetTasksInBatches enumerates
            // them.
            var itemSyncs = allLock.Select(x => new ItemSync()
            {
                Id = x,
                Timestamp = 0,
            });

            return this.GetTasksInBatches(itemSyncs, (requestSplitter, ids) => new DownloadDocRelatedDataTask
            {
                ItemSyncs = ids,
                RequestSplitter = requestSplitter
            }, 100);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.Upload;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            // DisableTimestamp goes with the constant 0 from GetTimeStamp and the empty
            // SaveTimestamp below.
            get
            {
                return SaveTimestampType.DisableTimestamp;
            }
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
