/*
 * Queues one DownloadDistributionTask and tracks progress in the Distribution property of the user
 * timestamp row, which the base class reads before a sync and saves after it.
 */
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

public class DownloadDistributionRequest : UserTimestampSyncRequestSplitter
{
    public override string TimeStampPropertyName => "Distribution";

    public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
    {
        return new DownloadDistributionTask[] { new DownloadDistributionTask() };
    }
    /// <summary>
    /// Up makes the base SaveTimestamp store the result's HighTimestamp.
    /// </summary>
    public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Up;
    public override SaveTimestampType SaveTimestampType => SaveTimestampType.Both;
}
