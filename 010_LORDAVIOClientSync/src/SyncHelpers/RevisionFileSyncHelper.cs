/*
 * Downloads revision files and their thumbnails chunk by chunk into the backup location, and
 * uploads markup annotations made locally. Each download registers a FileDownloadInfo with
 * FileDownloadMonitor so that progress can be seen. Chunks are written to a temporary file whose
 * extension ends in ".downloading" plus the thread id. That file is moved to its final path under
 * the static _lockObject, and then the revision's DownloadFileType is updated.
 * DownloadRevisionFile runs the file download and then, when asked, the thumbnail download. The
 * static UploadRevision queues uploads through SyncFactory.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core.File.Backup;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class RevisionFileSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Characters matched by this pattern are replaced with '_' when a file name is built from
        /// a document reference.
        /// </summary>
        private const string SpecialCharPattern = @"[?:\/*""<>|#]";

        /// <summary>
        /// Measured in KB. The thumbnail loop treats a chunk shorter than 500 * 1024 = 512000 bytes
        /// as the last one.
        /// </summary>
        private const int FILE_CHUNK_SIZE = 500;

        private IFileService _fileService = CXApplication.Current.FileService;
        IRevisionService revisionService = Ioc.Resolve<IRevisionService>();

        public RevisionFileSyncHelper(RequestItem requestItem) : base(requestItem) { }

        /// <summary>
        /// The thumbnail download runs even when the file download failed. ActuallySyncedItems and
        /// FinshedItems are both 1 either way.
        /// </summary>
        public SyncResultItem DownloadRevisionFile(int revisionId, bool isDownloadThumb = false)
        {
            var result = new SyncResultItem { IsFailed = false, ActuallySyncedItems = 1 };
            // The result reports failure when the file or the requested thumbnail is not fully
            // downloaded.
            var info = InternalDownloadRevisionFile(revisionId, isDownloadThumb);
            if (info.FileInfo == null || info.CurrentChunk < info.ChunkTotal)
                result.IsFailed = true;
            if (isDownloadThumb && !InternalDownloadRevisionThumbFile(revisionId))
                result.IsFailed = true;
            result.FinshedItems = 1;
            return result;
        }

        private FileDownloadInfo InternalDownloadRevisionFile(int revisionId, bool isDownloadThumb)
        {
            // chunkTotal starts at 1 so that the loop runs at least once. Chunk 0 then supplies
            // the real ChunkTotal.
            int chunkTotal = 1;
            int currentChunk = 0;
            string tempFilePath = string.Empty;
            string filePath = null;

            var fileDownLInfo = new FileDownloadInfo();
            fileDownLInfo.ID = revisionId;
            
            // The progress type is set to RevisionFile only when a thumbnail is also requested.
            if (isDownloadThumb)
            {
                fileDownLInfo.progressType = ProgressType.RevisionFile;
            }

            FileDownloadMonitor.AddDownloadInfo(fileDownLInfo);

            var basePath = _requestItem.Session.LoginInfo.BackupLocation ?? string.Empty;

            var currentRegisterRevision = revisionService.GetRevisionById(revisionId);

            while (currentChunk < chunkTotal)
            {
                var fileResponse = CXApplication.ServiceManager.GetRevisionFile(_requestItem, revisionId, currentChunk);
                
                if (currentChunk == 0)
                {
                    // When the first chunk fails, tempFilePath stays empty and FileInfo stays
                    // null, so nothing is moved and the caller reports failure.
                    if (fileResponse.Type != FileResponseType.Successful)
                        break;
                    chunkTotal = fileResponse.FileInfo.ChunkTotal;

                    fileDownLInfo.ChunkTotal = chunkTotal;
                    fileDownLInfo.FileInfo = fileResponse.FileInfo;
                    fileDownLInfo.IsFailed = false;

                    //Avoid conflict between revision and source
                    if (currentRegisterRevision != null && currentRegisterRevision.FileInfo.Id != fileResponse.FileInfo.Id)
                    {
                        // The name becomes "<reference with special characters
                        // replaced>_<documentId>.pdf". SourceRevisionId records the server file's
                        // id.
                        fileResponse.FileInfo.Name = string.Format("{0}_{1}.pdf", Regex.Replace(currentRegisterRevision.RegisterDoc.Document.Reference, SpecialCharPattern, "_"), currentRegisterRevision.RegisterDoc.DocumentId);
                        currentRegisterRevision.SourceRevisionId = fileResponse.FileInfo.Id;
                    }
                    filePath = FileDownloadHelper.GetFileFullPath(basePath, fileResponse, true, false);
                    // If the file is already on disk, it is reported as complete by setting
                    // CurrentChunk to the total. It returns early without downloading again and
                    // without updating the revision record.
                    if (CXApplication.Current.FileService.FileExists(filePath))
                    {
                        fileDownLInfo.CurrentChunk = chunkTotal;
                        return fileDownLInfo;
                    }

                    // Including the thread id gives downloads on different threads different
                    // temporary file names.
                    var suffix = ".downloading" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString();
                    fileResponse.FileInfo.Extension = (fileResponse.FileInfo.Extension ?? string.Empty) + suffix;

                    tempFilePath = FileDownloadHelper.SaveFirstChunk(basePath, fileResponse, true, false);
                }
                else
                {
                    // A failed later chunk stops the download and the partial file is not moved.
                    if (fileResponse == null || fileResponse.FileData == null || fileResponse.Type != FileResponseType.Successful)
                    {
                        fileDownLInfo.IsFailed = true;
                        tempFilePath = string.Empty;
                        break;
                    }
                    FileDownloadHelper.SaveFollowingChunk(tempFilePath, fileResponse, currentChunk);
                }

                currentChunk++;
                // While chunks remain, the monitor sees the running count. The final count is set
                // only after the file has been moved.
                if (currentChunk < chunkTotal)
                {
                    fileDownLInfo.CurrentChunk = currentChunk;
                }
            }

            // A non-empty temporary path here means every chunk was saved.
            if (string.Empty != tempFilePath)
            {
                lock (_lockObject)
                {
                    CXApplication.Current.FileService.MoveFile(tempFilePath, filePath, true);
                }

                if (currentRegisterRevision != null)
                {
                    // ThumbAndFile results when a thumbnail was already recorded or when
                    // CanPreviewFile accepts the file. Otherwise the type is File. For example,
                    // Thumb becomes ThumbAndFile, while a revision with neither thumbnail type and
                    // a file that cannot be previewed becomes File.
                    currentRegisterRevision.DownloadFileType = currentRegisterRevision.DownloadFileType == DownloadFileType.Thumb || currentRegisterRevision.DownloadFileType == DownloadFileType.ThumbAndFile || FileDownloadHelper.CanPreviewFile(filePath) ? DownloadFileType.ThumbAndFile : DownloadFileType.File;
                    using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        // Only DownloadFileType and SourceRevisionId are written back.
                        revisionService.UpdateRevision(currentRegisterRevision,
                            x => x.DownloadFileType, x => x.SourceRevisionId);
                        
                        transaction.Commit();
                    }
                }

                fileDownLInfo.CurrentChunk = currentChunk;
            }

            return fileDownLInfo;
        }

        /// <summary>
        /// Unlike the file download, the loop stops on a short chunk rather than on ChunkTotal. For
        /// example, a 600000-byte thumbnail is read as 512000 bytes and then 88000 bytes. It
        /// returns false on any failed chunk and true otherwise.
        /// </summary>
        private bool InternalDownloadRevisionThumbFile(int revisionId)
        {
            bool isFinished = false;
            int currentChunk = 0;

            var fileDownLInfo = new FileDownloadInfo();
            fileDownLInfo.ID = revisionId;
            fileDownLInfo.progressType = ProgressType.RevisionThumb;

            FileDownloadMonitor.AddDownloadInfo(fileDownLInfo);

            string tempFilePath = string.Empty;
            string filePath = null;

            while (!isFinished)
            {
                var fileResponse = CXApplication.ServiceManager.GetRevisionThumbFileByChunk(_requestItem, revisionId, currentChunk);
                // A failed chunk stops the download and the partial file is not moved.
                if (fileResponse == null || fileResponse.FileData == null || fileResponse.Type != FileResponseType.Successful)
                {
                    // A failed first chunk returns false without marking the progress entry. A
                    // later failure marks it as failed. In both cases the temporary file is left
                    // unmoved.
                    if (currentChunk == 0) return false;
                    fileDownLInfo.IsFailed = true;
                    return false;
                }

                if (currentChunk == 0)
                {
                    fileDownLInfo.ChunkTotal = fileResponse.FileInfo.ChunkTotal;
                    // ChunkTotal is raised to at least 1 so the progress entry has a nonzero
                    // total.
                    if (fileDownLInfo.ChunkTotal < 1) fileDownLInfo.ChunkTotal = 1;
                    fileDownLInfo.IsFailed = false;

                    filePath = FileDownloadHelper.GetFileFullPath(_requestItem.Session.LoginInfo.BackupLocation == null ? string.Empty : _requestItem.Session.LoginInfo.BackupLocation, fileResponse, false, true);
                    string suffix = ".downloading" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString();
                    fileResponse.FileInfo.Extension = (fileResponse.FileInfo.Extension ?? string.Empty) + suffix;
                    tempFilePath = FileDownloadHelper.SaveFirstChunk(_requestItem.Session.LoginInfo.BackupLocation == null ? string.Empty : _requestItem.Session.LoginInfo.BackupLocation, fileResponse, false, true);
                }
                else
                {
                    FileDownloadHelper.SaveFollowingChunk(tempFilePath, fileResponse, currentChunk);
                }


                currentChunk++;

                if (fileResponse.FileData.Length < FILE_CHUNK_SIZE * 1024)
                {
                    isFinished = true;
                    break;
                }
                fileDownLInfo.CurrentChunk = currentChunk;
            }

            if (string.Empty != tempFilePath)
            {
                lock (_lockObject)
                {
                    CXApplication.Current.FileService.MoveFile(tempFilePath, filePath, true);
                }

                fileDownLInfo.CurrentChunk = currentChunk;

                // The revision is reloaded by id after the move. A type of File or ThumbAndFile
                // becomes ThumbAndFile, and anything else becomes Thumb.
                var revision = revisionService.GetRevisionById(revisionId);
                revision.DownloadFileType = revision.DownloadFileType == DownloadFileType.File || revision.DownloadFileType == DownloadFileType.ThumbAndFile ? DownloadFileType.ThumbAndFile : DownloadFileType.Thumb;
                using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    revisionService.UpdateRevision(revision, r => r.DownloadFileType);
                    transaction.Commit();
                }
            }

            return true;
        }

        /// <summary>
        /// Runs under the shared lock. It takes the revision's annotations with a negative Id, sets
        /// each one's ContainerSize from its stored width and height, and sends them with
        /// AddAnnotationOnRevision.
        /// </summary>
        public SyncResultItem UploadRevisionMarkUp(Revision revision)
        {
            var syncResult = new SyncResultItem { IsFailed = false };

            lock (_lockObject)
            {
                bool success = true;
                var userfieldService = Ioc.Resolve<IUserfieldService>();
                var markups = userfieldService.GetAnnotations(revision.Id).Where(x => x.Id < 0).ToList();
                markups.ForEach(x =>
                {
                    x.ContainerSize = new SizeF { height = x.ContainerHeight, width = x.ContainerWidth };
                });
                success = CXApplication.ServiceManager.AddAnnotationOnRevision(_requestItem, revision.Id,
                    markups);

                // The markup flags are cleared and local markups are deleted only on success.
                using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    if (success)
                    {
                        revision.IsMarkUp = false;
                        revision.UpLoadFinish = true;
                        revisionService.UpdateRevision(revision, x => x.IsMarkUp, x => x.UpLoadFinish);
                        userfieldService.DeleteAnnonationsByCondition(revision.Id);
                    }
                    // The transaction is committed even when the upload failed. In that case
                    // nothing was written.
                    transaction.Commit();
                }

                // Requests the latest accessible revision of the document with priority 12,
                // whether or not the upload succeeded.
                SyncFactory.DownloadLatestAccessibleRevision(null, revision.RegisterDocId, SyncRequestSourceType.Backup, 12);

                syncResult.ActuallySyncedItems = 1;
                // The result reports the upload outcome.
                syncResult.IsFailed = !success;
                syncResult.FinshedItems = 1;
                return syncResult;
            }
        }

        private AttachmentInfo Convert(int partNo, int totalPart, byte[] content)
        {
            var attachment = new AttachmentInfo
            {
                PartNumber = partNo,
                TolatParts = totalPart,
                Content = content
            };

            return attachment;
        }

        /// <summary>
        /// Queues an upload through SyncFactory for each revision returned by
        /// GetRevisionsForUploading. Each upload is keyed by its document id and uses the Backup
        /// source and the given priority, which defaults to 5.
        /// </summary>
        public static void UploadRevision(int priority = 5)
        {
            var revisions = Ioc.Resolve<IRevisionService>().GetRevisionsForUploading();

            foreach (var revision in revisions)
            {
                SyncFactory.UploadRevision(null, revision.RegisterDoc.DocumentId, SyncRequestSourceType.Backup, priority);
            }
        }

        #region base
        public void Dispose()
        {

        }
        #endregion
        /// <summary>
        /// Static, so one lock is shared by every instance. It serializes the temporary-file moves
        /// and the markup uploads across all helpers.
        /// </summary>
        private static object _lockObject = new object();
    }
}
