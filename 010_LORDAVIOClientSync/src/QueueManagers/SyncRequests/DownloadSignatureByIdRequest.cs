/*
 * Creates one signature download task per requested id whose PNG is not yet in the sandbox
 * Signature folder. Ids are cast to int and de-duplicated first, so repeated ids yield a single
 * task. Timestamps are not tracked.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadSignatureByIdRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            RequestItem requestItem = QueueManagerHelper.GetRequestItem(this);
            var ids = new List<int>();
            // Example: ids 5, 5, 8 become 5 and 8.
            var distinctList = SyncRequest.SyncTaskObjectIds.Select(x => (int)x.ObjectId).Distinct().ToList();
            foreach (var id in distinctList)
            {
                // For id 42 this checks {SandBoxPath}/Signature/42.png; if the file exists, no
                // task is made.
                var path = $@"{CXApplication.Current.FileService.SandBoxPath}/Signature/{id}.png";
                if (!CXApplication.Current.FileService.FileExists(path))
                {
                    ids.Add(id);
                }
            }
            // Each task carries a single ItemSync with only Id set.
            return ids.Select(t => new DownloadSignatureTask
            {
                RequestSplitter = this,
                ItemSyncs = new[] {new ItemSync() {Id = t}}
            }).ToList();
            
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
