/*
 * Fetches a revision's full file, its thumbnail, or both from the server into the session's backup
 * location, and records in the database which form is now held locally.
 * GetRevisionWithFileAndThumb is the entry point. For a revision missing from the local database,
 * it first pulls the revision metadata through RevisionSyncHelper and then downloads the file. For
 * a known revision, it downloads the file only if it is absent at the folder-based path. In both
 * cases it requests the thumbnail only when the file cannot be previewed. Each download writes its
 * chunks to a temporary ".downloading<threadId>" name, which is moved into place under a static
 * lock. After a new full download, the revision's server annotations are replaced and any
 * commented documents not held locally are queued for sync.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using System.Threading;
using System.Text.RegularExpressions;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using Annotation = LORDAVIO.Client.Connector.CXApi.CxAnnotation;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.Register;
namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class RevisionWithFileThumbSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// The value is in kilobytes: the thumbnail loop treats any chunk shorter than 500 * 1024 =
        /// 512000 bytes as the last one.
        /// </summary>
        private const int FILE_CHUNK_SIZE = 500;
        /// <summary>
        /// This lock is static, so it is shared by every instance and thread; it serialises the
        /// file moves and the annotation replacement.
        /// </summary>
        private static readonly object _lockObject = new object();
        public const int SYNCDOCUMENTSFLAG = 0x0400;
        /// <summary>
        /// These characters become "_" in a document reference used as a file name, so "A/B:1"
        /// becomes "A_B_1".
        /// </summary>
        private const string SpecialCharPattern = @"[?:\\/*""<>|#]";
        private readonly RevisionSyncHelper revHelper;
        private readonly IRevisionService revisionService = Ioc.Resolve<IRevisionService>();
        private readonly IFolderService folderService = Ioc.Resolve<IFolderService>();
        public RevisionWithFileThumbSyncHelper(RequestItem requestItem) : base(requestItem)
        {
            this.revHelper = new RevisionSyncHelper(requestItem);
        }


        /// <summary>
        /// Always reports one item finished; IsFailed is set only when neither a previewable file
        /// nor a thumbnail could be obtained. downloadThumbOnly only suppresses the metadata
        /// refresh; it does not skip the file download.
        /// </summary>
        public SyncResultItem GetRevisionWithFileAndThumb(int revisionId, bool updateRevision, bool downloadThumbOnly)
        {
            var result = new SyncResultItem { IsFailed = false, ActuallySyncedItems = 1 };

            var revision = this.revisionService.GetRevisionById(revisionId);
            if (revision == null)
            {
                // The metadata has to be stored locally first, because
                // InternalDownloadRevisionFile reads the revision back through GetRevisionById.
                this.revHelper.GetRevisions(new List<int> { revisionId });
                var savingFileFullPath=string.Empty;
                var fileDownloadInfo = InternalDownloadRevisionFile(revisionId,out savingFileFullPath);
                // Because of short-circuiting, the thumbnail is requested only when CanPreviewFile
                // rejects the path the file download returned.
                if (!FileDownloadHelper.CanPreviewFile(savingFileFullPath) &&
                    !InternalDownloadRevisionThumbFile(revisionId))
                {
                    result.IsFailed = true;
                    result.FinshedItems = 1;
                    return result;
                }
            }
            else
            {
                var documentID = revision.RegisterDoc.Id;
                if (updateRevision && !downloadThumbOnly)
                {
                    // Refreshes the revisions of this revision's document before the paths are
                    // built.
                    this.revHelper.GetRevision(documentID);
                }
                // The folder is taken from the document's latest revision for the session's
                // project user, while the file path below uses the requested revision.
                var latestRev = this.revisionService.GetLatestRevisionByDocId(documentID,
                    this._requestItem.Session.PrjUser.Id);
                var folder = this.folderService.GetFolder(latestRev.RegisterDoc.Folder.ParentId);
                var fileService = CXApplication.Current.FileService;
                // The path is built from the same revision that the download uses.
                var revisionFileSavingPath = fileService.GetRevisionPath(folder.FullPath, revision);
                if (!fileService.FileExists(revisionFileSavingPath))
                {
                    var savingFileFullPath=string.Empty;
                    // The returned path is ignored; the check below reads file existence again at
                    // revisionFileSavingPath.
                    InternalDownloadRevisionFile(revisionId, out savingFileFullPath);
                }
                // Falls back when the file exists but is not previewable, or is still missing
                // after the download attempt.
                if (!FileDownloadHelper.CanPreviewFile(revisionFileSavingPath) || !fileService.FileExists(revisionFileSavingPath))
                {
                    // The path variant built with the extra true argument is checked first, and
                    // the thumbnail is downloaded only when nothing exists there.
                    revisionFileSavingPath = fileService.GetRevisionPath(folder.FullPath, revision, true);
                    // not exists and download fail
                    if (!fileService.FileExists(revisionFileSavingPath) && !InternalDownloadRevisionThumbFile(revisionId))
                    {
                        result.IsFailed = true;
                        result.FinshedItems = 1;
                        return result;
                    }
                }

            }
            result.FinshedItems = 1;
            return result;
        }




        public void Dispose()
        {

        }

        /// <summary>
        /// Requests chunks 0, 1, 2 and so on until one is shorter than 512000 bytes. Returns false
        /// as soon as any response is null, has no data or is not Success; otherwise it returns
        /// true.
        /// </summary>
        private bool InternalDownloadRevisionThumbFile(int revisionId)
        {
            var saveSucc = false;
            var currentChunk = 0;
            var fileName = string.Empty;
            string savePath = null;
            while (!saveSucc)
            {
                var fileReponse = CXApplication.ServiceManager.GetRevisionThumbFileByChunk(_requestItem, revisionId, currentChunk);

                if (fileReponse == null || fileReponse.FileData == null || fileReponse.Type != FileResponseType.Success)
                {
                    // A failed chunk aborts the download, whether it is the first or a later one.
                    if (currentChunk == 0)
                    {
                        return false;
                    }
                    return false;
                }

                if (currentChunk == 0)
                {
                    // The final path is computed before the extension is altered, so savePath
                    // keeps the real name while the data goes to a temporary name.
                    savePath = FileDownloadHelper.GetFileFullPath(
                        this._requestItem.Session.LoginInfo.BackupLocation ?? string.Empty, fileReponse, false, true);

                    // On thread 7, an extension "x" becomes "x.downloading7", so parallel
                    // downloads of the same file do not share a temporary file.
                    fileReponse.FileInfo.Extension = (fileReponse.FileInfo.Extension ?? string.Empty) + ".downloading" +
                                                     Thread.CurrentThread.ManagedThreadId;

                    fileName = FileDownloadHelper.SaveFirstChunk(
                        this._requestItem.Session.LoginInfo.BackupLocation ?? string.Empty, fileReponse, false, true);
                }
                else
                {
                    // Appends to the temporary file whose name SaveFirstChunk returned.
                    FileDownloadHelper.SaveFollowingChunk(fileName, fileReponse, currentChunk);
                }

                currentChunk++;
                // A 300000-byte chunk ends the loop, while a full 512000-byte chunk causes another
                // request.
                if (fileReponse.FileData.Length < FILE_CHUNK_SIZE * 1024)
                {
                    saveSucc = true;
                }
            }

            if (string.Empty != fileName)
            {
                lock (_lockObject)
                {
                    // The move happens under the shared lock so that concurrent helpers do not
                    // move into the same path at once.
                    CXApplication.Current.FileService.MoveFile(fileName, savePath);
                }
                var savingRevision = this.revisionService.GetRevisionById(revisionId);
                // Merges with what is already recorded: if the whole file is held (Whole or All),
                // the type becomes All; otherwise it becomes Thumb.
                savingRevision.DownloadFileType = savingRevision.DownloadFileType == DownloadFileType.Whole || savingRevision.DownloadFileType ==DownloadFileType.All ? DownloadFileType.All : DownloadFileType.Thumb;
                using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    // Only the DownloadFileType column is written.
                    this.revisionService.UpdateRevision(savingRevision, x => x.DownloadFileType);
                    transaction.Commit();
                }


            }



            return true;
        }


        /// <summary>
        /// The chunk count comes from the first response's ChunkTotal. savePath receives the final
        /// path, or stays empty if chunk 0 fails or is cleared if a later chunk fails. The returned
        /// info carries only the id, plus CurrentChunk = totalChunk when the file already existed.
        /// </summary>
        private FileDownloadInfo InternalDownloadRevisionFile(int revisionId,out string savePath)
        {
            var totalChunk = 1;
            var curChunk = 0;
            var filename = string.Empty;
            string savingFileFullPath=null;
            var result = new FileDownloadInfo { ID = revisionId };
            var cachePath = this._requestItem.Session.LoginInfo.BackupLocation ?? string.Empty;
            savePath = "";
            var savingRevision = this.revisionService.GetRevisionById(revisionId);

            // totalChunk starts at 1 so that chunk 0 is always requested; it is replaced by the
            // server's count after that chunk.
            for (; curChunk < totalChunk; curChunk++)
            {
                var fileResponse = CXApplication.ServiceManager.GetRevisionFile(_requestItem, revisionId, curChunk);

                if (curChunk == 0)
                {
                    // Breaking with filename still empty means nothing is moved, annotated or
                    // recorded.
                    if (fileResponse.Type != FileResponseType.Success) { break; }
                    totalChunk = fileResponse.FileInfo.ChunkTotal;
                    // When the server sends a different file than the revision's own, it is named
                    // "<reference>_<documentId>.pdf"; reference "A/B" with document id 42 gives
                    // "A_B_42.pdf".
                    if (savingRevision.FileInfo.Id != fileResponse.FileInfo.Id)
                    {
                        fileResponse.FileInfo.Name = string.Format("{0}_{1}.pdf",
                            Regex.Replace(savingRevision.RegisterDoc.Document.Reference, SpecialCharPattern, "_"),
                            savingRevision.RegisterDoc.DocumentId);
                        savingRevision.SourceRevisionId = fileResponse.FileInfo.Id;
                    }

                    savingFileFullPath = FileDownloadHelper.GetFileFullPath(cachePath, fileResponse, true);
                    savePath = savingFileFullPath;
                    // An existing file returns early, with no chunks saved, no annotations fetched
                    // and no database update.
                    if (CXApplication.Current.FileService.FileExists(savingFileFullPath))
                    {
                        result.CurrentChunk = totalChunk;
                        return result;
                    }

                    fileResponse.FileInfo.Extension = (fileResponse.FileInfo.Extension ?? string.Empty) + ".downloading" +
                                                      Thread.CurrentThread.ManagedThreadId;

                    filename = FileDownloadHelper.SaveFirstChunk(cachePath, fileResponse, true);
                }
                else
                {
                    // Clearing filename and savePath tells the caller the download failed and
                    // skips the move and the database update below.
                    if (fileResponse == null || fileResponse.Type != FileResponseType.Success)
                    {
                        filename = string.Empty;
                        savePath = string.Empty;
                        break;
                    }
                    FileDownloadHelper.SaveFollowingChunk(filename, fileResponse, curChunk);
                }
            }
            
            if (string.Empty != filename)
            {
                lock (_lockObject)
                {
                    CXApplication.Current.FileService.MoveFile(filename, savingFileFullPath);
                }
                // Annotations are fetched only after a fresh full download.
                GetAnnotation(revisionId);
                // The type becomes All if a thumbnail is already held, the type is already All, or
                // the file itself is previewable; otherwise it becomes Whole.
                savingRevision.DownloadFileType =
                    savingRevision.DownloadFileType == DownloadFileType.Thumb ||
                    savingRevision.DownloadFileType == DownloadFileType.All || FileDownloadHelper.CanPreviewFile(savingFileFullPath) ? DownloadFileType.All : DownloadFileType.Whole;
                using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    this.revisionService.UpdateRevision(savingRevision, x => x.DownloadFileType);
                    transaction.Commit();
                }
                
            }
            return result;
        }
        /// <summary>
        /// Always returns true. The server annotations for the revision replace its locally stored
        /// server-created ones in one locked transaction. Then documents referenced by Comment
        /// annotations that GetDocumentsForComment does not return are queued for download.
        /// </summary>
        private bool GetAnnotation(int revisionId)
        {
            var userfieldService = Ioc.Resolve<IUserfieldService>();
            //下载
            var annotations = CXApplication.ServiceManager.GetAnnotationOnRevisions(this._requestItem,
                new List<int> { revisionId });

            if (annotations.Any())
            {
                lock (_lockObject)
                {
                    using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        // Deleting before inserting keeps repeated syncs from duplicating server
                        // annotations, while leaving annotations of other created types in place.
                        userfieldService.DeleteAnnonationsByCondition(revisionId, AnnotationCreatedType.Server);
                        foreach (var anno in annotations)
                        {
                            // Copies the nested container size into the flat height and width
                            // fields that are saved.
                            anno.ContainerHeight = anno.ContainerSize.height;
                            anno.ContainerWidth = anno.ContainerSize.width;
                            anno.CreatedType = AnnotationCreatedType.Server;
                            userfieldService.SaveAnnotation(anno, false);
                        }
                        tran.Commit();
                    }
                }


                //检查并同步doc
                var docIds = annotations.Where(x => x.Type == AnnotationType.Comment).Select(x => x.DocumentId).ToList();
                if (docIds.Any())
                {
                    // Except also removes duplicates, so comment document ids [5, 5, 9] with 9
                    // already present give [5].
                    var existsDocIds = Ioc.Resolve<IDocumentService>().GetDocumentsForComment(docIds).Select(x => x.Id).ToList();
                    // Every document is queued with Timestamp 0, tagged with the Annotations
                    // source type.
                    SyncFactory.DownloadDoucmentByIds(SYNCDOCUMENTSFLAG,
                        docIds.Except(existsDocIds).Select(x => new ItemSync { Id = x, Timestamp = 0 }).ToArray(),
                        SyncRequestSourceType.Annotations,
                        4,
                        null,
                        new SyncRequestListComparable(),
                        0);
                }
            }
            return true;
        }

    }

}
