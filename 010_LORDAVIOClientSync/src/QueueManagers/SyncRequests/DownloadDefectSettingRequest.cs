/*
 * Queues a single DownloadDefectSettingTask per run. Its timestamp is kept under the "PlanSetting"
 * property and saved per document.
 */
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadDefectSettingRequest : UserTimestampSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get { return "PlanSetting"; }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            IList<SyncTaskExecuter> list = new List<SyncTaskExecuter>();

            // The task gets no RequestSplitter or ItemSyncs, unlike the batched requests.
            list.Add(new DownloadDefectSettingTask());

            return list;
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Latest; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.Document; }
        }
    }
}
