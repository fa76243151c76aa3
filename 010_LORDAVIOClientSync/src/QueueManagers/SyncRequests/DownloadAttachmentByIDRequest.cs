/*
 * Turns one attachment id into a single download task. The request has no timestamp of its own, so
 * GetTimeStamp reports zero and SaveTimestamp stores nothing.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadAttachmentByIDRequest : SyncRequestSplitter
    {
        public int AttachmentId
        {
            get
            {
                // ObjectId is a long, and the explicit cast keeps only its low 32 bits in the
                // default unchecked context, so ids above int.MaxValue would not round-trip.
                return (int)ObjectId;
            }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            return new[]{new DownloadAttachmentTask
            {
                // The task gets a reference back to this splitter and a one-element ItemSync list
                // with only the id set and no timestamp.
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
