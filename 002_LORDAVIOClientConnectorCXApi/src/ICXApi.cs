namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CXApi.ICXApi")]
    public interface ICXApi {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/AddAnnotationOnRevision", ReplyAction="http://tempuri.org/ICXApi/AddAnnotationOnRevisionResponse")]
        System.IAsyncResult BeginAddAnnotationOnRevision(RequestItem requestItem, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations, System.AsyncCallback callback, object asyncState);
        
        bool EndAddAnnotationOnRevision(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/AddAnnotationOnRevisionPlan", ReplyAction="http://tempuri.org/ICXApi/AddAnnotationOnRevisionPlanResponse")]
        System.IAsyncResult BeginAddAnnotationOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations, System.AsyncCallback callback, object asyncState);
        
        bool EndAddAnnotationOnRevisionPlan(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/AddPinOnRevisionPlan", ReplyAction="http://tempuri.org/ICXApi/AddPinOnRevisionPlanResponse")]
        System.IAsyncResult BeginAddPinOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.Dictionary<double, double> locations, System.AsyncCallback callback, object asyncState);
        
        bool EndAddPinOnRevisionPlan(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/CheckIsFirstViewDoc", ReplyAction="http://tempuri.org/ICXApi/CheckIsFirstViewDocResponse")]
        System.IAsyncResult BeginCheckIsFirstViewDoc(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState);
        
        bool EndCheckIsFirstViewDoc(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/CreateExternalUser", ReplyAction="http://tempuri.org/ICXApi/CreateExternalUserResponse")]
        System.IAsyncResult BeginCreateExternalUser(RequestItem requestItem, ExternalUser externalUser, System.AsyncCallback callback, object asyncState);
        
        Response EndCreateExternalUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/CreatePrjCompany", ReplyAction="http://tempuri.org/ICXApi/CreatePrjCompanyResponse")]
        System.IAsyncResult BeginCreatePrjCompany(RequestItem requestItem, PrjCompany prjCompany, System.AsyncCallback callback, object asyncState);
        
        Response EndCreatePrjCompany(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/CreatePrjUser", ReplyAction="http://tempuri.org/ICXApi/CreatePrjUserResponse")]
        System.IAsyncResult BeginCreatePrjUser(RequestItem requestItem, PrjUser prjUser, System.AsyncCallback callback, object asyncState);
        
        Response EndCreatePrjUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/CreateTx", ReplyAction="http://tempuri.org/ICXApi/CreateTxResponse")]
        System.IAsyncResult BeginCreateTx(RequestItem requestItem, TXInfo txInfo, System.AsyncCallback callback, object asyncState);
        
        CreateTxResponse EndCreateTx(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/DeleteAssociations", ReplyAction="http://tempuri.org/ICXApi/DeleteAssociationsResponse")]
        System.IAsyncResult BeginDeleteAssociations(RequestItem requestItem, long docId, string linkList, System.AsyncCallback callback, object asyncState);
        
        bool EndDeleteAssociations(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/DeleteAttachments", ReplyAction="http://tempuri.org/ICXApi/DeleteAttachmentsResponse")]
        System.IAsyncResult BeginDeleteAttachments(RequestItem requestItem, long docId, System.Collections.Generic.List<int> attachmentIds, System.AsyncCallback callback, object asyncState);
        
        bool EndDeleteAttachments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/ExportTenderDatabase", ReplyAction="http://tempuri.org/ICXApi/ExportTenderDatabaseResponse")]
        System.IAsyncResult BeginExportTenderDatabase(RequestItem requestItem, string fileName, int chunkId, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndExportTenderDatabase(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/ForGotPassword", ReplyAction="http://tempuri.org/ICXApi/ForGotPasswordResponse")]
        System.IAsyncResult BeginForGotPassword(string email, ApiClientType clientType, System.AsyncCallback callback, object asyncState);
        
        bool EndForGotPassword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAccessiblePlanIds", ReplyAction="http://tempuri.org/ICXApi/GetAccessiblePlanIdsResponse")]
        System.IAsyncResult BeginGetAccessiblePlanIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetAccessiblePlanIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAccessibleRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetAccessibleRevisionIdsResponse")]
        System.IAsyncResult BeginGetAccessibleRevisionIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetAccessibleRevisionIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAccessibleRevisionIdsByFolderId", ReplyAction="http://tempuri.org/ICXApi/GetAccessibleRevisionIdsByFolderIdResponse")]
        System.IAsyncResult BeginGetAccessibleRevisionIdsByFolderId(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetAccessibleRevisionIdsByFolderId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAccessibleRevisionIdsByFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetAccessibleRevisionIdsByFolderIdsResponse")]
        System.IAsyncResult BeginGetAccessibleRevisionIdsByFolderIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetAccessibleRevisionIdsByFolderIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAllFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetAllFolderIdsResponse")]
        System.IAsyncResult BeginGetAllFolderIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetAllFolderIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAllPinRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetAllPinRevisionIdsResponse")]
        System.IAsyncResult BeginGetAllPinRevisionIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetAllPinRevisionIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAllPlanIds", ReplyAction="http://tempuri.org/ICXApi/GetAllPlanIdsResponse")]
        System.IAsyncResult BeginGetAllPlanIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetAllPlanIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAllPrjCompanyIds", ReplyAction="http://tempuri.org/ICXApi/GetAllPrjCompanyIdsResponse")]
        System.IAsyncResult BeginGetAllPrjCompanyIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetAllPrjCompanyIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAllPrjDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetAllPrjDocSettingIdsResponse")]
        System.IAsyncResult BeginGetAllPrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetAllPrjDocSettingIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAllPrjUserIds", ReplyAction="http://tempuri.org/ICXApi/GetAllPrjUserIdsResponse")]
        System.IAsyncResult BeginGetAllPrjUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetAllPrjUserIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAllRevisionIdsByFolderId", ReplyAction="http://tempuri.org/ICXApi/GetAllRevisionIdsByFolderIdResponse")]
        System.IAsyncResult BeginGetAllRevisionIdsByFolderId(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetAllRevisionIdsByFolderId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAllSupportedPrjDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetAllSupportedPrjDocSettingIdsResponse")]
        System.IAsyncResult BeginGetAllSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetAllSupportedPrjDocSettingIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAnnotationOnRevision", ReplyAction="http://tempuri.org/ICXApi/GetAnnotationOnRevisionResponse")]
        System.IAsyncResult BeginGetAnnotationOnRevision(RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CxAnnotation> EndGetAnnotationOnRevision(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAnnotationOnRevisionPlan", ReplyAction="http://tempuri.org/ICXApi/GetAnnotationOnRevisionPlanResponse")]
        System.IAsyncResult BeginGetAnnotationOnRevisionPlan(RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CxAnnotation> EndGetAnnotationOnRevisionPlan(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAnnotationOnRevisions", ReplyAction="http://tempuri.org/ICXApi/GetAnnotationOnRevisionsResponse")]
        System.IAsyncResult BeginGetAnnotationOnRevisions(RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CxAnnotation> EndGetAnnotationOnRevisions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAnnotations", ReplyAction="http://tempuri.org/ICXApi/GetAnnotationsResponse")]
        System.IAsyncResult BeginGetAnnotations(RequestItem requestItem, System.Collections.Generic.Dictionary<int, long> Revisions, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CxAnnotation> EndGetAnnotations(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAttachmentFile", ReplyAction="http://tempuri.org/ICXApi/GetAttachmentFileResponse")]
        System.IAsyncResult BeginGetAttachmentFile(RequestItem requestItem, int attachmentId, bool isThumbnail, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndGetAttachmentFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAttachmentFileChunks", ReplyAction="http://tempuri.org/ICXApi/GetAttachmentFileChunksResponse")]
        System.IAsyncResult BeginGetAttachmentFileChunks(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndGetAttachmentFileChunks(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAttachmentFileChunksWithSize", ReplyAction="http://tempuri.org/ICXApi/GetAttachmentFileChunksWithSizeResponse")]
        System.IAsyncResult BeginGetAttachmentFileChunksWithSize(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndGetAttachmentFileChunksWithSize(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAttachmentFiles", ReplyAction="http://tempuri.org/ICXApi/GetAttachmentFilesResponse")]
        System.IAsyncResult BeginGetAttachmentFiles(RequestItem requestItem, System.Collections.Generic.List<int> attachmentIds, bool isThumbnail, int width, int height, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<FileResponse> EndGetAttachmentFiles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetAttachmentIds", ReplyAction="http://tempuri.org/ICXApi/GetAttachmentIdsResponse")]
        System.IAsyncResult BeginGetAttachmentIds(RequestItem requestItem, long documentId, bool excludeDBUPDocument, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetAttachmentIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetBidderSubmissionDocs", ReplyAction="http://tempuri.org/ICXApi/GetBidderSubmissionDocsResponse")]
        System.IAsyncResult BeginGetBidderSubmissionDocs(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<BidderSubmissionDoc> EndGetBidderSubmissionDocs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetBudgetForecasts", ReplyAction="http://tempuri.org/ICXApi/GetBudgetForecastsResponse")]
        System.IAsyncResult BeginGetBudgetForecasts(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<BudgetForecast> EndGetBudgetForecasts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetBudgetHistoryDocumentAsPdf", ReplyAction="http://tempuri.org/ICXApi/GetBudgetHistoryDocumentAsPdfResponse")]
        System.IAsyncResult BeginGetBudgetHistoryDocumentAsPdf(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, long budgetLineItemId, string fileName, int chunkId, System.AsyncCallback callback, object asyncState);
        
        LORDAVIO.Client.Connector.CXApi.FileResponse EndGetBudgetHistoryDocumentAsPdf(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetBudgetItemIds", ReplyAction="http://tempuri.org/ICXApi/GetBudgetItemIdsResponse")]
        System.IAsyncResult BeginGetBudgetItemIds(RequestItem requestItem, System.Collections.Generic.List<long> budgetDocIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetBudgetItemIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetBudgetTransfers", ReplyAction="http://tempuri.org/ICXApi/GetBudgetTransfersResponse")]
        System.IAsyncResult BeginGetBudgetTransfers(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<BudgetTransfer> EndGetBudgetTransfers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetBudgetVariations", ReplyAction="http://tempuri.org/ICXApi/GetBudgetVariationsResponse")]
        System.IAsyncResult BeginGetBudgetVariations(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<BudgetVariation> EndGetBudgetVariations(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetBudgets", ReplyAction="http://tempuri.org/ICXApi/GetBudgetsResponse")]
        System.IAsyncResult BeginGetBudgets(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Budget> EndGetBudgets(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetClaims", ReplyAction="http://tempuri.org/ICXApi/GetClaimsResponse")]
        System.IAsyncResult BeginGetClaims(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Claim> EndGetClaims(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetCompanyRole", ReplyAction="http://tempuri.org/ICXApi/GetCompanyRoleResponse")]
        System.IAsyncResult BeginGetCompanyRole(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, string> EndGetCompanyRole(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetContactExcelFile", ReplyAction="http://tempuri.org/ICXApi/GetContactExcelFileResponse")]
        System.IAsyncResult BeginGetContactExcelFile(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndGetContactExcelFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetContractVariations", ReplyAction="http://tempuri.org/ICXApi/GetContractVariationsResponse")]
        System.IAsyncResult BeginGetContractVariations(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ContractVariation> EndGetContractVariations(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetContracts", ReplyAction="http://tempuri.org/ICXApi/GetContractsResponse")]
        System.IAsyncResult BeginGetContracts(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Contract> EndGetContracts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetControlSheetDelay", ReplyAction="http://tempuri.org/ICXApi/GetControlSheetDelayResponse")]
        System.IAsyncResult BeginGetControlSheetDelay(RequestItem requestitem, System.AsyncCallback callback, object asyncState);
        
        DelayControlSheetDto EndGetControlSheetDelay(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetControlSheetSalary", ReplyAction="http://tempuri.org/ICXApi/GetControlSheetSalaryResponse")]
        System.IAsyncResult BeginGetControlSheetSalary(RequestItem requestitem, int controlSheetId, bool includeRetired, System.AsyncCallback callback, object asyncState);
        
        SalaryControlSheetDto EndGetControlSheetSalary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetControlSheetSnapshots", ReplyAction="http://tempuri.org/ICXApi/GetControlSheetSnapshotsResponse")]
        System.IAsyncResult BeginGetControlSheetSnapshots(RequestItem requestitem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ControlSheetSnapshot> EndGetControlSheetSnapshots(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetControlSheetWage", ReplyAction="http://tempuri.org/ICXApi/GetControlSheetWageResponse")]
        System.IAsyncResult BeginGetControlSheetWage(RequestItem requestitem, int controlSheetId, bool includeRetired, System.AsyncCallback callback, object asyncState);
        
        WageControlSheetDto EndGetControlSheetWage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetControlSheets", ReplyAction="http://tempuri.org/ICXApi/GetControlSheetsResponse")]
        System.IAsyncResult BeginGetControlSheets(RequestItem requestitem, bool includeRetired, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ControlSheet> EndGetControlSheets(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetCpiXmlFile", ReplyAction="http://tempuri.org/ICXApi/GetCpiXmlFileResponse")]
        System.IAsyncResult BeginGetCpiXmlFile(RequestItem requestItem, int prjDocSettingId, int chunkId, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndGetCpiXmlFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetCpiXmlIds", ReplyAction="http://tempuri.org/ICXApi/GetCpiXmlIdsResponse")]
        System.IAsyncResult BeginGetCpiXmlIds(RequestItem requestItem, System.Collections.Generic.Dictionary<int, int> prjDocSettingIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetCpiXmlIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetCpiXmls", ReplyAction="http://tempuri.org/ICXApi/GetCpiXmlsResponse")]
        System.IAsyncResult BeginGetCpiXmls(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CpiXml> EndGetCpiXmls(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetCxRelatedDocuments", ReplyAction="http://tempuri.org/ICXApi/GetCxRelatedDocumentsResponse")]
        System.IAsyncResult BeginGetCxRelatedDocuments(RequestItem requestItem, System.Collections.Generic.List<int> docIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CxRelatedDocument> EndGetCxRelatedDocuments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetDistributionList", ReplyAction="http://tempuri.org/ICXApi/GetDistributionListResponse")]
        System.IAsyncResult BeginGetDistributionList(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Distribution> EndGetDistributionList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetDocument", ReplyAction="http://tempuri.org/ICXApi/GetDocumentResponse")]
        System.IAsyncResult BeginGetDocument(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState);
        
        CxDocument EndGetDocument(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetDocumentAsPdf", ReplyAction="http://tempuri.org/ICXApi/GetDocumentAsPdfResponse")]
        System.IAsyncResult BeginGetDocumentAsPdf(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, long documentId, System.AsyncCallback callback, object asyncState);
        
        LORDAVIO.Client.Connector.CXApi.FileResponse EndGetDocumentAsPdf(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetDocumentAsPdfByChunk", ReplyAction="http://tempuri.org/ICXApi/GetDocumentAsPdfByChunkResponse")]
        System.IAsyncResult BeginGetDocumentAsPdfByChunk(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, long documentId, string fileName, int chunkId, System.AsyncCallback callback, object asyncState);
        
        LORDAVIO.Client.Connector.CXApi.FileResponse EndGetDocumentAsPdfByChunk(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetDocumentComments", ReplyAction="http://tempuri.org/ICXApi/GetDocumentCommentsResponse")]
        System.IAsyncResult BeginGetDocumentComments(RequestItem requestItem, System.Collections.Generic.Dictionary<long, int> documents, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CxDocumentLog> EndGetDocumentComments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetDocumentIds", ReplyAction="http://tempuri.org/ICXApi/GetDocumentIdsResponse")]
        System.IAsyncResult BeginGetDocumentIds(RequestItem requestItem, int prjDocSettingId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetDocumentIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetDocumentLogs", ReplyAction="http://tempuri.org/ICXApi/GetDocumentLogsResponse")]
        System.IAsyncResult BeginGetDocumentLogs(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CxDocumentLog> EndGetDocumentLogs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetDocumentPdfHtml", ReplyAction="http://tempuri.org/ICXApi/GetDocumentPdfHtmlResponse")]
        System.IAsyncResult BeginGetDocumentPdfHtml(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState);
        
        string EndGetDocumentPdfHtml(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetDocuments", ReplyAction="http://tempuri.org/ICXApi/GetDocumentsResponse")]
        System.IAsyncResult BeginGetDocuments(RequestItem requestItem, System.Collections.Generic.List<long> docIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CxDocument> EndGetDocuments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetExternalUserIds", ReplyAction="http://tempuri.org/ICXApi/GetExternalUserIdsResponse")]
        System.IAsyncResult BeginGetExternalUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetExternalUserIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetExternalUserIdsByCodes", ReplyAction="http://tempuri.org/ICXApi/GetExternalUserIdsByCodesResponse")]
        System.IAsyncResult BeginGetExternalUserIdsByCodes(RequestItem requestItem, System.Collections.Generic.List<string> userCodes, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetExternalUserIdsByCodes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetExternalUsers", ReplyAction="http://tempuri.org/ICXApi/GetExternalUsersResponse")]
        System.IAsyncResult BeginGetExternalUsers(RequestItem requestItem, System.Collections.Generic.List<int> userIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ExternalUser> EndGetExternalUsers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetFilteredDocumentIdsForDownloading", ReplyAction="http://tempuri.org/ICXApi/GetFilteredDocumentIdsForDownloadingResponse")]
        System.IAsyncResult BeginGetFilteredDocumentIdsForDownloading(RequestItem requestItem, Filter filter, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetFilteredDocumentIdsForDownloading(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetFolderIdsResponse")]
        System.IAsyncResult BeginGetFolderIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetFolderIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetFolders", ReplyAction="http://tempuri.org/ICXApi/GetFoldersResponse")]
        System.IAsyncResult BeginGetFolders(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Folder> EndGetFolders(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetFoldersWithCount", ReplyAction="http://tempuri.org/ICXApi/GetFoldersWithCountResponse")]
        System.IAsyncResult BeginGetFoldersWithCount(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Folder> EndGetFoldersWithCount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetFormLayoutIds", ReplyAction="http://tempuri.org/ICXApi/GetFormLayoutIdsResponse")]
        System.IAsyncResult BeginGetFormLayoutIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetFormLayoutIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetFormLayoutsByIds", ReplyAction="http://tempuri.org/ICXApi/GetFormLayoutsByIdsResponse")]
        System.IAsyncResult BeginGetFormLayoutsByIds(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<FormLayout> EndGetFormLayoutsByIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetHolistCxDocumentIDs", ReplyAction="http://tempuri.org/ICXApi/GetHolistCxDocumentIDsResponse")]
        System.IAsyncResult BeginGetHolistCxDocumentIDs(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> doctypeIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetHolistCxDocumentIDs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetLatestAccessibleRevision", ReplyAction="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionResponse")]
        System.IAsyncResult BeginGetLatestAccessibleRevision(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, long registerDocId, System.AsyncCallback callback, object asyncState);
        
        LORDAVIO.Client.Connector.CXApi.Revision EndGetLatestAccessibleRevision(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionIdsResponse")]
        System.IAsyncResult BeginGetLatestAccessibleRevisionIds(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetLatestAccessibleRevisionIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionIdsByFolderId", ReplyAction="http://tempuri.org/ICXApi/GetLatestAccessibleRevisionIdsByFolderIdResponse")]
        System.IAsyncResult BeginGetLatestAccessibleRevisionIdsByFolderId(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetLatestAccessibleRevisionIdsByFolderId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetLatestUploadedAccessibleRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetLatestUploadedAccessibleRevisionIdsResponse")]
        System.IAsyncResult BeginGetLatestUploadedAccessibleRevisionIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetLatestUploadedAccessibleRevisionIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetLocationOnRevisionPlan", ReplyAction="http://tempuri.org/ICXApi/GetLocationOnRevisionPlanResponse")]
        System.IAsyncResult BeginGetLocationOnRevisionPlan(RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<double, double>> EndGetLocationOnRevisionPlan(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetNotAccessibleFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetNotAccessibleFolderIdsResponse")]
        System.IAsyncResult BeginGetNotAccessibleFolderIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetNotAccessibleFolderIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetNotAccessiblePrjCompanyIds", ReplyAction="http://tempuri.org/ICXApi/GetNotAccessiblePrjCompanyIdsResponse")]
        System.IAsyncResult BeginGetNotAccessiblePrjCompanyIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetNotAccessiblePrjCompanyIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetNotAccessiblePrjDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetNotAccessiblePrjDocSettingIdsResponse")]
        System.IAsyncResult BeginGetNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetNotAccessiblePrjDocSettingIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetNotAccessiblePrjRoleIds", ReplyAction="http://tempuri.org/ICXApi/GetNotAccessiblePrjRoleIdsResponse")]
        System.IAsyncResult BeginGetNotAccessiblePrjRoleIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetNotAccessiblePrjRoleIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetNotAccessiblePrjUserIds", ReplyAction="http://tempuri.org/ICXApi/GetNotAccessiblePrjUserIdsResponse")]
        System.IAsyncResult BeginGetNotAccessiblePrjUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetNotAccessiblePrjUserIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetNotAccessibleRevisionIdsByFolderId", ReplyAction="http://tempuri.org/ICXApi/GetNotAccessibleRevisionIdsByFolderIdResponse")]
        System.IAsyncResult BeginGetNotAccessibleRevisionIdsByFolderId(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetNotAccessibleRevisionIdsByFolderId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetNotifications", ReplyAction="http://tempuri.org/ICXApi/GetNotificationsResponse")]
        System.IAsyncResult BeginGetNotifications(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Notification> EndGetNotifications(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetObject3DIds", ReplyAction="http://tempuri.org/ICXApi/GetObject3DIdsResponse")]
        System.IAsyncResult BeginGetObject3DIds(RequestItem requestItem, int prjDocSettingId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetObject3DIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetObject3Ds", ReplyAction="http://tempuri.org/ICXApi/GetObject3DsResponse")]
        System.IAsyncResult BeginGetObject3Ds(RequestItem requestItem, System.Collections.Generic.List<int> object3DIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Object3D> EndGetObject3Ds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPaymentCertificates", ReplyAction="http://tempuri.org/ICXApi/GetPaymentCertificatesResponse")]
        System.IAsyncResult BeginGetPaymentCertificates(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<PaymentCertificate> EndGetPaymentCertificates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPlanRevisionIds", ReplyAction="http://tempuri.org/ICXApi/GetPlanRevisionIdsResponse")]
        System.IAsyncResult BeginGetPlanRevisionIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetPlanRevisionIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPlanRevisions", ReplyAction="http://tempuri.org/ICXApi/GetPlanRevisionsResponse")]
        System.IAsyncResult BeginGetPlanRevisions(RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Revision> EndGetPlanRevisions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPlanSetting", ReplyAction="http://tempuri.org/ICXApi/GetPlanSettingResponse")]
        System.IAsyncResult BeginGetPlanSetting(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        PlanSetting EndGetPlanSetting(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPrjCompanies", ReplyAction="http://tempuri.org/ICXApi/GetPrjCompaniesResponse")]
        System.IAsyncResult BeginGetPrjCompanies(RequestItem requestItem, System.Collections.Generic.List<int> prjCompanyIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<PrjCompany> EndGetPrjCompanies(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPrjCompanyIds", ReplyAction="http://tempuri.org/ICXApi/GetPrjCompanyIdsResponse")]
        System.IAsyncResult BeginGetPrjCompanyIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetPrjCompanyIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPrjDocSettingByCode", ReplyAction="http://tempuri.org/ICXApi/GetPrjDocSettingByCodeResponse")]
        System.IAsyncResult BeginGetPrjDocSettingByCode(RequestItem requestItem, string prjDocSettingCode, System.AsyncCallback callback, object asyncState);
        
        PrjDocSetting EndGetPrjDocSettingByCode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPrjDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetPrjDocSettingIdsResponse")]
        System.IAsyncResult BeginGetPrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetPrjDocSettingIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPrjDocSettings", ReplyAction="http://tempuri.org/ICXApi/GetPrjDocSettingsResponse")]
        System.IAsyncResult BeginGetPrjDocSettings(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<PrjDocSetting> EndGetPrjDocSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPrjDocSettingsByCodes", ReplyAction="http://tempuri.org/ICXApi/GetPrjDocSettingsByCodesResponse")]
        System.IAsyncResult BeginGetPrjDocSettingsByCodes(RequestItem requestItem, System.Collections.Generic.List<string> prjDocSettingCodes, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<PrjDocSetting> EndGetPrjDocSettingsByCodes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPrjRoles", ReplyAction="http://tempuri.org/ICXApi/GetPrjRolesResponse")]
        System.IAsyncResult BeginGetPrjRoles(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjRole> EndGetPrjRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPrjUserIds", ReplyAction="http://tempuri.org/ICXApi/GetPrjUserIdsResponse")]
        System.IAsyncResult BeginGetPrjUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetPrjUserIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPrjUsers", ReplyAction="http://tempuri.org/ICXApi/GetPrjUsersResponse")]
        System.IAsyncResult BeginGetPrjUsers(RequestItem requestItem, System.Collections.Generic.List<int> prjUserIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<PrjUser> EndGetPrjUsers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetProfitPlan", ReplyAction="http://tempuri.org/ICXApi/GetProfitPlanResponse")]
        System.IAsyncResult BeginGetProfitPlan(RequestItem requestitem, System.AsyncCallback callback, object asyncState);
        
        ProfitPlanDto EndGetProfitPlan(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetProject", ReplyAction="http://tempuri.org/ICXApi/GetProjectResponse")]
        System.IAsyncResult BeginGetProject(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int projectId, System.AsyncCallback callback, object asyncState);
        
        LORDAVIO.Client.Connector.CXApi.CxProject EndGetProject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetPublicationSpaceFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetPublicationSpaceFolderIdsResponse")]
        System.IAsyncResult BeginGetPublicationSpaceFolderIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetPublicationSpaceFolderIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRecentCreatedDocumentDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetRecentCreatedDocumentDocSettingIdsResponse")]
        System.IAsyncResult BeginGetRecentCreatedDocumentDocSettingIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetRecentCreatedDocumentDocSettingIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRecentCreatedDocumentIds", ReplyAction="http://tempuri.org/ICXApi/GetRecentCreatedDocumentIdsResponse")]
        System.IAsyncResult BeginGetRecentCreatedDocumentIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetRecentCreatedDocumentIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRevisionFile", ReplyAction="http://tempuri.org/ICXApi/GetRevisionFileResponse")]
        System.IAsyncResult BeginGetRevisionFile(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, int chunkId, System.AsyncCallback callback, object asyncState);
        
        LORDAVIO.Client.Connector.CXApi.FileResponse EndGetRevisionFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRevisionPlans", ReplyAction="http://tempuri.org/ICXApi/GetRevisionPlansResponse")]
        System.IAsyncResult BeginGetRevisionPlans(RequestItem requestItem, System.Collections.Generic.List<int> planIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<RevisionPlan> EndGetRevisionPlans(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRevisionThumbFile", ReplyAction="http://tempuri.org/ICXApi/GetRevisionThumbFileResponse")]
        System.IAsyncResult BeginGetRevisionThumbFile(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState);
        
        LORDAVIO.Client.Connector.CXApi.FileResponse EndGetRevisionThumbFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRevisionThumbFileByChunk", ReplyAction="http://tempuri.org/ICXApi/GetRevisionThumbFileByChunkResponse")]
        System.IAsyncResult BeginGetRevisionThumbFileByChunk(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, int chunkId, System.AsyncCallback callback, object asyncState);
        
        LORDAVIO.Client.Connector.CXApi.FileResponse EndGetRevisionThumbFileByChunk(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRevisionThumbFileByPageAndChunk", ReplyAction="http://tempuri.org/ICXApi/GetRevisionThumbFileByPageAndChunkResponse")]
        System.IAsyncResult BeginGetRevisionThumbFileByPageAndChunk(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, int chunkId, int pageNumber, string imageSize, System.AsyncCallback callback, object asyncState);
        
        LORDAVIO.Client.Connector.CXApi.FileResponse EndGetRevisionThumbFileByPageAndChunk(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRevisions", ReplyAction="http://tempuri.org/ICXApi/GetRevisionsResponse")]
        System.IAsyncResult BeginGetRevisions(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.Revision> EndGetRevisions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRevsionDiscipline", ReplyAction="http://tempuri.org/ICXApi/GetRevsionDisciplineResponse")]
        System.IAsyncResult BeginGetRevsionDiscipline(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<RevisionDiscipline> EndGetRevsionDiscipline(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRevsionStatus", ReplyAction="http://tempuri.org/ICXApi/GetRevsionStatusResponse")]
        System.IAsyncResult BeginGetRevsionStatus(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<RevisionStatus> EndGetRevsionStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetRevsionType", ReplyAction="http://tempuri.org/ICXApi/GetRevsionTypeResponse")]
        System.IAsyncResult BeginGetRevsionType(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<DocRevisionType> EndGetRevsionType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSavedSearchByIds", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchByIdsResponse")]
        System.IAsyncResult BeginGetSavedSearchByIds(RequestItem requestItem, System.Collections.Generic.List<long> savedSearchIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<SavedSearch> EndGetSavedSearchByIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSavedSearchExcelFile", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchExcelFileResponse")]
        System.IAsyncResult BeginGetSavedSearchExcelFile(RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndGetSavedSearchExcelFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSavedSearchFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchFolderIdsResponse")]
        System.IAsyncResult BeginGetSavedSearchFolderIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetSavedSearchFolderIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSavedSearchFolders", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchFoldersResponse")]
        System.IAsyncResult BeginGetSavedSearchFolders(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Folder> EndGetSavedSearchFolders(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSavedSearchIds", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchIdsResponse")]
        System.IAsyncResult BeginGetSavedSearchIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetSavedSearchIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSavedSearchMaxTimestampOfDocs", ReplyAction="http://tempuri.org/ICXApi/GetSavedSearchMaxTimestampOfDocsResponse")]
        System.IAsyncResult BeginGetSavedSearchMaxTimestampOfDocs(RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState);
        
        long EndGetSavedSearchMaxTimestampOfDocs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSearchRevisionIdsByFilter", ReplyAction="http://tempuri.org/ICXApi/GetSearchRevisionIdsByFilterResponse")]
        System.IAsyncResult BeginGetSearchRevisionIdsByFilter(RequestItem requestItem, Filter filter, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetSearchRevisionIdsByFilter(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSearchRevisions", ReplyAction="http://tempuri.org/ICXApi/GetSearchRevisionsResponse")]
        System.IAsyncResult BeginGetSearchRevisions(RequestItem requestItem, int folderId, string searchString, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetSearchRevisions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSignatureFile", ReplyAction="http://tempuri.org/ICXApi/GetSignatureFileResponse")]
        System.IAsyncResult BeginGetSignatureFile(RequestItem requestItem, int signatureId, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndGetSignatureFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSubFolderIds", ReplyAction="http://tempuri.org/ICXApi/GetSubFolderIdsResponse")]
        System.IAsyncResult BeginGetSubFolderIds(RequestItem requestItem, int currentFolderId, int batchNum, int offset, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetSubFolderIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSupportedNotAccessiblePrjDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetSupportedNotAccessiblePrjDocSettingIdsResponse")]
        System.IAsyncResult BeginGetSupportedNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetSupportedNotAccessiblePrjDocSettingIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetSupportedPrjDocSettingIds", ReplyAction="http://tempuri.org/ICXApi/GetSupportedPrjDocSettingIdsResponse")]
        System.IAsyncResult BeginGetSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ItemSync> EndGetSupportedPrjDocSettingIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetTenderPackageDocs", ReplyAction="http://tempuri.org/ICXApi/GetTenderPackageDocsResponse")]
        System.IAsyncResult BeginGetTenderPackageDocs(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<TenderPackageDoc> EndGetTenderPackageDocs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetTenderPackageReport", ReplyAction="http://tempuri.org/ICXApi/GetTenderPackageReportResponse")]
        System.IAsyncResult BeginGetTenderPackageReport(RequestItem requestItem, string fileName, int chunkId, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndGetTenderPackageReport(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetTenderSetting", ReplyAction="http://tempuri.org/ICXApi/GetTenderSettingResponse")]
        System.IAsyncResult BeginGetTenderSetting(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        TenderSetting EndGetTenderSetting(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetTimesheetItems", ReplyAction="http://tempuri.org/ICXApi/GetTimesheetItemsResponse")]
        System.IAsyncResult BeginGetTimesheetItems(RequestItem requestItem, GenericFilter filter, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<TimesheetItem> EndGetTimesheetItems(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetUnaccessableFolderByAccessableRegDoc", ReplyAction="http://tempuri.org/ICXApi/GetUnaccessableFolderByAccessableRegDocResponse")]
        System.IAsyncResult BeginGetUnaccessableFolderByAccessableRegDoc(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Folder> EndGetUnaccessableFolderByAccessableRegDoc(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetUpdatedDocuments", ReplyAction="http://tempuri.org/ICXApi/GetUpdatedDocumentsResponse")]
        System.IAsyncResult BeginGetUpdatedDocuments(RequestItem requestItem, System.Collections.Generic.Dictionary<long, long> requestedDocs, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<CxDocument> EndGetUpdatedDocuments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetUserGroup", ReplyAction="http://tempuri.org/ICXApi/GetUserGroupResponse")]
        System.IAsyncResult BeginGetUserGroup(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<PrjEntity> EndGetUserGroup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetUserSignature", ReplyAction="http://tempuri.org/ICXApi/GetUserSignatureResponse")]
        System.IAsyncResult BeginGetUserSignature(RequestItem requestItem, int globaUserId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<UserSignature> EndGetUserSignature(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/GetWTXReportAsPdf", ReplyAction="http://tempuri.org/ICXApi/GetWTXReportAsPdfResponse")]
        System.IAsyncResult BeginGetWTXReportAsPdf(RequestItem requestItem, System.AsyncCallback callback, object asyncState);
        
        FileResponse EndGetWTXReportAsPdf(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/ImportDocument", ReplyAction="http://tempuri.org/ICXApi/ImportDocumentResponse")]
        System.IAsyncResult BeginImportDocument(RequestItem requestItem, CxDocument document, System.AsyncCallback callback, object asyncState);
        
        DocumentSyncResponse EndImportDocument(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/LoginAsSenior", ReplyAction="http://tempuri.org/ICXApi/LoginAsSeniorResponse")]
        System.IAsyncResult BeginLoginAsSenior(string projectName, string userCode, string password, string prjCompanyCode, ApiClientType clientType, System.AsyncCallback callback, object asyncState);
        
        LoginResponse EndLoginAsSenior(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/LoginUser", ReplyAction="http://tempuri.org/ICXApi/LoginUserResponse")]
        System.IAsyncResult BeginLoginUser(string projectName, string userCode, string password, ApiClientType clientType, System.AsyncCallback callback, object asyncState);
        
        LoginResponse EndLoginUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/LoginUserByEmail", ReplyAction="http://tempuri.org/ICXApi/LoginUserByEmailResponse")]
        System.IAsyncResult BeginLoginUserByEmail(string email, string password, ApiClientType clientType, System.AsyncCallback callback, object asyncState);
        
        LoginResponse EndLoginUserByEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/LoginUserByEmailToProject", ReplyAction="http://tempuri.org/ICXApi/LoginUserByEmailToProjectResponse")]
        System.IAsyncResult BeginLoginUserByEmailToProject(string email, string password, ApiClientType clientType, bool includeUserList, string projectName, System.AsyncCallback callback, object asyncState);
        
        LoginResponse EndLoginUserByEmailToProject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/LoginUserByToken", ReplyAction="http://tempuri.org/ICXApi/LoginUserByTokenResponse")]
        System.IAsyncResult BeginLoginUserByToken(ApiClientType clientType, System.AsyncCallback callback, object asyncState);
        
        LoginResponse EndLoginUserByToken(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/ReportError", ReplyAction="http://tempuri.org/ICXApi/ReportErrorResponse")]
        System.IAsyncResult BeginReportError(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, LORDAVIO.Client.Connector.CXApi.ClientError clientError, System.AsyncCallback callback, object asyncState);
        
        bool EndReportError(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SaveAttachment", ReplyAction="http://tempuri.org/ICXApi/SaveAttachmentResponse")]
        System.IAsyncResult BeginSaveAttachment(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, System.AsyncCallback callback, object asyncState);
        
        int EndSaveAttachment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SaveAttachmentWithUF", ReplyAction="http://tempuri.org/ICXApi/SaveAttachmentWithUFResponse")]
        System.IAsyncResult BeginSaveAttachmentWithUF(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, int rowIndex, string tableName, System.AsyncCallback callback, object asyncState);
        
        bool EndSaveAttachmentWithUF(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SaveDocument", ReplyAction="http://tempuri.org/ICXApi/SaveDocumentResponse")]
        System.IAsyncResult BeginSaveDocument(RequestItem requestItem, CxDocument document, string relatedDocIds, long splitFromDocId, string udpAttachmentIds, System.AsyncCallback callback, object asyncState);
        
        DocumentSyncResponse EndSaveDocument(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SaveOrUpdateUserfieldOption", ReplyAction="http://tempuri.org/ICXApi/SaveOrUpdateUserfieldOptionResponse")]
        System.IAsyncResult BeginSaveOrUpdateUserfieldOption(RequestItem requestItem, int prjDocSettingId, int userfieldId, UserFieldOption userfieldOption, System.AsyncCallback callback, object asyncState);
        
        SaveUserfeildOptionResult EndSaveOrUpdateUserfieldOption(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SaveRelatedDoc", ReplyAction="http://tempuri.org/ICXApi/SaveRelatedDocResponse")]
        System.IAsyncResult BeginSaveRelatedDoc(RequestItem requestItem, long docId, string linkList, System.AsyncCallback callback, object asyncState);
        
        bool EndSaveRelatedDoc(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SaveRevisionMarkUp", ReplyAction="http://tempuri.org/ICXApi/SaveRevisionMarkUpResponse")]
        System.IAsyncResult BeginSaveRevisionMarkUp(RequestItem requestItem, int revisionId, AttachmentInfo attachmentInfo, System.AsyncCallback callback, object asyncState);
        
        bool EndSaveRevisionMarkUp(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SaveSignatureFile", ReplyAction="http://tempuri.org/ICXApi/SaveSignatureFileResponse")]
        System.IAsyncResult BeginSaveSignatureFile(RequestItem requestItem, int globalUserId, SignatureFormatType signatureType, AttachmentInfo fileInfo, System.AsyncCallback callback, object asyncState);
        
        int EndSaveSignatureFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SaveUserFields", ReplyAction="http://tempuri.org/ICXApi/SaveUserFieldsResponse")]
        System.IAsyncResult BeginSaveUserFields(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded, System.AsyncCallback callback, object asyncState);
        
        bool EndSaveUserFields(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SaveUserFieldsByUploadAttached", ReplyAction="http://tempuri.org/ICXApi/SaveUserFieldsByUploadAttachedResponse")]
        System.IAsyncResult BeginSaveUserFieldsByUploadAttached(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded, System.AsyncCallback callback, object asyncState);
        
        int EndSaveUserFieldsByUploadAttached(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SendDocNotification", ReplyAction="http://tempuri.org/ICXApi/SendDocNotificationResponse")]
        System.IAsyncResult BeginSendDocNotification(RequestItem requestItem, CxDocument doc, bool isIssue, bool isNew, bool wasClose, System.AsyncCallback callback, object asyncState);
        
        bool EndSendDocNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/SyncNotifications", ReplyAction="http://tempuri.org/ICXApi/SyncNotificationsResponse")]
        System.IAsyncResult BeginSyncNotifications(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, System.Collections.Generic.List<long> tickOffNotificationIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<Notification> EndSyncNotifications(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/TestException", ReplyAction="http://tempuri.org/ICXApi/TestExceptionResponse")]
        System.IAsyncResult BeginTestException(System.AsyncCallback callback, object asyncState);
        
        void EndTestException(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/TestIsOnline", ReplyAction="http://tempuri.org/ICXApi/TestIsOnlineResponse")]
        System.IAsyncResult BeginTestIsOnline(System.AsyncCallback callback, object asyncState);
        
        bool EndTestIsOnline(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/TickOffNotifications", ReplyAction="http://tempuri.org/ICXApi/TickOffNotificationsResponse")]
        System.IAsyncResult BeginTickOffNotifications(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState);
        
        bool EndTickOffNotifications(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/UploadCpiFile", ReplyAction="http://tempuri.org/ICXApi/UploadCpiFileResponse")]
        System.IAsyncResult BeginUploadCpiFile(RequestItem requestItem, string docSettingCode, string fileName, byte[] content, int nReadSize, int nPart, int nPartsCount, System.AsyncCallback callback, object asyncState);
        
        bool EndUploadCpiFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ICXApi/UploadRevisionFile", ReplyAction="http://tempuri.org/ICXApi/UploadRevisionFileResponse")]
        System.IAsyncResult BeginUploadRevisionFile(RequestItem requestItem, int folderId, UploadFileInfo fileInfo, System.AsyncCallback callback, object asyncState);
        
        bool EndUploadRevisionFile(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISynchronisationService {
    }
}
