/*
 * Base for requests that keep no sync timestamp. It fixes the direction to PushTimestamp and the
 * save type to None, returns 0 from GetTimeStamp and does nothing in SaveTimestamp. Only
 * GeneratePositiveTasks is left for subclasses to write.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public abstract class NotUseTimestampSyncRequestBase : SyncRequestSplitter
    {
        /// <summary>
        /// The method is redeclared as abstract so that every subclass must supply its own tasks.
        /// </summary>
        public abstract override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks();

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.PushTimestamp;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.None; }
        }

        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {

        }

    }

}
