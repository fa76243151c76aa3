/*
 * Fronts document storage for the client core. Most methods hand their arguments to the injected
 * IDocumentRepository and return its result as is. Conflict detection and submit validation are
 * the exceptions: they go to a DocumentServiceHelper, which the class creates on first use and
 * keeps for later calls. GetDocumentConflicts also reads from the repository first, loading the
 * stored original through this class's own GetDocument before handing both documents to the
 * helper.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;


namespace LORDAVIO.Client.Core.Document
{
    public class DocumentService : IDocumentService
    {
        /// <summary>
        /// Assigned only in the constructor; derived classes reach it through the Repository
        /// property.
        /// </summary>
        private IDocumentRepository _documentRepository;
        /// <summary>
        /// Starts null and is created lazily by the first conflict or validation call. After that,
        /// the same instance is reused by all three helper-backed methods for the life of this
        /// service.
        /// </summary>
        private DocumentServiceHelper _documentServiceHelper;
        /// <summary>
        /// Gives derived classes read-only access; there is no setter, so a subclass cannot swap
        /// the repository.
        /// </summary>
        protected IDocumentRepository Repository { get => _documentRepository; }

        public DocumentService(IDocumentRepository documentRepository)
        {
            _documentRepository = documentRepository;
        }

        public void SaveDocument(CxDocument document, int prjUserId, bool isSaveLocal = false)
        {
            _documentRepository.SaveDocument(document, prjUserId, isSaveLocal);
        }

        /// <summary>
        /// When IsOriginalDocumentId is true, the id is passed as an original document id.
        /// GetDocumentConflicts uses this form to look up the original.
        /// </summary>
        public CxDocument GetDocument(long documentId, bool IsOriginalDocumentId = false)
        {
            return _documentRepository.GetDocument(documentId, IsOriginalDocumentId);
        }

        /// <summary>
        /// Every include flag defaults to true, so a call with only the id passes true for every
        /// related collection. Pass false to leave one out.
        /// </summary>
        public CxDocument GetDocumentDirectly(long documentId, bool includePrjDocSettingDocStatus = true, 
            bool includeUserFields = true, bool includeFilteredLogs = true, bool includeAddresses = true, bool includeAttachments = true
            , bool includeRelatedDocuments = true)
        {
            return _documentRepository.GetDocumentDirectly(documentId, includePrjDocSettingDocStatus, includeUserFields, includeFilteredLogs, includeAddresses, includeAttachments, includeRelatedDocuments);
        }

        public CxDocument GetDocumentForAttachment(long documentId)
        {
            return _documentRepository.GetDocumentForAttachment(documentId);
        }

        public CxDocument GetDocumentForComment(long documentId)
        {
            return _documentRepository.GetDocumentForComment(documentId);
        }

        public IList<CxDocument> GetDocumentsForComment(IList<long> docIds)
        {
            return _documentRepository.GetDocumentsForComment(docIds);
        }

        public CxDocument GetDocumentForNotification(long documentId)
        {
            return _documentRepository.GetDocumentForNotification(documentId);
        }

        public int GetDocumentsByFavouriteCount(Favourite fav)
        {
            return _documentRepository.GetDocumentsByFavouriteCount(fav);
        }

        public IList<CxDocument> GetDocuments(int prjDocSettingId, int offset, int limit)
        {
            return _documentRepository.GetDocuments(prjDocSettingId, offset, limit);
        }

        public IList<CxDocument> GetDocuments(IList<long> docIds)
        {
            return _documentRepository.GetDocuments(docIds);
        }

        /// <summary>
        /// Delegates to the repository's GetDocumentsByActionUser, passing the favourite, user code
        /// and id list through in that order.
        /// </summary>
        public IList<CxDocument> GetHotlistDoucments(Favourite fav, string userCode, IList<long> hotlistVaildIDs)
        {
            return _documentRepository.GetDocumentsByActionUser(fav, userCode, hotlistVaildIDs);
        }

        public void SaveDocumentSecurity(DocumentSecurity security)
        {
            _documentRepository.SaveDocumentSecurity(security);
        }

        public CxDocument[] GetChangedDocuments(int prjUserId)
        {
            return _documentRepository.GetChangedDocuments(prjUserId);
        }

        public void UpdateLinkDocumentId(long docId, long linkedId, int prjUserId)
        {
            _documentRepository.UpdateLinkDocumentId(docId, linkedId, prjUserId);
        }

        /// <summary>
        /// Unlike GetDocument and DeleteDocument, these ids are int rather than long. The new id
        /// comes before the old one, and the project user id comes last.
        /// </summary>
        public void UpdateDocumentId(int newId, int oldId, int prjUserId)
        {
            _documentRepository.UpdateDocumentId(newId, oldId, prjUserId);
        }

        public void DeleteDocument(long docId)
        {
            _documentRepository.DeleteDocument(docId);
        }

        /// <summary>
        /// The timestamp and the is-updated flag are set by separate calls that each go straight to
        /// the repository, so setting one does not set the other.
        /// </summary>
        public void UpdateTimestampForDocument(long docId, long timestamp, int prjUserId)
        {
            _documentRepository.UpdateTimestampForDocument(docId, timestamp, prjUserId);
        }

        public void UpdateIsUpadatedForDocument(long docId, bool value, int prjUserId)
        {
            _documentRepository.UpdateIsUpadatedForDocument(docId, value, prjUserId);

        }
        
        /// <summary>
        /// Returns null, not an empty list, in two cases: the document has no original
        /// (OriginalDocumentId is 0), or no stored original is found for that id. Otherwise the
        /// original's Reference is copied onto the passed document, a change the caller will see,
        /// and the helper compares the two. Example: a document with OriginalDocumentId 0 returns
        /// null without touching the repository or the helper.
        /// </summary>
        public IList<ConflictItem> GetDocumentConflicts(CxDocument document)
        {
            if (document.OriginalDocumentId == 0)
                return null;

            var original = this.GetDocument(document.OriginalDocumentId, true);
            if (null == original)
                return null;
            // Runs before the comparison, so the document handed to the helper already carries the
            // original's Reference value.
            document.Reference = original.Reference;

            // Lazy creation: the same helper instance serves this method and the other two
            // helper-backed methods.
            if (_documentServiceHelper == null)
            {
                _documentServiceHelper = new DocumentServiceHelper();
            }
            return _documentServiceHelper.GetDocumentConflicts(document, original);
        }

        /// <summary>
        /// Unlike GetDocumentConflicts, nothing is looked up or copied here. Both documents go to
        /// the helper as given, local first, and the result comes from the helper alone.
        /// </summary>
        public IList<ConflictItem> GetDocumentConflictsByDocuments(CxDocument localDoc, CxDocument serverDoc)
        {
            if (_documentServiceHelper == null)
            {
                _documentServiceHelper = new DocumentServiceHelper();
            }
            return _documentServiceHelper.GetDocumentConflicts(localDoc, serverDoc);
        }


        public IList<CxDocument> GetConflictDocuments(int prjUserId)
        {
            return _documentRepository.GetConflictDocuments(prjUserId);
        }

        public IList<CxDocument> GetDocumentsByFavourite(Favourite fav, int offset, int limit)
        {
            return _documentRepository.GetDocumentsByFavourite(fav, offset, limit);
        }

        /// <summary>
        /// Validation is done entirely by the helper against the supplied setting; the repository
        /// is not consulted.
        /// </summary>
        public DocumentValidateMessage ValidateDocumentOnSubmit(CxDocument document, PrjDocSetting prjDocSetting)
        {
            if (_documentServiceHelper == null)
            {
                _documentServiceHelper = new DocumentServiceHelper();
            }
            return _documentServiceHelper.ValidateDocumentOnSubmit(document, prjDocSetting);
        }

        /// <summary>
        /// Returns long, while the other next-id methods below return int.
        /// </summary>
        public long GetNextDocumentId()
        {
            return _documentRepository.GetNextDocumentId();
        }

        public int GetDocNextFilterLogId()
        {
            return _documentRepository.GetDocNextFilterLogId();
        }

        public int GetDocNextAddressId()
        {
            return _documentRepository.GetDocNextAddressId();
        }

        public int GetDocNextUserFieldId()
        {
            return _documentRepository.GetDocNextUserFieldId();
        }

        public int GetRelatedNextId()
        {
            return _documentRepository.GetRelatedNextId();
        }

        public IList<CxDocument> GetDocumentsForUploading()
        {
            return _documentRepository.GetDocumentsForUploading();
        }

        public CxDocument GetDocumentByOringinalDocId(int oringinalDocId)
        {
            return _documentRepository.GetDocumentByOringinalDocId(oringinalDocId);
        }

        public long GetDocOriginalIdByDocId(long docId)
        {
            return _documentRepository.GetDocOriginalIdByDocId(docId);
        }

        public void SaveDocumentLog(CxDocumentLog documentLog)
        {
           _documentRepository.SaveDocumentLog(documentLog);
        }

        public void UpdateDocumentSearch(long docId)
        {
            _documentRepository.UpdateDocumentSearch(docId);
        }

  
        public IList<int> GetDocumentIdsByProjectID(int projectId)
        {
            return _documentRepository.GetDocumentIdsByProjectID(projectId);
        }

        public RegisterDoc GetRegisterDoc(int docID)
        {
            return _documentRepository.GetRegisterDoc(docID);
        }

        public IList<string> GetDocumentExternalUserCodeByPrjDocSettingId(int prjDocSettingId)
        {
            return _documentRepository.GetDocumentExternalUserCodeByPrjDocSettingId(prjDocSettingId);
        }

        public IList<string> GetDocumentExternalUserCodeByFolderId(int folderId)
        {
            return _documentRepository.GetDocumentExternalUserCodeByFolderId(folderId);
        }
        public IList<string> GetAllExernalUserCode(int projectId)
        {
            return _documentRepository.GetAllExernalUserCode(projectId);
        }
        public IList<CxDocument> GetRelatedDocuments(int docId)
        {
            return _documentRepository.GetRelatedDocuments(docId);
        }

        public void SaveDocRelatedData(CxRelatedDocument related)
        {
            _documentRepository.SaveDocRelatedData(related);
        }
        public void DeleteAssociate(CxRelatedDocument related)
        {
            _documentRepository.DeleteAssociate(related);
        }

        /// <summary>
        /// Returns long ids, whereas GetDocumentIdsByProjectID returns int ids.
        /// </summary>
        public IList<long> GetDocumentIdsByPrjSettingId(int prjDocSettingId)
        {
            return _documentRepository.GetDocumentIdsByPrjSettingId(prjDocSettingId);
        }

        public IList<CxDocument> GetAllBudgetDocument(int projectId)
        { 
            return _documentRepository.GetAllBudgetDocument(projectId);
        }

        public CxDocument GetDocumentForGeocodeLocation()
        {
            return _documentRepository.GetDocumentForGeocodeLocation();
        }

        public void SaveUserfieldValue(UserfieldValue uf)
        {
            _documentRepository.SaveUserfieldValue(uf);
        }

        public UserfieldValue GetUserField(int ufId)
        {
            return _documentRepository.GetUserField(ufId);
        }

        public IList<CxDocumentLog> GetDocumentLogs(long docId)
        {
            return _documentRepository.GetDocumentLogs(docId);

        }

        /// <summary>
        /// Paired with GetRecentlyCreateDocuments, which reads per project and project user and
        /// returns document ids rather than documents.
        /// </summary>
        public void SaveRecentlyCreateDocumentIds(RecentlyCreateDocumentIds recentlyCreateDocumentIds)
        {
            _documentRepository.SaveRecentlyCreateDocumentIds(recentlyCreateDocumentIds);
        }

        public List<long> GetRecentlyCreateDocuments(int projectId, int prjUserId)
        {
            return _documentRepository.GetRecentlyCreateDocuments(projectId, prjUserId);
        }
    }
}
