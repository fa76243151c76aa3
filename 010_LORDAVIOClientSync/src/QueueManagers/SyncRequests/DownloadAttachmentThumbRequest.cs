/*
 * Builds one thumbnail download task for a single attachment id. Like the full-attachment request,
 * it reports a zero timestamp, saves none and declares the Parent save type.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadAttachmentThumbRequest : SyncRequestSplitter
    {
        public int AttachmentId
        {
            get
            {
                // The explicit cast narrows the inherited long ObjectId to 32 bits, so ids beyond
                // int range would not survive unchanged.
                return (int)ObjectId;
            }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            return new[]{new DownloadAttachmentThumbTask()
            {
                // The task holds this splitter as its RequestSplitter and exactly one ItemSync
                // that carries the id but no timestamp.
                RequestSplitter = this,
                ItemSyncs = new[] { new ItemSync { Id = AttachmentId } }
            }};
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.Downward;
            }

        }

        public override SaveTimestampType SaveTimestampType
        {
            get
            {
                return SaveTimestampType.Parent;
            }
        }


        public override long GetTimeStamp()
        {
            return 0L;
        }


        public override void SaveTimestamp(SyncResultItem syncResult)
        {
        }
    }
}
