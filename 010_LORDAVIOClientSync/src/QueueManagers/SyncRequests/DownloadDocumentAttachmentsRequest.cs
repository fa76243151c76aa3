/*
 * Queues one attachment download task per attachment id the server reports for DocumentId, which
 * is inherited from DownloadDocumentAsPdfRequest. Attachments already held locally and flagged
 * IsUpdated are skipped.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core._3DModel;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadDocumentAttachmentsRequest : DownloadDocumentAsPdfRequest
    {
        private IAttachmentService _service = Ioc.Resolve<IAttachmentService>();

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(this);
            var attachmentItemSyncs = CXApplication.ServiceManager.GetAttachmentIds(requestItem, DocumentId, false);
            if (attachmentItemSyncs.Any())
            {
                var attachments = _service.GetAttachments(DocumentId);
                foreach (var item in attachmentItemSyncs)
                {
                    var att = attachments.FirstOrDefault(x => x.Id == item.Id);
                    // A task is made when no local row exists or the local row is not IsUpdated.
                    // An existing row is flagged and saved before its task is yielded, so
                    // enumerating the sequence writes to the attachment store and a second pass
                    // would skip it. For example, ids 5, 6 and 7, where 5 is updated, 6 is not and
                    // 7 is absent, give tasks for 6 and 7.
                    if (att == null || !att.IsUpdated)
                    {
                        if (att != null)
                        {
                            att.IsUpdated = true;
                            _service.SaveAttachment(att, false); 
                        }
                        yield return new DownloadDocAttachmentTask {RequestSplitter = this, ItemSyncs = new[] { new ItemSync { Id = item.Id } } };
                    }
                }
            }
        }
    }
}
