/*
 * Re-authorizes every failed sync request once through SyncManager and creates no tasks of its
 * own, so it has no timestamp to save.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using System;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class RetryFailedTasksRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var requests = SyncManager.Current.SyncService.GetFailedRequests();

            foreach (var request in requests)
            {
                // Each failed request id is passed to AuthorizeRequestSyncTimes with 1 and 1.
                SyncManager.Current.AuthorizeRequestSyncTimes(request.Id, 1, 1);
            }

            return new SyncTaskExecuter[] { };
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.Increase;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get
            {
                return SaveTimestampType.NotRequired;
            }
        }

        public override long GetTimeStamp()
        {
            // new DateTime() is the default value, whose Ticks is 0.
            return new DateTime().Ticks;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            throw new NotImplementedException();
        }
    }
}
