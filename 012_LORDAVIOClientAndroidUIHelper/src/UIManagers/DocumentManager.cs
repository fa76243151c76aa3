/*
 * Builds, classifies and saves document records for the Android UI, getting its data services
 * through Ioc and the current user and project from CXApplication.Current.Session. New documents
 * start in InitialiseNewDocument or ResetDocForNewDocument, which fill in IDs, dates, the due date
 * and default addressees. SaveDocument then renumbers addressees, user field values, related
 * documents and logs, fills templated title tokens and records recently used settings. It writes
 * all of this in one local transaction and, when the network is connected, queues an upload on the
 * thread pool. Other saves also commit a local transaction first, and only user field values and
 * annotation attachments then ask for an upload. The remaining members are stateless helpers that
 * map file extensions to support flags, icons and attachment format types, and test document
 * status flags.
 */
using System.Text.RegularExpressions;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Mobile.Common.Manager;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Client.Connector.ClientObjects;
using Utilities = LORDAVIO.Client.Connector.Utilities;

namespace LORDAVIO.Client.Android.UIHelper.UIManagers
{
    /// <summary>
    /// DocumentManager contains methods related to documents
    /// </summary>
    public class DocumentManager
    {
        private const int WORK_DAYS = 5;
        public const string AUTOMATIC_TITLE = "AUTOMATIC";
        /// <summary>
        /// Matches a brace, one or more characters that are not a closing brace, then a closing
        /// brace, and captures the inner text as group 1. So "Report {Zone}" yields the token
        /// "Zone", while an empty "{}" is not matched and stays in the title unchanged.
        /// </summary>
        public const string AUTOMATIC_REGEX = @"\{([^}]+)}";

        /// <summary>
        /// Gets the initial due date.
        /// </summary>
        /// <param name="prjDocSetting">The Project Doc setting.</param>
        /// <returns></returns>
        private DateTime GetInitialDueDate(PrjDocSetting prjDocSetting)
        {
            // The due date is counted forward from the current local time, so it depends on when
            // the document is created or reset, not on any stored date.
            DateTime dueDate = DateTime.Now;
            // The project supplies the week start and end days, so that a weekend-excluding delay
            // skips the project's own non-working days.
            CxProject project = Ioc.Resolve<IProjectService>().GetProject(CXApplication.Current.Session.ProjectId);

            // DueDays and ExcludeWeekend come from the document setting's details, and
            // ComDocumentManager does the actual day counting.
            return ComDocumentManager.AddDelayDays(dueDate, prjDocSetting.DocumentSetting.DocumentSettingDetails.DueDays, prjDocSetting.DocumentSetting.DocumentSettingDetails.ExcludeWeekend, project.WeekStartDay, project.WeekEndDay);
        }

        /// <summary>
        /// Initialises the new document.
        /// </summary>
        /// <param name="prjDocSetting">The project document setting.</param>
        /// <returns></returns>
        public CxDocument InitialiseNewDocument(PrjDocSetting prjDocSetting)
        {
            // The ID is taken before the object is built, because GetAddresseForNewDocument needs
            // the same value to stamp each default addressee's DocumentId.
            long documentId = Ioc.Resolve<IDocumentService>().GetNextDocumentId();
            // All timestamps use DateTime.Now separately, so they may differ by a few ticks. The
            // collections start empty rather than null, so that SaveDocument's loops over them do
            // not need null checks.
            CxDocument businessDocument = new CxDocument()
            {
                Id = documentId,
                OriginalDocumentId = 0,
                PrjDocSettingId = prjDocSetting.Id,
                AuthorPrjUserCode = CXApplication.Current.Session.PrjUser.PrjUserCode,
                IssuerPrjUserCode = CXApplication.Current.Session.PrjUser.PrjUserCode,
                CreatedDate = DateTime.Now,
                LastModifiedDate = DateTime.Now,
                LastChangedDate = DateTime.Now,
                IssuedDate = DateTime.Now,
                ActionChangedDate = DateTime.Now,
                BodyText = string.Empty,
                Title = prjDocSetting.DocumentSetting.DocumentDefaults.TitleText,
                Reference = string.Empty,
                DueDate = this.GetInitialDueDate(prjDocSetting),
                Addresses = this.GetAddresseForNewDocument(documentId, prjDocSetting).ToList(),
                FilteredLogs = new List<CxDocumentLog>(),
                UserFieldValues = new List<UserfieldValue>(),
                Attachments = new List<CxAttachment>(),
                RelatedDocuments = new List<CxRelatedDocument>()
            };

            return businessDocument;
        }

