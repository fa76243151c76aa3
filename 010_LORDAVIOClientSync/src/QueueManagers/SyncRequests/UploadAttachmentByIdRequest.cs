/*
 * Uploads one attachment, identified by the request's ObjectId, as a single UploadAttachmentTask,
 * and keeps no sync timestamp.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class UploadAttachmentByIdRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            List<SyncTaskExecuter> tasks = new List<SyncTaskExecuter>();
            // The only ItemSync carries just the id, and its Timestamp is left unset.
            tasks.Add(new UploadAttachmentTask
            {
                RequestSplitter = this,
                ItemSyncs = new[] {
                    new ItemSync{ Id = ObjectId }
                }
            });
            return tasks;
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Incremental; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.MetaMode; }
        }

        private IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

        /// <summary>
        /// GetTimeStamp always returns 0 and SaveTimestamp does nothing, so repeated requests do
        /// not depend on earlier runs.
        /// </summary>
        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
        }
    }
}
