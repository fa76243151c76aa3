// The stand-in for the remote CXApi service: the operations it serves, under the names,
// parameters and actions of the project's own ICXApi contract (002). SoapCore does not dispatch
// ICXApi's Begin/End (AsyncPattern) pairs, so the same operations stand here as plain methods;
// the wire (contract ICXApi, namespace http://tempuri.org/, actions, parameter names and the
// data contracts) is the same. Operations that no job reaches are left out.
using System.Collections.Generic;
using System.ServiceModel;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Stubs.CXApiServer
{
    [ServiceContract(Name = "ICXApi", Namespace = "http://tempuri.org/")]
    public interface ICXApiService
    {
        [OperationContract(Action="http://tempuri.org/ICXApi/TestIsOnline", ReplyAction="http://tempuri.org/ICXApi/TestIsOnlineResponse")]
        bool TestIsOnline();

        [OperationContract(Action="http://tempuri.org/ICXApi/LoginUser", ReplyAction="http://tempuri.org/ICXApi/LoginUserResponse")]
        LoginResponse LoginUser(string projectName, string userCode, string password, ApiClientType clientType);

        [OperationContract(Action="http://tempuri.org/ICXApi/LoginUserByEmail", ReplyAction="http://tempuri.org/ICXApi/LoginUserByEmailResponse")]
        LoginResponse LoginUserByEmail(string email, string password, ApiClientType clientType);

        [OperationContract(Action="http://tempuri.org/ICXApi/LoginUserByEmailToProject", ReplyAction="http://tempuri.org/ICXApi/LoginUserByEmailToProjectResponse")]
        LoginResponse LoginUserByEmailToProject(string email, string password, ApiClientType clientType, bool includeUserList, string projectName);

        [OperationContract(Action="http://tempuri.org/ICXApi/LoginUserByToken", ReplyAction="http://tempuri.org/ICXApi/LoginUserByTokenResponse")]
        LoginResponse LoginUserByToken(ApiClientType clientType);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetProject", ReplyAction="http://tempuri.org/ICXApi/GetProjectResponse")]
        CxProject GetProject(RequestItem requestItem, int projectId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAllPrjUserIds", ReplyAction="http://tempuri.org/ICXApi/GetAllPrjUserIdsResponse")]
        List<ItemSync> GetAllPrjUserIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetPrjUsers", ReplyAction="http://tempuri.org/ICXApi/GetPrjUsersResponse")]
        List<PrjUser> GetPrjUsers(RequestItem requestItem, List<int> prjUserIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAllPrjCompanyIds", ReplyAction="http://tempuri.org/ICXApi/GetAllPrjCompanyIdsResponse")]
        List<ItemSync> GetAllPrjCompanyIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetPrjCompanies", ReplyAction="http://tempuri.org/ICXApi/GetPrjCompaniesResponse")]
        List<PrjCompany> GetPrjCompanies(RequestItem requestItem, List<int> prjCompanyIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetPrjRoles", ReplyAction="http://tempuri.org/ICXApi/GetPrjRolesResponse")]
        List<PrjRole> GetPrjRoles(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetNotAccessiblePrjRoleIds", ReplyAction="http://tempuri.org/ICXApi/GetNotAccessiblePrjRoleIdsResponse")]
        List<ItemSync> GetNotAccessiblePrjRoleIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAllFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetAllFolderIdsResponse")]
        List<ItemSync> GetAllFolderIds(RequestItem requestItem, int currentFolderId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetSubFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetSubFolderIdsResponse")]
        List<ItemSync> GetSubFolderIds(RequestItem requestItem, int currentFolderId, int batchNum, int offset);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetFolders", ReplyAction="http://tempuri.org/ICXApi/GetFoldersResponse")]
        List<Folder> GetFolders(RequestItem requestItem, List<int> folderIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetFoldersWithCount", ReplyAction="http://tempuri.org/ICXApi/GetFoldersWithCountResponse")]
        List<Folder> GetFoldersWithCount(RequestItem requestItem, List<int> folderIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetPrjDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetPrjDocSettingIdsResponse")]
        List<ItemSync> GetPrjDocSettingIds(RequestItem requestItem, int currentFolderId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAllSupportedPrjDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetAllSupportedPrjDocSettingIdsResponse")]
        List<ItemSync> GetAllSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, List<string> docTypes);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetPrjDocSettings", ReplyAction="http://tempuri.org/ICXApi/GetPrjDocSettingsResponse")]
        List<PrjDocSetting> GetPrjDocSettings(RequestItem requestItem, List<int> prjDocSettingIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetPrjDocSettingByCode", ReplyAction="http://tempuri.org/ICXApi/GetPrjDocSettingByCodeResponse")]
        PrjDocSetting GetPrjDocSettingByCode(RequestItem requestItem, string prjDocSettingCode);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetExternalUserIds", ReplyAction="http://tempuri.org/ICXApi/GetExternalUserIdsResponse")]
        List<ItemSync> GetExternalUserIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetExternalUsers", ReplyAction="http://tempuri.org/ICXApi/GetExternalUsersResponse")]
        List<ExternalUser> GetExternalUsers(RequestItem requestItem, List<int> userIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetUserGroup", ReplyAction="http://tempuri.org/ICXApi/GetUserGroupResponse")]
        List<PrjEntity> GetUserGroup(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetDistributionList", ReplyAction="http://tempuri.org/ICXApi/GetDistributionListResponse")]
        List<Distribution> GetDistributionList(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetRevsionStatus", ReplyAction="http://tempuri.org/ICXApi/GetRevsionStatusResponse")]
        List<RevisionStatus> GetRevsionStatus(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetRevsionType", ReplyAction="http://tempuri.org/ICXApi/GetRevsionTypeResponse")]
        List<DocRevisionType> GetRevsionType(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetRevsionDiscipline", ReplyAction="http://tempuri.org/ICXApi/GetRevsionDisciplineResponse")]
        List<RevisionDiscipline> GetRevsionDiscipline(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetFormLayoutIds", ReplyAction="http://tempuri.org/ICXApi/GetFormLayoutIdsResponse")]
        List<ItemSync> GetFormLayoutIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetFormLayoutsByIds", ReplyAction="http://tempuri.org/ICXApi/GetFormLayoutsByIdsResponse")]
        List<FormLayout> GetFormLayoutsByIds(RequestItem requestItem, List<int> prjDocSettingIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetPlanSetting", ReplyAction="http://tempuri.org/ICXApi/GetPlanSettingResponse")]
        PlanSetting GetPlanSetting(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetUserSignature", ReplyAction="http://tempuri.org/ICXApi/GetUserSignatureResponse")]
        List<UserSignature> GetUserSignature(RequestItem requestItem, int globaUserId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetSignatureFile", ReplyAction="http://tempuri.org/ICXApi/GetSignatureFileResponse")]
        FileResponse GetSignatureFile(RequestItem requestItem, int signatureId);

        [OperationContract(Action="http://tempuri.org/ICXApi/SaveSignatureFile", ReplyAction="http://tempuri.org/ICXApi/SaveSignatureFileResponse")]
        int SaveSignatureFile(RequestItem requestItem, int globalUserId, SignatureFormatType signatureType, AttachmentInfo fileInfo);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetDocumentIds", ReplyAction="http://tempuri.org/ICXApi/GetDocumentIdsResponse")]
        List<ItemSync> GetDocumentIds(RequestItem requestItem, int prjDocSettingId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetFilteredDocumentIdsForDownloading", ReplyAction="http://tempuri.org/ICXApi/GetFilteredDocumentIdsForDownloadingResponse")]
        List<ItemSync> GetFilteredDocumentIdsForDownloading(RequestItem requestItem, Filter filter);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetHolistCxDocumentIDs", ReplyAction="http://tempuri.org/ICXApi/GetHolistCxDocumentIDsResponse")]
        List<ItemSync> GetHolistCxDocumentIDs(RequestItem requestItem, List<int> doctypeIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetRecentCreatedDocumentIds", ReplyAction="http://tempuri.org/ICXApi/GetRecentCreatedDocumentIdsResponse")]
        List<ItemSync> GetRecentCreatedDocumentIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetRecentCreatedDocumentDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetRecentCreatedDocumentDocSettingIdsResponse")]
        List<ItemSync> GetRecentCreatedDocumentDocSettingIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetUpdatedDocuments", ReplyAction="http://tempuri.org/ICXApi/GetUpdatedDocumentsResponse")]
        List<CxDocument> GetUpdatedDocuments(RequestItem requestItem, Dictionary<long, long> requestedDocs);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetDocument", ReplyAction="http://tempuri.org/ICXApi/GetDocumentResponse")]
        CxDocument GetDocument(RequestItem requestItem, long docId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetCxRelatedDocuments", ReplyAction="http://tempuri.org/ICXApi/GetCxRelatedDocumentsResponse")]
        List<CxRelatedDocument> GetCxRelatedDocuments(RequestItem requestItem, List<int> docIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetDocumentLogs", ReplyAction="http://tempuri.org/ICXApi/GetDocumentLogsResponse")]
        List<CxDocumentLog> GetDocumentLogs(RequestItem requestItem, long docId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetDocumentComments", ReplyAction="http://tempuri.org/ICXApi/GetDocumentCommentsResponse")]
        List<CxDocumentLog> GetDocumentComments(RequestItem requestItem, Dictionary<long, int> documents);

        [OperationContract(Action="http://tempuri.org/ICXApi/CheckIsFirstViewDoc", ReplyAction="http://tempuri.org/ICXApi/CheckIsFirstViewDocResponse")]
        bool CheckIsFirstViewDoc(RequestItem requestItem, long docId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetDocumentAsPdf", ReplyAction="http://tempuri.org/ICXApi/GetDocumentAsPdfResponse")]
        FileResponse GetDocumentAsPdf(RequestItem requestItem, long documentId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetNotifications", ReplyAction="http://tempuri.org/ICXApi/GetNotificationsResponse")]
        List<Notification> GetNotifications(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/SyncNotifications", ReplyAction="http://tempuri.org/ICXApi/SyncNotificationsResponse")]
        List<Notification> SyncNotifications(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, List<long> tickOffNotificationIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/TickOffNotifications", ReplyAction="http://tempuri.org/ICXApi/TickOffNotificationsResponse")]
        bool TickOffNotifications(RequestItem requestItem, List<long> documentIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAccessibleRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetAccessibleRevisionIdsResponse")]
        List<ItemSync> GetAccessibleRevisionIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAccessibleRevisionIdsByFolderId", ReplyAction="http://tempuri.org/ICXApi/GetAccessibleRevisionIdsByFolderIdResponse")]
        List<ItemSync> GetAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAllRevisionIdsByFolderId", ReplyAction="http://tempuri.org/ICXApi/GetAllRevisionIdsByFolderIdResponse")]
        List<ItemSync> GetAllRevisionIdsByFolderId(RequestItem requestItem, int folderId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionIdsResponse")]
        List<ItemSync> GetLatestAccessibleRevisionIds(RequestItem requestItem, List<int> folderIds, List<int> revisionIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionIdsByFolderId", ReplyAction="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionIdsByFolderIdResponse")]
        List<ItemSync> GetLatestAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetLatestUploadedAccessibleRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetLatestUploadedAccessibleRevisionIdsResponse")]
        List<ItemSync> GetLatestUploadedAccessibleRevisionIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetRevisions", ReplyAction="http://tempuri.org/ICXApi/GetRevisionsResponse")]
        List<Revision> GetRevisions(RequestItem requestItem, List<int> revisionIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetLatestAccessibleRevision", ReplyAction="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionResponse")]
        Revision GetLatestAccessibleRevision(RequestItem requestItem, long registerDocId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetSearchRevisions", ReplyAction="http://tempuri.org/ICXApi/GetSearchRevisionsResponse")]
        List<ItemSync> GetSearchRevisions(RequestItem requestItem, int folderId, string searchString);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetSearchRevisionIdsByFilter", ReplyAction="http://tempuri.org/ICXApi/GetSearchRevisionIdsByFilterResponse")]
        List<ItemSync> GetSearchRevisionIdsByFilter(RequestItem requestItem, Filter filter);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetRevisionFile", ReplyAction="http://tempuri.org/ICXApi/GetRevisionFileResponse")]
        FileResponse GetRevisionFile(RequestItem requestItem, int revisionId, int chunkId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetRevisionThumbFileByChunk", ReplyAction="http://tempuri.org/ICXApi/GetRevisionThumbFileByChunkResponse")]
        FileResponse GetRevisionThumbFileByChunk(RequestItem requestItem, int revisionId, int chunkId);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAttachmentIds", ReplyAction="http://tempuri.org/ICXApi/GetAttachmentIdsResponse")]
        List<ItemSync> GetAttachmentIds(RequestItem requestItem, long documentId, bool excludeDBUPDocument);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAttachmentFileChunks", ReplyAction="http://tempuri.org/ICXApi/GetAttachmentFileChunksResponse")]
        FileResponse GetAttachmentFileChunks(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAttachmentFileChunksWithSize", ReplyAction="http://tempuri.org/ICXApi/GetAttachmentFileChunksWithSizeResponse")]
        FileResponse GetAttachmentFileChunksWithSize(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAttachmentFiles", ReplyAction="http://tempuri.org/ICXApi/GetAttachmentFilesResponse")]
        List<FileResponse> GetAttachmentFiles(RequestItem requestItem, List<int> attachmentIds, bool isThumbnail, int width, int height);

        [OperationContract(Action="http://tempuri.org/ICXApi/SaveDocument", ReplyAction="http://tempuri.org/ICXApi/SaveDocumentResponse")]
        DocumentSyncResponse SaveDocument(RequestItem requestItem, CxDocument document, string relatedDocIds, long splitFromDocId, string udpAttachmentIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/SaveAttachment", ReplyAction="http://tempuri.org/ICXApi/SaveAttachmentResponse")]
        int SaveAttachment(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing);

        [OperationContract(Action="http://tempuri.org/ICXApi/SaveAttachmentWithUF", ReplyAction="http://tempuri.org/ICXApi/SaveAttachmentWithUFResponse")]
        bool SaveAttachmentWithUF(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, int rowIndex, string tableName);

        [OperationContract(Action="http://tempuri.org/ICXApi/SaveUserFields", ReplyAction="http://tempuri.org/ICXApi/SaveUserFieldsResponse")]
        bool SaveUserFields(RequestItem requestItem, long docId, string docCode, string statusName, List<string> userFieldList, bool isAdded);

        [OperationContract(Action="http://tempuri.org/ICXApi/SaveUserFieldsByUploadAttached", ReplyAction="http://tempuri.org/ICXApi/SaveUserFieldsByUploadAttachedResponse")]
        int SaveUserFieldsByUploadAttached(RequestItem requestItem, long docId, string docCode, string statusName, List<string> userFieldList, bool isAdded);

        [OperationContract(Action="http://tempuri.org/ICXApi/SaveRelatedDoc", ReplyAction="http://tempuri.org/ICXApi/SaveRelatedDocResponse")]
        bool SaveRelatedDoc(RequestItem requestItem, long docId, string linkList);

        [OperationContract(Action="http://tempuri.org/ICXApi/DeleteAssociations", ReplyAction="http://tempuri.org/ICXApi/DeleteAssociationsResponse")]
        bool DeleteAssociations(RequestItem requestItem, long docId, string linkList);

        [OperationContract(Action="http://tempuri.org/ICXApi/DeleteAttachments", ReplyAction="http://tempuri.org/ICXApi/DeleteAttachmentsResponse")]
        bool DeleteAttachments(RequestItem requestItem, long docId, List<int> attachmentIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/ReportError", ReplyAction="http://tempuri.org/ICXApi/ReportErrorResponse")]
        bool ReportError(RequestItem requestItem, ClientError clientError);

        [OperationContract(Action="http://tempuri.org/ICXApi/AddAnnotationOnRevision", ReplyAction="http://tempuri.org/ICXApi/AddAnnotationOnRevisionResponse")]
        bool AddAnnotationOnRevision(RequestItem requestItem, int revisionId, List<CxAnnotation> annotations);

        [OperationContract(Action="http://tempuri.org/ICXApi/AddAnnotationOnRevisionPlan", ReplyAction="http://tempuri.org/ICXApi/AddAnnotationOnRevisionPlanResponse")]
        bool AddAnnotationOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, List<CxAnnotation> annotations);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAnnotations", ReplyAction="http://tempuri.org/ICXApi/GetAnnotationsResponse")]
        List<CxAnnotation> GetAnnotations(RequestItem requestItem, Dictionary<int, long> Revisions);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAnnotationOnRevisions", ReplyAction="http://tempuri.org/ICXApi/GetAnnotationOnRevisionsResponse")]
        List<CxAnnotation> GetAnnotationOnRevisions(RequestItem requestItem, List<int> revisionIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAllPlanIds", ReplyAction="http://tempuri.org/ICXApi/GetAllPlanIdsResponse")]
        List<ItemSync> GetAllPlanIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetRevisionPlans", ReplyAction="http://tempuri.org/ICXApi/GetRevisionPlansResponse")]
        List<RevisionPlan> GetRevisionPlans(RequestItem requestItem, List<int> planIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetPlanRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetPlanRevisionIdsResponse")]
        List<ItemSync> GetPlanRevisionIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetAllPinRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetAllPinRevisionIdsResponse")]
        List<ItemSync> GetAllPinRevisionIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetSavedSearchIds", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchIdsResponse")]
        List<ItemSync> GetSavedSearchIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetSavedSearchByIds", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchByIdsResponse")]
        List<SavedSearch> GetSavedSearchByIds(RequestItem requestItem, List<long> savedSearchIds);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetSavedSearchFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchFolderIdsResponse")]
        List<ItemSync> GetSavedSearchFolderIds(RequestItem requestItem);

        [OperationContract(Action="http://tempuri.org/ICXApi/GetSavedSearchFolders", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchFoldersResponse")]
        List<Folder> GetSavedSearchFolders(RequestItem requestItem, List<int> folderIds);
    }
}
