/*
 * Uploads locally created or edited documents and their signature images to the server, then
 * rewrites local rows so they carry server-assigned ids. UploadDocument is the entry point: it
 * uploads pending signatures, hands off to UploadNewDocument or UplaodExistingDocument, and both
 * of those call SyncDocument for the server save and the local cleanup. SyncDocument keeps the
 * server's copy of a conflicting document in an instance field that UplaodExistingDocument reads
 * right after, so the two must run in that order on the same instance. A static lock is shared by
 * the static UploadDocuments queuer and the attachment-upload queuing after a successful save.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using System.Linq;
using System.Threading;
using LORDAVIO.Client.Database;
// Both Connector and Database hold a Utilities class; the Connector one is meant here.
using Utilities = LORDAVIO.Client.Connector.Utilities;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class DocumentUploadSyncHelper : SyncHelperBase
    {
        /// <summary>
        /// Shared by every instance and by the static UploadDocuments, so queuing a document upload
        /// and queuing attachment uploads never overlap.
        /// </summary>
        private static readonly object _lockObj = new object();

        /// <summary>
        /// Set by SyncDocument when the server reports an object conflict, and read by
        /// UplaodExistingDocument in its SafeFailed branch on the same instance.
        /// </summary>
        private CxDocument _conflictServerDocument;

        /// <summary>
        /// Raised when an edited document still conflicts with the server's copy after the
        /// automatic merge and is flagged for the user.
        /// </summary>
        public static event EventHandler<ParameterEventArgs<CxDocument>> ConflictHappened;

        /// <summary>
        /// Carries a one-entry map from the local temporary id to the id the document has after
        /// upload, so listeners can re-point their references.
        /// </summary>
        public static event EventHandler<ParameterEventArgs<Dictionary<long, long>>> UploadDocumentHandler;

        /// <summary>
        /// Raised when the server rejects a save with a pre-check error message; the map pairs the
        /// document with that message.
        /// </summary>
        public static event EventHandler<ParameterEventArgs<Dictionary<CxDocument, string>>>
            UploadDocumentFailHappened;

        private IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

        private IFileService _fileService = CXApplication.Current.FileService;

        public DocumentUploadSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }

        /// <summary>
        /// Reads the signature image stored under the local id, uploads it as a single-part
        /// attachment, and re-files the image and a local UserSignature row under the server id.
        /// Returns 0 when no local image exists and throws when the server returns a non-positive
        /// id. Example: local id -3 and server id 57 move Signature/-3.png to Signature/57.png.
        /// </summary>
        public int UploadSignature(int signatureId, SignatureFormatType formateType)
        {
            var fileService = CXApplication.Current.FileService;
            // The local signature id names the PNG in the sandbox Signature folder, so a negative
            // temporary id gives a file such as "-3.png".
            var signaturePath = $"{CXApplication.Current.FileService.SandBoxPath}/Signature/{signatureId}.png";

            var data = fileService.GetFileData(signaturePath);
            if (data == null)
                return 0;

            var attachment = new AttachmentInfo
            {
                DocumentId = 0,
                AttachmentId = 0,
                PartNumber = 1,
                TolatParts = 1,
                Content = data
            };
            // DocumentId and AttachmentId are 0 because the signature is saved for the user and is
            // not yet bound to a document.
            var newSignatureId = CXApplication.ServiceManager.SaveSignatureFile(_requestItem,
                _requestItem.Session.PrjUser.GlobalUserId, formateType, attachment);
            if (newSignatureId > 0)
            {
                var newPath = $"{CXApplication.Current.FileService.SandBoxPath}/Signature/{newSignatureId}.png";
                // Copy and then delete, so the image ends up only under the new server id that the
                // saved UserSignature row points to.
                _fileService.CopyFile(signaturePath, newPath);
                _fileService.DeleteFile(signaturePath);

                var userfieldService = Ioc.Resolve<IUserfieldService>();
                using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    userfieldService.SaveUserSignature(new UserSignature
                    {
                        Id = newSignatureId,
                        GlobalUserId = _requestItem.Session.PrjUser.GlobalUserId,
                        SignatureType = formateType.ToSignatureType(),
                        Status = RowStatusType.ACTIVE
                    });
                    tran.Commit();
                }
            }
            else
                throw new Exception("Upload Signature Fail");

            return newSignatureId;
        }

        /// <summary>
        /// Runs one document upload and turns its UploadStatus into a SyncResultItem. Every status
        /// except Failed counts as one finished item; SafeFailed also sets IsSafeFailed. The
        /// id-mapping event is raised only when the status is neither Failed nor AddNewFailed.
        /// Example: AddNewFailed gives IsFailed false and FinshedItems 1, and raises no event.
        /// </summary>
        public SyncResultItem UploadDocument(CxDocument document)
        {
            var result = new SyncResultItem { IsFailed = true };
            UploadStatus uploadStatus;

            // The net effect of these three lines is that DueDate keeps its ticks and ends with
            // Kind Unspecified.
            var dueDateWithTime = DateTime.SpecifyKind(document.DueDate, DateTimeKind.Unspecified);
            document.DueDate = document.DueDate.ToUniversalTime();
            document.DueDate = dueDateWithTime;

            // Build related doc string
            var relatedDocIds = string.Empty;
            // Only "R" links with a positive id go into the string. Example: related ids 12, -3
            // and 40 give "12,40".
            if (document.RelatedDocuments.Any(x => x.Code == "R"))
                relatedDocIds =
                    string.Join(",",
                        document.RelatedDocuments.Where(x => x.RelatedDocumentId > 0 && x.Code == "R")
                            .Select(x => x.RelatedDocumentId).ToArray());

            // A negative UserSignatureId marks a signature captured offline, whose image must be
            // uploaded before the document so the value can point at the server id.
            if (document.UserFieldValues.Any(x => x.UserSignatureId != null && x.UserSignatureId < 0))
            {
                var ufService = Ioc.Resolve<IUserfieldService>();
                // Looks up the signature user fields by base id, so each pending signature is
                // uploaded with the SignatureFormatType its field defines.
                var signatureFields = ufService.GetSignatureUserFields(document.UserFieldValues
                    .Where(x => x.UserSignatureId != null && x.UserSignatureId < 0 &&
                                x.PrjDocSettingUserField.UserField.Type == Connector.CXApi.UserFieldType.SIGNATURE)
                    .Select(x => x.PrjDocSettingUserField.UserFieldBaseId).ToList());
                foreach (var userfield in document.UserFieldValues.Where(x =>
                             x.UserSignatureId != null && x.UserSignatureId < 0))
                {
                    // UploadSignature throws when the server rejects the image, so a failed
                    // signature stops the whole document upload before anything is sent.
                    userfield.UserSignatureId = UploadSignature((int)userfield.UserSignatureId,
                        signatureFields.FirstOrDefault(x => x.UserFieldBaseId == userfield.PrjDocSettingUserField.UserFieldBaseId).SignatureType);
                    userfield.UFValue = userfield.Value;
                }
            }

            // Captured before uploading, because SyncDocument overwrites document.Id with the
            // server id on success.
            var tempId = document.Id;
            if (document.IsNewDocument)
            {
                uploadStatus = UploadNewDocument(document);
                // Related documents that still reference this document by its temporary id are
                // patched only after a new, non-split document was saved.
                if (!string.IsNullOrEmpty(relatedDocIds) && uploadStatus != UploadStatus.Failed &&
                    uploadStatus != UploadStatus.AddNewFailed)
                    if (document.SplitFromDocumentId == 0)
                        foreach (var relatedDocId in document.RelatedDocuments.Where(x => x.Code == "R")
                                     .Select(x => x.RelatedDocumentId))
                        {
                            int tryGetTimes = 0;

                            var relatedDoc = _documentService.GetDocument(relatedDocId, false);
                            // tryGetTimes is incremented at the top and checked with <= 5, so up
                            // to six passes are made, each failed pass sleeping one second before
                            // re-reading the related document.
                            while (tryGetTimes <= 5)
                            {
                                //Normally, only need 1 time to get right docuemnt. If don't try 6 times, stop.
                                tryGetTimes++;

                                if (relatedDoc != null)
                                {
                                    var associatedDcrDocUFs = relatedDoc.UserFieldValues
                                        .Where(x => x.PrjDocSettingUserField != null &&
                                                    x.PrjDocSettingUserField.UserField.Type ==
                                                    UserFieldType.ASSOCIATEDDOCUMENT).ToList();

                                    // Finds the associated-document field whose comma list still
                                    // holds the temporary id. Example: "12,-3" with tempId -3 and
                                    // server id 45 becomes "12,45".
                                    var dcrDocUF = associatedDcrDocUFs.FirstOrDefault(x =>
                                        x.UFValue.Split(',').Contains(tempId.ToString()));
                                    if (dcrDocUF != null)
                                    {
                                        var updatedUFValues = dcrDocUF.UFValue.TrimedSplit(",").ToList();
                                        updatedUFValues.Remove(tempId.ToString());
                                        updatedUFValues.Add(document.Id.ToString());
                                        // Distinct guards against the server id appearing twice
                                        // when the list already held it.
                                        updatedUFValues = updatedUFValues.Distinct().ToList();
                                        var relatedDocUfSaver = UserfieldValueSaverFactory.Create(dcrDocUF,
                                            string.Join(",", updatedUFValues.ToArray()));
                                        // The saver assigns the new list to the field's typed
                                        // values; UFValue is then set to the same joined string so
                                        // both agree before saving.
                                        relatedDocUfSaver.TryAssignValue();
                                        dcrDocUF.UFValue = string.Join(",", updatedUFValues.ToArray());

                                        using (var tran = CXDatabaseApplication.Current.TransactionScope
                                                   .BeginTransaction())
                                        {
                                            var documentService = Ioc.Resolve<IDocumentService>();
                                            documentService.SaveUserfieldValue(dcrDocUF);
                                            tran.Commit();
                                        }

                                        // Queues a low-priority upload of the patched field,
                                        // passing the new server id so the server copy of the
                                        // related document gets the change too.
                                        SyncFactory.UploadUserField(null, dcrDocUF.Id, (int)SyncActionType.Add,
                                            document.Id.ToString(), SyncRequestSourceType.RunTimeSource,
                                            (int)SyncRequestPriorityType.Low, null, null);
                                        // Once one field is patched the retry loop ends; only the
                                        // first matching associated-document field of each related
                                        // document is updated.
                                        break;
                                    }

                                    Thread.Sleep(1000);
                                    relatedDoc = _documentService.GetDocument(relatedDocId, false);
                                }
                                else
                                {
                                    Thread.Sleep(1000);
                                    relatedDoc = _documentService.GetDocument(relatedDocId, false);
                                }
                            }
                        }
            }
            else
                uploadStatus = UplaodExistingDocument(document);

            // Build Associated Relationship
            if (!string.IsNullOrEmpty(relatedDocIds))
                CXApplication.ServiceManager.SaveRelatedDoc(_requestItem, document.Id, relatedDocIds);

            // Uploaded, SafeFailed and AddNewFailed all count as finished, so the queue will not
            // retry them.
            if (uploadStatus != UploadStatus.Failed)
            {
                result.ActuallySyncedItems = 1;
                result.IsFailed = false;
                result.FinshedItems = 1;

                if (uploadStatus == UploadStatus.SafeFailed)
                {
                    result.IsSafeFailed = true;
                }

                if (uploadStatus != UploadStatus.AddNewFailed)
                {
                    Utilities.SafeRaise(UploadDocumentHandler, this,
                        new ParameterEventArgs<Dictionary<long, long>>(new Dictionary<long, long>
                        {
                            { tempId, document.Id }
                        }));
                }
            }

            return result;
        }

        /// <summary>
        /// Prepares a locally created document for its first server save and cleans up locally from
        /// the result: AddNewFailed deletes the temporary local document, while Failed leaves it
        /// for a later retry. Annotations on the document's attachments supply register document
        /// ids that are sent as a comma list with the save.
        /// </summary>
        private UploadStatus UploadNewDocument(CxDocument document)
        {
            // A zero timestamp on the request marks this as a create, which has no earlier server
            // version to compare against.
            _requestItem.LastSyncTimestamp = 0;
            var docId = document.Id;
            // Id 0 asks the server for a new row; the temporary local id stays in docId for
            // annotations, files and cleanup.
            document.Id = 0;
            document.IsUpdated = false;
            string associatedDocIds = null;
            if (document.Attachments.Any())
            {
                IList<CxAnnotation> annotations = Ioc.Resolve<IUserfieldService>().GetAnnotationsByDocumentId(docId);
                if (annotations.Any())
                {
                    // Each annotated revision is read with its pins, and its register document id
                    // is appended. Example: two revisions in registers 7 and 9 give "7,9".
                    var revisionIds = annotations.Select(x => x.RevisionId).Distinct().ToList();
                    foreach (int id in revisionIds)
                    {
                        Revision revision = Ioc.Resolve<IRevisionService>().GetRevisionAndPins(id, false);
                        if (revision != null && revision.RegisterDoc != null)
                        {
                            if (string.IsNullOrEmpty(associatedDocIds))
                                associatedDocIds = revision.RegisterDoc.DocumentId.ToString();
                            else
                                associatedDocIds = associatedDocIds + "," + revision.RegisterDoc.DocumentId;
                        }
                    }
                }
            }

            // Only a workflow id is held locally, so a minimal active FormWorkflow object is
            // attached for the server to resolve.
            if (document.FormWorkflowId > 0)
                document.FormWorkflow = new FormWorkflow
                {
                    Id = document.FormWorkflowId,
                    Status = RowStatusType.ACTIVE
                };

            var uploadResult = SyncDocument(_requestItem, document, docId, associatedDocIds, true);
            switch (uploadResult)
            {
                // AddNewFailed deletes the local temporary document; Failed keeps it for retry.
                case UploadStatus.Failed:
                    break;
                case UploadStatus.AddNewFailed:
                    using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        _documentService.DeleteDocument(docId);
                        tran.Commit();
                    }

                    break;
                // Writes the document's timestamp onto the local row that still has the temporary
                // id.
                case UploadStatus.Successful:
                    using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        _documentService.UpdateTimestampForDocument(docId, document.Timestamp,
                            _requestItem.Session.PrjUserId);
                        tran.Commit();
                    }

                    break;
            }

            return uploadResult;
        }

        /// <summary>
        /// Saves an edited copy of a server document. The local edit lives under a negative
        /// temporary id, and OriginalDocumentId names the server row it came from. On an object
        /// conflict it compares the local original, the local edit and the server's latest copy to
        /// decide whether to retry automatically or flag the conflict for the user.
        /// </summary>
        private UploadStatus UplaodExistingDocument(CxDocument document)
        {
            var tempDocId = document.Id; //negative id
            var serverDocId = document.OriginalDocumentId; // Server Id
            // The save targets the server row, while tempDocId still identifies the local edit for
            // cleanup.
            document.Id = serverDocId;
            document.IsUpdated = false;
            var uploadResult = SyncDocument(_requestItem, document, tempDocId);
            switch (uploadResult)
            {
                // Reads _conflictServerDocument, which SyncDocument has just filled for this
                // instance.
                case UploadStatus.SafeFailed:
                    using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        var latestDoc = _conflictServerDocument;
                        var localOriginalDoc = _documentService.GetDocument(serverDocId, false);

                        // Differences between the stored original and the server's latest copy
                        // show the server changed since the edit was taken; only then is the edit
                        // checked against the latest copy.
                        var documentConflict =
                            _documentService.GetDocumentConflictsByDocuments(localOriginalDoc, latestDoc);
                        var localDoc = _documentService.GetDocument(tempDocId, false);
                        if (documentConflict != null && documentConflict.Count > 0)
                        {
                            documentConflict = _documentService.GetDocumentConflictsByDocuments(localDoc, latestDoc);
                            if (documentConflict != null && documentConflict.Count > 0)
                            {
                                // The server's latest copy replaces the local original first, so
                                // later comparisons start from current server data.
                                _documentService.SaveDocument(latestDoc, _requestItem.Session.PrjUserId,
                                    false);
                                // When another user authored the document, a conflict on the
                                // subject alone is settled by taking the server title, and the
                                // edit is retried without flagging. If the current user is the
                                // author, any remaining conflict is flagged.
                                if (localDoc.AuthorPrjUserCode !=
                                    CXApplication.Current.Session.PrjUser.PrjUserCode)
                                {
                                    // Example: one Subject conflict makes onlyTitle true and
                                    // IsConflict false; a Subject conflict plus any other makes
                                    // IsConflict true.
                                    var onlyTitle = documentConflict.Count == 1 &&
                                                    documentConflict.Any(x => x.Type == ConflictType.Subject);
                                    var title = documentConflict.FirstOrDefault(x => x.Type == ConflictType.Subject);
                                    if (title != null)
                                        localDoc.Title = title.ServerValue.Value;
                                    localDoc.IsConflict = !onlyTitle;
                                }
                                else
                                {
                                    localDoc.IsConflict = true;
                                }

                                if (localDoc.IsConflict)
                                {
                                    _documentService.SaveDocument(localDoc, _requestItem.Session.PrjUserId,
                                        false);
                                    // A flagged conflict leaves the upload queue, so the temporary
                                    // id's in-progress mark and id mapping are dropped and it is
                                    // not retried.
                                    Utilities.SafeRaise(ConflictHappened, this, localDoc);
                                    DocumentIdItemManager.Current.RemoveUploadingDocumentId(tempDocId);
                                    DocumentIdItemManager.Current.RemoveDocumentIdMapping(tempDocId);
                                }
                                else
                                {
                                    _documentService.SaveDocument(localDoc, _requestItem.Session.PrjUserId,
                                        false);
                                    // The retry is queued on a pool thread so the current request
                                    // finishes and its transaction commits before the next upload
                                    // of the same local document is queued.
                                    ThreadPool.QueueUserWorkItem(async =>
                                    {
                                        SyncFactory.UploadDocuments(null, localDoc.Id,
                                            SyncRequestSourceType.RunTimeSource,
                                            (int)SyncRequestPriorityType.Low, typeof(UploadDocumentUiResponse),
                                            new SyncRequestComparable(), 0);
                                    });
                                }

                                tran.Commit();
                                return uploadResult;
                            }
                        }
                        else if (latestDoc != null)
                        {
                            // With no difference between the stored original and the server copy,
                            // the edit only takes the server's newer timestamp and stays queued,
                            // so a later attempt can pass the server's check.
                            document.Timestamp = latestDoc.Timestamp;
                            _documentService.SaveDocument(document, _requestItem.Session.PrjUserId, false);
                            tran.Commit();
                        }
                    }

                    break;
                case UploadStatus.Successful:
                    using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        _documentService.UpdateTimestampForDocument(tempDocId, document.Timestamp,
                            _requestItem.Session.PrjUserId); //update current timestamp.
                        tran.Commit();
                    }

                    break;
                case UploadStatus.AddNewFailed:
                    using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        _documentService.DeleteDocument(tempDocId);
                        tran.Commit();
                    }

                    break;
            }

            return uploadResult;
        }

        /// <summary>
        /// Sends the document to the server and, on success, replaces the temporary local document
        /// with the server's copy in one transaction, keeping local-only attachments, user field
        /// values and annotations. A null response or any exception gives Failed and leaves local
        /// data untouched. ObjectConflict gives SafeFailed and stores the server copy; a PreCheck
        /// error with a message gives AddNewFailed and raises the fail event. In every non-success
        /// case that reaches the server, the temporary id's in-progress mark and id mapping are
        /// removed.
        /// </summary>
        private UploadStatus SyncDocument(RequestItem requestItem, CxDocument document, long tempDocId, string relatedDocIds = null, bool isNewDoc = false)
        {
            var uploadStatus = UploadStatus.Failed;

            //Reset the approval setting info for the draft document
            if (!document.PrjDocSettingDocStatus.DocumentStatus.IsForApproval)
            {
                // Approval recipients and approval status settings are cleared for statuses that
                // are not for approval, so none are sent with the save.
                document.PrjDocSettingDocStatus.ForApprovalUser = null;
                document.PrjDocSetting.CurrentDocSettingDocStatus = null;
                document.PrjDocSetting.ForApprovalDocSettingDocStatus = null;
                document.PrjDocSetting.ForApprovalUsers = null;
            }

            DocumentSyncResponse response;
            try
            {
                if (isNewDoc)
                {
                    if (document.SplitFromDocumentId > 0 && !string.IsNullOrEmpty(document.UpdAttachmentIds))
                    {
                        // For split documents the id list is sent with an "AT" prefix per id.
                        // Example: ",3,4" becomes "3,4" and then "AT3,AT4".
                        document.UpdAttachmentIds = "AT" + document.UpdAttachmentIds.TrimStart(',').Replace(",", ",AT");
                    }
                }

                response = CXApplication.ServiceManager.SaveDocument(requestItem, document, relatedDocIds, document.SplitFromDocumentId, document.UpdAttachmentIds);
                if (response == null)
                {
                    return uploadStatus;
                }
            }
            catch (Exception)
            {
                // Exceptions end the upload as Failed before the id mapping is touched, so the
                // document is retried later with its temporary id.
                return uploadStatus;
            }

            if (response.IsSuccess)
            {
                // From here document.Id is the server id; callers rely on this to map the
                // temporary id to the new one.
                document.Id = response.LatestDocument.Id;
                uploadStatus = UploadStatus.Uploaded;
                IUserfieldService userfieldService = Ioc.Resolve<IUserfieldService>();
                // The temporary-to-server id mapping is registered before the local rows are
                // swapped.
                DocumentIdItemManager.Current.Add(tempDocId, document.Id);
                // Annotations still refer to the temporary id; they are re-pointed here and saved
                // inside the transaction below, after the server copy is stored.
                IList<CxAnnotation> annotations = userfieldService.GetAnnotationsByDocumentId(tempDocId);
                if (annotations.Any())
                {
                    foreach (CxAnnotation annotation in annotations)
                    {
                        annotation.DocumentId = document.Id;
                    }
                }

                if (isNewDoc)
                {
                    // If it is new document, then copy file to new location, else copy by downloading
                    {
                        // Attachment files move from the temporary id's folder to the server id's
                        // folder, using the request's session when no current session exists.
                        _fileService.MoveAttachments(document.Attachments.ToList(),
                            CXApplication.Current.Session == null ? _requestItem.Session.PrjUserId : CXApplication.Current.Session.PrjUserId,
                            tempDocId,
                            response.LatestDocument.Id);
                    }

                    //update recent created documents format(tag)
                    List<long> documentIds = new List<long>();
                    documentIds = _documentService.GetRecentlyCreateDocuments(CXApplication.Current.Session.ProjectId,
                        CXApplication.Current.Session.PrjUserId);
                    // Keeps a short most-recent-first list. Example: [a,b,c,d,e] drops e, then the
                    // new id goes first, giving [n,a,b,c,d].
                    if (documentIds.Count() >= 5)
                        documentIds.RemoveAt(4);
                    documentIds.Insert(0, document.Id);
                    using (ITransactionWrapper tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        _documentService.SaveRecentlyCreateDocumentIds(new RecentlyCreateDocumentIds
                        {
                            PrjUserId = _requestItem.Session.PrjUserId,
                            ProjectId = _requestItem.Session.ProjectId,
                            DocumentIds = string.Join(",", documentIds.ToArray())
                        });
                        tran.Commit();
                    }
                }

                // Keep all neccessary data
                List<CxAttachment> addedAttachments = document.Attachments.Where(x => x.Id < 0).ToList();
                using (ITransactionWrapper tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    if (!string.IsNullOrEmpty(document.DeleteAttachments))
                    {
                        // DeleteAttachments is a comma list of ids parsed with int.Parse; each
                        // id's row is deleted and, if the document still lists it, its image and
                        // thumbnail files are removed too.
                        var ids = document.DeleteAttachments.Split(',').Select(x => int.Parse(x));
                        var attachmentService = Ioc.Resolve<IAttachmentService>();
                        var fileService = Ioc.Resolve<IFileService>();
                        foreach (var id in ids)
                        {
                            var item = document.Attachments.FirstOrDefault(x => x.Id == id);
                            attachmentService.DeleteAttachmentById(id);
                            if (item != null)
                            {
                                document.Attachments.Remove(item);
                                fileService.DeleteFile(item.RealImagePath);
                                if (!string.IsNullOrEmpty(item.ThumbnailImagePath))
                                    fileService.DeleteFile(item.ThumbnailImagePath);
                            }
                        }
                    }

                    // Location and post code are taken from the local document, and attachments
                    // are re-bound to the server id before the server copy is stored.
                    response.LatestDocument.LocationAddress = document.LocationAddress;
                    response.LatestDocument.PostCode = document.PostCode;
                    document.Attachments.ForEach(x => x.DocumentId = document.Id);
                    // Adding the local-only attachments to the server copy keeps them in the local
                    // store until the attachment upload queued below sends them.
                    response.LatestDocument.Attachments.AddRange(document.Attachments.Where(x => x.Id < 0).ToList());
                    // Only log entries with a positive id, which the server already holds, are
                    // carried over.
                    if (document.FilteredLogs != null)
                        response.LatestDocument.FilteredLogs = document.FilteredLogs.Where(x => x.Id > 0).ToList();
                    //Ensure Attachment UserFieldValues
                    if (addedAttachments.Any())
                    {
                        // A pending attachment in a user field needs its field value row; when the
                        // server copy lacks that field and row index, the local value is re-bound
                        // to the server id and added.
                        foreach (var att in addedAttachments.Where(x => x.PrjDocSettingUserfieldId > 0))
                        {
                            if (
                                !response.LatestDocument.UserFieldValues.Any(x =>
                                    x.PrjDocSettingUserFieldId == att.PrjDocSettingUserfieldId &&
                                    x.RowIndex == att.UFRowIndex))
                            {
                                var uf = document.UserFieldValues.FirstOrDefault(x =>
                                    x.PrjDocSettingUserFieldId == att.PrjDocSettingUserfieldId &&
                                    x.RowIndex == att.UFRowIndex);
                                if (uf != null)
                                {
                                    uf.DocumentId = response.LatestDocument.Id;
                                    response.LatestDocument.UserFieldValues.Add(uf);
                                }
                            }
                        }
                    }

                    //ensure all DCR no of document
                    var associatedDcrDocUFs = document.UserFieldValues
                        .Where(x => x.PrjDocSettingUserField != null &&
                                    x.PrjDocSettingUserField.UserField.Type == UserFieldType.ASSOCIATEDDOCUMENT &&
                                    x.UserfieldDocumentValues.Any(n => n.DocumentId < 0)).ToList();
                    foreach (var docUF in associatedDcrDocUFs)
                    {
                        if (
                            !response.LatestDocument.UserFieldValues.Any(x =>
                                x.PrjDocSettingUserFieldId == docUF.PrjDocSettingUserFieldId &&
                                x.RowIndex == docUF.RowIndex))
                        {
                            var uf = document.UserFieldValues.FirstOrDefault(x =>
                                x.PrjDocSettingUserFieldId == docUF.PrjDocSettingUserFieldId &&
                                x.RowIndex == docUF.RowIndex);
                            if (uf != null)
                            {
                                uf.DocumentId = response.LatestDocument.Id;
                                response.LatestDocument.UserFieldValues.Add(uf);
                            }
                        }
                        else
                        {
                            var uf = response.LatestDocument.UserFieldValues.FirstOrDefault(x =>
                                x.PrjDocSettingUserFieldId == docUF.PrjDocSettingUserFieldId &&
                                x.RowIndex == docUF.RowIndex);

                            // When the server copy has the field, local and server lists are
                            // merged without duplicates. Example: local "5,-2" and server "5,8"
                            // become "5,-2,8".
                            var updatedUFValues = docUF.UFValue.TrimedSplit(",").ToList();
                            updatedUFValues.AddRange(uf.UFValue.TrimedSplit(",").ToList());
                            updatedUFValues = updatedUFValues.Distinct().ToList();

                            // The setting field is taken from the local value so the saver can
                            // assign the merged list to the server copy's value.
                            uf.PrjDocSettingUserField = docUF.PrjDocSettingUserField;
                            var relatedDocUfSaver = UserfieldValueSaverFactory.Create(uf,
                                string.Join(",", updatedUFValues.ToArray()));
                            relatedDocUfSaver.TryAssignValue();
                            uf.UFValue = string.Join(",", updatedUFValues.ToArray());
                        }
                    }

                    //Delete temp
                    _documentService.DeleteDocument(tempDocId);

                    // FormWorkflowId is derived from the returned FormWorkflow object, or set to 0
                    // when there is none.
                    response.LatestDocument.FormWorkflowId = response.LatestDocument.FormWorkflow != null
                        ? response.LatestDocument.FormWorkflow.Id
                        : 0;
                    _documentService.SaveDocument(response.LatestDocument, _requestItem.Session.PrjUserId, false);
                    if (annotations.Any())
                    {
                        foreach (CxAnnotation annotation in annotations)
                        {
                            userfieldService.SaveAnnotation(annotation, true);
                        }
                    }

                    tran.Commit();
                }

                // Runs after commit, so the temporary id's folder is removed only once the server
                // copy is stored.
                CXApplication.Current.FileService.DeleteFolder(_requestItem.Session.PrjUserId, tempDocId);

                // Pending attachments are queued under the shared lock, so this cannot overlap
                // UploadDocuments queuing a document upload.
                if (addedAttachments.Any())
                    lock (_lockObj)
                        SyncFactory.UploadAttachments(null, document.Id,
                            SyncRequestSourceType.RunTimeSource,
                            (int)SyncRequestPriorityType.Low, null,
                            new SyncRequestComparable(), 0);
            }
            else
            {
                if (response.ErrorType == ResponseErrorType.ObjectConflict)
                {
                    uploadStatus = UploadStatus.SafeFailed;
                    // The server's current copy is fetched and given its local status object so
                    // UplaodExistingDocument can compare it field by field.
                    _conflictServerDocument = CXApplication.ServiceManager.GetDocument(requestItem, document.Id);
                    if (_conflictServerDocument != null)
                    {
                        var latestStatus = Ioc.Resolve<IPrjDocSettingDocStatusService>()
                            .GetPrjDocSettingDocStatusByStautsId(_conflictServerDocument.PrjDocSettingDocStatusId);
                        _conflictServerDocument.PrjDocSettingDocStatus = latestStatus;
                    }
                }
                else if (response.ErrorType == ResponseErrorType.PreCheck && !string.IsNullOrEmpty(response.ErrorMsg))
                {
                    // AddNewFailed makes both callers delete the local temporary document, so it
                    // is only used for a server pre-check rejection that carries a message.
                    uploadStatus = UploadStatus.AddNewFailed;
                    Utilities.SafeRaise(UploadDocumentFailHappened, this,
                        new ParameterEventArgs<Dictionary<CxDocument, string>>(
                            new Dictionary<CxDocument, string> { { document, response.ErrorMsg } }));
                }

                DocumentIdItemManager.Current.RemoveUploadingDocumentId(tempDocId);
                DocumentIdItemManager.Current.RemoveDocumentIdMapping(tempDocId);
            }

            return uploadStatus;
        }

        /// <summary>
        /// Stamps doc.Id onto all user field values, addressees, attachments and logs, deletes the
        /// rows listed in DeleteAttachments and then empties that list, and keeps only logs with a
        /// positive id. FilteredLogs must be non-null here, because Where is called on it directly.
        /// </summary>
        private void RefreshDocObject(CxDocument doc)
        {
            foreach (var userfieldValue in doc.UserFieldValues)
            {
                userfieldValue.DocumentId = doc.Id;
            }

            foreach (var addressee in doc.Addresses)
            {
                addressee.DocumentId = doc.Id;
            }

            foreach (var attachment in doc.Attachments)
            {
                attachment.DocumentId = doc.Id;
            }

            if (!string.IsNullOrEmpty(doc.DeleteAttachments))
            {
                var ids = doc.DeleteAttachments.Split(',').Select(x => int.Parse(x));
                foreach (var id in ids)
                {
                    Ioc.Resolve<IAttachmentService>().DeleteAttachmentById(id);
                }

                doc.DeleteAttachments = string.Empty;
            }

            doc.FilteredLogs = doc.FilteredLogs.Where(x => x.Id > 0).ToList();
            foreach (var log in doc.FilteredLogs)
            {
                log.DocumentId = doc.Id;
            }
        }

        /// <summary>
        /// Under the shared lock, orders the documents waiting for upload with new documents first
        /// by descending id, then edited ones. The loop breaks after its first pass, so each call
        /// queues at most one request. Example: new -1 and -4 and edited -2 order as -1, -4, -2,
        /// and only -1 is queued. The logged count is the whole list.
        /// </summary>
        public static void UploadDocuments(int priority = 5)
        {
            lock (_lockObj)
            {
                var docs = Ioc.Resolve<IDocumentService>().GetDocumentsForUploading();
                if (!docs.Any())
                    return;

                var docList = docs.Where(m => m.IsNewDocument).OrderByDescending(y => y.Id).ToList();
                docList.AddRange(docs.Where(x => !x.IsNewDocument).ToList());
                SyncManager.Current.Logger.PrintLog($"Switch to OnLine upload document check: count = {docList.Count}", false);
                foreach (var doc in docList)
                {
                    SyncFactory.UploadDocuments(null, doc.Id,
                        SyncRequestSourceType.RunTimeSource,
                        priority, typeof(UploadDocumentUiResponse),
                        new SyncRequestComparable(), 0);
                    break;
                }
            }
        }

        /// <summary>
        /// Adds or removes associations between docId and the documents in linkList on the server.
        /// The result always reports one finished, non-failed item, whatever the server call did.
        /// </summary>
        public SyncResultItem SaveRelatedDocument(long docId, string linkList, bool isAddAssociate)
        {
            var result = new SyncResultItem { IsFailed = false };
            if (isAddAssociate)
            {
                CXApplication.ServiceManager.SaveRelatedDoc(_requestItem, docId, linkList);
            }
            else
            {
                CXApplication.ServiceManager.DeleteAssociations(_requestItem, docId, linkList);
            }

            result.ActuallySyncedItems = 1;
            result.IsFailed = false;
            result.FinshedItems = 1;
            return result;
        }
    }
}
