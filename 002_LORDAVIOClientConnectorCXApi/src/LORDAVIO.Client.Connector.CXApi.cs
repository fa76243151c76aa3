namespace LORDAVIO.Client.Connector.CXApi {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSaveOrUpdateUserfieldOptionDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSaveOrUpdateUserfieldOptionDelegate;
        
        private System.Threading.SendOrPostCallback onSaveOrUpdateUserfieldOptionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetTenderSettingDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetTenderSettingDelegate;
        
        private System.Threading.SendOrPostCallback onGetTenderSettingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetTenderPackageReportDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetTenderPackageReportDelegate;
        
        private System.Threading.SendOrPostCallback onGetTenderPackageReportCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginExportTenderDatabaseDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndExportTenderDatabaseDelegate;
        
        private System.Threading.SendOrPostCallback onExportTenderDatabaseCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetTenderPackageDocsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetTenderPackageDocsDelegate;
        
        private System.Threading.SendOrPostCallback onGetTenderPackageDocsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetBidderSubmissionDocsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetBidderSubmissionDocsDelegate;
        
        private System.Threading.SendOrPostCallback onGetBidderSubmissionDocsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetDocumentIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetDocumentIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetWTXReportAsPdfDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetWTXReportAsPdfDelegate;
        
        private System.Threading.SendOrPostCallback onGetWTXReportAsPdfCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetDocumentPdfHtmlDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetDocumentPdfHtmlDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentPdfHtmlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetUserGroupDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetUserGroupDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserGroupCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetDistributionListDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetDistributionListDelegate;
        
        private System.Threading.SendOrPostCallback onGetDistributionListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetContactExcelFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetContactExcelFileDelegate;
        
        private System.Threading.SendOrPostCallback onGetContactExcelFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSavedSearchFolderIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSavedSearchFolderIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSavedSearchFolderIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSavedSearchFoldersDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSavedSearchFoldersDelegate;
        
        private System.Threading.SendOrPostCallback onGetSavedSearchFoldersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSavedSearchExcelFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSavedSearchExcelFileDelegate;
        
        private System.Threading.SendOrPostCallback onGetSavedSearchExcelFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSavedSearchMaxTimestampOfDocsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSavedSearchMaxTimestampOfDocsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSavedSearchMaxTimestampOfDocsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSaveRevisionMarkUpDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSaveRevisionMarkUpDelegate;
        
        private System.Threading.SendOrPostCallback onSaveRevisionMarkUpCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetCpiXmlFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetCpiXmlFileDelegate;
        
        private System.Threading.SendOrPostCallback onGetCpiXmlFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetCpiXmlIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetCpiXmlIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCpiXmlIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetCpiXmlsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetCpiXmlsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCpiXmlsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetObject3DIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetObject3DIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetObject3DIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetObject3DsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetObject3DsDelegate;
        
        private System.Threading.SendOrPostCallback onGetObject3DsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetCxRelatedDocumentsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetCxRelatedDocumentsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCxRelatedDocumentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSubFolderIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSubFolderIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSubFolderIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSearchRevisionsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSearchRevisionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSearchRevisionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSearchRevisionIdsByFilterDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSearchRevisionIdsByFilterDelegate;
        
        private System.Threading.SendOrPostCallback onGetSearchRevisionIdsByFilterCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRevsionStatusDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRevsionStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetRevsionStatusCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRevsionTypeDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRevsionTypeDelegate;
        
        private System.Threading.SendOrPostCallback onGetRevsionTypeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRevsionDisciplineDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRevsionDisciplineDelegate;
        
        private System.Threading.SendOrPostCallback onGetRevsionDisciplineCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetFoldersWithCountDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetFoldersWithCountDelegate;
        
        private System.Threading.SendOrPostCallback onGetFoldersWithCountCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginUploadRevisionFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndUploadRevisionFileDelegate;
        
        private System.Threading.SendOrPostCallback onUploadRevisionFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginCreateTxDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndCreateTxDelegate;
        
        private System.Threading.SendOrPostCallback onCreateTxCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetBudgetItemIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetBudgetItemIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetBudgetItemIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginCheckIsFirstViewDocDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndCheckIsFirstViewDocDelegate;
        
        private System.Threading.SendOrPostCallback onCheckIsFirstViewDocCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginDeleteAttachmentsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndDeleteAttachmentsDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteAttachmentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSaveRelatedDocDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSaveRelatedDocDelegate;
        
        private System.Threading.SendOrPostCallback onSaveRelatedDocCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginDeleteAssociationsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndDeleteAssociationsDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteAssociationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginForGotPasswordDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndForGotPasswordDelegate;
        
        private System.Threading.SendOrPostCallback onForGotPasswordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetControlSheetsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetControlSheetsDelegate;
        
        private System.Threading.SendOrPostCallback onGetControlSheetsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetControlSheetSalaryDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetControlSheetSalaryDelegate;
        
        private System.Threading.SendOrPostCallback onGetControlSheetSalaryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetControlSheetWageDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetControlSheetWageDelegate;
        
        private System.Threading.SendOrPostCallback onGetControlSheetWageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetControlSheetDelayDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetControlSheetDelayDelegate;
        
        private System.Threading.SendOrPostCallback onGetControlSheetDelayCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetControlSheetSnapshotsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetControlSheetSnapshotsDelegate;
        
        private System.Threading.SendOrPostCallback onGetControlSheetSnapshotsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetProfitPlanDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetProfitPlanDelegate;
        
        private System.Threading.SendOrPostCallback onGetProfitPlanCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSaveUserFieldsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSaveUserFieldsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveUserFieldsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSaveUserFieldsByUploadAttachedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSaveUserFieldsByUploadAttachedDelegate;
        
        private System.Threading.SendOrPostCallback onSaveUserFieldsByUploadAttachedCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPlanSettingDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPlanSettingDelegate;
        
        private System.Threading.SendOrPostCallback onGetPlanSettingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAccessiblePlanIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAccessiblePlanIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAccessiblePlanIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAllPlanIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAllPlanIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllPlanIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRevisionPlansDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRevisionPlansDelegate;
        
        private System.Threading.SendOrPostCallback onGetRevisionPlansCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginAddPinOnRevisionPlanDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndAddPinOnRevisionPlanDelegate;
        
        private System.Threading.SendOrPostCallback onAddPinOnRevisionPlanCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetLocationOnRevisionPlanDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetLocationOnRevisionPlanDelegate;
        
        private System.Threading.SendOrPostCallback onGetLocationOnRevisionPlanCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPlanRevisionsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPlanRevisionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetPlanRevisionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPlanRevisionIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPlanRevisionIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetPlanRevisionIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetLatestAccessibleRevisionIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetLatestAccessibleRevisionIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetLatestAccessibleRevisionIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginAddAnnotationOnRevisionPlanDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndAddAnnotationOnRevisionPlanDelegate;
        
        private System.Threading.SendOrPostCallback onAddAnnotationOnRevisionPlanCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAnnotationOnRevisionPlanDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAnnotationOnRevisionPlanDelegate;
        
        private System.Threading.SendOrPostCallback onGetAnnotationOnRevisionPlanCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginAddAnnotationOnRevisionDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndAddAnnotationOnRevisionDelegate;
        
        private System.Threading.SendOrPostCallback onAddAnnotationOnRevisionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAnnotationOnRevisionDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAnnotationOnRevisionDelegate;
        
        private System.Threading.SendOrPostCallback onGetAnnotationOnRevisionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRecentCreatedDocumentDocSettingIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRecentCreatedDocumentDocSettingIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRecentCreatedDocumentDocSettingIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAnnotationOnRevisionsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAnnotationOnRevisionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAnnotationOnRevisionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAnnotationsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAnnotationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAnnotationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAllPinRevisionIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAllPinRevisionIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllPinRevisionIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRecentCreatedDocumentIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRecentCreatedDocumentIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRecentCreatedDocumentIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetFormLayoutIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetFormLayoutIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetFormLayoutIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetFormLayoutsByIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetFormLayoutsByIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetFormLayoutsByIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetUserSignatureDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetUserSignatureDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserSignatureCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSignatureFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSignatureFileDelegate;
        
        private System.Threading.SendOrPostCallback onGetSignatureFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSaveSignatureFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSaveSignatureFileDelegate;
        
        private System.Threading.SendOrPostCallback onSaveSignatureFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSavedSearchIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSavedSearchIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSavedSearchIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSavedSearchByIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSavedSearchByIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSavedSearchByIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAttachmentFileChunksWithSizeDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAttachmentFileChunksWithSizeDelegate;
        
        private System.Threading.SendOrPostCallback onGetAttachmentFileChunksWithSizeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAttachmentFilesDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAttachmentFilesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAttachmentFilesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginTestExceptionDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndTestExceptionDelegate;
        
        private System.Threading.SendOrPostCallback onTestExceptionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginTestIsOnlineDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndTestIsOnlineDelegate;
        
        private System.Threading.SendOrPostCallback onTestIsOnlineCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginLoginAsSeniorDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndLoginAsSeniorDelegate;
        
        private System.Threading.SendOrPostCallback onLoginAsSeniorCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginLoginUserDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndLoginUserDelegate;
        
        private System.Threading.SendOrPostCallback onLoginUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginLoginUserByEmailDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndLoginUserByEmailDelegate;
        
        private System.Threading.SendOrPostCallback onLoginUserByEmailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginLoginUserByEmailToProjectDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndLoginUserByEmailToProjectDelegate;
        
        private System.Threading.SendOrPostCallback onLoginUserByEmailToProjectCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginLoginUserByTokenDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndLoginUserByTokenDelegate;
        
        private System.Threading.SendOrPostCallback onLoginUserByTokenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetFoldersDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetFoldersDelegate;
        
        private System.Threading.SendOrPostCallback onGetFoldersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetUnaccessableFolderByAccessableRegDocDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetUnaccessableFolderByAccessableRegDocDelegate;
        
        private System.Threading.SendOrPostCallback onGetUnaccessableFolderByAccessableRegDocCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAllFolderIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAllFolderIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllFolderIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPublicationSpaceFolderIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPublicationSpaceFolderIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetPublicationSpaceFolderIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetFolderIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetFolderIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetFolderIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetNotAccessibleFolderIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetNotAccessibleFolderIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotAccessibleFolderIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetFilteredDocumentIdsForDownloadingDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetFilteredDocumentIdsForDownloadingDelegate;
        
        private System.Threading.SendOrPostCallback onGetFilteredDocumentIdsForDownloadingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetDocumentDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetDocumentLogsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetDocumentLogsDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentLogsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetDocumentCommentsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetDocumentCommentsDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentCommentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetDocumentsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetDocumentsDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetUpdatedDocumentsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetUpdatedDocumentsDelegate;
        
        private System.Threading.SendOrPostCallback onGetUpdatedDocumentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetNotificationsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetNotificationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotificationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginTickOffNotificationsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndTickOffNotificationsDelegate;
        
        private System.Threading.SendOrPostCallback onTickOffNotificationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSyncNotificationsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSyncNotificationsDelegate;
        
        private System.Threading.SendOrPostCallback onSyncNotificationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSaveDocumentDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSaveDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onSaveDocumentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginImportDocumentDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndImportDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onImportDocumentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAttachmentFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAttachmentFileDelegate;
        
        private System.Threading.SendOrPostCallback onGetAttachmentFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSaveAttachmentDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSaveAttachmentDelegate;
        
        private System.Threading.SendOrPostCallback onSaveAttachmentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSaveAttachmentWithUFDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSaveAttachmentWithUFDelegate;
        
        private System.Threading.SendOrPostCallback onSaveAttachmentWithUFCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAttachmentIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAttachmentIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAttachmentIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetTimesheetItemsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetTimesheetItemsDelegate;
        
        private System.Threading.SendOrPostCallback onGetTimesheetItemsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetContractsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetContractsDelegate;
        
        private System.Threading.SendOrPostCallback onGetContractsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetContractVariationsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetContractVariationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetContractVariationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetClaimsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetClaimsDelegate;
        
        private System.Threading.SendOrPostCallback onGetClaimsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetBudgetsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetBudgetsDelegate;
        
        private System.Threading.SendOrPostCallback onGetBudgetsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetBudgetVariationsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetBudgetVariationsDelegate;
        
        private System.Threading.SendOrPostCallback onGetBudgetVariationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetBudgetTransfersDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetBudgetTransfersDelegate;
        
        private System.Threading.SendOrPostCallback onGetBudgetTransfersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetBudgetForecastsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetBudgetForecastsDelegate;
        
        private System.Threading.SendOrPostCallback onGetBudgetForecastsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPaymentCertificatesDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPaymentCertificatesDelegate;
        
        private System.Threading.SendOrPostCallback onGetPaymentCertificatesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginSendDocNotificationDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndSendDocNotificationDelegate;
        
        private System.Threading.SendOrPostCallback onSendDocNotificationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAttachmentFileChunksDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAttachmentFileChunksDelegate;
        
        private System.Threading.SendOrPostCallback onGetAttachmentFileChunksCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginUploadCpiFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndUploadCpiFileDelegate;
        
        private System.Threading.SendOrPostCallback onUploadCpiFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetCompanyRoleDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetCompanyRoleDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompanyRoleCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAllPrjCompanyIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAllPrjCompanyIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllPrjCompanyIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPrjCompanyIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPrjCompanyIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrjCompanyIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetNotAccessiblePrjCompanyIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetNotAccessiblePrjCompanyIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotAccessiblePrjCompanyIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPrjCompaniesDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPrjCompaniesDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrjCompaniesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginCreatePrjCompanyDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndCreatePrjCompanyDelegate;
        
        private System.Threading.SendOrPostCallback onCreatePrjCompanyCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAllPrjUserIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAllPrjUserIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllPrjUserIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPrjUserIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPrjUserIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrjUserIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetNotAccessiblePrjUserIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetNotAccessiblePrjUserIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotAccessiblePrjUserIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPrjUsersDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPrjUsersDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrjUsersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginCreatePrjUserDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndCreatePrjUserDelegate;
        
        private System.Threading.SendOrPostCallback onCreatePrjUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginCreateExternalUserDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndCreateExternalUserDelegate;
        
        private System.Threading.SendOrPostCallback onCreateExternalUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetExternalUserIdsByCodesDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetExternalUserIdsByCodesDelegate;
        
        private System.Threading.SendOrPostCallback onGetExternalUserIdsByCodesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetExternalUserIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetExternalUserIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetExternalUserIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetExternalUsersDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetExternalUsersDelegate;
        
        private System.Threading.SendOrPostCallback onGetExternalUsersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAllPrjDocSettingIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAllPrjDocSettingIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllPrjDocSettingIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAllSupportedPrjDocSettingIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAllSupportedPrjDocSettingIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllSupportedPrjDocSettingIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPrjDocSettingIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPrjDocSettingIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrjDocSettingIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSupportedPrjDocSettingIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSupportedPrjDocSettingIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSupportedPrjDocSettingIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetNotAccessiblePrjDocSettingIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetNotAccessiblePrjDocSettingIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotAccessiblePrjDocSettingIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetSupportedNotAccessiblePrjDocSettingIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetSupportedNotAccessiblePrjDocSettingIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSupportedNotAccessiblePrjDocSettingIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPrjDocSettingsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPrjDocSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrjDocSettingsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPrjDocSettingByCodeDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPrjDocSettingByCodeDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrjDocSettingByCodeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPrjDocSettingsByCodesDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPrjDocSettingsByCodesDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrjDocSettingsByCodesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetPrjRolesDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetPrjRolesDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrjRolesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetNotAccessiblePrjRoleIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetNotAccessiblePrjRoleIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotAccessiblePrjRoleIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetProjectDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetProjectDelegate;
        
        private System.Threading.SendOrPostCallback onGetProjectCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAccessibleRevisionIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAccessibleRevisionIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAccessibleRevisionIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAccessibleRevisionIdsByFolderIdDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAccessibleRevisionIdsByFolderIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetAccessibleRevisionIdsByFolderIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAccessibleRevisionIdsByFolderIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAccessibleRevisionIdsByFolderIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAccessibleRevisionIdsByFolderIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetNotAccessibleRevisionIdsByFolderIdDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetNotAccessibleRevisionIdsByFolderIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetNotAccessibleRevisionIdsByFolderIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetLatestUploadedAccessibleRevisionIdsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetLatestUploadedAccessibleRevisionIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetLatestUploadedAccessibleRevisionIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetLatestAccessibleRevisionIdsByFolderIdDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetLatestAccessibleRevisionIdsByFolderIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetLatestAccessibleRevisionIdsByFolderIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetAllRevisionIdsByFolderIdDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetAllRevisionIdsByFolderIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllRevisionIdsByFolderIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetLatestAccessibleRevisionDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetLatestAccessibleRevisionDelegate;
        
        private System.Threading.SendOrPostCallback onGetLatestAccessibleRevisionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRevisionsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRevisionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRevisionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRevisionFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRevisionFileDelegate;
        
        private System.Threading.SendOrPostCallback onGetRevisionFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRevisionThumbFileDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRevisionThumbFileDelegate;
        
        private System.Threading.SendOrPostCallback onGetRevisionThumbFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRevisionThumbFileByChunkDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRevisionThumbFileByChunkDelegate;
        
        private System.Threading.SendOrPostCallback onGetRevisionThumbFileByChunkCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetRevisionThumbFileByPageAndChunkDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetRevisionThumbFileByPageAndChunkDelegate;
        
        private System.Threading.SendOrPostCallback onGetRevisionThumbFileByPageAndChunkCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginReportErrorDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndReportErrorDelegate;
        
        private System.Threading.SendOrPostCallback onReportErrorCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetDocumentAsPdfDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetDocumentAsPdfDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentAsPdfCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetDocumentAsPdfByChunkDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetDocumentAsPdfByChunkDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentAsPdfByChunkCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetBudgetHistoryDocumentAsPdfDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetBudgetHistoryDocumentAsPdfDelegate;
        
        private System.Threading.SendOrPostCallback onGetBudgetHistoryDocumentAsPdfCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginGetHolistCxDocumentIDsDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndGetHolistCxDocumentIDsDelegate;
        
        private System.Threading.SendOrPostCallback onGetHolistCxDocumentIDsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
    }
}
