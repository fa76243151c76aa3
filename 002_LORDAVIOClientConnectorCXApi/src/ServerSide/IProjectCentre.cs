/*
 * Defines the WCF service contract that clients use to reach the project server. Login calls take
 * credentials or a token and return a LoginResponse. Nearly every other operation is a
 * request/reply call that takes a RequestItem as its first argument. Many reads come in pairs: one
 * call returns ItemSync collections, and a second takes arrays or lists of ids and returns full
 * records such as users, companies, folders, documents, revisions and budgets. File results come
 * back as FileResponse, and several of these calls take a chunkId so a file is fetched one chunk
 * per call. Members without [OperationContract] are not part of the WCF contract, but any
 * implementing class must still define them.
 */
using LORDAVIO.Client.Connector.CXApi;
using System.Collections.Generic;
using System.ServiceModel;
namespace ServerSide
{
    /// <summary>
    /// No Name or Namespace is given, so WCF builds the contract name from the interface name and
    /// uses its default namespace. Renaming the interface changes the contract that existing
    /// clients bind to.
    /// </summary>
    [ServiceContract]
    public interface IProjectCentre
    {

        /// <summary>
        /// Takes no RequestItem, so a caller can invoke it without first going through any login
        /// call below.
        /// </summary>
        [OperationContract]
        bool TestIsOnline();

        /// <summary>
        /// WCF uses parameter names as the element names in the request message. Renaming a
        /// parameter here, not just changing its type or order, breaks clients built against the
        /// current contract.
        /// </summary>
        [OperationContract]
        LoginResponse LoginUser(string projectName, string userCode, string password, ApiClientType apiClientType);


        /// <summary>
        /// Has no [OperationContract], so WCF does not expose it. Only code that calls an
        /// implementing class directly can reach it.
        /// </summary>
        LoginResponse LoginUserByEmail(string email, string password, ApiClientType apiClientType);


        /// <summary>
        /// Like the overload above, it is left out of the WCF contract because it has no
        /// [OperationContract]. It adds includeUserList and a projectName to the email login.
        /// </summary>
        LoginResponse LoginUserByEmailToProject(string email, string password, ApiClientType apiClientType, bool includeUserList, string projectName);

        /// <summary>
        /// Adds prjCompanyCode to the project login. The last parameter is named clientType rather
        /// than apiClientType, and that name is what goes on the wire.
        /// </summary>
        [OperationContract]
        LoginResponse LoginUserAsSenior(string projectName, string userCode, string password,string prjCompanyCode, ApiClientType clientType);

        /// <summary>
        /// Logs in with a token and no user code or password, still tagged with the ApiClientType.
        /// </summary>
        [OperationContract]
        LoginResponse LoginUserByToken(string token, ApiClientType apiClientType);

        /// <summary>
        /// IsOneWay = false is the WCF default, so this is an ordinary request/reply call. WCF only
        /// allows one-way operations that return void, so it could not be set to true while
        /// returning ItemSync[].
        /// </summary>
        [OperationContract(IsOneWay = false)]
        ItemSync[] GetAllPrjUserIds(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]
        ItemSync[] GetPrjUserIds(RequestItem requestItem);

        /// <summary>
        /// Third of the user id calls, alongside the all and plain variants above. Which ids land
        /// in each set is decided by the implementing service.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        ItemSync[] GetNotAccessiblePrjUserIds(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]
        ItemSync[] GetAllPrjCompanyIds(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]
        ItemSync[] GetPrjCompanyIds(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]
        ItemSync[] GetNotAccessiblePrjCompanyIds(RequestItem requestItem);

        /// <summary>
        /// Second step after the id calls: takes an int[] of user ids and returns PrjUser records.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        PrjUser[] GetPrjUsers(RequestItem requestItem, int[] prjUserIds);
        [OperationContract(IsOneWay = false)]
        PrjCompany[] GetPrjCompanies(RequestItem requestItem, int[] prjCompanyIds);

