/*
 * Queues a single task that sends one stored client error, identified by the request's ObjectId.
 * When the request completes, it hands the finished request to RequestHelper. The completion
 * handler is attached in the constructor, so every instance reports completion without the caller
 * wiring it.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class SendClientErrorRequest : SyncRequestSplitter
    {
        public SendClientErrorRequest()
        {
            this.RequestCompleted += new EventHandler<SyncRequestEventArgs>(SendClientErrorRequest_RequestCompleted);
        }

        void SendClientErrorRequest_RequestCompleted(object sender, SyncRequestEventArgs e)
        {
            // Passes the finished SyncRequest from the event args to
            // RequestHelper.RequestFinished.
            RequestHelper.RequestFinished(e.SyncRequest);
        }

        public long ClientErrorId
        {
            get
            {
                // The error id is simply ObjectId.
                return ObjectId;
            }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Exactly one task with one ItemSync carrying the error id.
            return new SyncTaskExecuter[] {
                new SendClientErrorTask()
                {
                    RequestSplitter = this,
                    ItemSyncs = new ItemSync[] {
                    new ItemSync()
                    {
                        Id = ClientErrorId
                    }}
                }
            };
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Increase; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.NotRequired; }
        }

        public override long GetTimeStamp()
        {
            // Default DateTime, so this returns 0 ticks.
            return new DateTime().Ticks;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            throw new NotImplementedException();
        }
    }
}
