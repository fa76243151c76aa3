/*
 * Looks up documents in the local SQLite store for different callers, and each method builds a
 * query whose LoadOther calls eagerly pull in the related entities that caller needs. Apart from
 * GetDocumentDirectly, which queries CxDocument by id, the lookups start from DocumentSecurity
 * rows filtered by the current session's project user id (0 when there is no session), so they
 * return only documents the current user has a security row for. Negative document ids mark local
 * documents, and the upload and notification lookups filter on them. SaveDocumentSecurity writes
 * the security row keyed by the document and user pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi; // Contains CxDocument
using LORDAVIO.Client.Connector.ClientObjects; // Contains DocumentSecurity
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Core.DB.Table;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    /// <summary>
    /// SQLite Document Repository Implementation
    /// </summary>
    public partial class DocumentRepository : IDocumentRepository
    {
        /// <summary>
        /// Loads a document by its id, optionally together with its related data.
        /// Pin user field values are resolved when user fields are included.
        /// </summary>
        /// <param name="documentId">Document ID to retrieve, can be negative for local documents</param>
        /// <param name="includePrjDocSettingDocStatus">Whether to include project document settings</param>
        /// <param name="includeUserFields">Whether to include user field values (affects PinUserFieldValue)</param>
        /// <param name="includeFilteredLogs">Whether to include filtered logs</param>
        /// <param name="includeAddresses">Whether to include document addresses</param>
        /// <param name="includeAttachments">Whether to include document attachments</param>
        /// <param name="includeRelatedDocuments">Whether to include related documents</param>
        /// <returns>The document, or null if it was not found</returns>
        public CxDocument GetDocumentDirectly(long documentId, bool includePrjDocSettingDocStatus = true, bool includeUserFields = true, bool includeFilteredLogs = true, bool includeAddresses = true, bool includeAttachments = true, bool includeRelatedDocuments = true)
        {
            // The query starts with only the document row, and each flag below adds one branch of
            // eager loading to it.
            var flagsOnlyQuery = SqliteSession.CreateQuery<CxDocument>();

            if (includePrjDocSettingDocStatus)
                flagsOnlyQuery.LoadOther(x => x.CreateQueryPart(m => m.PrjDocSettingDocStatus).LoadOther(y => y.CreateQueryPart(n => n.DocumentStatus)));

            // User field values bring nested lists: contact entities, option values together with
            // their option, document values and attachment values.
            if (includeUserFields)
                flagsOnlyQuery.LoadOther(x => x.CreateListPropertyQueryPart(t => t.UserFieldValues).LoadOther(y => y.CreateListPropertyQueryPart(t => t.ContactPrjEntities)).LoadOther(y => y.CreateListPropertyQueryPart(t => t.UserfieldOptionValues).LoadOther(z => z.CreateQueryPart(t => t.UserfieldOption))).LoadOther(y => y.CreateListPropertyQueryPart(t => t.UserfieldDocumentValues)).LoadOther(y => y.CreateListPropertyQueryPart(t => t.UserfieldAttachmentValues)));

            if (includeFilteredLogs)
                flagsOnlyQuery.LoadOther(x => x.CreateListPropertyQueryPart(l => l.FilteredLogs));

            if (includeAddresses)
                flagsOnlyQuery.LoadOther(x => x.CreateListPropertyQueryPart(a => a.Addresses));

            if (includeAttachments)
                flagsOnlyQuery.LoadOther(x => x.CreateListPropertyQueryPart(c => c.Attachments));

            if (includeRelatedDocuments)
                flagsOnlyQuery.LoadOther(x => x.CreateListPropertyQueryPart(r => r.RelatedDocuments));

            flagsOnlyQuery.Where(x => x.Id == documentId);

            // FirstOrDefault yields null when no document has this id, and that null is passed on
            // to the two helpers below and returned.
            var doc = SqliteSession.Query(flagsOnlyQuery).FirstOrDefault();

            // Runs on every call, whether or not user field values were loaded.
            SetUFDateToLocalTime(doc);

            // Pin values are resolved only when the user field values were loaded by this same
            // query.
            if (includeUserFields)
                GetPinUserFieldValue(doc);

            return doc;
        }

        public CxDocument GetDocumentForAttachment(long documentId)
        {
            // Joining through DocumentSecurity restricts the result to documents linked to the
            // current project user; without a session the user id 0 is used.
            var query = SqliteSession.CreateQuery<DocumentSecurity>()
                .LoadOther(x => x.CreateQueryPart(m => m.Document)
                    .LoadOther(y => y.CreateListPropertyQueryPart(c => c.Attachments)))
                .Where(x => x.DocumentId == documentId && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));
            var documents = SqliteSession.Query(query).Select(x => x.Document);
            return documents.FirstOrDefault();
        }

        public CxDocument GetDocumentForComment(long documentId)
        {
            // Wraps the single id in a list and returns null when the current user has no matching
            // document.
            return GetDocumentsForComment(new List<long> { documentId }).FirstOrDefault();
        }

        public IList<CxDocument> GetDocumentsForComment(IList<long> docIds)
        {
            // A null or empty id list returns an empty list without querying, so no IN condition
            // with zero values is built.
            if (docIds == null || !docIds.Any())
                return new List<CxDocument>();

            var query = SqliteSession.CreateQuery<DocumentSecurity>()
                .LoadOther(x => x.CreateQueryPart(m => m.Document)
                    .LoadOther(y => y.CreateListPropertyQueryPart(l => l.FilteredLogs))).Where(x => x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));

            // The id filter is an IN condition on the document id column of the security table,
            // with each id boxed to object.
            query.Where(new InCondition((CXMappings.Get<DocumentSecurity>().Table as TblDoc_Document_Security).ColDocumentId, "", docIds.Select(x => (object)x).ToArray()));
            return SqliteSession.Query(query).Select(x => x.Document).ToList();
        }

        public CxDocument GetDocumentForNotification(long documentId)
        {
            // If the passing clientId which is id of the document in Main DB then find and clinetid and store its value in the documentId
            var doc = SqliteSession.Query(SqliteSession.CreateQuery<DocumentSecurity>()
                .LoadOther(x => x.CreateQueryPart(m => m.Document))
                .Where(x => x.DocumentId < 0 && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId))).Select(x => x.Document).FirstOrDefault(x => x.OriginalDocumentId == documentId);

            // The first query searches this user's local (negative id) documents for one whose
            // OriginalDocumentId equals the given id. For example, given 500 and a local document
            // -3 with original id 500, the main query below looks up -3; with no match the given
            // id is used unchanged.
            if (doc != null)
                documentId = doc.Id;

            // Unlike the lookup above, this query also loads the status, addresses, related
            // documents and attachments.
            var query = SqliteSession.CreateQuery<DocumentSecurity>()
                .LoadOther(x => x.CreateQueryPart(m => m.Document)
                    .LoadOther(y => y.CreateQueryPart(m => m.PrjDocSettingDocStatus)
                        .LoadOther(z => z.CreateQueryPart(n => n.DocumentStatus)))
                    .LoadOther(y => y.CreateListPropertyQueryPart(a => a.Addresses))
                    .LoadOther(y => y.CreateListPropertyQueryPart(r => r.RelatedDocuments))
                    .LoadOther(y => y.CreateListPropertyQueryPart(c => c.Attachments)))
                .Where(x => x.DocumentId == documentId && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));
            return SqliteSession.Query(query).Select(x => x.Document).FirstOrDefault();
        }

        public CxDocument GetDocumentByOringinalDocId(int oringinalDocId)
        {
            var query = SqliteSession.CreateQuery<DocumentSecurity>()
                .LoadOther(x => x.CreateQueryPart(m => m.Document)
                    .LoadOther(y => y.CreateQueryPart(m => m.PrjDocSettingDocStatus)
                        .LoadOther(z => z.CreateQueryPart(n => n.DocumentStatus)))
                    .LoadOther(y => y.CreateListPropertyQueryPart(a => a.Addresses))).Where(x => x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));
            // The original id filter runs in memory after all of the user's documents have been
            // loaded with their status and addresses, and the first match wins.
            return SqliteSession.Query(query).Select(x => x.Document).Where(z => z.OriginalDocumentId == oringinalDocId).FirstOrDefault();
        }

        public IList<CxDocument> GetDocumentsForUploading()
        {
            var query = SqliteSession.CreateQuery<DocumentSecurity>()
                .LoadOther(x => x.CreateQueryPart(m => m.Document)
                    .LoadOther(y => y.CreateListPropertyQueryPart(c => c.Attachments)))
                .Where(x => x.DocumentId < 0 && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));
            // Returns only the user's local (negative id) documents with their attachments; the
            // IsConflict exclusion is applied in memory after the query.
            return SqliteSession.Query(query).Select(x => x.Document).ToList().Where(x => !x.IsConflict).ToList();
        }

        public void SaveDocumentSecurity(DocumentSecurity security)
        {
            // Saves or updates the row matched by the document id and user id pair, so each pair
            // keeps a single security row.
            try
            {
                // Use sqlite version of update function
                SqliteSession.SaveOrUpdateByConditions(security, x => x.DocumentId == security.DocumentId && x.PrjUserId == security.PrjUserId, false);
            }
            catch (Exception ex)
            {
                // The exception is logged together with the security object and not rethrown, so
                // callers get no sign that the save failed.
                LogHelper.Error(this, ex, new object[] { security });
            }
        }
    }
}