        /// <summary>
        /// Scoped by currentFolderId, unlike the user and company id calls, which take only the
        /// RequestItem.
        /// </summary>
        [OperationContract]
        ItemSync[] GetAllPrjDocSettingIds(RequestItem requestItem, int currentFolderId);

        /// <summary>
        /// Narrows the folder-scoped id list further with a docTypes string array.
        /// </summary>
        [OperationContract]
        ItemSync[] GetAllSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, string[] docTypes);
        [OperationContract]
        ItemSync[] GetPrjDocSettingIds(RequestItem requestItem, int currentFolderId);

        [OperationContract]
        ItemSync[] GetNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId);

        /// <summary>
        /// Returns full PrjDocSetting records for an int[] of ids gathered through the id calls
        /// above.
        /// </summary>
        [OperationContract]
        PrjDocSetting[] GetPrjDocSettings(RequestItem requestItem, int[] prjDocSettingIds);

        /// <summary>
        /// Has no [OperationContract], so WCF does not expose it. It returns a single PrjDocSetting
        /// looked up by its code string instead of by id.
        /// </summary>
        PrjDocSetting GetPrjDocSettingByCode(RequestItem requestItem, string prjDocSettingCode);

        [OperationContract(IsOneWay = false)]
        PrjRole[] GetPrjRoles(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]
        ItemSync[] GetNotAccessiblePrjRoleIds(RequestItem requestItem);

        /// <summary>
        /// Folder id calls follow the same all / plain / not-accessible split as users and
        /// companies, each scoped by currentFolderId.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        ItemSync[] GetAllFolderIds(RequestItem requestItem, int currentFolderId);

        [OperationContract(IsOneWay = false)]
        ItemSync[] GetFolderIds(RequestItem requestItem, int currentFolderId);

        [OperationContract(IsOneWay = false)]
        ItemSync[] GetNotAccessibleFolderIds(RequestItem requestItem, int currentFolderId);

        /// <summary>
        /// Takes an explicit projectId besides the RequestItem.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        CxProject GetProject(RequestItem requestItem, int projectId);

        [OperationContract(IsOneWay = false)]
        Folder[] GetFolders(RequestItem requestItem, int[] folderIds);

        /// <summary>
        /// isThumbnail chooses between the thumbnail and the full file. chunkId picks which piece
        /// of it this call returns.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        FileResponse GetAttachmentFileChunks(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail);

        /// <summary>
        /// Same as above, with width and height passed along for the returned image.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        FileResponse GetAttachmentFileChunksWithSize(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height);

        /// <summary>
        /// Batch form: takes a list of attachment ids and returns a list of FileResponse, with no
        /// chunkId.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        List<FileResponse> GetAttachmentFiles(RequestItem requestItem, List<int> attachmentIds, bool isThumbnail, int width, int height);

        [OperationContract]
        ItemSync[] GetFilteredDocumentIdsForDownloading(RequestItem requestItem, Filter filter);

        [OperationContract]
        ItemSync[] GetHolistCxDocumentIDs(RequestItem requestItem, int[] doctypeIds);

        /// <summary>
        /// Document ids are long, while user, company, folder and revision ids in this contract are
        /// int.
        /// </summary>
        [OperationContract]
        CxDocument GetDocument(RequestItem requestItem, long docId);

        [OperationContract]
        CxDocumentLog[] GetDocumentLogs(RequestItem requestItem, long docId);

        /// <summary>
        /// Takes documents as a Dictionary keyed by long document id. WCF serialises it as a
        /// collection of key/value pairs.
        /// </summary>
        [OperationContract]
        CxDocumentLog[] GetDocumentComments(RequestItem requestItem, Dictionary<long, int> documents);

        [OperationContract]
        CxDocument[] GetDocuments(RequestItem requestItem, long[] docIds);

        /// <summary>
        /// requestedDocs is keyed by long document id, with a long value per entry.
        /// </summary>
        [OperationContract]
        CxDocument[] GetUpdatedDocuments(RequestItem requestItem, Dictionary<long, long> requestedDocs);

        [OperationContract(IsOneWay = false)]
        FileResponse GetDocumentAsPdf(RequestItem requestItem, long documentId);

        [OperationContract(IsOneWay = false)]
        FileResponse GetBudgetHistoryDocumentAsPdf(RequestItem requestItem, long budgetLineItemId);

        [OperationContract(IsOneWay = false)]
        Notification[] GetNotifications(RequestItem requestItem);

        /// <summary>
        /// Carries tickOffNotificationIds together with the to-do item type and list style in a
        /// single request.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        Notification[] SyncNotifications(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, long[] tickOffNotificationIds);

        /// <summary>
        /// The default values only apply to C# code compiling against this interface. Clients going
        /// through WCF metadata or generated proxies must supply every argument themselves.
        /// </summary>
        [OperationContract]
        DocumentSyncResponse SaveDocument(RequestItem requestItem, CxDocument document, string relatedDocIds = null, long splitFromDocId = 0L, string udpAttachmentIds = null);

        /// <summary>
        /// Returns an int rather than a success flag.
        /// </summary>
        [OperationContract]
        int SaveAttachment(RequestItem requestItem, AttachmentInfo attachInfo, bool isIssuing);

        [OperationContract(IsOneWay = false)]
        bool TickOffNotifications(RequestItem requestItem, long[] documentIds);

        [OperationContract]
        bool SendDocNotification(RequestItem requestItem, CxDocument doc, bool isIssue, bool isNew, bool wasClose);

        [OperationContract]
        bool ReportError(RequestItem requestItem, ClientError clientError);

        [OperationContract]
        Revision[] GetRevisions(RequestItem requestItem, int[] revisionIds);

        /// <summary>
        /// This call and the revision thumbnail and revision id calls down to GetAttachmentIds have
        /// no [OperationContract]. WCF does not expose any of them.
        /// </summary>
        FileResponse GetRevisionFile(RequestItem requestItem, int revisionId, int chunkId);
        FileResponse GetRevisionThumbFile(RequestItem requestItem, int revisionId);

        FileResponse GetRevisionThumbFileByChunk(RequestItem requestItem, int revisionId, int chunkId);

        /// <summary>
        /// Adds a pageNumber and an imageSize string to the chunked thumbnail request.
        /// </summary>
        FileResponse GetRevisionThumbFileByPageAndChunk(RequestItem requestItem, int revisionId, int chunkId, int pageNumber, string imageSize);
        
        ItemSync[] GetAccessibleRevisionIds(RequestItem requestItem);

        ItemSync[] GetAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId);

        ItemSync[] GetNotAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId);

        ItemSync[] GetAllRevisionIdsByFolderId(RequestItem requestItem, int folderId);

        ItemSync[] GetLatestAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId);

        ItemSync[] GetLatestUploadedAccessibleRevisionIds(RequestItem requestItem);

        /// <summary>
        /// excludeDBUPDocument is passed straight through to the implementation, along with a long
        /// documentId.
        /// </summary>
        ItemSync[] GetAttachmentIds(RequestItem requestItem, long documentId, bool excludeDBUPDocument);

        /// <summary>
        /// Exposed counterpart for revisions: returns one Revision for a long documentId.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        Revision GetLatestAccessibleRevision(RequestItem requestItem, long documentId);

        [OperationContract(IsOneWay = false)]
        TenderSetting GetTenderSetting(RequestItem requestItem);

        /// <summary>
        /// Fetched by fileName plus chunkId, the same shape ExportTenderDatabase uses.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        FileResponse GetTenderPackageReport(RequestItem requestItem, string fileName, int chunkId);

        [OperationContract(IsOneWay = false)]
        FileResponse ExportTenderDatabase(RequestItem requestItem, string fileName, int chunkId);

        [OperationContract(IsOneWay = false)]
        TenderPackageDoc[] GetTenderPackageDocs(RequestItem requestItem, long[] documentIds);

        /// <summary>
        /// Returns List&lt;ItemSync&gt; rather than an array. Both serialise the same way in WCF.
        /// </summary>
        [OperationContract(IsOneWay = false)]

        List<ItemSync> GetDocumentIds(RequestItem requestItem, int prjDocSettingId);

        // load wtx and print wtx report
        [OperationContract(IsOneWay = false)]
        FileResponse GetWTXReportAsPdf(RequestItem requestItem);

        // load external user Email function list
        [OperationContract(IsOneWay = false)]
        List<PrjEntity> GetUserGroup(RequestItem requestItem);

        /// <summary>
        /// Takes only the RequestItem and returns the full list.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        List<Distribution> GetDistributionList(RequestItem requestItem);


        // markup
        [OperationContract(IsOneWay = false)]
        bool SaveRevisionMarkUp(RequestItem requestItem, int revisionId, AttachmentInfo attachmentInfo);

        // external users
        [OperationContract(IsOneWay = false)]
        ItemSync[] GetExternalUserIdsByCodes(RequestItem requestItem, IList<string> userCodes);
        /// <summary>
        /// Pairs with GetExternalUsers below, which takes an int[] of user ids.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        ItemSync[] GetExternalUserIds(RequestItem requestItem);
        /// <summary>
        /// Returns ExternalUser records for the ids passed in.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        ExternalUser[] GetExternalUsers(RequestItem requestItem, int[] userIds);

        [OperationContract(IsOneWay = false)]
        FileResponse GetContactExcelFile(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetSavedSearchFolderIds(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]
        IList<Folder> GetSavedSearchFolders(RequestItem requestItem, int[] folderIds);

        [OperationContract(IsOneWay = false)]
        FileResponse GetSavedSearchExcelFile(RequestItem requestItem, int folderId);

        /// <summary>
        /// Returns a single long for the given saved-search folderId.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        long GetSavedSearchMaxTimestampOfDocs(RequestItem requestItem, int folderId);

        /// <summary>
        /// Chunked like the other file calls, selected by prjDocSettingId and chunkId.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        FileResponse GetCpiXmlFile(RequestItem requestItem, int prjDocSettingId, int chunkId);

        // cpixml
        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetCpiXmlIds(RequestItem requestItem, Dictionary<int, int> prjDocSettingIds);

        // cpi xml
        [OperationContract(IsOneWay = false)]
        IList<CpiXml> GetCpiXmls(RequestItem requestItem, int[] ids);

        //Object3D

        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetObject3DIds(RequestItem requestItem, int prjDocSettingId);

        //Object3D

        [OperationContract(IsOneWay = false)]
        IList<Object3D> GetObject3Ds(RequestItem requestItem, int[] object3DIds);

        /// <summary>
        /// Takes document ids as IList&lt;int&gt; and returns related-document records.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        IList<CxRelatedDocument> GetDocReletedData(RequestItem requestItem, IList<int> docIds);

        //Get SubFolder Ids
        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetSubFolderIds(RequestItem requestItem, int currentFolderId, int batchNum, int offset);

        //Project docs
        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetSearchRevisions(RequestItem requestItem, int folderId, string searchString);

        //Project docs
        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetSearchRevisionIdsByFilter(RequestItem requestItem, Filter filter);

        /// <summary>
        /// Takes only the RequestItem and returns every RevisionStatus.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        IList<RevisionStatus> GetRevisionStatus(RequestItem requestItem);

        //Revision type
        [OperationContract(IsOneWay = false)]
        IList<DocRevisionType> GetRevisionType(RequestItem requestItem);

        //Revision discipline
        [OperationContract(IsOneWay = false)]
        IList<RevisionDiscipline> GetRevisionDiscipline(RequestItem requestItem);

        /// <summary>
        /// Same input as GetFolders, an int[] of folder ids, but returns an IList.
        /// </summary>
        [OperationContract]
        IList<Folder> GetFoldersWithCount(RequestItem requestItem, int[] folderIds);

        /// <summary>
        /// Checks a single long document id and returns a bool.
        /// </summary>
        [OperationContract]
        bool CheckIsFirstViewDoc(RequestItem requestItem, long docId);

        /// <summary>
        /// Overload of GetBudgetHistoryDocumentAsPdf that adds fileName and chunkId for chunked
        /// retrieval.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        FileResponse GetBudgetHistoryDocumentAsPdf(RequestItem requestItem, long budgetLineItemId, string fileName, int chunkId);

        //Budget ids
        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetBudgetItemIds(RequestItem requestItem, long[] docIds);

        /// <summary>
        /// Removes the listed int attachment ids from one long document id.
        /// </summary>
        [OperationContract]
        bool DeleteAttachments(RequestItem requestItem, long docId, List<int> attachmentIds );

        /// <summary>
        /// Adds rowIndex and tableName to the save-attachment call.
        /// </summary>
        [OperationContract]
        bool SaveAttachmentWithUF(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, int rowIndex, string tableName);

        //upadte related doc
        [OperationContract]
        bool SaveRelatedDoc(RequestItem requestItem, long docId, string linkList);

        /// <summary>
        /// Takes the same docId and linkList string shape as SaveRelatedDoc above.
        /// </summary>
        [OperationContract]
        bool DeleteAssociations(RequestItem requestItem, long docId, string linkList);

        /// <summary>
        /// Has no [OperationContract] and no RequestItem, so WCF does not expose it.
        /// </summary>
        bool ForGotPassword(string email, ApiClientType clientType);

        /// <summary>
        /// Same parameters as SaveUserFieldsByUploadAttached below. This one returns bool, the
        /// other returns int.
        /// </summary>
        [OperationContract]
        bool SaveUserFields(RequestItem requestItem, long docId, string docCode, string statusName, List<string> userFieldList, bool isAdded);

        [OperationContract]
        int SaveUserFieldsByUploadAttached(RequestItem requestItem, long docId, string docCode, string statusName, List<string> userFieldList, bool isAdded);

        [OperationContract]
        PlanSetting GetPlanSetting(RequestItem requestItem);

        /// <summary>
        /// IEnumerable&lt;ItemSync&gt; is serialised by WCF as a plain collection.
        /// </summary>
        [OperationContract]
        IEnumerable<ItemSync> GetAccessiblePlanIds(RequestItem requestItem);

        [OperationContract]
        IEnumerable<ItemSync> GetAllPlanIds(RequestItem requestItem);

        /// <summary>
        /// Takes plan ids as List&lt;int&gt; and returns RevisionPlan records.
        /// </summary>
        [OperationContract]
        IEnumerable<RevisionPlan> GetRevisionPlans(RequestItem requestItem,List<int> planIds);

        /// <summary>
        /// Locations is a Dictionary keyed by double. Two points with the same key value cannot
        /// both be sent, because a dictionary rejects duplicate keys.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        bool AddPinOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, Dictionary<double,double> locations);

        /// <summary>
        /// The outer key is a long, the same type as the documentId that AddPinOnRevisionPlan
        /// takes. Each inner Dictionary&lt;double,double&gt; has the same shape as the locations
        /// sent there.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        Dictionary<long, Dictionary<double, double>> GetLocationOnRevisionPlan(RequestItem requestItem, int revisionId);

        /// <summary>
        /// This and the seven calls below it share one form: a List&lt;long&gt; of document ids in,
        /// an IList of one record type out.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        IList<Budget> GetBudgets(RequestItem requestItem,List<long> documentIds);

        [OperationContract(IsOneWay = false)]
        IList<BudgetVariation> GetBudgetVariations(RequestItem requestItem,List<long> documentIds);

        [OperationContract(IsOneWay = false)]
        IList<BudgetTransfer> GetBudgetTransfers(RequestItem requestItem,List<long> documentIds);

        [OperationContract(IsOneWay = false)]
        IList<BudgetForecast> GetBudgetForecasts(RequestItem requestItem,List<long> documentIds);

        [OperationContract(IsOneWay = false)]
        IList<Contract> GetContracts(RequestItem requestItem,List<long> documentIds);

        [OperationContract(IsOneWay = false)]
        IList<ContractVariation> GetContractVariations(RequestItem requestItem,List<long> documentIds);

        [OperationContract(IsOneWay = false)]
        IList<Claim> GetClaims(RequestItem requestItem,List<long> documentIds);

        [OperationContract(IsOneWay = false)]
        IList<PaymentCertificate> GetPaymentCertificates(RequestItem requestItem,List<long> documentIds);

        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetPlanRevisionIds(RequestItem requestItem);


        /// <summary>
        /// Takes both a folderIds list and a revisionIds list in a single request.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetLatestAccessibleRevisionIds(RequestItem requestItem, List<int> folderIds, List<int> revisionIds);

        /// <summary>
        /// The plan variant takes a documentId as well as a revisionId. AddAnnotationOnRevision
        /// below takes only a revisionId.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        bool AddAnnotationOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, List<CxAnnotation> annotations);

        [OperationContract(IsOneWay = false)]
        List<CxAnnotation> GetAnnotationOnRevisionPlan(RequestItem requestItem, int revisionId);

        /// <summary>
        /// Annotations are passed as IList&lt;CxAnnotation&gt; here, while the plan variant takes a
        /// List.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        bool AddAnnotationOnRevision(RequestItem requestItem, int revisionId, IList<CxAnnotation> annotations);

        [OperationContract(IsOneWay = false)]
        List<CxAnnotation> GetAnnotationOnRevision(RequestItem requestItem, int revisionId);

        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetRecentCreatedDocumentDocSettingIds(RequestItem requestItem);

        /// <summary>
        /// Batch read across several revision ids in a single call.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        List<CxAnnotation> GetAnnotationOnRevisions(RequestItem requestItem, IList<int> revisionIds);

        /// <summary>
        /// Revisions is keyed by int with long values. Its capitalised parameter name becomes the
        /// message element name.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        List<CxAnnotation> GetAnnotations(RequestItem requestItem,Dictionary<int,long> Revisions);

        [OperationContract(IsOneWay = false)]
        IEnumerable<ItemSync> GetAllPinRevisionIds(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]

        IList<ItemSync> GetRecentCreatedDocumentIds(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetFormLayoutIds(RequestItem requestItem);

        /// <summary>
        /// Takes its id list under the name prjDocSettingIds and returns FormLayout records.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        IList<FormLayout> GetFormLayoutsByIds(RequestItem requestItem, List<int> prjDocSettingIds);

        /// <summary>
        /// Keyed by a user id parameter named globaUserId, which WCF sends under that exact name.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        IList<UserSignature> GetUserSignature(RequestItem requestItem, int globaUserId);

        [OperationContract(IsOneWay = false)]
        FileResponse GetSignatureFile(RequestItem requestItem, int signatureId);

        /// <summary>
        /// Takes a SignatureFormatType and an AttachmentInfo, and returns an int.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        int SaveSignatureFile(RequestItem requestItem, int globalUserId,SignatureFormatType signatureType, AttachmentInfo fileInfo);

        /// <summary>
        /// Pairs with GetSavedSearchByIds below, which takes saved-search ids as List&lt;long&gt;.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        IList<ItemSync> GetSavedSearchIds(RequestItem requestItem);

        [OperationContract(IsOneWay = false)]
        IList<SavedSearch> GetSavedSearchByIds(RequestItem requestItem, List<long> savedSearchIds);
    }
}
