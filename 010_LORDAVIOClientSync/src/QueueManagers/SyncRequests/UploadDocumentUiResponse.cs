/*
 * Runs after a document upload request finishes. It skips the work when the id is 0, the document
 * is missing or in conflict, or there is no session. On success it deletes the local document and
 * its folder. In every case it does not skip, it then removes the id from DocumentIdItemManager's
 * uploading and mapping lists.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class UploadDocumentUiResponse : UiResponseBase
    {
        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            // ObjectId 0 means there is no document, so nothing is cleaned up.
            if (request.SyncRequest.ObjectId == 0)
            {
                return;
            }
            var id = request.SyncRequest.ObjectId;
            var doc = _documentService.GetDocument(id, false);
            if (doc == null)
            {
                return;
            }
            // Documents in conflict are left untouched, including their uploading and mapping
            // entries.
            if (doc.IsConflict)
            {
                return;
            }
            if (CXApplication.Current.Session == null)
            {
                return;
            }
            var prjUserId = CXApplication.Current.Session.PrjUserId;

            // Success means at least one task was done; with DoneTotal 0 the local copy is kept.
            var success = request.SyncRequest.DoneTotal > 0;
            if (success)
            {

                using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    // The row is deleted in a committed transaction before this user's folder for
                    // the document is removed.
                    _documentService.DeleteDocument(id);
                    trans.Commit();
                }

                CXApplication.Current.FileService.DeleteFolder(prjUserId, id);
                SyncManager.Current.Logger.PrintLog($"Upload document Completed: docId = {id}", false); 
            }
            // These two removals run whether or not the upload succeeded.
            DocumentIdItemManager.Current.RemoveUploadingDocumentId(id);
            DocumentIdItemManager.Current.RemoveDocumentIdMapping(id);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
        private IDocumentService _documentService = Ioc.Resolve<IDocumentService>();
    }
}
