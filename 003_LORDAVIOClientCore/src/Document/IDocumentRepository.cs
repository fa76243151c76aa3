/*
 * Declares the storage contract for documents, which the document service interface mirrors almost
 * member for member. Reads return whole documents, documents loaded for a narrower purpose, pages
 * or id-selected lists, logs and id lists. Writes take a single entity or a few ids, and all of
 * them return void. New records therefore get their ids from the separate next-id queries rather
 * than from a save call. Many writes also carry a prjUserId next to the document id.
 */
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
namespace LORDAVIO.Client.Core.Document
{
    public interface IDocumentRepository
    {
        /// <summary>
        /// isSaveLocal has no default here, unlike in the service interface, so every direct
        /// repository caller must pass it explicitly.
        /// </summary>
        void SaveDocument(CxDocument document, int prjUserId, bool isSaveLocal);
        /// <summary>
        /// The flag defaults to false, so a one-argument call looks the document up by documentId
        /// as given.
        /// </summary>
        CxDocument GetDocument(long documentId, bool IsOriginalDocumentId= false);
        /// <summary>
        /// Every include flag defaults to true, so GetDocumentDirectly(id) asks for all parts.
        /// Callers pass false only for the parts they can skip.
        /// </summary>
        CxDocument GetDocumentDirectly(long documentId, bool includePrjDocSettingDocStatus = true,
            bool includeUserFields = true, bool includeFilteredLogs = true,
            bool includeAddresses = true, bool includeAttachments = true,
            bool includeRelatedDocuments = true);
        // Load the attachment items of the document
        CxDocument GetDocumentForAttachment(long documentId);
        CxDocument GetDocumentForComment(long documentId);
        IList<CxDocument> GetDocumentsForComment(IList<long> docIds);
        CxDocument GetDocumentForNotification(long documentId);
        CxDocument GetDocumentByOringinalDocId(int oringinalDocId);
        int GetDocumentsByFavouriteCount(Favourite fav);
        /// <summary>
        /// This overload pages one setting's documents by offset and limit; the overload below
        /// selects by explicit ids instead.
        /// </summary>
        IList<CxDocument> GetDocuments(int prjDocSettingId, int offset, int limit);
        IList<CxDocument> GetDocuments(IList<long> docIds);
        void SaveDocumentSecurity(DocumentSecurity security);
        /// <summary>
        /// Returns an array, while most other list queries here return IList.
        /// </summary>
        CxDocument[] GetChangedDocuments(int prjUserId);
        void UpdateLinkDocumentId(long docId, long linkedId, int prjUserId);
        /// <summary>
        /// newId comes before oldId, and both are int although document ids elsewhere are long.
        /// Swapping the two arguments still compiles, so check the order at each call.
        /// </summary>
        void UpdateDocumentId(int newId, int oldId, int prjUserId);
        void DeleteDocument(long docId);
        void UpdateTimestampForDocument(long docId, long timestamp, int prjUserId);
        void UpdateIsUpadatedForDocument(long docId, bool value, int prjUserId);
        IList<CxDocument> GetConflictDocuments(int prjUserId);
        IList<CxDocument> GetDocumentsByFavourite(Favourite fav, int offset, int limit);
        IList<CxDocument> GetDocumentsByActionUser(Favourite fav, string userCode, IList<long> hotlistVaildIDs);
        /// <summary>
        /// The next-id queries return long for documents and int for filter logs, addresses, user
        /// fields and related items.
        /// </summary>
        long GetNextDocumentId();
        int GetDocNextFilterLogId();
        int GetDocNextAddressId();
        int GetDocNextUserFieldId();
        int GetRelatedNextId();
        IList<CxDocument> GetDocumentsForUploading();
        long GetDocOriginalIdByDocId(long docId);
        void SaveDocumentLog(CxDocumentLog documentLog);
        void UpdateDocumentSearch(long docId);
        IList<int> GetDocumentIdsByProjectID(int projectId);
        RegisterDoc GetRegisterDoc(int docID);
        IList<string> GetDocumentExternalUserCodeByPrjDocSettingId(int prjDocSettingId);
        IList<string> GetDocumentExternalUserCodeByFolderId(int folderId);
        IList<string> GetAllExernalUserCode(int projectId);
        IList<CxDocument> GetRelatedDocuments(int docId);
        void SaveDocRelatedData(CxRelatedDocument related);
        void DeleteAssociate(CxRelatedDocument related);
        IList<long> GetDocumentIdsByPrjSettingId(int prjDocSettingId);
        IList<CxDocument> GetAllBudgetDocument(int projectId);
        CxDocument GetDocumentForGeocodeLocation();
        void SaveUserfieldValue(UserfieldValue uf);
        UserfieldValue GetUserField(int ufId);
        IList<CxDocumentLog> GetDocumentLogs(long docId);
        void SaveRecentlyCreateDocumentIds(RecentlyCreateDocumentIds recentlyCreateDocumentIds);
        /// <summary>
        /// Returns a concrete List&lt;long&gt; of ids, while the matching save takes a
        /// RecentlyCreateDocumentIds object.
        /// </summary>
        List<long> GetRecentlyCreateDocuments(int projectId, int prjUserId);
    }
}
