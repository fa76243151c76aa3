/*
 * Loads one document for the current session's user from the local SQLite store, with its status,
 * user field values, logs, addresses, attachments and related documents, then prepares it for
 * display. GetDocument may first swap an original document id for the id of a local copy. It then
 * queries DocumentSecurity rows scoped to the session's PrjUserId, sets attachment paths, links
 * user field security, converts UTC dates to local time and loads the document setting.
 * FilterDocumentLogs runs last because it reads the PrjDocSetting that the previous step assigns.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Connector;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public partial class DocumentRepository : IDocumentRepository
    {
        #region Public Methods

        /// <summary>
        /// Returns null when no document matches for the current user, or when a for-approval
        /// document is requested without a session; otherwise returns the fully loaded document.
        /// </summary>
        public CxDocument GetDocument(long documentId, bool IsOriginalDocumentId = false)
        {
            if (!IsOriginalDocumentId)
            {
                // Local documents are those whose DocumentId is negative, meaning they have no
                // server id yet. Without a session the query filters on PrjUserId 0.
                var localDocuments = SqliteSession.Query(SqliteSession.CreateQuery<DocumentSecurity>().LoadOther(x =>
                {
                    x.CreateQueryPart(m => m.Document);
                }).Where(x => x.DocumentId < 0 && x.PrjUserId == (CXApplication.Current.Session == null
                                       ? 0
                                       : CXApplication.Current.Session.PrjUserId))).Select( x=>x.Document);

                //Forward Action Item Outbox
                if (!localDocuments.Any(x => x.Id == documentId))
                {
                    // When the given id is not itself a local id but matches a local copy's
                    // OriginalDocumentId, the local copy is loaded instead. For example, 500 with
                    // a local document -3 whose OriginalDocumentId is 500 makes the query below
                    // use -3. When IsOriginalDocumentId is true this remapping is skipped.
                    var origDoc = localDocuments.FirstOrDefault(x => x.OriginalDocumentId == documentId);
                    if (origDoc != null)
                        documentId = origDoc.Id;
                }
            }



            // Eager-loads the document with its status chain, user field values and their nested
            // values, logs, addresses, attachments and related documents in one query, so later
            // steps can read them without further loads.
            var query = SqliteSession.CreateQuery<DocumentSecurity>().LoadOther((x) =>
            {
                x.CreateQueryPart(m => m.Document).LoadOther(y => y.CreateQueryPart(m => m.PrjDocSettingDocStatus).LoadOther(z => z.CreateQueryPart(n => n.DocumentStatus)))
                .LoadOther(y => y.CreateListPropertyQueryPart(t => t.UserFieldValues).LoadOther(u => u.CreateListPropertyQueryPart(t => t.ContactPrjEntities))
                  .LoadOther(u => u.CreateListPropertyQueryPart(t => t.UserfieldOptionValues).LoadOther(n => n.CreateQueryPart(t => t.UserfieldOption)))
                  .LoadOther(u => u.CreateListPropertyQueryPart(t => t.UserfieldDocumentValues))
                  .LoadOther(u => u.CreateListPropertyQueryPart(t => t.UserfieldAttachmentValues)))
                .LoadOther(y => y.CreateListPropertyQueryPart(l => l.FilteredLogs))
                .LoadOther(y => y.CreateListPropertyQueryPart(a => a.Addresses))
                .LoadOther(y => y.CreateListPropertyQueryPart(c => c.Attachments))
                .LoadOther(y => y.CreateListPropertyQueryPart(r => r.RelatedDocuments));
            }).Where(x => x.DocumentId == documentId && x.PrjUserId == (CXApplication.Current.Session == null
                                                            ? 0
                                                            : CXApplication.Current.Session.PrjUserId));



            // Only the first matching row is used.
            var doc = SqliteSession.Query(query).Select(x => x.Document).FirstOrDefault();

            if (doc == null)
                return doc;

            //Add Attachment Real Image Path
            if (doc.Attachments != null && doc.Attachments.Any())
            {
                // Attachments are sorted by DisplayName, descending, before their paths are set.
                doc.Attachments = doc.Attachments.OrderByDescending(x => x.DisplayName).ToList();
                var fileService = Ioc.Resolve<IFileService>();
                foreach (var attachment in doc.Attachments)
                {
                    // Each path is built from the session's user id, the document id and the
                    // attachment name.
                    attachment.RealImagePath = fileService.GetAttachmentPath(CXApplication.Current.Session.PrjUserId,
                     doc.Id, attachment.Name, false);
                }
            }

            #region Add Security

            // The distinct user field setting ids on the document become a SQL IN list, for
            // example ids 4 and 9 give "in (4,9)", matched against the T2_-prefixed id column.
            var docCustomFieldIds = doc.UserFieldValues.Select(x => x.PrjDocSettingUserFieldId).Distinct();
            var ufTable = CXMappings.Get<PrjDocSettingUserField>().Table as TblDs_PrjDocSettingUF;
            var condition = new CustomCondition(ufTable.ColId, "", $"T2_{ufTable.ColId.Name} in ({string.Join(",", docCustomFieldIds)})");
            SqliteSession.Query(SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                .LoadOther(x => x.CreateQueryPart(m => m.PrjDocSettingUserField).Load(y => y.UserField))
                .Where(y => y.PrjUserId == (CXApplication.Current.Session == null
                                               ? 0
                                               : CXApplication.Current.Session.PrjUserId))
                .Where(condition))
                .ForEach(t =>
                {
                    // Each security row is linked back onto its user field setting. That setting
                    // is then assigned to every value with the same setting id. Values with no
                    // security row keep their previous setting.
                    t.PrjDocSettingUserField.PrjDocSettingUfSecurity = t; //For view
                    doc.UserFieldValues.Where(uf => uf.PrjDocSettingUserFieldId == t.PrjDocSettingUserField.Id).ForEach(uf =>
                                          {
                                              uf.PrjDocSettingUserField = t.PrjDocSettingUserField;
                                          });
                });

            #endregion

            #region Pin UserField

            GetPinUserFieldValue(doc);

            #endregion

            #region convert date to local

            //CreatedDate,DueDate UTC to local
            doc.DueDate = doc.DueDate.ToLocalTime();
            // ToLocalTime treats values of Unspecified kind as UTC and leaves values already of
            // Local kind unchanged.
            doc.CreatedDate = doc.CreatedDate.ToLocalTime();
            doc.IssuedDate = doc.IssuedDate.ToLocalTime();
            doc.LastModifiedDate = doc.LastModifiedDate.ToLocalTime();
            doc.LastChangedDate = doc.LastChangedDate.ToLocalTime();
            doc.ClosedDate = doc.ClosedDate.ToLocalTime();
            doc.ActionChangedDate = doc.ActionChangedDate.ToLocalTime();
            doc.OpenedDate = doc.OpenedDate.ToLocalTime();


            //UF Value convert UTC date to local
            SetUFDateToLocalTime(doc);

            #endregion

            //PrjDocSetting
            if (doc.PrjDocSettingDocStatus.DocumentStatus.IsForApproval)
            {
                // The approver lookup needs the session's project id, so without a session the
                // document is not returned at all.
                if (CXApplication.Current.Session == null)
                    return null;

                var authorPrjUser = Ioc.Resolve<IPrjUserService>()
                    .GetPrjUserByCode(CXApplication.Current.Session.ProjectId,
                        doc.AuthorPrjUserCode);
                // The author's company selects which approvers are loaded with the setting.
                var prjCompanyId = authorPrjUser.PrjCompanyId;

                var docSettingService = Ioc.Resolve<IDocumentSettingService>();
                var prjDocSetting = docSettingService.GetPrjDocSettingWithApprovers(doc.PrjDocSettingId, prjCompanyId, null);
                doc.PrjDocSetting = prjDocSetting;
            }
            else
            {
                // Documents not awaiting approval get their setting without approvers.
                var docSettingService = Ioc.Resolve<IDocumentSettingService>();
                var prjDocSetting = docSettingService.GetPrjDocSetting(doc.PrjDocSettingId);
                doc.PrjDocSetting = prjDocSetting;
            }


            #region Get Doc Logs

            // Must follow the setting assignment above, because log filtering reads
            // PrjDocSetting.DocumentSetting.
            FilterDocumentLogs(doc);

            #endregion

            return doc;
        }

        #endregion

        /// <summary>
        /// Set UF UTC date to local
        /// </summary>
        /// <param name="doc"></param>
        private void SetUFDateToLocalTime(CxDocument doc)
        {
            // A null document or value list is a no-op, and values without a date are left
            // untouched.
            if (doc is not null && doc.UserFieldValues is not null)
            {
                foreach (var uf in doc.UserFieldValues.Where(x => x.DateTimeValue.HasValue))
                {
                    uf.DateTimeValue = uf.DateTimeValue.Value.ToLocalTime();
                }
            }
        }

        private void FilterDocumentLogs(CxDocument doc)
        {
            // Collects the final log list: the unsent log goes first, followed by the filtered
            // logs.
            IList<CxDocumentLog> log2 = new List<CxDocumentLog>();
            // A negative id marks a log not yet sent. Only the first such log is used, and its
            // note is moved into NewComment.
            var unsentLog = doc.FilteredLogs.FirstOrDefault(x => x.Id < 0);
            if (unsentLog != null)
            {
                doc.NewComment = unsentLog.Note;
                log2.Add(unsentLog);
            }

            //logs tab: Shows all tracked documents logs, Actions & Internal Notes

            if (doc.PrjDocSetting.DocumentSetting.Code == "DRI"
                || doc.PrjDocSetting.DocumentSetting.DocumentSettingDetails.AllowInternalComments)
            {
                // For the "DRI" setting, or when internal comments are allowed, unsent logs are
                // kept. Logs of the listed types are shown when they are public, written by this
                // user, or written by this user's company.
                var prjUserCode = CXApplication.Current.Session.PrjUser.PrjUserCode;
                // The company code is the part of the user code before the first '-'. For example,
                // "ABC-0042" gives "ABC". A code without '-' is taken whole.
                var hyphenIndex = prjUserCode.IndexOf('-');
                var companyCode = prjUserCode.Substring(0, hyphenIndex < 0 ? prjUserCode.Length : hyphenIndex);
                doc.FilteredLogs = doc.FilteredLogs.Where(x => x.Id < 0
                                                            || ((x.LogType == DocLogType.ReceivedNoFwdIn
                                                                 || x.LogType == DocLogType.ReceivedWithFwdIn
                                                                 || x.LogType == DocLogType.InitialSettingTypeForDocumentComposing
                                                                 || x.LogType == DocLogType.DocumentDraftSaved
                                                                 || x.LogType == DocLogType.DocumentCreated)
                                                                && (x.SecurityType == DocLogSecurityType.Public
                                                                    || prjUserCode == x.PrjUserCode
                                                                    || companyCode == x.PrjCompanyCode)))
                    .OrderByDescending(x => x.AddedDate)
                    .ToList();
            }
            else
            {
                //logs tab: Shows all tracked documents Actions logs
                doc.FilteredLogs = doc.FilteredLogs.Where(x => x.LogType == DocLogType.ReceivedNoFwdIn
                                                             || x.LogType == DocLogType.ReceivedWithFwdIn
                                                             || x.LogType == DocLogType.InitialSettingTypeForDocumentComposing
                                                             || x.LogType == DocLogType.DocumentDraftSaved
                                                             || x.LogType == DocLogType.DocumentCreated)
                    .OrderByDescending(x => x.AddedDate)
                    .ToList();
            }




            // Dates are converted after sorting, so the order comes from the stored values. Empty
            // notes get a default text.
            foreach (var log in doc.FilteredLogs)
            {
                log.AddedDate = log.AddedDate.ToLocalTime();
                if (string.IsNullOrEmpty(log.Note))
                    log.Note = "General revisions.";

                //Comment of unsent log is in doc.NewComment, don't need to add to that list
                if (log != unsentLog)
                    log2.Add(log);

            }
            // The unsent log stays at the head even in the branch where the filter dropped it,
            // because it was added to log2 before filtering.
            doc.FilteredLogs = log2.ToList();
        }
    }
}
