/*
 * Queues a download of the latest revision the user may access for one document id, under the
 * DocRevision timestamp key. It produces nothing when the id is zero or negative.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadLatestAccessibleRevisionRequest : UserTimestampSyncRequestSplitter
    {

        public override string TimeStampPropertyName
        {
            get { return "DocRevision"; }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Ids below 1 mean no document, so, for example, 0 gives an empty task array instead
            // of a task.
            if (ObjectId < 1)
                return new SyncTaskExecuter[0];

            return new[]{new DownloadLatestAccessibleRevisionTask()
            {
                RequestSplitter = this,
                ItemSyncs = new[] { new ItemSync { Id = ObjectId} }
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
                return SaveTimestampType.Subject;
            }
        }

    }
}
