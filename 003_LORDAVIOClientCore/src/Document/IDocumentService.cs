/*
 * Declares the document contract for callers above the storage layer. It repeats the repository's
 * members and adds three things: conflict detection that yields ConflictItem lists, submit-time
 * validation of a document against its PrjDocSetting, and a hotlist query. The hotlist query has
 * the same parameters as the repository's action-user query. Like the repository, saves return
 * void, and ids for new records come from the next-id queries. Default parameter values differ
 * from the repository in places. A caller's omitted arguments take the defaults declared on the
 * type it calls through.
 */
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
namespace LORDAVIO.Client.Core.Document
{
    public interface IDocumentService
    {
        /// <summary>
        /// isSaveLocal defaults to false here. In C# the default is taken from the static type, so
        /// a call through this interface that omits it passes false, whatever default the
        /// implementing class declares.
        /// </summary>
        void SaveDocument(CxDocument document, int prjUserId, bool isSaveLocal=false);
        CxDocument GetDocument(long documentId, bool IsOriginalDocumentId = false);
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
        IList<CxDocument> GetDocuments(int prjDocSettingId, int offset, int limit);
        IList<CxDocument> GetDocuments(IList<long> docIds);
        void SaveDocumentSecurity(DocumentSecurity security);
        CxDocument[] GetChangedDocuments(int prjUserId);
        void UpdateLinkDocumentId(long docId, long linkedId, int prjUserId);
        void DeleteDocument(long docId);
        /// <summary>
        /// The argument order is still newId then oldId, as in the repository, even though the
        /// member sits in a different place in the list.
        /// </summary>
        void UpdateDocumentId(int newId, int oldId, int prjUserId);
        void UpdateTimestampForDocument(long docId, long timestamp, int prjUserId);
        void UpdateIsUpadatedForDocument(long docId, bool value, int prjUserId);
        /// <summary>
        /// Takes one document and returns its conflicts. The next member takes the local and server
        /// copies explicitly.
        /// </summary>
        IList<ConflictItem> GetDocumentConflicts(CxDocument document);
        /// <summary>
        /// localDoc comes before serverDoc, so swapping the arguments would reverse which copy
        /// counts as local.
        /// </summary>
        IList<ConflictItem> GetDocumentConflictsByDocuments(CxDocument localDoc, CxDocument serverDoc);
        IList<CxDocument> GetConflictDocuments(int prjUserId);
        IList<CxDocument> GetDocumentsByFavourite(Favourite fav, int offset, int limit);
        /// <summary>
        /// Takes the same parameters as the repository's GetDocumentsByActionUser: a Favourite, a
        /// userCode and a list of hotlist ids.
        /// </summary>
        IList<CxDocument> GetHotlistDoucments(Favourite fav, string userCode, IList<long> hotlistVaildIDs);
        /// <summary>
        /// Returns a DocumentValidateMessage object rather than a bool, so callers inspect the
        /// message to learn the outcome. The PrjDocSetting is passed in separately, not looked up
        /// from the document.
        /// </summary>
        DocumentValidateMessage ValidateDocumentOnSubmit(CxDocument document, PrjDocSetting prjDocSetting);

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
        List<long> GetRecentlyCreateDocuments(int projectId, int prjUserId);
    }
}
