/*
 * Request that yields a single SaveRelatedDocumentTask per run. It reads in the FromRemote
 * direction and saves with SavePrjUserLostTimestamp, under the "SaveRelatedDocument" property
 * name.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class SaveRelatedDocumentRequest : UserTimestampSyncRequestSplitter
    {
        public override string TimeStampPropertyName { get { return "SaveRelatedDocument"; } }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // The task is returned without RequestSplitter or ItemSyncs being set here.
            return new[] { new SaveRelatedDocumentTask() };
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.FromRemote; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.SavePrjUserLostTimestamp; }
        }
    }
}
