/*
 * Creates one upload task for each attachment of the document ObjectId whose id is below zero.
 * Nothing is queued when the document is missing or has no attachments, and no timestamp is kept.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Core;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class UploadAttachmentRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // find all new attachments in this document
            var doc = _documentService.GetDocumentForAttachment(ObjectId);
            if (doc == null || !doc.Attachments.Any())
            {
                return new SyncTaskExecuter[] { };
            }
            // The id sign is the only selector: attachment ids -3, 5 and -1 give two tasks, for -3
            // and -1, and a document with no ids below zero gives an empty array.
            var attachments = doc.Attachments.Where(x => x.Id < 0);
            // create one upload task per attachment
            return attachments.Select(t => new UploadAttachmentTask { RequestSplitter = this, ItemSyncs = new ItemSync[]{
                new ItemSync
                {
                    Id = t.Id
                }
            }}).ToArray();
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
            // Always 0, since this request saves no timestamp.
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            throw new System.NotImplementedException();
        }

        private IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

    }
}
