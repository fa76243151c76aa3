/*
 * Queues one TickOffNotificationsTask per run; the task gets only this request and no item ids,
 * and no timestamp is saved.
 */
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class TickOffNotificationsRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            return new SyncTaskExecuter[]
            {
                new TickOffNotificationsTask {RequestSplitter = this}
            };
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { throw new NotImplementedException(); }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.NotRequired; }
        }

        public override long GetTimeStamp()
        {
            // Default DateTime has 0 ticks, so this always returns 0.
            return new DateTime().Ticks;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            throw new NotImplementedException();
        }

    }
}
