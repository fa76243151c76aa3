/*
 * Downloads server-rendered PDFs, either of a document or of a budget line item's history, into
 * the session's backup location. GetDocumentAsPdf fetches a single response and saves it as one
 * chunk. GetBudgetHistoryAsPdf saves the first chunk and then appends the rest by index. Failures
 * are logged and return a result with no counts set.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class DocumentAsPdfSyncHelper : SyncHelperBase
    {
        /// <summary>
        /// When set, this path replaces the response's FilePath at save time and takes precedence
        /// over relativeFolderPath.
        /// </summary>
        public string revisionPdfPath { get; set; }
        public DocumentAsPdfSyncHelper(RequestItem requestItem)
            : base(requestItem)
        { }

        /// <param name="relativeFolderPath">if not null or empty, it will contain revision file relative path,and document as pdf file relative path. example:Projects\90118209\Reviser\DocID\\FileName.pdf</param>
        public SyncResultItem GetDocumentAsPdf(long documentId, string relativeFolderPath = null)
        {

            // Progress is published under the fixed ID 1 rather than the document id. CurrentChunk
            // is set to 1 only after the save.
            FileDownloadInfo downloadInfo = new FileDownloadInfo();
            downloadInfo.ID = 1;
            downloadInfo.ChunkTotal = 1;
            FileDownloadMonitor.AddDownloadInfo(downloadInfo);

            var fileResponse = CXApplication.ServiceManager.GetDocumentAsPdf(_requestItem, documentId);

            SyncResultItem result = new SyncResultItem();

            if (fileResponse == null)
            {
                LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Api return a null FileResponse when export document PDF. ProjectId:{0},PrjUserId:{1},DocumentId:{2}", _requestItem.Session.ProjectId, _requestItem.Session.PrjUserId, documentId));
                return result;
            }

            // A blank relativeFolderPath keeps the path that came from the server.
            if (!string.IsNullOrWhiteSpace(relativeFolderPath))
            {
                fileResponse.FileInfo.FilePath = relativeFolderPath;
            }

            result.ActuallySyncedItems = 1;
            result.FinshedItems = 1;
            SaveDocumentAsPdf(fileResponse);

            downloadInfo.CurrentChunk = 1;
            return result;
        }

        private void SaveDocumentAsPdf(FileResponse fileResponse)
        {
            if (fileResponse == null)
                return;

            if (!string.IsNullOrEmpty(revisionPdfPath))
            {
                fileResponse.FileInfo.FilePath = revisionPdfPath;
            }
            FileDownloadHelper.SaveFirstChunk(
                _requestItem.Session.LoginInfo.BackupLocation, fileResponse, true, false);
        }

        /// <summary>
        /// The first request passes an empty file name and chunk 0. Every later request passes the
        /// name returned with the first chunk and the next index.
        /// </summary>
        public SyncResultItem GetBudgetHistoryAsPdf(long budgetLineItemId)
        {
            int chunkIndex = 0;
            var fileResponse = CXApplication.ServiceManager.GetBudgetHistoryDocumentAsPdf(_requestItem, budgetLineItemId, string.Empty, chunkIndex);
            SyncResultItem result = new SyncResultItem();

            if (fileResponse == null || fileResponse.Type != FileResponseType.File)
            {
                LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Fail to export budget history document PDF. ProjectId:{0},PrjUserId:{1},budgetLineItemId:{2}", _requestItem.Session.ProjectId, _requestItem.Session.PrjUserId, budgetLineItemId));
                return result;
            }

            string fileName = fileResponse.FileInfo.Name;
            string filePath = FileDownloadHelper.SaveFirstChunk(_requestItem.Session.LoginInfo.BackupLocation, fileResponse, true, false);
            // ChunkTotal is read from the latest response on each pass. Example: ChunkTotal 3
            // requests chunks 1 and 2 after chunk 0, while ChunkTotal 1 skips the loop.
            while (chunkIndex < fileResponse.FileInfo.ChunkTotal - 1)
            {
                chunkIndex++;
                fileResponse = CXApplication.ServiceManager.GetBudgetHistoryDocumentAsPdf(_requestItem, budgetLineItemId, fileName, chunkIndex);
                // A missing later chunk is logged, and the method returns with no counts set.
                if (fileResponse == null)
                {
                    LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Fail to export budget history document PDF. ProjectId:{0},PrjUserId:{1},budgetLineItemId:{2}", _requestItem.Session.ProjectId, _requestItem.Session.PrjUserId, budgetLineItemId));
                    return result;
                }
                FileDownloadHelper.SaveFollowingChunk(filePath, fileResponse, chunkIndex);
            }

            result.ActuallySyncedItems = 1;
            result.FinshedItems = 1;
            return result;
        }
    }
}
