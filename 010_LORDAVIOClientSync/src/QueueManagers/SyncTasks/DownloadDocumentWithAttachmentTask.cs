/*
 * Queued sync task that downloads a batch of documents and, unless the splitter is a search
 * download, queues follow-up attachment and comment requests under this request's id; the document
 * result is returned either way.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadDocumentWithAttachmentTask : AccessibleTask
    {
        public override string TaskName => "Download Document with Attachments and Comments";

        public override int TaskPriority => 12;

        public override SyncResultItem DoSync()
        {
            var helper = new DocumentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            // This query is lazy, so int.Parse runs only when the loop below enumerates it.
            var idList = SyncItems.Select(x => int.Parse(x.ObjectId));
            var isSearch = RequestSplitter.Description == "Downloading Search Documents";
            // ToDictionary throws if two items share an object id.
            var items = SyncItems.ToDictionary(x => long.Parse(x.ObjectId), x => x.ObjectTimestamp);
            helper.ParentRequestId = (int)RequestSplitter.SyncRequest.Id;
            // Search downloads pass false as the second argument and stop here, so they queue no
            // attachments or comments.
            var result = helper.GetDocuments(items, !isSearch);
            if (isSearch)
                return result;
            // Attachment requests are queued per document only when revOffset is exactly 1;
            // comment requests are queued for the whole batch every time.
            if (RequestSplitter.SyncRequest.revOffset == 1)
            {
                foreach (var id in idList)
                {
                    SyncFactory.DownloadAttachments(null, id, RequestSplitter.SyncRequest.Id,
                        (SyncRequestSourceType)RequestSourceType.SyncEngine, 11, null, new SyncRequestComparable(), 0);
                }
            }
            SyncFactory.DownloadComments(null, ItemSyncs.ToArray(), RequestSplitter.SyncRequest.Id,
                (SyncRequestSourceType)RequestSourceType.SyncEngine, 11, null, new SyncRequestListComparable(), 0);
            return result;
        }
    }
}