        /// <summary>
        /// To auto replace the title text.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private string ReplaceTitle(string title, IDictionary<string, string> data)
        {
            // Each token match is passed to TokenReplacement with its inner text only, so the
            // braces are removed along with the token. The IgnoreCase option has no effect on this
            // pattern, since it contains no letters.
            return Regex.Replace(
                title,
                AUTOMATIC_REGEX,
                match => TokenReplacement(match.Groups[1].Value, data),
                RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// To auto replace the token with actual date/text.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private string TokenReplacement(string s, IDictionary<string, string> data)
        {
            // Keys are stored uppercased by SaveDocument, so the token is uppercased before
            // lookup. This makes "{zone}" and "{ZONE}" resolve to the same value.
            if (data.ContainsKey(s.ToUpper())) {
                return data[s.ToUpper()];
            }
            else
            {
                // A token with no matching user field is replaced by an empty string, not left in
                // place. For example, "RFI {Missing}" becomes "RFI ".
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the addresse list for new document.
        /// </summary>
        /// <param name="documentId">The document identifier.</param>
        /// <param name="prjDocSetting">The project document setting.</param>
        /// <returns></returns>
        private IList<CxAddressee> GetAddresseForNewDocument(long documentId, PrjDocSetting prjDocSetting)
        {
            // Attention entries are added before CC entries, so a user code found on both lists
            // keeps only its Attention entry. For example, PreAttentionList "U1,U2" and PreCCList
            // "U2,U3" give U1 as A, U2 as A and U3 as C.
            var addresses = new List<CxAddressee>();
            // An empty or null list adds nothing. When both lists are empty the new document
            // starts with no addressees.
            if (!string.IsNullOrEmpty(prjDocSetting.PrjDocSettingSecurity.PreAttentionList))
            {
                // Split does not trim, so "U1, U2" gives the code " U2" with a leading space, and
                // that code is stored as it is.
                Array.ForEach(prjDocSetting.PrjDocSettingSecurity.PreAttentionList.Split(','), x =>
                {
                    // This checks all addressees added so far, so a code repeated within the same
                    // list is added only once.
                    if (!addresses.Select(y => y.PrjUserCode).Contains(x))
                    {
                        // Attention entries use code "A" and Sequence -1, and CC entries use code
                        // "C" and Sequence 0. Id 0 lets SaveDocument's addressing loop, which
                        // renumbers entries with Id >= 0, give them real IDs later.
                        addresses.Add(new CxAddressee
                        {
                            Id = 0,
                            DocumentId = documentId,
                            PrjUserCode = x,
                            Code = "A",
                            Hot = string.Empty,
                            IsHot = string.Empty,
                            IsNotified = false,
                            IsSilent = false,
                            Send = 0,
                            Sequence = -1,
                            Description = this.GetUserNameByUserCode(x)
                        });
                    }
                });
            }

            // This list is processed after the Attention list, so the duplicate check here also
            // rejects users already added as Attention.
            if (!string.IsNullOrEmpty(prjDocSetting.PrjDocSettingSecurity.PreCCList))
            {
                Array.ForEach(prjDocSetting.PrjDocSettingSecurity.PreCCList.Split(','), x =>
                {
                    if (!addresses.Select(y => y.PrjUserCode).Contains(x))
                    {
                        addresses.Add(new CxAddressee
                        {
                            Id = 0,
                            DocumentId = documentId,
                            PrjUserCode = x,
                            Code = "C",
                            Hot = string.Empty,
                            IsHot = string.Empty,
                            IsNotified = false,
                            IsSilent = false,
                            Send = 0,
                            Sequence = 0,
                            Description = this.GetUserNameByUserCode(x)
                        });
                    }
                });
            }
            return addresses;
        }

        /// <summary>
        /// Resets the document for new document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="projectDocSetting">The project document setting.</param>
        /// <returns></returns>
        public CxDocument ResetDocForNewDocument(CxDocument document, PrjDocSetting projectDocSetting)
        {
            // The passed object is reused and changed in place. The caller's reference becomes the
            // new document, with a fresh ID and cleared reference, attachments and related
            // documents.
            document.Id = Ioc.Resolve<IDocumentService>().GetNextDocumentId();
            document.OriginalDocumentId = 0;
            document.PrjDocSettingId = projectDocSetting.Id;
            document.AuthorPrjUserCode = CXApplication.Current.Session.PrjUser.PrjUserCode;
            document.IssuerPrjUserCode = CXApplication.Current.Session.PrjUser.PrjUserCode;
            document.CreatedDate = DateTime.Now;
            document.LastModifiedDate = DateTime.Now;
            document.LastChangedDate = DateTime.Now;
            document.IssuedDate = DateTime.Now;
            document.ActionChangedDate = DateTime.Now;
            document.DueDate = this.GetInitialDueDate(projectDocSetting);
            document.Reference = string.Empty;
            document.Attachments = new List<CxAttachment>();
            document.RelatedDocuments = new List<CxRelatedDocument>();

            // A locked details flag keeps the copied title and body. Otherwise they go back to the
            // setting's default title and an empty body, as in InitialiseNewDocument.
            if (!document.DetailsLocked)
            {
                document.Title = projectDocSetting.DocumentSetting.DocumentDefaults.TitleText;
                document.BodyText = string.Empty;
            }

            // When addressing is not locked, the addressees are rebuilt from the setting's default
            // lists, and the copied addressees are dropped.
            if (!document.AddressingLocked)
            {
                document.Addresses = this.GetAddresseForNewDocument(document.Id, projectDocSetting).ToList();
            }
            else
            {
                // Locked addressees are kept, but their IDs are zeroed so that SaveDocument's Id
                // >= 0 branch gives them new IDs, refreshes Hot and links them to the new
                // document.
                foreach (CxAddressee addressee in document.Addresses)
                {
                    addressee.Id = 0;
                }
            }

            // User field values are always carried over. Zeroing each Id makes SaveDocument give
            // it a fresh ID, because that method only renumbers values whose Id is 0.
            foreach (var fieldValue in document.UserFieldValues)
            {
                fieldValue.Id = 0;
            }
            return document;
        }

        /// <summary>
        /// Gets the selected UFOptions.
        /// </summary>
        /// <param name="allOptions">All options.</param>
        /// <param name="selectedOptionPath">The selected option value.</param>
        /// <returns></returns>
        public static IList<UserFieldOption> GetSelectedUFOptions(IList<UserFieldOption> allOptions, string selectedOptionPath)
        {
            // This is a static pass-through to ComUserFieldManager, kept so UI code can call it
            // without an instance.
            return ComUserFieldManager.GetSelectedUFOptions(allOptions, selectedOptionPath);
        }

        /// <summary>
        /// Retrieves the next negative attachment id.
        /// </summary>
        /// <param name="attachments">The attachments.</param>
        /// <returns></returns>
        public int RetrieveNextNegativeAttachmentId(IList<CxAttachment> attachments)
        {
            // The service's next attachment ID is the starting point. With no attachments in hand,
            // that value is returned as it is, without the minus one applied below.
            int docAttachId = Ioc.Resolve<IAttachmentService>().GetDocNextAttachmentId();
            if (attachments == null || attachments.Count == 0)
            {
                return docAttachId;
            }

            int minId = docAttachId;
            // This takes the lowest value among the service's next ID and every attachment ID
            // already in the list, then steps one below it. For example, a service value of -3 and
            // attachment IDs -5 and 2 give a minimum of -5 and a result of -6.
            minId = Math.Min(attachments.Select(x => x.Id).Min(), minId);

            return minId - 1;
        }

        /// <summary>
        /// Judge whether the file (Attachment) has been downloaded.
        /// </summary>
        public bool IsFileDownloaded(string filePath)
        {
            return Ioc.Resolve<IFileService>().FileExists(filePath);
        }

        /// <summary>
        /// Whether extension of file is supported.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsFileExtSupported(string filePath)
        {
            // GetExtension returns an empty string for a path without an extension, which is not
            // supported.
            string fileExt = System.IO.Path.GetExtension(filePath);

            // The extension is uppercased so the comparison ignores case: "photo.Jpg" gives "JPG".
            // A path without an extension gives an empty string, which matches none of the cases.
            string formatExt = fileExt.TrimStart('.').ToUpper();

            // Only these five image formats count as supported. TIFF, HEIC, WEBP and similar
            // images return false.
            if (formatExt == "JPG" || formatExt == "JPEG" || formatExt == "BMP" || formatExt == "PNG" || formatExt == "GIF")
            {
                return true;
            }

            return false;
        }

        public bool IsPdfFile(string filePath)
        {
            string fileExt = System.IO.Path.GetExtension(filePath);

            // The value is already uppercased and the comparison also ignores case, so "file.pdf"
            // and "file.PDF" both return true.
            if (string.Compare("PDF", fileExt.TrimStart('.').ToUpper(), true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Whether extension of file is supported.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsFileExtSupportedPreview(string filePath)
        {
            string fileExt = System.IO.Path.GetExtension(filePath);

            string formatExt = fileExt.TrimStart('.').ToUpper();

            // PDF and the three office formats, old and new, are previewable. Image formats are
            // not in this list, so an image returns false here even though IsFileExtSupported
            // accepts it.
            switch (formatExt)
            {
                case "PDF":
                case "DOC":
                case "PPT":
                case "XLS":
                case "DOCX":
                case "PPTX":
                case "XLSX":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Get file type image.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string GetFileTypeImagePath(string filePath)
        {
            string fileExt = System.IO.Path.GetExtension(filePath);
            string formatExt = fileExt.TrimStart('.').ToUpper();

            // The result is either a bundled icon path under "FileExt/" or, for an image, the
            // file's own path, so the caller can show the picture itself as its thumbnail.
            switch (formatExt)
            {
                case "DOC":
                case "DOCX":
                    return "FileExt/docpre_word.png";
                case "XLS":
                case "XLSX":
                    return "FileExt/docpre_excel.png";
                case "PPT":
                case "PPTX":
                    return "FileExt/docpre_ppt.png";
                case "MP4":
                case "AVI":
                    return "FileExt/docpre_mp4.png";
                case "PNG":
                case "JPG":
                case "BMP":
                case "GIF":
                case "JPEG":
                    // For these five image extensions the input path is returned unchanged, not an
                    // icon path. Callers get back whatever path they passed in.
                    return filePath;
                case "PDF":
                    return "FileExt/docpre_pdf.png";
                default:
                    return "FileExt/docpre_unknown.png";
            }
        }

        /// <summary>
        /// Get the Document Approval Status(Issue, Cancel)
        /// </summary>
        /// <param name="businessDocument"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public PrjDocSettingDocStatus GetApprovalStatus(CxDocument businessDocument, ApprovalStatus status)
        {
            // return value
            PrjDocSettingDocStatus result = null;

            // The statuses are loaded for the document's own setting, so the matching status has
            // to be one of that setting's statuses.
            int prjDocSettingId = businessDocument.PrjDocSettingId;
            // Of the statuses returned by the service, the first match wins when more than one
            // qualifies. Any status value other than Approval or Reject leaves the result null.
            IList<PrjDocSettingDocStatus> allDocStatus = Ioc.Resolve<IPrjDocSettingDocStatusService>().GetStatuses(prjDocSettingId, false);
            // "Issue"
            if (status == ApprovalStatus.Approval)
            {
                // Open And IsIssue DocumentStatus
                PrjDocSettingDocStatus approvalStatus = allDocStatus.Where(x => x.DocumentStatus.IsIssue && x.DocumentStatus.IsOpen).FirstOrDefault();
                // When no open issue status exists, this returns null and leaves the document's
                // status fields unchanged.
                if (approvalStatus == null)
                    return result;
                // Set DocStatus
                businessDocument.PrjDocSettingDocStatus = approvalStatus;
                businessDocument.PrjDocSettingDocStatusId = approvalStatus.Id;
                result = approvalStatus;
                // "Reject"
            }
            else if (status == ApprovalStatus.Reject)
            {
                // QuickCancel DocumentStatus
                PrjDocSettingDocStatus rejectStatus = allDocStatus.Where(x => x.DocumentStatus.IsQuickCancel).FirstOrDefault();
                // With no quick-cancel status configured, a reject does nothing and returns null.
                if (rejectStatus == null)
                    return result;

                businessDocument.PrjDocSettingDocStatus = rejectStatus;
                businessDocument.PrjDocSettingDocStatusId = rejectStatus.Id;
                result = rejectStatus;
            }

            return result;
        }

        /// <summary>
        /// Save Approval Document
        /// </summary>
        /// <param name="businessDocument"></param>
        /// <param name="status"></param>
        public void SaveApprovalDoucment(CxDocument businessDocument, ApprovalStatus status)
        {
            // A separate stored copy is loaded by ID. GetApprovalStatus below changes the passed
            // object, and the copy gets the same status here so that the saved record reflects it.
            var document = Ioc.Resolve<IDocumentService>().GetDocument(businessDocument.Id, false);
            int prjDocSettingId = businessDocument.PrjDocSettingId;
            // A null status means the setting has no matching issue or quick-cancel status.
            // Nothing is saved in that case.
            PrjDocSettingDocStatus approvalStatus = this.GetApprovalStatus(businessDocument, status);
            if (approvalStatus == null)
                return;

            // update the document
            document.PrjDocSettingDocStatus = approvalStatus;
            document.PrjDocSettingDocStatusId = approvalStatus.Id;
            businessDocument.PrjDocSettingDocStatus = approvalStatus;

            // Add Attn
            if (status == ApprovalStatus.Reject)
            {
                // On reject, the first Attention addressee of the stored copy is reassigned to the
                // document's author. If the copy has no Attention entry, no addressee is added.
                CxAddressee attnAddressee = document.GetAttnList().FirstOrDefault();
                if (attnAddressee != null)
                {
                    attnAddressee.Description = businessDocument.AuthorPrjUserName;
                    attnAddressee.PrjUserCode = businessDocument.AuthorPrjUserCode;
                }
            }

            // save the document
            this.SaveDocument(document);
        }

        /// <summary>
        /// Save the RelatedDocument   
        /// </summary>
        /// <param name="relatedDocument"></param>
        public void SaveRelatedDocument(CxRelatedDocument relatedDocument)
        {
            // The related document save runs inside its own transaction, which is committed only
            // if the service call returns normally.
            using (ITransactionWrapper tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                Ioc.Resolve<IDocumentService>().SaveDocRelatedData(relatedDocument);
                tran.Commit();
            }
        }

        /// <summary>
        /// Delete the RelatedDocument   
        /// </summary>
        /// <param name="relatedDocument"></param>
        public void DeleteAssociate(CxRelatedDocument relatedDocument)
        {
            // This mirrors SaveRelatedDocument: the delete is committed in a single local
            // transaction.
            using (ITransactionWrapper tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                Ioc.Resolve<IDocumentService>().DeleteAssociate(relatedDocument);
                tran.Commit();
            }
        }

        /// <summary>
        /// Save the specified business document.
        /// </summary>
        /// <param name="businessDocument">The business document.</param>
        public void SaveDocument(CxDocument businessDocument)
        {
            IDocumentService documentService = Ioc.Resolve<IDocumentService>();
            IDocumentSettingService docSettingService = Ioc.Resolve<IDocumentSettingService>();

            // A positive ID marks a document that already has a record. It is saved under a newly
            // issued ID, with the previous ID kept in OriginalDocumentId, so later steps stamp the
            // new ID on its children. The title template is only expanded on the other branch.
            if (businessDocument.Id > 0)
            {
                long originalDocId = businessDocument.Id;
                long newDocId = documentService.GetNextDocumentId();
                businessDocument.OriginalDocumentId = originalDocId;
                businessDocument.Id = newDocId;
            }
            else if (Regex.IsMatch(businessDocument.Title, AUTOMATIC_REGEX))
            {
                #region Replace document title

                // Get data for replace
                IDictionary<string, string> dicData = new Dictionary<string, string>();
                // The dictionary maps each uppercased user field code to its display text, and
                // ReplaceTitle then uses it to fill "{CODE}" tokens in the title.
                DateTime result; 

                // The values are read in list order. When several values share a code, the last
                // one processed overwrites the earlier ones.
                foreach (UserfieldValue uf in businessDocument.UserFieldValues)
                {
                    // A value is used if its field is not in a table, or if its row index is 1 or
                    // more. Table rows with a RowIndex of 0 or less are skipped.
                    if (String.IsNullOrEmpty(uf.PrjDocSettingUserField.TableName) || uf.RowIndex >= 1)
                    {
                        // Anything that parses as a date is rewritten in the "dd-MMM-yy" pattern,
                        // with a two-digit day, abbreviated month and two-digit year. Any other
                        // value is used exactly as entered.
                        if (DateTime.TryParse(uf.Value, out result))
                        {
                            // The indexer and Add branches together act as an upsert, so a
                            // repeated code never throws a duplicate-key exception.
                            if (dicData.ContainsKey(uf.PrjDocSettingUserField.UserField.Code.ToUpper()))
                            {
                                dicData[uf.PrjDocSettingUserField.UserField.Code.ToUpper()] = result.ToString("dd-MMM-yy");
                            }
                            else
                            {
                                dicData.Add(uf.PrjDocSettingUserField.UserField.Code.ToUpper(), result.ToString("dd-MMM-yy"));
                            }
                        }
                        else
                        {
                            if (dicData.ContainsKey(uf.PrjDocSettingUserField.UserField.Code.ToUpper()))
                            {
                                dicData[uf.PrjDocSettingUserField.UserField.Code.ToUpper()] = uf.Value;
                            }
                            else
                            {
                                // For example, a title of "RFI {Zone}" and a value "North" for
                                // user field code ZONE turn the title into "RFI North" once the
                                // loop ends.
                                dicData.Add(uf.PrjDocSettingUserField.UserField.Code.ToUpper(), uf.Value);
                            }
                        }
                    }
                }

                // Replace Title with (data = value)
                businessDocument.Title = ReplaceTitle(businessDocument.Title, dicData);

                #endregion Replace document title
            }

            #region Addressing

            // Addressees with an Id of 0 or more get descending IDs, starting from the service's
            // next address ID. Negative IDs are kept as they are.
            int docAddId = documentService.GetDocNextAddressId();

            // Renumbering example: with a starting value of 10 and addressee IDs 0, -4, 0, the
            // result is 10, -4, 9, and 8 is left for the approval entry below.
            foreach (CxAddressee ca in businessDocument.Addresses)
            {
                // Refresh Id and Hot
                if (ca.Id >= 0)
                {
                    ca.Id = docAddId;
                    docAddId--;

                    // Attention entries are always hot. Other entries are hot only while the
                    // document's status is open. This reads PrjDocSettingDocStatus without a null
                    // check, so a status must be set when any addressee has Id >= 0.
                    ca.Hot = (ca.Code == "A" || businessDocument.PrjDocSettingDocStatus.DocumentStatus.IsOpen) ? "A" : string.Empty;
                }

                // Every addressee, renumbered or not, is linked to the current document ID. On a
                // re-save, that is the new ID issued above.
                ca.DocumentId = businessDocument.Id;
            }

            // Refresh the RelatedDocument(Id)
            if (businessDocument.RelatedDocuments != null)
            {
                // Only related documents with an Id of 0 or less get new descending IDs. Positive
                // IDs are kept.
                int relatedDocId = Ioc.Resolve<IDocumentService>().GetRelatedNextId();
                foreach (CxRelatedDocument relateDoc in businessDocument.RelatedDocuments.Where(x => x.Id <= 0))
                {
                    relateDoc.Id = relatedDocId;
                    relatedDocId--;
                }
            }

            // Add WF - Current Addressing List User is ForApprovalUser
            if (businessDocument.PrjDocSetting != null &&
                businessDocument.PrjDocSetting.CurrentDocSettingDocStatus != null &&
                businessDocument.PrjDocSetting.CurrentDocSettingDocStatus.ForApprovalUser != null)
            {
                // The existing for-approval addressee is reused and overwritten. A new one is made
                // only if none exists, and it is appended to Addresses only when the approval user
                // has a code.
                CxAddressee workFolder = businessDocument.GetForApproval().FirstOrDefault();
                bool isAddAttn = false;
                if (workFolder == null)
                {
                    isAddAttn = true;
                    workFolder = new CxAddressee();
                }

                // With an empty approval user code, an existing for-approval entry stays as it was
                // and a new one is not added.
                if (!String.IsNullOrEmpty(businessDocument.PrjDocSetting.CurrentDocSettingDocStatus.ForApprovalUser.PrjUserCode))
                {
                    // This uses the next free address ID left by the renumbering loop, without
                    // decrementing it. For example, after IDs 10 and 9 were assigned, this entry
                    // gets 8.
                    workFolder.Id = docAddId;
                    workFolder.Code = "A"; // Attn
                    workFolder.Sequence = -2; // Extra
                    workFolder.PrjUserCode = businessDocument.PrjDocSetting.CurrentDocSettingDocStatus.ForApprovalUser.PrjUserCode;
                    workFolder.Description = businessDocument.PrjDocSetting.CurrentDocSettingDocStatus.ForApprovalUser.GlobalUser.DisplayName;
                    workFolder.DocumentId = businessDocument.Id;
                    // Addresses is replaced with a new list that includes the entry, not appended
                    // to in place.
                    if (isAddAttn)
                    {
                        List<CxAddressee> updateAdd = businessDocument.Addresses.ToList();
                        updateAdd.Add(workFolder);
                        businessDocument.Addresses = updateAdd;
                    }
                }
            }

            #endregion Addressing

            #region Save user field values

            // User field values with Id 0, such as those zeroed by ResetDocForNewDocument, get
            // descending IDs starting from the service's next user field ID. All other IDs are
            // kept.
            int docUFId = documentService.GetDocNextUserFieldId();
            foreach (var uf in businessDocument.UserFieldValues)
            {
                if (uf.Id == 0)
                {
                    uf.Id = docUFId;
                    docUFId--;
                }

                // SetId is called with the value's own Id for every value, renumbered or not,
                // before it is linked to the current document.
                uf.SetId(uf.Id);
                uf.DocumentId = businessDocument.Id;

                if (uf.PrjDocSettingUserField != null)
                {
                    if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.AttachFile)
                    {
                        // For attachment and document-list fields, the existing UFValue is kept
                        // only when exactly one attachment or document value is attached and
                        // UFValue is not empty. In every other case it is overwritten with Value.
                        uf.UFValue = (uf.UserfieldAttachmentValues.Count == 1) && !String.IsNullOrEmpty(uf.UFValue) ? uf.UFValue : uf.Value;
                    }
                    else if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.DocList)
                    {
                        uf.UFValue = (uf.UserfieldDocumentValues.Count == 1) && !String.IsNullOrEmpty(uf.UFValue) ? uf.UFValue : uf.Value;
                    }
                    else
                    {
                        uf.UFValue = uf.Value;
                    }
                }
            }

            #endregion Save user field values

            #region Save attachments if necessary

            // A null Attachments list is left null. Otherwise every attachment is re-linked to the
            // current document ID.
            if (businessDocument.Attachments != null)
            {
                // if it's a split document, do not carry over attachments which don't belong to it
                if (businessDocument.SplitFromDocumentId != 0)
                {
                    // A document split from another one drops attachments flagged IsFromSplit
                    // before the re-link, so only its own attachments are saved with it.
                    businessDocument.Attachments = businessDocument.Attachments.Where(x => !x.IsFromSplit).ToList();
                }
                // update the DocumentId for all attachments
                foreach (CxAttachment item in businessDocument.Attachments)
                {
                    item.DocumentId = businessDocument.Id;
                }
            }

            #endregion Save attachments if necessary

            #region Save document logs if any

            // Two log lists are built. The logs list is what gets saved locally, and
            // serverFilteredlogs is what FilteredLogs is set back to after the save.
            IList<CxDocumentLog> serverFilteredlogs = new List<CxDocumentLog>();
            if (businessDocument.FilteredLogs != null)
            {
                IList<CxDocumentLog> logs = new List<CxDocumentLog>();
                // Save comments if any
                if (!string.IsNullOrEmpty(businessDocument.NewComment))
                {
                    int docFilterLogId = documentService.GetDocNextFilterLogId();

                    // The comment log reuses the first log with a negative ID or an "AddComment"
                    // view marker. A fresh log is made only when neither exists.
                    CxDocumentLog commentLog = businessDocument.FilteredLogs.Where(x => x.Id < 0 || x.ViewInfo == "AddComment").FirstOrDefault();
                    if (commentLog == null)
                    {
                        commentLog = new CxDocumentLog();
                        commentLog.Id = docFilterLogId;
                    }
                    else
                    {
                        // A reused log with a positive ID is negated. For example, 7 becomes -7,
                        // while -3 stays -3. The loop below then does not treat it as an ordinary
                        // positive-ID log, so it is not added a second time.
                        commentLog.Id = commentLog.Id < 0 ? commentLog.Id : commentLog.Id * -1;
                    }

                    commentLog.DocumentId = businessDocument.Id;
                    commentLog.AddedDate = DateTime.Now;
                    commentLog.AttachmentInfo = string.Empty;
                    commentLog.LogType = DocLogType.DocumentNoteOnly;
                    commentLog.Note = businessDocument.NewComment;
                    commentLog.PrjUserCode = CXApplication.Current.Session.PrjUser.PrjUserCode;
                    commentLog.StatusName = businessDocument.PrjDocSettingDocStatus.DocumentStatus.Name;
                    commentLog.ViewInfo = string.Empty;
                    logs.Add(commentLog);
                    serverFilteredlogs.Add(commentLog);
                }

                // Every log gets the current document ID, including ones that will not be saved,
                // because the same objects also go into the restored list.
                foreach (CxDocumentLog l in businessDocument.FilteredLogs)
                {
                    l.DocumentId = businessDocument.Id;

                    // Only positive-ID logs with an empty view marker go into the saved list,
                    // besides the comment log added above.
                    if (l.Id > 0 && l.ViewInfo == string.Empty)
                    {
                        logs.Add(l);
                    }
                    // The restored list leaves out "AddComment" placeholder logs but keeps
                    // positive-ID logs whatever their view marker.
                    if (l.Id > 0 && l.ViewInfo != "AddComment")
                    {
                        serverFilteredlogs.Add(l);
                    }
                }

                // During the save, FilteredLogs holds only the logs chosen for local storage. It
                // is set back to the restored list after the transaction.
                businessDocument.FilteredLogs = logs.ToList();
            }
            #endregion Save document logs if any

            // save the recently created docsetting ids if necessary
            RecentlyCreatePrjDocSettingIds recentIds = null;
            // Only new documents update the user's recent settings list. A null recentIds means
            // there is nothing to save.
            if (businessDocument.IsNewDocument)
            {
                recentIds = docSettingService.GetRecentlyCreateDocumentSetting(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId);
                if (recentIds == null)
                {
                    recentIds = new RecentlyCreatePrjDocSettingIds();
                    recentIds.PrjUserId = CXApplication.Current.Session.PrjUserId;
                    recentIds.ProjectId = CXApplication.Current.Session.ProjectId;
                    recentIds.PrjDocSettingIds = string.Join(",", businessDocument.PrjDocSetting.Id);
                }
                else
                {
                    // The stored value is parsed as comma-separated integers. A setting already in
                    // the list leaves the record unchanged and unsaved.
                    List<int> ids = recentIds.PrjDocSettingIds.Split(",").Select(x => int.Parse(x)).ToList();
                    if (ids.Contains(businessDocument.PrjDocSetting.Id))
                    {
                        recentIds = null;
                    }
                    else
                    {
                        // The list keeps at most five IDs, oldest first. For example, "3,8,2,9,4"
                        // plus 6 becomes "8,2,9,4,6".
                        if (ids.Count >= 5)
                        {
                            ids.RemoveAt(0);
                        }
                        ids.Add(businessDocument.PrjDocSetting.Id);
                        recentIds.PrjDocSettingIds = string.Join(",", ids);
                    }
                }
            }

            // The document and the recent settings record are committed together, so either both
            // are stored or neither is.
            using (ITransactionWrapper t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // save the document
                documentService.SaveDocument(businessDocument, CXApplication.Current.Session.PrjUserId, false);
                // The recent settings record is saved only when it was created or changed above.
                if (recentIds != null)
                {
                    docSettingService.SaveRecentlyCreateDocumentSetting(recentIds);
                }

                t.Commit();
            }
            // upload document if in sync status
            if (SyncConnectionManager.NetworkConnected)
            {
                // The upload runs on a pool thread after the commit, so the caller does not wait
                // for network work. The lambda reads businessDocument.Id when it runs.
                System.Threading.ThreadPool.QueueUserWorkItem((async) =>
                {
                    SyncFactory.UploadDocuments(null, businessDocument.Id, SyncRequestSourceType.UiClick, 1,
                                                typeof(UploadDocumentUiResponse), new SyncRequestComparable(), 0);
                });
            }

            // restore server filtered logs
            if (businessDocument.FilteredLogs != null)
            {
                // FilteredLogs is set back only when it was non-null at the start, which matches
                // the earlier guard, so a null list stays null.
                businessDocument.FilteredLogs = serverFilteredlogs.ToList();
            }
        }


        /// <summary>
        /// Gets the UserName by userCode.
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public string GetUserNameByUserCode(string userCode)
        {
            // The lookup is delegated to ComDocumentManager.
            return ComDocumentManager.GetUserNameByUserCode(userCode);
        }

        /// <summary>
        /// Gets the original document.
        /// </summary>
        /// <param name="originalDocId">original document identifier.</param>
        /// <returns></returns>
        public CxDocument GetOriginalDocument(long originalDocId)
        {
            // The document is loaded from the document service by ID, with the same false flag
            // that SaveApprovalDoucment uses when it loads its stored copy.
            return Ioc.Resolve<IDocumentService>().GetDocument(originalDocId, false);
        }

        /// <summary>
        /// Gets the documents number for the specified fav.
        /// </summary>
        /// <param name="fav"></param>
        /// <returns></returns>
        public int GetDocumentsByFavouriteCount(Favourite fav)
        {
            // The count is delegated to the document service for the given favourite.
            return Ioc.Resolve<IDocumentService>().GetDocumentsByFavouriteCount(fav);
        }

        /// <summary>
        /// Returns true for a ".gif" extension in any letter case, and false for every other
        /// extension, including none.
        /// </summary>
        public bool IsGIFFile(string filePath)
        {
            string fileExt = System.IO.Path.GetExtension(filePath);

            if (string.Compare("GIF", fileExt.TrimStart('.').ToUpper(), true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Generates the user field value.
        /// </summary>
        /// <param name="docId">The document id.</param>
        /// <param name="prjDocSetting">The project doc setting.</param>
        /// <param name="userFieldType">Type of the user field.</param>
        /// <param name="prjDocSettingUserfieldId">The project doc setting userfield id.</param>
        /// <returns></returns>
        public UserfieldValue GenerateUserfieldValue(long docId, string tableName, int rowIndex, PrjDocSetting prjDocSetting, UserFieldType userFieldType, int prjDocSettingUserfieldId, IList<UserFieldOption> userFieldOptions = null)
        {
            try
            {
                // A missing setting or field list returns null, not an exception. Any exception
                // raised later in the method also ends in null, through the catch below.
                if (prjDocSetting == null || prjDocSetting.PrjDocSettingUserFieldList == null)
                {
                    return null;
                }
                if (userFieldOptions == null)
                {
                    userFieldOptions = new List<UserFieldOption>();
                }
                // The "tblPCTB" prefix is rewritten to "PCTB" before the value stores the table
                // name. A null tableName throws here and the method returns null.
                tableName = tableName.Replace("tblPCTB", "PCTB");
                PrjDocSettingUserField userField = prjDocSetting.PrjDocSettingUserFieldList.FirstOrDefault(x => x != null && x.Id == prjDocSettingUserfieldId);
                if (userField == null)
                {
                    return null;
                }
                // Document-list fields without their list configuration load it from the user
                // field service by base ID. If none is found, the configuration stays null.
                if (userField.UserField.Type == UserFieldType.DocList && userField.DocListUserField == null)
                {
                    //Fetch doclist config incase Document settings downloading is still ongoing.
                    userField.DocListUserField = Ioc.Resolve<IUserfieldService>().GetDocListUFByIds(new List<int>() { userField.UserFieldBaseId })?.FirstOrDefault();
                }
                IDocumentService ds = Ioc.Resolve<IDocumentService>();
                // A new ID is reserved from the service for each value generated, whether or not
                // the value is saved later.
                int docUserFieldId = ds.GetDocNextUserFieldId();

                UserfieldValue result = new UserfieldValue
                {
                    DocumentId = docId,
                    Id = docUserFieldId,
                    DisplayText = string.Empty,
                    PrjDocSettingUserFieldId = userField.Id,
                    PrjDocSettingUserField = userField,
                    FieldOptions = userFieldOptions,
                    TableName = tableName,
                    RowIndex = rowIndex,
                };
                return result;
            }
            catch
            {
                // Every failure in setup or lookup returns null, so callers must treat null as "no
                // value could be created".
                return null;
            }
        }

        /// <summary>
        /// Saves the user field value.
        /// </summary>
        /// <param name="uf">The user field.</param>
        public void SaveUserFieldValue(UserfieldValue uf, bool isAdd, string changeValue, bool isSaveOnServer = true)
        {
            IDocumentService documentService = Ioc.Resolve<IDocumentService>();
            // Only a value with Id 0 gets a new ID. Any other ID, negative or positive, is kept.
            if (uf.Id == 0)
            {
                uf.Id = documentService.GetDocNextUserFieldId();
            }            

            uf.SetId(uf.Id);

            // The local save is committed before any upload is queued, so the uploader can read
            // the value from the local store.
            using (ITransactionWrapper t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                documentService.SaveUserfieldValue(uf);
                t.Commit();
            }

            // The upload is queued on a pool thread after the local transaction above is
            // committed.
            if (isSaveOnServer)
            {
                // The upload flag is 2 when isAdd is true and 0 otherwise. The uploader receives
                // the changed value text and the value's ID, as read when the thread runs.
                System.Threading.ThreadPool.QueueUserWorkItem((async) =>
                {
                    SyncFactory.UploadUserField(null, uf.Id, isAdd ? 2 : 0, changeValue,
                                     SyncRequestSourceType.UiClick, 7, null, null, 0);
                });
            }
        }

        /// <summary>
        /// Saves the attachment.
        /// </summary>
        /// <param name="attachment">The attachment.</param>
        public void SaveAttachment(CxAttachment attachment)
        {
            // The attachment is written in its own transaction. No upload is started here, unlike
            // SaveAnnotationAttachment.
            using (ITransactionWrapper t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                IAttachmentService attachmentService = Ioc.Resolve<IAttachmentService>();
                // save the attachment
                attachmentService.SaveAttachment(attachment, false);
                t.Commit();
            }
        }

        /// <summary>
        /// Saves the annotation.
        /// </summary>
        /// <param name="annotation">The annotation.</param>
        public void SaveAnnotation(IList<CxAnnotation> annotations)
        {
            IUserfieldService service = Ioc.Resolve<IUserfieldService>();
            // Annotations with an Id of 0 or less get descending IDs, starting from the service's
            // next annotation ID, and all of them are saved in one transaction.
            int annoationId = service.GetNextAnnotationId();
            using (ITransactionWrapper t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (CxAnnotation annotation in annotations)
                {
                    // Annotations with a positive ID keep it and are saved again as they are.
                    if(annotation.Id <= 0)
                    {
                        annotation.Id = annoationId;
                        annoationId--;
                    }
                    service.SaveAnnotation(annotation, true);
                }
                t.Commit();
            }

        }

        public void MoveAnnotation(List<CxAnnotation> annotations)
        {
            IUserfieldService service = Ioc.Resolve<IUserfieldService>();
            int annoationId = service.GetNextAnnotationId();
            using (ITransactionWrapper t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // The existing pin annotations are deleted first, and every annotation is then
                // saved again with a new ID. The delete and the saves share one transaction.
                service.DeletePinAnnotations(annotations);
                foreach (CxAnnotation annotation in annotations)
                {
                    // Every annotation gets a new descending ID here, even one that already had a
                    // valid ID.
                    annotation.Id = annoationId;
                    annoationId--;
                    service.SaveAnnotation(annotation, true);
                }

                t.Commit();
            }
        }

        /// <summary>
        /// Saves the annotation attachment and return the object.
        /// </summary>
        /// <param name="attachmentPath">The attachment path.</param>
        /// <param name="document">The document.</param>
        /// <returns></returns>
        public CxAttachment SaveAnnotationAttachment(string attachmentPath, CxDocument document)
        {

            string fileName = Utilities.PathToFileName(attachmentPath);
            // The attachment ID comes from RetrieveNextNegativeAttachmentId(null), which returns
            // the attachment service's next ID unchanged because there is no list to compare
            // against.
            CxAttachment newAttachment = new CxAttachment()
            {
                DocumentId = document.Id,
                Name = fileName,
                RealImagePath = attachmentPath,
                UFRowIndex = 0,
                RowStatus = RowStatusType.Insert,
                FormatType = this.GetAttachType(fileName),
                Description = fileName,
                Id = this.RetrieveNextNegativeAttachmentId(null)
            };

            // The attachment is committed locally first, so the upload request below can find it
            // by ID.
            this.SaveAttachment(newAttachment);
            // Unlike the document and user field uploads, this request is made on the calling
            // thread, not queued on the thread pool.
            SyncFactory.UploadAttachmentById(null, newAttachment.Id, SyncRequestSourceType.Mail, 7, null, new SyncRequestListComparable(), 0);
            return newAttachment;
        }


        /// <summary>
        /// Whether the document is Late/Over Due
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool IsLateDoc(CxDocument doc)
        {
            // A null document is never reported as late.
            if(doc == null)
                return false;

            if(doc.PrjDocSettingDocStatus != null)
            {
                // Closed and draft documents are never late, whatever their due date. This reads
                // DocumentStatus without a null check once a status object is present.
                if (doc.PrjDocSettingDocStatus.DocumentStatus.IsClose || doc.PrjDocSettingDocStatus.DocumentStatus.IsDraft)
                {
                    return false;
                }
            }

            // Any other document is late once its due date is earlier than the current local time.
            // A document without a status is checked on its due date alone.
            return doc.DueDate < DateTime.Now;
        }

        /// <summary>
        /// Whether the document is Close
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool IsCloseDoc(CxDocument doc)
        {
            if(doc == null)
                return false;

            if(doc.PrjDocSettingDocStatus != null)
            {
                // Any of the four closing flags counts as closed, including quick cancel. A
                // document without a status object is reported as not closed.
                if (doc.PrjDocSettingDocStatus.DocumentStatus.IsClose ||
                    doc.PrjDocSettingDocStatus.DocumentStatus.IsBadClose ||
                    doc.PrjDocSettingDocStatus.DocumentStatus.IsQuickClose ||
                    doc.PrjDocSettingDocStatus.DocumentStatus.IsQuickCancel)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Whether document status is Draft
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool IsDraftDoc(CxDocument doc)
        {
            if (doc == null)
                return false;

            // A missing status object counts as not draft.
            if (doc.PrjDocSettingDocStatus != null && doc.PrjDocSettingDocStatus.DocumentStatus.IsDraft)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Whether document status is quickcancelled
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool IsQuickCancelDoc(CxDocument doc)
        {
            if (doc == null)
                return false;

            // A missing status object counts as not quick-cancelled.
            if (doc.PrjDocSettingDocStatus != null && doc.PrjDocSettingDocStatus.DocumentStatus.IsQuickCancel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the attachment format type from the file name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public AttachmentFormatType GetAttachType(string fileName)
        {
            // The extension is matched in uppercase. A name without an extension, or with an
            // unlisted one, falls through to Other.
            string formatExt = System.IO.Path.GetExtension(fileName).TrimStart('.').ToUpper();

            switch (formatExt)
            {
                case "DOC":
                    return AttachmentFormatType.Doc;
                case "DOCX":
                    return AttachmentFormatType.Docx;
                case "XLS":
                    return AttachmentFormatType.Xls;
                case "XLSX":
                    return AttachmentFormatType.Xlsx;
                case "PPT":
                    return AttachmentFormatType.Ppt;
                case "PPTX":
                    return AttachmentFormatType.Pptx;
                // Video files get no format type of their own. MP4 and AVI map to Other, the same
                // as the default case.
                case "MP4":
                    return AttachmentFormatType.Other;
                case "AVI":
                    return AttachmentFormatType.Other;
                case "JPG":
                case "JPEG":
                    return AttachmentFormatType.Jpg;
                case "PDF":
                    return AttachmentFormatType.Pdf;
                case "BMP":
                    return AttachmentFormatType.Bmp;
                case "RTF":
                    return AttachmentFormatType.Rtf;
                case "EXT":
                    return AttachmentFormatType.Ext;
                case "GIF":
                    return AttachmentFormatType.Gif;
                case "TXT":
                    return AttachmentFormatType.Txt;
                case "PNG":
                    return AttachmentFormatType.Png;
                case "ZIP":
                    return AttachmentFormatType.Zip;
                default:
                    return AttachmentFormatType.Other;
            }
        }
    }
}
