/*
 * Pulls revision records from the server through CXApplication.ServiceManager and stores them in
 * the local database, keeping one viewable revision per register document for the session's
 * project user. Each incoming revision is handled in its own transaction. The previously latest
 * local revision becomes unviewable, and the new revision inherits its download state and is saved
 * with a viewable security row. Afterwards the revisions' server annotations are replaced, and
 * downloaded files of replaced revisions are cleaned up with a new file download queued.
 * GetRevisionById classifies the latest accessible revision against a source revision and reports
 * the outcome through a static event, while GetRevision refreshes a single document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.File.Backup;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Connector.ClientObjects;
// Both Connector and Database hold a Utilities class; the Connector one is meant here.
using Utilities = LORDAVIO.Client.Connector.Utilities;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    /// <summary>
    /// Each instance works for the session carried by the RequestItem given to the base class, and
    /// every security row it writes uses that session's PrjUserId.
    /// </summary>
    public class RevisionSyncHelper : SyncHelperBase, IDisposable
    {

        /// <summary>
        /// Flag passed to SyncFactory.DownloadDoucmentByIds when GetAnnotation queues linked
        /// documents that are not yet held locally.
        /// </summary>
        public const int SYNCDOCUMENTSFLAG = 1024;
        /// <summary>
        /// Static, so writes of the WTX report from every instance of this class are serialized.
        /// </summary>
        private static object wtxReportLockObj = new object();

        /// <summary>
        /// Resolved from the container when the instance is created and used for all local revision
        /// reads and writes.
        /// </summary>
        private IRevisionService service = Ioc.Resolve<IRevisionService>();
        private IFolderService folderService = Ioc.Resolve<IFolderService>();

        public RevisionSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }

        /// <summary>
        /// Static, so subscribers receive results from every instance; GetRevisionById raises it
        /// once per call with a dictionary holding at most one classification.
        /// </summary>
        public static event EventHandler<ParameterEventArgs<Dictionary<RevisionAccessibleType, Revision>>> CheckLatestAccessibleRevisionHandler;


        /// <summary>
        /// Fetches the revisions for the given ids with ServiceManager.GetRevisions and stores each
        /// batch through SaveRevision, whose new security rows have IsDLAnnotation false.
        /// </summary>
        public SyncResultItem GetRevisions(IEnumerable<int> ids)
        {
            return this.SyncServiceObject<Revision>(ids, CXApplication.ServiceManager.GetRevisions, SaveRevision);
        }

        /// <summary>
        /// Same as GetRevisions, but the new security rows get IsDLAnnotation set to true.
        /// </summary>
        public SyncResultItem GetRevisionsWithAnnotation(IEnumerable<int> ids)
        {
            return this.SyncServiceObject<Revision>(ids, CXApplication.ServiceManager.GetRevisions, SaveRevisionWithAnnotation);
        }

        private IDictionary<string, object> SaveRevision(IEnumerable<Revision> revisions)
        {
            return SaveRevision(revisions, false);
        }

        private IDictionary<string, object> SaveRevisionWithAnnotation(IEnumerable<Revision> revisions)
        {
            return SaveRevision(revisions, true);
        }

        /// <summary>
        /// Returns the batch's highest Timestamp under "HighTimestamp", or 0 for a null or empty
        /// batch, so the caller can advance its sync position.
        /// </summary>
        private IDictionary<string, object> SaveRevision(IEnumerable<Revision> revisions, bool isGetAnnotation)
        {
            IDictionary<string, object> result = new Dictionary<string, object>();

            if (revisions == null || !revisions.Any())
            {
                result.Add("HighTimestamp", 0);
                return result;
            }
            ////remove the old revision's thumb cache and page cache.
            IDictionary<Revision, int> keyValues = new Dictionary<Revision, int>();
            // Null entries are skipped. Each revision commits in its own transaction, so a failure
            // part way through leaves the earlier revisions saved.
            foreach (Revision rev in revisions)
            {
                if (rev != null)
                {
                    using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        // The local latest revision of the same register document, as seen by this
                        // user, is the one the incoming revision replaces.
                        Revision latestRev = service.GetLatestRevisionByDocId(rev.RegisterDocId, _requestItem.Session.PrjUserId);
                        if (latestRev != null)
                        {
                            // Pairs the replaced revision with the new id so UpdateLocalFile can
                            // handle its files after all transactions have committed; when the
                            // server resends the revision that is already latest, both ids are
                            // equal and UpdateLocalFile does nothing.
                            keyValues.Add(latestRev, rev.Id);

                            //update the old revision is change to un-viewable
                            service.SaveRevisionSecurity(new RevisionSecurity
                            {
                                IsViewable = false,
                                RevisionId = latestRev.Id,
                                IsCanEdit = latestRev.IsCanEdit,
                                RevPermission = latestRev.RevPermission,
                                PrjUserId = _requestItem.Session.PrjUserId,
                                IsDLAnnotation = latestRev.IsDLAnnotation//Syncing Annotations
                            });
                        }

                        if (rev.FileInfo == null)
                        {
                            // Placeholder file info with the negated revision id, e.g. revision 57
                            // gets file info -57, so the saved revision refers to a file info
                            // record even when the server sent none.
                            rev.FileInfo = new CxFileInfo { Id = -rev.Id, Type = CxFileType.Document };
                            rev.FileInfoId = rev.FileInfo.Id;
                        }

                        if (rev.Status == null)
                        {
                            // Same negation for the status: revision 57 gets status -57 in the
                            // session's project.
                            rev.Status = new RevisionStatus { Id = -rev.Id, ProjectId = _requestItem.Session.ProjectId };
                            rev.RevisionStatusId = rev.Status.Id;
                        }

                        // Download state is carried over only when the replaced revision had
                        // something downloaded; otherwise rev keeps the DownloadFileType it
                        // arrived with.
                        if (latestRev != null && latestRev.DownloadFileType > DownloadFileType.Not)
                        {
                            // The same revision, or a new one whose path (built with an empty
                            // folder) is a PDF, inherits the old download type; any other file is
                            // marked NonPdfFile.
                            if (rev.Id == latestRev.Id || FileDownloadHelper.IsPdfFile(CXApplication.Current.FileService.GetRevisionPath("", rev)))//pdf file
                            {
                                rev.DownloadFileType = latestRev.DownloadFileType;
                            }
                            else
                            {
                                rev.DownloadFileType = DownloadFileType.NonPdfFile;
                            }
                        }

                        // Saved before its security row inside the same transaction, so both are
                        // committed together.
                        service.SaveRevision(rev, false);

                        //save the new revision is viewable
                        service.SaveRevisionSecurity(new RevisionSecurity
                        {
                            IsViewable = true,
                            RevisionId = rev.Id,
                            PrjUserId = _requestItem.Session.PrjUserId,
                            IsCanEdit = rev.IsCanEdit,
                            RevPermission = rev.RevPermission,
                            IsDLAnnotation = isGetAnnotation//Syncing Annotations
                        });

                        transaction.Commit();
                    }
                }
            }
            // Runs once for the whole batch after all revision transactions; it replaces server
            // annotations for every id and may queue linked document downloads.
            GetAnnotation(revisions.Select(x => x.Id).ToList());
            //revision download file,move the old position files to the new position.
            if (keyValues.Any())
            {
                foreach (var keyVaule in keyValues)
                {
                    // Key is the replaced local revision, value the id of the revision that
                    // replaced it.
                    UpdateLocalFile(keyVaule.Key, keyVaule.Value);
                }
            }

            // e.g. timestamps 10, 42 and 17 give a HighTimestamp of 42.
            result.Add("HighTimestamp", revisions.Max(x => x.Timestamp));
            return result;
        }

        /// <summary>
        /// Marks each listed revision as not viewable for this user through SyncObjectSecurity.
        /// </summary>
        public SyncResultItem SetNotAccessibleRevisions(IEnumerable<ItemSync> itemSyncs)
        {
            return SyncObjectSecurity(itemSyncs, SaveNotAccessibleRevisionIds);
        }

        private IDictionary<string, object> SaveNotAccessibleRevisionIds(IEnumerable<ItemSync> revisionIds)
        {
            IDictionary<string, object> results = new Dictionary<string, object>();

            if (revisionIds == null || !revisionIds.Any())
            {
                results.Add("HighTimestamp", 0);
                return results;
            }

            // Unlike SaveRevision, the whole batch shares one transaction, so the rows are
            // committed together.
            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (ItemSync r in revisionIds)
                {
                    // An existing security row keeps its other fields and only loses viewability;
                    // without one, a new row is created that carries only the revision id, the
                    // user and IsViewable false.
                    RevisionSecurity rs = service.GetRevisionSecurity((int)r.Id, _requestItem.Session.PrjUserId);
                    if (rs != null)
                    {
                        rs.IsViewable = false;
                        service.SaveRevisionSecurity(rs);
                    }
                    else
                    {
                        service.SaveRevisionSecurity(new RevisionSecurity { IsViewable = false, RevisionId = (int)r.Id, PrjUserId = _requestItem.Session.PrjUserId });
                    }
                }
                transaction.Commit();
            }

            // The high timestamp is the last item's as given, not the maximum of the batch.
            results.Add("HighTimestamp", revisionIds.Last().Timestamp);
            return results;
        }

        /// <summary>
        /// Get and save latest accessible revision and source revision for Open Revision from web page.
        /// </summary>
        public SyncResultItem GetRevisionById(long documentId, int sourceRevisionId)
        {
            // The result always reports one finished item; the actual outcome reaches callers
            // through CheckLatestAccessibleRevisionHandler.
            var result = new SyncResultItem { IsFailed = false };
            Revision revision = null;
            Dictionary<RevisionAccessibleType, Revision> revisionResult = new Dictionary<RevisionAccessibleType, Revision>();
            try
            {
                revision = CXApplication.ServiceManager.GetLatestAccessibleRevision(_requestItem, documentId);
                // No accessible revision gives NotAccessibleOrNotExist; a latest revision whose
                // SourceRevisionId equals sourceRevisionId gives LatestRevisionIsSourceRevision;
                // any other gives LatestRevisionAndSourceRevision. E.g. SourceRevisionId 8 with
                // sourceRevisionId 8 is the second case, while with sourceRevisionId 9 the source
                // revision must be fetched.
                RevisionAccessibleType type = revision == null ? RevisionAccessibleType.NotAccessibleOrNotExist : (revision.SourceRevisionId == sourceRevisionId ? RevisionAccessibleType.LatestRevisionIsSourceRevision : RevisionAccessibleType.LatestRevisionAndSourceRevision);
                if (type == RevisionAccessibleType.LatestRevisionAndSourceRevision)
                {
                    var scanRev = CXApplication.ServiceManager.GetRevisions(_requestItem, new[] { sourceRevisionId });
                    if (scanRev != null && scanRev.Any())
                    {
                        // The source revision's Value and RevisionTime are copied onto the latest
                        // revision, which is the one saved and sent to subscribers.
                        revision.ScanRevisionRev = scanRev.FirstOrDefault().Value;
                        revision.ScanRevisionDate = scanRev.FirstOrDefault().RevisionTime;
                    }
                    else
                    {
                        // The latest revision is still saved below even though it is reported as
                        // not accessible.
                        type = RevisionAccessibleType.NotAccessibleOrNotExist;
                    }
                }
                revisionResult.Add(type, revision);
            }
            catch (Exception ex)
            {
                // If anything in the try throws, the dictionary stays empty and subscribers
                // receive it empty; a revision already fetched before the failure is still saved
                // below.
                string x = ex.Message;
            }
            result.ActuallySyncedItems = 1;
            result.FinshedItems = 1;
            if (revision != null)
            {
                // Saved through the annotation variant, so its security row gets IsDLAnnotation
                // true, the old local revision turns unviewable, and annotations and local files
                // are refreshed.
                SaveRevision(new List<Revision>() { revision }, true);
            }
            // Raised after saving, so subscribers find the revision already in the local database.
            Utilities.SafeRaise(CheckLatestAccessibleRevisionHandler, this, new ParameterEventArgs<Dictionary<RevisionAccessibleType, Revision>>(revisionResult));
            return result;
        }

        /// <summary>
        /// Refreshes one document's latest accessible revision; reports zero items when none can be
        /// obtained and one otherwise.
        /// </summary>
        public SyncResultItem GetRevision(long documentId, bool downloadFile = true)
        {
            var result = new SyncResultItem { IsFailed = false };
            Revision revision = null;
            Revision oldRevision = null;

            try
            {
                oldRevision = service.GetLatestRevisionByDocId(documentId, _requestItem.Session.PrjUserId);
                // The local revision's timestamp, or 0 when there is none, is placed on the
                // request item before the server call.
                _requestItem.LastSyncTimestamp = oldRevision == null ? 0L : oldRevision.Timestamp;

                revision = CXApplication.ServiceManager.GetLatestAccessibleRevision(_requestItem, documentId);
            }
            catch (Exception ex)
            {
                string x = ex.Message;
            }

            // A failed lookup is handled the same way as a missing revision.
            if (revision == null)
            {
                result.FinshedItems = 0;
                result.ActuallySyncedItems = 0;
                return result;
            }

            result.ActuallySyncedItems = 1;


            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                //update the old revision is change to un-viewable
                if (oldRevision != null)
                {
                    // The replaced revision's row keeps its edit right and permission; unlike
                    // SaveRevision, no IsDLAnnotation value is set here.
                    service.SaveRevisionSecurity(new RevisionSecurity
                    {
                        IsViewable = false,
                        RevisionId = oldRevision.Id,
                        IsCanEdit = oldRevision.IsCanEdit,
                        RevPermission = oldRevision.RevPermission,
                        PrjUserId = _requestItem.Session.PrjUserId
                    });
                }

                if (revision.FileInfo == null)
                {
                    revision.FileInfo = new CxFileInfo { Id = -revision.Id, Type = CxFileType.Document };
                    revision.FileInfoId = revision.FileInfo.Id;
                }

                if (revision.Status == null)
                {
                    revision.Status = new RevisionStatus { Id = -revision.Id, ProjectId = _requestItem.Session.ProjectId };
                    revision.RevisionStatusId = revision.Status.Id;
                }

                // Reset first, so a value sent by the server never survives; it changes only when
                // the old revision had downloads, by the same rule as in SaveRevision.
                revision.DownloadFileType = DownloadFileType.Not;
                if ((oldRevision != null) && (oldRevision.DownloadFileType > DownloadFileType.Not))
                {
                    if (revision.Id == oldRevision.Id || FileDownloadHelper.IsPdfFile(CXApplication.Current.FileService.GetRevisionPath("", revision)))//pdf file
                    {
                        revision.DownloadFileType = oldRevision.DownloadFileType;
                    }
                    else
                    {
                        revision.DownloadFileType = DownloadFileType.NonPdfFile;
                    }
                }

                service.SaveRevision(revision, false);

                //save the new revision is viewable
                service.SaveRevisionSecurity(new RevisionSecurity
                {
                    IsViewable = true,
                    RevisionId = revision.Id,
                    PrjUserId = _requestItem.Session.PrjUserId,
                    IsCanEdit = revision.IsCanEdit,
                    RevPermission = revision.RevPermission,

                });

                transaction.Commit();
            }

            // Runs after the commit. No UpdateLocalFile call follows, so files of the replaced
            // revision stay as they are on this path.
            GetAnnotation(new List<int>() { revision.Id });
            result.FinshedItems = 1;

            return result;
        }

        /// <summary>
        /// Acts only when the revision was replaced by a different id, its upload finished and it
        /// is not a markup. Files are looked up under the backup location joined with the full path
        /// of the parent of the register document's folder, so revision.RegisterDoc.Folder must be
        /// loaded.
        /// </summary>
        private void UpdateLocalFile(Revision revision, int newRevisionId, bool downloadFile = true)
        {
            if (revision != null && revision.Id != newRevisionId && revision.UpLoadFinish && !revision.IsMarkUp)
            {
                // Files of the replaced revision are deleted only when such an overdue revision
                // exists for the document; otherwise they stay on disk.
                var overdueRevision = service.GetOverdueRevisionsByDocId(revision.RegisterDocId, _requestItem.Session.PrjUserId);//latest overdue revision
                string backupLocation = _requestItem.Session.LoginInfo.BackupLocation ?? string.Empty;

                var regFolder = folderService.GetFolder(revision.RegisterDoc.Folder.ParentId);

                if (regFolder != null)
                {
                    string folderPath = Utilities.PathCombine(backupLocation, regFolder.FullPath);

                    string previousDownloadedRevisionPath = CXApplication.Current.FileService.GetRevisionPath(folderPath, revision);
                    if (CXApplication.Current.FileService.FileExists(previousDownloadedRevisionPath))
                    {
                        if (overdueRevision != null)
                        {
                            CXApplication.Current.FileService.DeleteFile(previousDownloadedRevisionPath);
                        }

                        // A download of the replacement revision is queued only when the old file
                        // was on disk, so revisions that were never downloaded are not fetched
                        // here.
                        if (downloadFile)
                        {
                            SyncFactory.DownloadRevisionFile(null, newRevisionId, 0, QueueManager.SyncRequestSourceType.NORMAL_SYNC, 12);
                        }
                    }

                    string previousDownloadedThumbPath = CXApplication.Current.FileService.GetRevisionPath(folderPath, revision, true);
                    // The thumbnail follows the same deletion rule but triggers no download.
                    if (CXApplication.Current.FileService.FileExists(previousDownloadedThumbPath) && overdueRevision != null)
                    {
                        CXApplication.Current.FileService.DeleteFile(previousDownloadedThumbPath);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the WTX report as a PDF and writes it under the backup location, creating the
        /// folder first when needed.
        /// </summary>
        public SyncResultItem DownloadWTXPdfReport()
        {
            var syncItem = new SyncResultItem();

            FileResponse response = CXApplication.ServiceManager.GetWTXReportAsPdf(_requestItem);
            if (response != null)
            {
                // The lock covers folder creation and writing, so two requests cannot write the
                // report file at the same time.
                lock (wtxReportLockObj)
                {
                    string filePath = CXApplication.Current.FileService.GetWTXPdfReportFullPath(_requestItem.Session.LoginInfo.BackupLocation);
                    string dir = Path.GetDirectoryName(filePath);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    CXApplication.Current.FileService.SaveDownloadFile(filePath, response.FileData);

                    syncItem.ActuallySyncedItems = 1;
                    syncItem.FinshedItems = 1;
                    // Local clock ticks, not a server timestamp.
                    syncItem.HighTimestamp = DateTime.Now.Ticks;
                }
            }
            else
            {
                // The result keeps its default values and no exception is raised.
                LoggerUtility.Log(LORDAVIO.Client.QueueManager.RunTime.SyncManager.Current.Logger, string.Format("Api return a null FileResponse when export WTX Report. ProjectId:{0},PrjUserId:{1}", _requestItem.Session.ProjectId, _requestItem.Session.PrjUserId));
            }

            return syncItem;
        }

        /// <summary>
        /// Get Annotations by RevisionIds.
        /// </summary>
        private bool GetAnnotation(List<int> revisionIds)
        {
            // Always returns true. Only annotations with the Server created type are passed to the
            // delete, and the fetched list replaces them in one transaction.
            IUserfieldService userfieldservice = Ioc.Resolve<IUserfieldService>();

            List<CxAnnotation> annotationList = CXApplication.ServiceManager.GetAnnotationOnRevisions(_requestItem, revisionIds);

            // With no annotations returned, existing server annotations are still cleared.
            if (annotationList.Any() || revisionIds.Any())
            {
                using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    foreach (int id in revisionIds)
                    {
                        // Deleting before saving makes annotations removed on the server disappear
                        // locally.
                        userfieldservice.DeleteAnnonationsByCondition(id, AnnotationCreatedType.Server);
                    }

                    foreach (CxAnnotation annotation in annotationList)
                    {
                        // The container size is copied into two fields, and each saved annotation
                        // is stamped Server so the next refresh deletes and replaces it again.
                        annotation.ContainerHeight = annotation.ContainerSize.height;
                        annotation.ContainerWidth = annotation.ContainerSize.width;
                        annotation.CreatedType = AnnotationCreatedType.Server;
                        userfieldservice.SaveAnnotation(annotation,false);
                    }
                    transaction.Commit();
                }

                //Get Linked Document Annotation
                List<long> DocIDs = annotationList.Where(x => x.Type ==
                    AnnotationType.WordDocumentLinkedDrawStamp).Select(x => x.DocumentId).ToList();

                // Ids already held locally, as returned by GetDocumentsForComment, are excluded
                // and the rest are queued with timestamp 0. E.g. linked ids 5, 6, 7, 7 with 6 held
                // locally queue 5 and 7 once each, since Except also drops duplicates.
                if (DocIDs.Any())
                {
                    IDocumentService documentService = Ioc.Resolve<IDocumentService>();
                    IList<long> effectiveIds = documentService.GetDocumentsForComment(DocIDs).Select(x => x.Id).ToList();

                    SyncFactory.DownloadDoucmentByIds(SYNCDOCUMENTSFLAG, DocIDs.Except(effectiveIds).Select(x => new ItemSync { Id = x, Timestamp = 0 }).ToArray(), QueueManager.SyncRequestSourceType.NORMAL_SYNC, 4);
                }
            }
            return true;
        }

        /// <summary>
        /// delete both thumb files and spf files for old revision
        /// </summary>
        private void DeleteLocalFile(Revision revision)
        {
            // Deletes both files without first checking that they exist; RegisterDoc.Folder must
            // be loaded.
            if (revision != null)
            {
                string backupLocation = _requestItem.Session.LoginInfo.BackupLocation ?? string.Empty;

                var regFolder = folderService.GetFolder(revision.RegisterDoc.Folder.ParentId);

                if (regFolder != null)
                {
                    string folderPath = Utilities.PathCombine(backupLocation, regFolder.FullPath);

                    string previousDownloadedThumbPath = CXApplication.Current.FileService.GetRevisionPath(folderPath, revision, true);
                    if (!string.IsNullOrWhiteSpace(previousDownloadedThumbPath))
                    {
                        CXApplication.Current.FileService.DeleteFile(previousDownloadedThumbPath);
                    }
                    string previousDownloadedRevisionPath = CXApplication.Current.FileService.GetRevisionPath(folderPath, revision);
                    if (!string.IsNullOrWhiteSpace(previousDownloadedRevisionPath))
                    {
                        CXApplication.Current.FileService.DeleteFile(previousDownloadedRevisionPath);
                    }
                }
            }
        }

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
