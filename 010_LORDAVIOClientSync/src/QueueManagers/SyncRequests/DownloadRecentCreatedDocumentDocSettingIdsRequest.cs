/*
 * Request that yields one DownloadRecentCreatedDocumentDocSettingIdsTask per run. It reads in the
 * FromRemote direction and saves with SavePrjUserLostTimestamp, under the property name below.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// 下载Project中最近新建的PrjDocSettingId
    /// </summary>
    public class DownloadRecentCreatedDocumentDocSettingIdsRequest : UserTimestampSyncRequestSplitter
    {
        public override string TimeStampPropertyName { get { return "RecentCreatedPrjDocSettingIds"; } }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // The task is created without RequestSplitter or ItemSyncs, unlike the batched
            // requests that set both.
            return new[] { new DownloadRecentCreatedDocumentDocSettingIdsTask() };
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
