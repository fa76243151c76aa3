/*
 * Stores and queries attachment records through SqliteSession, mapping each CxAttachment to its
 * attachment table via CXMappings. Negative Ids come from GetDocNextAttachmentId, and
 * UpdateAttachmentId later moves a record to a new Id and document. Because of that, the sign of
 * Id drives the queries: the upload-failed list wants negative Ids, and the download list wants
 * positive ones. Both of those lists are also limited to documents that have a DocumentSecurity
 * row for the current session's PrjUserId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class AttachmentRepository : IAttachmentRepository
    {
        #region public methods

        public void SaveAttachment(CxAttachment attachment, bool isSaveLocal = false)
        {
            // Any exception is logged with the attachment and flag and then swallowed, so the
            // caller gets no sign that the save failed.
            try
            {
                SqliteSession.SaveOrUpdate(attachment, isSaveLocal);
            }
            catch (Exception exp)
            {
                LogHelper.Error(this, exp, new object[] { attachment, isSaveLocal });
            }
        }

        public CxAttachment GetAttachment(int attachmentId)
        {
            return
                SqliteSession.Query<CxAttachment>(
                    SqliteSession.CreateQuery<CxAttachment>().Where(m => m.Id == attachmentId)).FirstOrDefault();
        }

        public void UpdateAttachmentId(int newId, int oldId, long docId)
        {
            // The record is deleted and saved again, not updated in place, because its key, Id, is
            // the value that changes.
            var attachment = GetAttachment(oldId);
            SqliteSession.Delete(attachment);
            attachment.Id = newId;
            attachment.DocumentId = docId;
            SqliteSession.SaveOrUpdate(attachment, false);
        }

        public int GetDocNextAttachmentId()
        {
            // Only negative Ids are read, so positive Ids do not affect the result.
            var list = SqliteSession.Query<CxAttachment>(x => x.Id < 0).ToList();
            if (list.Count != 0)
            {
                // Each call returns one below the current lowest negative Id. For example, with
                // stored Ids -1, -3 and 5 the result is -4, and with no negative Ids it is -1.
                return list.Min(x => x.Id) - 1;
            }
            return -1;
        }

        public void DeleteAttachmentById(int attachmentId)
        {
            SqliteSession.DeleteByConditions<CxAttachment>(x => x.Id == attachmentId);
        }

        public IList<CxAttachment> GetUploadFailedAttachments()
        {
            // With no session the filter compares against 0, so only DocumentSecurity rows with
            // PrjUserId 0 count.
            var docIds =
                SqliteSession.Query<DocumentSecurity>(
                    x => x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId))
                    .Select(x => x.DocumentId);
            // The empty check returns early, so no IN condition is ever built from an empty list.
            if (!docIds.Any())
            {
                return Enumerable.Empty<CxAttachment>().ToList();
            }
            var attachmentTable = CXMappings.Get<CxAttachment>().Table as TblDoc_Attachment;
            // The IN condition limits rows to the document Ids collected above.
            var condition = new InCondition(attachmentTable.ColDocumentId, "", docIds.Select(x => x as object).ToArray());
            return
                SqliteSession.Query<CxAttachment>(SqliteSession.CreateQuery<CxAttachment>()
                    .Where(x => x.Id < 0 && x.DocumentId > 0)
                    .Where(condition));
        }

        public IList<CxAttachment> GetDownloadNotUpdatedAttachments()
        {
            var docIds =
                SqliteSession.Query<DocumentSecurity>(
                    x => x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId))
                    .Select(x => x.DocumentId);
            if (!docIds.Any())
            {
                return Enumerable.Empty<CxAttachment>().ToList();
            }
            var attachmentTable = CXMappings.Get<CxAttachment>().Table as TblDoc_Attachment;
            var condition = new InCondition(attachmentTable.ColDocumentId, "", docIds.Select(x => x as object).ToArray());
            return
                SqliteSession.Query<CxAttachment>(SqliteSession.CreateQuery<CxAttachment>()
                    .Where(x => x.Id > 0 && !x.IsUpdated)
                    .Where(condition));
        }

        public IList<CxAttachment> GetAttachments()
        {
            return
                 SqliteSession.Query<CxAttachment>(SqliteSession.CreateQuery<CxAttachment>().Where(m =>m.Id != 0)).ToList();
        }

        public IList<CxAttachment> GetAttachments(long documentId)
        {
            return
                SqliteSession.Query<CxAttachment>(
                    SqliteSession.CreateQuery<CxAttachment>().Where(m => m.Id != 0 && m.DocumentId == documentId)).ToList();
        }

        public IList<CxAttachment> GetAttachments(List<int> attachmentIds)
        {
            // Both null and empty input return a new empty list without querying.
            if (attachmentIds == null || !attachmentIds.Any())
            {
                return new List<CxAttachment>();
            }
            var queryPart = SqliteSession.CreateQuery<CxAttachment>();
            var attachmentTable = CXMappings.Get<CxAttachment>().Table as TblDoc_Attachment;
            // One IN condition on the Id column fetches all requested attachments in a single
            // query.
            var condition = new InCondition(attachmentTable.ColId, "", attachmentIds.Select(x => x as object).ToArray());
            queryPart.Where(condition);
            return SqliteSession.Query<CxAttachment>(queryPart);
        }

        #endregion
    }
}
