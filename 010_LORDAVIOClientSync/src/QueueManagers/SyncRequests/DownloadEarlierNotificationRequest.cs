/*
 * Requests the earlier-notification download as one DownloadEarlierNotificationTask. The base
 * class stores the position under the "EarliestNotification" property, with a decreasing direction
 * and the lowest timestamp saved.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadEarlierNotificationRequest : UserTimestampSyncRequestSplitter
    {
        public override string TimeStampPropertyName => "EarliestNotification";

        public bool IsUpdated { get; set; }
        public int FinishedItemCount { get; set; }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            IList<SyncTaskExecuter> downloadTasks = new List<SyncTaskExecuter>();
            // Exactly one task is returned, whatever the number of notifications, so no batching
            // applies.
            downloadTasks.Add(new DownloadEarlierNotificationTask()); // no need to consider workspaces, since always redownloads all notifications
            return downloadTasks;
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.DecreasingFrom; }
        }

        public override SaveTimestampType SaveTimestampType => SaveTimestampType.LowestTimestamp;
    }
}
