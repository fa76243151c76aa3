/*
 * Issues one DownloadRecentCreatedDocumentsTask per run. Its timestamp is stored under the
 * "RecentCreatedDocuments" property and saved at user scope.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadRecentCreatedDocumentsRequest : UserTimestampSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get { return "RecentCreatedDocuments"; }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // The array holds a single task with no splitter or ids assigned.
            return new DownloadRecentCreatedDocumentsTask[] { new DownloadRecentCreatedDocumentsTask() };
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Latest; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.User; }
        }
    }
}
