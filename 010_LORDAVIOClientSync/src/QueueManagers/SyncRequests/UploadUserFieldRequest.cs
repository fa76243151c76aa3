/*
 * Queues a single UploadUserFieldTask for the request's ObjectId. GetTimeStamp reports 0, and
 * SaveTimestamp throws NotImplementedException whenever it is called.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using WebUserfieldValue = LORDAVIO.Client.Connector.CXApi.UserfieldValue;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class UploadUserFieldRequest : SyncRequestSplitter
    {
        /// <summary>
        /// Resolved from the container when the instance is created.
        /// </summary>
        IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            IList<SyncTaskExecuter> list = new List<SyncTaskExecuter>();

            // The ItemSync carries only the request's ObjectId as its Id.
            list.Add(new UploadUserFieldTask
            {
                RequestSplitter = this,
                ItemSyncs = new[] { new ItemSync { Id = ObjectId } }
            });

            return list;
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Latest; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.DocumentGlobal; }
        }

        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            throw new NotImplementedException();
        }
    }
}
