/*
 * Queues the upload of one local document, ObjectId, as a single UploadDocumentsTask, unless the
 * id is 0 or a stored upload request already has that ObjectId. While building the task, it asks
 * the server to delete the attachments listed in the document's DeleteAttachments string. It also
 * records the id as uploading in DocumentIdItemManager, and UploadDocumentUiResponse removes that
 * entry again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class UploadDocumentsRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            if(ObjectId==0)
                return new SyncTaskExecuter[] { };
            // Stored requests of this same type are compared by ObjectId; a match yields no tasks,
            // so the document is not queued twice.
            var otherRequestsSplitters = SyncManager.Current.SyncService.GetRequests().Where(x => x.SplitterObjectType == typeof (UploadDocumentsRequest).AssemblyQualifiedName)
                .ToList();
            if(otherRequestsSplitters.Select(x=>x.ObjectId).Contains(ObjectId))
                return new SyncTaskExecuter[] { };

            var executers = new List<SyncTaskExecuter>();

            var uploadDocTask = new UploadDocumentsTask {RequestSplitter = this, ItemSyncs = new ItemSync[]{
                new ItemSync
                {
                    Id = ObjectId
                }
            }};
            executers.Add(uploadDocTask);

            var doc = Ioc.Resolve<IDocumentService>().GetDocumentForAttachment(ObjectId);
            if (doc != null && !string.IsNullOrEmpty(doc.DeleteAttachments))
            {
                // DeleteAttachments is a comma list of integer ids, e.g. "12,15" gives [12, 15].
                // The server call uses the document's OriginalDocumentId and runs now, before the
                // upload task is executed.
                var ids = doc.DeleteAttachments.Split(',').Select(x => int.Parse(x)).ToList();
                CXApplication.ServiceManager.DeleteAttachments(QueueManagerHelper.GetRequestItem(this), doc.OriginalDocumentId, ids);
            }


            // The id is marked as uploading only after the delete call returns.
            DocumentIdItemManager.Current.AddUploadingDocumentIds(new long[] { ObjectId });

            return executers;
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
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            throw new System.NotImplementedException();
        }
    }
}
