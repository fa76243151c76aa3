/*
 * Moves attachment files between the local store and the server for one sync request. Downloads
 * fetch chunks, write them through the file service and then save the attachment rows in a
 * database transaction. DownloadAttachment, DownloadAttachments and DownloadDocAsPdfAttachment all
 * take one static lock, so only one of them runs at a time across every instance. Uploads split
 * the local file into parts of 500 KB, send them, register user-field and annotation data, then
 * rename the local file and thumbnail to "{serverId}_{name}" and rewrite the local row. Progress
 * for single-file downloads and uploads is published through FileDownloadMonitor entries keyed by
 * attachment id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
// Database's Utilities extensions (ForEach, SafeRaise) would clash with Connector's, so only its types are named.
using CXDatabaseApplication = LORDAVIO.Client.Database.CXDatabaseApplication;
using ITransactionWrapper = LORDAVIO.Client.Database.ITransactionWrapper;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class AttachmentSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Chunk size in KB. 500 * 1024 = 512000 bytes is both the upload part size and the length
        /// below which a downloaded chunk is treated as the last one.
        /// </summary>
        private const int FILE_CHUNK_SIZE = 500;//KB
        /// <summary>
        /// Static, so the lock is shared by every helper instance, not just this one.
        /// </summary>
        private static object _lockObject = new object();

        private IAttachmentService _service = Ioc.Resolve<IAttachmentService>();

        private IFileService _fileService = CXApplication.Current.FileService;

        public AttachmentSyncHelper(RequestItem requestItem)
            : base(requestItem) { }

        /// <summary>
        /// Looks up the local attachment row, downloads its file and, when the download reports
        /// success, saves the row (with any IsUpdated change) in its own transaction. An unknown id
        /// returns zero counts and no failure. Otherwise the item is counted as finished whether or
        /// not the download succeeded.
        /// </summary>
        public SyncResultItem DownloadAttachment(int attachmentId, bool isThumbNail,bool isFavDownload)
        {
            SyncResultItem result = new SyncResultItem()
            {
                IsFailed = false,
            };

            // This reads the local row only; the file itself is fetched by
            // InternalDownloadAttachment.
            var attachment = _service.GetAttachment(attachmentId);
            if (attachment == null)
            {
                result.FinshedItems = 0;
                result.ActuallySyncedItems = 0;
                return result;
            }

            result.ActuallySyncedItems = 1;

            lock (_lockObject)
            {
                if (InternalDownloadAttachment(attachment, isThumbNail, isFavDownload))
                {
                    using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        _service.SaveAttachment(attachment, false);
                        transaction.Commit();
                    }
                    result.FinshedItems = 1;
                    return result;
                }

                result.FinshedItems = 1;
                return result;
            }
        }

        /// <summary>
        /// Fetches all requested files in one server call and writes each response that carries
        /// file data to the attachment whose Id matches the response's FileInfo.Id; responses with
        /// no match are ignored. FinshedItems is the number of ids asked for, not the number found.
        /// </summary>
        public SyncResultItem DownloadAttachments(List<int> attachmentIds, bool isThumbNail, bool isFavDownload)
        {
            SyncResultItem result = new SyncResultItem()
            {
                IsFailed = false,
            };

            var attachments = _service.GetAttachments(attachmentIds);
            // No local rows for any id: all requested ids are counted as finished and none as
            // synced, and no server call is made.
            if (!attachments.Any())
            {
                result.FinshedItems = attachmentIds.Count;
                result.ActuallySyncedItems = 0;
                return result;
            }

            result.ActuallySyncedItems = 1;
            CxAttachment att;
            lock (_lockObject)
            {
                var responses = CXApplication.ServiceManager.GetAttachmentFiles(_requestItem, attachmentIds, isThumbNail, 0, 0);
                foreach (var response in responses)
                {
                    if (response != null && response.FileData != null && response.Type == FileResponseType.File)
                    {
                        att = attachments.FirstOrDefault(x => x.Id == response.FileInfo.Id);
                        if (att != null)
                        {
                            CXApplication.Current.FileService.SaveAttachment(att, response.FileData, isThumbNail, true);
                        }
                    }
                }

                // Every attachment row found locally is saved in this one transaction, including
                // rows whose file did not arrive, so they commit together.
                using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    attachments.ForEach(x => _service.SaveAttachment(x, false));
                    transaction.Commit();
                }
                result.FinshedItems = attachmentIds.Count;
                return result;
            }
        }

        /// <summary>
        /// Downloads a document rendered as PDF into the session's backup location under the shared
        /// lock.
        /// </summary>
        public SyncResultItem DownloadDocAsPdfAttachment(int attachmentId)
        {
            SyncResultItem result = new SyncResultItem()
            {
                IsFailed = false,
                ActuallySyncedItems = 1,
            };

            lock (_lockObject)
            {
                if (InternalDownloadDocAsPdfAttachment(attachmentId))
                {
                    result.FinshedItems = 1;
                    return result;
                }


                result.IsFailed = true;
                result.FinshedItems = 1;
                return result;
            }
        }


        /// <summary>
        /// Pulls chunks by index starting at 0. chunkTotal starts at 1 so the first request always
        /// happens, and the real count is then taken from the first response; for example,
        /// ChunkTotal 3 means requests for chunks 0, 1 and 2. The first chunk creates the file and
        /// returns its path, and every later chunk is written to that path by index.
        /// </summary>
        private bool InternalDownloadDocAsPdfAttachment(int attachmentId)
        {
            CollectMinorGarbage();

            int chunkTotal = 1;
            int currentChunk = 0;
            string filePath = string.Empty;

            for (; currentChunk < chunkTotal; currentChunk++)
            {
                var fileResponse = CXApplication.ServiceManager.GetAttachmentFileChunks(
                    _requestItem, attachmentId, currentChunk, false);

                if (currentChunk == 0)
                {
                    chunkTotal = fileResponse.FileInfo.ChunkTotal;

                    filePath = FileDownloadHelper.SaveFirstChunk(
                        _requestItem.Session.LoginInfo.BackupLocation, fileResponse, true, false);

                }
                else
                {
                    FileDownloadHelper.SaveFollowingChunk(filePath, fileResponse, currentChunk);
                }
            }

            return true;
        }

        /// <summary>
        /// Downloads one attachment chunk by chunk and writes each chunk through the file service,
        /// passing isFirst so that the first write starts the file. Returns true once the last
        /// chunk is received. Returns false when the first chunk is missing, when a favourite
        /// download hits the size or ZIP limit, or when a chunk stops arriving before ChunkTotal is
        /// reached. Sets attachment.IsUpdated when a chunk is saved or the server reports a newer
        /// version; the caller decides whether to persist that.
        /// </summary>
        public bool InternalDownloadAttachment(CxAttachment attachment, bool isThumbNail,bool isFavDownload)
        {
            CollectMinorGarbage();

            bool isChunkEnd = false;
            int currentChunk = 0;
            bool isFirst = false;
            var downloadInfo = new FileDownloadInfo();
            downloadInfo.ID = attachment.Id;
            // Registered before any request so progress listeners see the download from the start.
            // ChunkTotal 1 is a placeholder until the first response arrives.
            FileDownloadMonitor.AddDownloadInfo(downloadInfo);
            downloadInfo.ChunkTotal = 1;
            downloadInfo.CurrentChunk = 0;

            int resizeW = 0;
            int resizeH = 0;


            // Only image files are resized. High1920 and UltraHigh3840 set a 1920 or 3840 bound on
            // both sides, and every other resolution leaves both values at 0.
            if (FileDownloadHelper.IsImageFile(attachment.Name))
            {
                var downloadResolution = CXApplication.Current.DownloadResolution;
                switch (downloadResolution)
                {
                    case AttachmentImageResolution.High1920:
                        resizeW = 1920;
                        resizeH = 1920;
                        break;
                    case AttachmentImageResolution.UltraHigh3840:
                        resizeW = 3840;
                        resizeH = 3840;
                        break;
                }
            }

            // The loop has no fixed count: it ends on a short chunk, on a missing chunk after the
            // last expected one, or by returning early.
            while (!isChunkEnd)
            {
                var fileResponse = CXApplication.ServiceManager.GetAttachmentFileChunksWithSize(_requestItem, attachment.Id, currentChunk, isThumbNail, resizeW, resizeH);

                // A response that is missing, empty or not a file leaves the normal path. A
                // NewVersion response still marks the attachment updated before the checks below.
                if (fileResponse == null || fileResponse.FileData == null || fileResponse.Type != FileResponseType.File)
                {
                    if (fileResponse != null && fileResponse.Type == FileResponseType.NewVersion)
                    {
                        attachment.IsUpdated = true;
                    }


                    // A missing first chunk ends the download. After the first chunk, a missing
                    // chunk ends the download, which succeeds only if all chunks were received.
                    if (currentChunk == 0)
                        return false;

                    // Example: a 1,024,000-byte file has ChunkTotal 2 and both chunks are a full
                    // 512000 bytes, so the loop asks for chunk 2. When that request brings no file
                    // data, currentChunk 2 >= 2 and the download counts as complete.
                    if (currentChunk >= downloadInfo.ChunkTotal)
                        break;

                    return false;
                }

                isFirst = currentChunk == 0;
                if (currentChunk == 0)
                {
                    // Favourite downloads skip files of more than 20 chunks and any name ending in
                    // .ZIP in any letter case, since the name is upper-cased first.
                    if (((fileResponse.FileInfo.ChunkTotal > 20 || attachment.Name.ToUpper().EndsWith(".ZIP")) & isFavDownload))
                    {
                        return false;
                    }


                    downloadInfo.ChunkTotal = fileResponse.FileInfo.ChunkTotal;
                    // A reported total below 1 is raised to 1, so the monitor never shows a total
                    // under 1.
                    if (downloadInfo.ChunkTotal < 1)
                        downloadInfo.ChunkTotal = 1;
                    downloadInfo.IsFailed = false;
                }

                var isSaved = CXApplication.Current.FileService.SaveAttachment(attachment, fileResponse.FileData, isThumbNail, isFirst);
                if (isSaved)
                {
                    attachment.IsUpdated = true;
                }
                currentChunk++;

                // Example: a 1,100,000-byte file arrives as 512000, 512000 and 76000 bytes. The
                // third chunk is short, so the loop stops after it with currentChunk 3.
                if (fileResponse.FileData.Length < (FILE_CHUNK_SIZE * 1024))
                    isChunkEnd = true;

                downloadInfo.CurrentChunk = currentChunk;
            }

            return true;
        }




        /// <summary>
        /// Runs a generation-0 collection and then a full one before each download. Any exception
        /// is swallowed, so a download never fails here.
        /// </summary>
        private void CollectMinorGarbage()
        {
            try
            {
                GC.Collect(0);
                GC.Collect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uploads a locally added attachment and then replaces its local identity with the one the
        /// server returns. A failed part restarts the upload from the first part, and the method
        /// throws once four parts have failed in total. It runs outside the shared download lock.
        /// </summary>
        public SyncResultItem UploadAttachment(CxAttachment attachment, bool isIssuing)
        {
            SyncResultItem result = new SyncResultItem()
            {
                IsFailed = false,
            };

            // A negative DocumentId is reported as finished without any upload.
            if (attachment.DocumentId < 0)
            {
                result.ActuallySyncedItems = 1;
                result.IsFailed = false;
                result.FinshedItems = 1;
                return result;
            }

            // An existing upload entry for this id means another upload of it is under way. This
            // call then waits one second and reports the item finished without sending anything.
            FileDownloadInfo info = FileDownloadMonitor.GetDownloadInfoByID(attachment.Id, ProgressType.UploadAttachment);

            if (info == null)
            {
                info = new FileDownloadInfo();
                info.ID = attachment.Id;
                info.progressType = ProgressType.UploadAttachment;
                info.ChunkTotal = 1;
                info.CurrentChunk = 0;
                FileDownloadMonitor.AddDownloadInfo(info);
            }
            else
            {
                System.Threading.Thread.Sleep(1000);

                result.ActuallySyncedItems = 1;
                result.IsFailed = false;
                result.FinshedItems = 1;
                return result;
            }


            var fileService = CXApplication.Current.FileService;
            var attachmentId = attachment.Id;
            bool isSuccess = true;

            var bytes = fileService.GetAttachment(CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId, attachment.DocumentId, attachment.Name);

            // No local file: the local row is deleted, the monitor entry and listeners are
            // dropped, and the result is returned with IsFailed false and no counts set.
            if (bytes == null)
            {
                using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    var service = Ioc.Resolve<IAttachmentService>();
                    service.DeleteAttachmentById(attachmentId);
                    transaction.Commit();
                }

                FileDownloadMonitor.RemoveDownloadInfoByID(attachment.Id);
                FileDownloadMonitor.RemoveListenerByID(attachment.Id);

                return result;
            }

            var newName = attachment.Name;

            // Example: 1,200,000 bytes gives 3 parts, and the last part holds 1,200,000 - 2*512000
            // = 176,000 bytes. When the remainder is 0, the last part is a full 512000 bytes.
            // An empty file is still sent as one empty part.
            int totalPart = Math.Max(1, (int)Math.Ceiling(((double)bytes.Length) / (FILE_CHUNK_SIZE * 1024)));
            int partUploadFailTimes = 0;
            int remainderPart = (int)Math.Ceiling(((double)bytes.Length) % (FILE_CHUNK_SIZE * 1024));
            if (remainderPart == 0)
                remainderPart = FILE_CHUNK_SIZE * 1024;
            info.ChunkTotal = totalPart;
            if (info.ChunkTotal < 1)
                info.ChunkTotal = 1;
            info.IsFailed = false;

            for (int i = 0; i < totalPart; i++)
            {
                byte[] chunkBytes = null;
                if (i == totalPart - 1)
                {
                    chunkBytes = bytes.Skip(i * FILE_CHUNK_SIZE * 1024).Take(remainderPart).ToArray();
                }
                else
                {
                    chunkBytes = bytes.Skip(i * FILE_CHUNK_SIZE * 1024).Take(FILE_CHUNK_SIZE * 1024).ToArray();
                }



                // Each part carries the document id, a 1-based part number and the part count.
                // AttachmentId is always 0.
                var attachmentInfo = Convert(attachment, i + 1, totalPart, chunkBytes);
                attachmentInfo.FileName = newName;

                // Attachments bound to a user field are sent with the user-field table name and
                // field id joined as "table\id". Other attachments get the server's new id back,
                // and a negative id means the part failed.
                if (attachment.PrjDocSettingUserfieldId > 0)
                {
                    isSuccess = CXApplication.ServiceManager.SaveAttachmentWithUF(_requestItem, attachmentInfo, attachment.IsIssuing, attachment.UFRowIndex, string.Format("{0}\\{1}", attachment.UFTableName, attachment.PrjDocSettingUserfieldId));
                }
                else
                {
                    // This overwrites attachment.Id with the server id. The local id is kept in
                    // attachmentId for the final cleanup.
                    attachment.Id = CXApplication.ServiceManager.SaveAttachment(_requestItem, attachmentInfo, attachment.IsIssuing);
                    isSuccess = attachment.Id >= 0;
                }
                info.CurrentChunk = i;
                if (!isSuccess)
                {
                    // Setting i to -1 makes the loop's i++ restart from part 0, so a failure
                    // resends every part. The counter is never reset, so the fourth failure in
                    // total, on any part, removes the monitor entry and throws.
                    i = -1;
                    partUploadFailTimes++;
                    if (partUploadFailTimes > 3)
                    {
                        FileDownloadMonitor.RemoveDownloadInfoByID(info.ID);
                        throw new Exception();
                    }
                }
            }
            
            // For user-field attachments, the document's user-field value for this row index and
            // field is looked up up to six times (i from 0 to 5), reloading the document after a
            // one-second wait on each miss. When it is found, a tab-separated line of table name,
            // 0, field code, row index and file name is sent, the returned id replaces
            // attachment.Id, and the loop stops.
            if (attachment.PrjDocSettingUserfieldId > 0)
            {
                IDocumentService service = Ioc.Resolve<IDocumentService>();
                var doc = service.GetDocument(attachment.DocumentId);
                if (doc != null)
                {
                    for (int i = 0; i <= 5; i++)
                    {
                        var uValue = doc.UserFieldValues.FirstOrDefault(x => x.RowIndex == attachment.UFRowIndex && x.PrjDocSettingUserFieldId == attachment.PrjDocSettingUserfieldId);
                     
                        if (uValue != null)
                        {
                            uValue.TableName = uValue.PrjDocSettingUserField.GetTableName();
                            string[] userfields = new string[] 
                            { 
                                string.Format("{0}\t{1}\t{2}\t{3}\t{4}", uValue.TableName, "0", uValue.PrjDocSettingUserField.UserField.Code, uValue.RowIndex, newName)
                            };

                            // The document is addressed by its own id when that id is positive,
                            // otherwise by OriginalDocumentId.
                            attachment.Id = CXApplication.ServiceManager.SaveUserFieldsByUploadAttached(_requestItem, doc.Id > 0 ? doc.Id : doc.OriginalDocumentId, doc.PrjDocSetting.DocumentSetting.Code, doc.PrjDocSettingDocStatus.DocumentStatus.Name,userfields.ToList(), true);

                            newName = string.Format("{0}_{1}", attachment.Id, attachment.Name);
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                            doc = service.GetDocument(attachment.DocumentId);
                        }
                    }
                }
            }

            // Example: server id 345 and name plan.pdf give 345_plan.pdf, which is used for the
            // renamed local file, the thumbnail and the row.
            newName = string.Format("{0}_{1}", attachment.Id, attachment.Name);

            //Update Annotation
            IEnumerable<CxAnnotation> cxAnnotations = Ioc.Resolve<Core.DocumentConfig.IUserfieldService>().GetAnnotationsByDocumentId(attachment.DocumentId);

            // Annotations on the document with Id 0 or less are completed and sent together, keyed
            // by the first one's DocumentId and RevisionId. They are saved locally only if that
            // server call succeeds.
            if (cxAnnotations.Any())
            {
                // ToList fixes the filtered set once, so the loop, the server call and the save
                // all walk the same list of objects.
                cxAnnotations = cxAnnotations.Where(x => x.Id <= 0).ToList();

                if (cxAnnotations.Any())
                {
                    var firstAnnotation = cxAnnotations.FirstOrDefault();

                    foreach (CxAnnotation annotation in cxAnnotations)
                    {
                        // ContainerSize is built from the stored height and width, and each
                        // annotation is marked as a revision annotation.
                        annotation.ContainerSize = new SizeF() { height = annotation.ContainerHeight, width = annotation.ContainerWidth };

                        annotation.CreatedType = AnnotationCreatedType.Revision;
                        if (annotation.Points == null)
                        {
                            annotation.Points = new List<PointF>();
                        }

                        // Points are rebuilt from PointsString, which has the form "x,y;x,y".
                        // float.Parse uses the invariant culture and throws on a malformed pair.
                        if (!annotation.Points.Any() && !string.IsNullOrEmpty(annotation.PointsString))
                        {
                            string[] points = annotation.PointsString.Split(';');

                            points.ForEach(p =>
                            {
                                string[] pt = p.Split(',');

                                annotation.Points.Add(new PointF() { x = float.Parse(pt[0], CultureInfo.InvariantCulture), y = float.Parse(pt[1], CultureInfo.InvariantCulture) });
                            });
                        }

                    }

                    if (CXApplication.ServiceManager.AddAnnotationOnRevisionPlan(_requestItem, firstAnnotation.DocumentId, firstAnnotation.RevisionId, cxAnnotations.ToList()))
                    {
                        using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                        {
                            if (cxAnnotations.Any())
                            {
                                foreach (var annotation in cxAnnotations)
                                {
                                    Ioc.Resolve<Core.DocumentConfig.IUserfieldService>().SaveAnnotation(annotation, false);
                                }
                            }
                            transaction.Commit();
                        }
                    }
                }
            }

            // Marks progress complete after all parts and follow-up calls.
            info.CurrentChunk = info.ChunkTotal;


            //rename
            string oldPath = _fileService.GetAttachmentPath(CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId, attachment.DocumentId, attachment.Name);
            string newPath = _fileService.GetAttachmentPath(CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId, attachment.DocumentId, newName);
            _fileService.CopyFile(oldPath, newPath);
            _fileService.DeleteFile(oldPath);

            string oldThumbPath = _fileService.GetAttachmentPath(CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId, attachment.DocumentId, attachment.Name, true);
            string newThumbPath = _fileService.GetAttachmentPath(CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId, attachment.DocumentId, newName, true);
            _fileService.CopyFile(oldThumbPath, newThumbPath);
            _fileService.DeleteFile(oldThumbPath);

            attachment.ThumbnailImagePath = newThumbPath;

            //update local
            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                var service = Ioc.Resolve<IAttachmentService>();
                attachment.Name = newName;
                attachment.RealImagePath = newPath;
                // The row is saved under the new id and name, and then the old local row is
                // removed by its original id when that id changed.
                service.SaveAttachment(attachment, false);
                if (attachment.Id != attachmentId)
                    service.DeleteAttachmentById(attachmentId);
                transaction.Commit();
            }

            result.ActuallySyncedItems = 1;
            result.IsFailed = false;
            result.FinshedItems = 1;
            return result;
        }

        /// <summary>
        /// Wraps one part of the file for the server. The field spelled TolatParts carries the part
        /// count.
        /// </summary>
        private AttachmentInfo Convert(CxAttachment attachment, int partNo, int totalPart, byte[] content)
        {
            var info = new AttachmentInfo()
            {
                DocumentId = attachment.DocumentId,
                AttachmentId = 0,
                PartNumber = partNo,
                TolatParts = totalPart,
                Content = content,
            };


            return info;
        }

        public void Dispose()
        {

        }
    }
}
