/*
 * Queues the revision-discipline download as a single user-timestamped request.
 * GeneratePositiveTasks always returns a list holding one DownloadRevisionDisciplineTask. That
 * task has no item syncs and no RequestSplitter set. The request stores its timestamp under
 * "RevisionDiscipline" and uses SaveOnResultValue, so the saved timestamp comes from the task's
 * result rather than from item syncs.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadRevisionDisciplineRequest : UserTimestampSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get
            {
                return "RevisionDiscipline";
            }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            IList<SyncTaskExecuter> SyncTasks = new List<SyncTaskExecuter>();

            // No ItemSyncs or RequestSplitter are assigned, so the task starts with their default
            // values.
            SyncTasks.Add(new DownloadRevisionDisciplineTask());

            return SyncTasks;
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
            get
            {
                return SaveTimestampType.SaveOnResultValue;
            }
        }
    }
}
