/*
 * Wraps this request's ObjectId into one UploadAnnotationLayersTask. The task carries a single
 * ItemSync with that id, and this request is its splitter. No timestamp is kept: GetTimeStamp
 * reports 0 and SaveTimestamp does nothing.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class UploadAnnotationLayerRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            IList<SyncTaskExecuter> tasks = new List<SyncTaskExecuter>();
            tasks.Add(new UploadAnnotationLayersTask()
            {
                RequestSplitter = this,
                ItemSyncs = new[] { new ItemSync() { Id = ObjectId } }
            });
            return tasks;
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
        /// Always 0, paired with SaveTimestampType.None and the empty SaveTimestamp below.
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
