/*
 * Downloads a revision's thumbnail from the server chunk by chunk, appends each chunk to a
 * temporary file and then moves it to its final path under the backup location. Progress is
 * published through FileDownloadMonitor under the negated revision id. Once the file is in place,
 * the local revision's DownloadFileType is updated to record the thumbnail. Both public methods
 * share one static lock: the plain variant holds it only while moving the file, the page variant
 * for the whole download.
 */
using System.IO;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Database;
using System.Linq.Expressions;
using LORDAVIO.Client.Connector;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class RevisionThumbFileSyncHelper : SyncHelperBase
    {
        /// <summary>
        /// Chunk size in kilobytes; a chunk shorter than 500 * 1024 = 512000 bytes ends the
        /// download. E.g. a 1,200,000-byte thumbnail arrives as 512000, 512000 and 176000 bytes,
        /// and the third ends the loop.
        /// </summary>
        private const int FILE_CHUNK_SIZE = 500;
        /// <summary>
        /// Static, so file moves from every instance are serialized.
        /// </summary>
        private static object _lockObject = new object();

        private readonly IRevisionService revisionService = Ioc.Resolve<IRevisionService>();

        public RevisionThumbFileSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }

        /// <summary>
        /// ActuallySyncedItems and FinshedItems are 1 on both paths; only IsFailed reports a
        /// failure.
        /// </summary>
        public SyncResultItem DownloadRevisionThumbFile(int revisionId)
        {
            var result = new SyncResultItem { IsFailed = false, ActuallySyncedItems = 1 };

            if (InternalDownloadRevisionThumbFile(revisionId))
            {
                result.FinshedItems = 1;
                return result;
            }
            else
            {
                result.IsFailed = true;
                result.FinshedItems = 1;
                return result;
            }
        }

        private bool InternalDownloadRevisionThumbFile(int revisionId)
        {
            bool downloadFinish = false;
            int currentChunk = 0;
            bool isFirstChunk = false;

            FileDownloadInfo fileDownloadInfo = new FileDownloadInfo();
            // Negated so the monitor shows, e.g., revision 57 as -57.
            fileDownloadInfo.ID = revisionId * -1;
            FileDownloadMonitor.AddDownloadInfo(fileDownloadInfo);
            string saveTempChunkFileFullPath = string.Empty;
            string finalFileFullPath = null;
            

            while (!downloadFinish)
            {
                FileResponse response = CXApplication.ServiceManager.GetRevisionThumbFileByChunk(_requestItem, revisionId, currentChunk);
                // A bad first chunk means the thumbnail is missing. A bad later chunk fails the
                // download.
                if (response == null || response.FileData == null || response.Type != FileResponseType.Ok)
                {
                    if (currentChunk == 0)
                    {
                        //the revision not found
                        return false;
                    }
                    else
                    {
                        //the following chunk file could not be fetched
                        return false;
                    }
                }

                isFirstChunk = (currentChunk == 0);

                if (isFirstChunk)
                {
                    // Total chunks come from the first response and are raised to at least 1.
                    fileDownloadInfo.ChunkTotal = response.FileInfo.ChunkTotal;
                    //update the total chunk of file in monitor
                    if(fileDownloadInfo.ChunkTotal<1)
                    {
                        fileDownloadInfo.ChunkTotal = 1;
                    }
                    fileDownloadInfo.IsFailed = false;
                    // Computed before the extension is changed below, so the final path keeps the
                    // real extension.
                    finalFileFullPath = FileDownloadHelper.GetFileFullPath(_requestItem.Session.LoginInfo.BackupLocation == null ? string.Empty : _requestItem.Session.LoginInfo.BackupLocation, response, false);
                    
                    // The thread id in the temporary extension keeps downloads on different
                    // threads from writing the same temporary file.
                    response.FileInfo.Extension += ".downloading" + System.Threading.Thread.CurrentThread.ManagedThreadId;
                    //save the first chunk to temp file:.sp_?? 
                    saveTempChunkFileFullPath = FileDownloadHelper.SaveFirstChunk(_requestItem.Session.LoginInfo.BackupLocation == null ? string.Empty : _requestItem.Session.LoginInfo.BackupLocation, response, false);
                   
                }
                else
                {
                    //save the chunk to temp file:.sp_?? for following chunk files  
                    FileDownloadHelper.SaveFollowingChunk(saveTempChunkFileFullPath, response, currentChunk);
                }

                currentChunk++;

                //is last chunk
                if (response.FileData.Length < FILE_CHUNK_SIZE * 1024)
                {
                    downloadFinish = true;
                    break;
                }
                //update the current chunk number in monitor
                fileDownloadInfo.CurrentChunk = currentChunk;
            }

            // The temporary path is set only once a first chunk has been saved.
            if (string.Empty != saveTempChunkFileFullPath)
            {
                lock (_lockObject)
                {
                    CXApplication.Current.FileService.MoveFile(saveTempChunkFileFullPath, finalFileFullPath);
                }

                fileDownloadInfo.CurrentChunk = currentChunk;
                var revision = revisionService.GetRevisionById(revisionId);
                // NonPdfFile or Both become Both; any other value becomes ThumbFile.
                revision.DownloadFileType = (revision.DownloadFileType == DownloadFileType.NonPdfFile || revision.DownloadFileType == DownloadFileType.Both) ? DownloadFileType.Both : DownloadFileType.ThumbFile;

                using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    // Only the DownloadFileType column is written.
                    revisionService.UpdateRevision(revision, item => item.DownloadFileType);
                    transaction.Commit();
                }
            }

            return true;

        }

        public SyncResultItem DownloadRevisionThumbFileByPage(int revisionId)
        {
            var result = new SyncResultItem { IsFailed = false, ActuallySyncedItems = 1 };

            // Holds the lock for the whole download, so page requests run one at a time; the inner
            // move takes the same lock again on this thread, which C# lock allows.
            lock (_lockObject)
            {
                if (InternalDownloadRevisionThumbFile(revisionId))
                {
                    result.FinshedItems = 1;
                    return result;
                }
                else
                {
                    result.IsFailed = true;
                    result.FinshedItems = 1;
                    return result;
                }
            }
        }
    }
}
