/*
 * Lets callers invoke operations of the remote ICXApi service contract in two ways: as Begin/End
 * pairs or through the event-based Async pattern. Every Async operation follows the same chain.
 * The public XxxAsync method builds three delegates on first use and passes them, with the packed
 * arguments, to ClientBase.InvokeAsync. The begin delegate unpacks the object array and calls the
 * explicit ICXApi Begin method, which forwards to base.Channel. The end delegate calls the
 * matching End method and wraps the return value in an array. The completion callback then raises
 * the operation's Completed event with results, error, cancel flag and user state.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    
    
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {

        /// <summary>
        /// Dispose only calls ClientBase.Close, so a using block around the client shuts the
        /// channel down the same way an explicit Close call does; the client is not usable for
        /// further calls afterwards.
        /// </summary>
        public void Dispose() {
            this.Close();
        }

        /// <summary>
        /// Returns the endpoint held by ClientBase without any change, so reading it here or
        /// through the base class yields the same ServiceEndpoint object, including its binding and
        /// address.
        /// </summary>
        public System.ServiceModel.Description.ServiceEndpoint Endpoint {
            get {
                return base.Endpoint;
            }
        }

        /// <summary>
        /// With no arguments, ClientBase takes the endpoint for the ICXApi contract from the
        /// application's configuration, so that configuration must exist before this constructor is
        /// used.
        /// </summary>
        public CXApiClient()
        {
        }

        /// <summary>
        /// Binding and address are supplied in code, so no configuration entry is read; for the
        /// CookieContainer setter below to work, this binding must carry an
        /// HttpCookieContainerBindingElement.
        /// </summary>
        public CXApiClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Exposes the cookie store of the HTTP transport, so cookies set by one call (for example
        /// a session cookie returned by a login operation) are sent on later calls through the same
        /// client.
        /// </summary>
        public System.Net.CookieContainer CookieContainer {
            get {
                // GetProperty asks the channel stack for its cookie manager; reading InnerChannel
                // creates the underlying channel if it does not exist yet, so endpoint and binding
                // settings should be finished before this property is touched.
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    // A binding without a cookie manager gives null here instead of an exception,
                    // so callers of the getter must handle null.
                    return null;
                }
            }
            // Unlike the getter, the setter refuses to silently drop the value: if the binding has
            // no cookie manager there is nowhere to keep the container, so it throws.
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    // The assignment replaces the container used for all later requests on this
                    // channel; cookies held in the previous container are not copied over.
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    // InvalidOperationException signals a configuration problem with the binding,
                    // not a failed remote call.
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }
        
        /// <summary>
        /// Each Completed event below is raised from the matching OnXxxCompleted callback after the
        /// remote call ends. Its event args carry the result array produced by the OnEndXxx method,
        /// the error if the call failed, the cancel flag and the userState passed to XxxAsync.
        /// </summary>
        public event System.EventHandler<SaveOrUpdateUserfieldOptionCompletedEventArgs> SaveOrUpdateUserfieldOptionCompleted;
        
        public event System.EventHandler<GetTenderSettingCompletedEventArgs> GetTenderSettingCompleted;
        
        public event System.EventHandler<GetTenderPackageReportCompletedEventArgs> GetTenderPackageReportCompleted;
        
        public event System.EventHandler<ExportTenderDatabaseCompletedEventArgs> ExportTenderDatabaseCompleted;
        
        /// <summary>
        /// Like the other events, this one is raised only if a handler is attached when the call
        /// completes; a handler attached later does not receive earlier results.
        /// </summary>
        public event System.EventHandler<GetTenderPackageDocsCompletedEventArgs> GetTenderPackageDocsCompleted;
        
        public event System.EventHandler<GetBidderSubmissionDocsCompletedEventArgs> GetBidderSubmissionDocsCompleted;
        
        public event System.EventHandler<GetDocumentIdsCompletedEventArgs> GetDocumentIdsCompleted;
        
        public event System.EventHandler<GetWTXReportAsPdfCompletedEventArgs> GetWTXReportAsPdfCompleted;
        
        public event System.EventHandler<GetDocumentPdfHtmlCompletedEventArgs> GetDocumentPdfHtmlCompleted;
        
        public event System.EventHandler<GetUserGroupCompletedEventArgs> GetUserGroupCompleted;
        
        public event System.EventHandler<GetDistributionListCompletedEventArgs> GetDistributionListCompleted;
        
        public event System.EventHandler<GetContactExcelFileCompletedEventArgs> GetContactExcelFileCompleted;
        
        public event System.EventHandler<GetSavedSearchFolderIdsCompletedEventArgs> GetSavedSearchFolderIdsCompleted;
        
        public event System.EventHandler<GetSavedSearchFoldersCompletedEventArgs> GetSavedSearchFoldersCompleted;
        
        public event System.EventHandler<GetSavedSearchExcelFileCompletedEventArgs> GetSavedSearchExcelFileCompleted;
        
        public event System.EventHandler<GetSavedSearchMaxTimestampOfDocsCompletedEventArgs> GetSavedSearchMaxTimestampOfDocsCompleted;
        
        public event System.EventHandler<SaveRevisionMarkUpCompletedEventArgs> SaveRevisionMarkUpCompleted;
        
        public event System.EventHandler<GetCpiXmlFileCompletedEventArgs> GetCpiXmlFileCompleted;
        
        public event System.EventHandler<GetCpiXmlIdsCompletedEventArgs> GetCpiXmlIdsCompleted;
        
        public event System.EventHandler<GetCpiXmlsCompletedEventArgs> GetCpiXmlsCompleted;
        
        public event System.EventHandler<GetObject3DIdsCompletedEventArgs> GetObject3DIdsCompleted;
        
        public event System.EventHandler<GetObject3DsCompletedEventArgs> GetObject3DsCompleted;
        
        public event System.EventHandler<GetCxRelatedDocumentsCompletedEventArgs> GetCxRelatedDocumentsCompleted;
        
        public event System.EventHandler<GetSubFolderIdsCompletedEventArgs> GetSubFolderIdsCompleted;
        
        public event System.EventHandler<GetSearchRevisionsCompletedEventArgs> GetSearchRevisionsCompleted;
        
        public event System.EventHandler<GetSearchRevisionIdsByFilterCompletedEventArgs> GetSearchRevisionIdsByFilterCompleted;
        
        public event System.EventHandler<GetRevsionStatusCompletedEventArgs> GetRevsionStatusCompleted;
        
        public event System.EventHandler<GetRevsionTypeCompletedEventArgs> GetRevsionTypeCompleted;
        
        public event System.EventHandler<GetRevsionDisciplineCompletedEventArgs> GetRevsionDisciplineCompleted;
        
        public event System.EventHandler<GetFoldersWithCountCompletedEventArgs> GetFoldersWithCountCompleted;
        
        public event System.EventHandler<UploadRevisionFileCompletedEventArgs> UploadRevisionFileCompleted;
        
        public event System.EventHandler<CreateTxCompletedEventArgs> CreateTxCompleted;
        
        public event System.EventHandler<GetBudgetItemIdsCompletedEventArgs> GetBudgetItemIdsCompleted;
        
        public event System.EventHandler<CheckIsFirstViewDocCompletedEventArgs> CheckIsFirstViewDocCompleted;
        
        public event System.EventHandler<DeleteAttachmentsCompletedEventArgs> DeleteAttachmentsCompleted;
        
        public event System.EventHandler<SaveRelatedDocCompletedEventArgs> SaveRelatedDocCompleted;
        
        public event System.EventHandler<DeleteAssociationsCompletedEventArgs> DeleteAssociationsCompleted;
        
        public event System.EventHandler<ForGotPasswordCompletedEventArgs> ForGotPasswordCompleted;
        
        public event System.EventHandler<GetControlSheetsCompletedEventArgs> GetControlSheetsCompleted;
        
        public event System.EventHandler<GetControlSheetSalaryCompletedEventArgs> GetControlSheetSalaryCompleted;
        
        public event System.EventHandler<GetControlSheetWageCompletedEventArgs> GetControlSheetWageCompleted;
        
        public event System.EventHandler<GetControlSheetDelayCompletedEventArgs> GetControlSheetDelayCompleted;
        
        public event System.EventHandler<GetControlSheetSnapshotsCompletedEventArgs> GetControlSheetSnapshotsCompleted;
        
        public event System.EventHandler<GetProfitPlanCompletedEventArgs> GetProfitPlanCompleted;
        
        public event System.EventHandler<SaveUserFieldsCompletedEventArgs> SaveUserFieldsCompleted;
        
        public event System.EventHandler<SaveUserFieldsByUploadAttachedCompletedEventArgs> SaveUserFieldsByUploadAttachedCompleted;
        
        public event System.EventHandler<GetPlanSettingCompletedEventArgs> GetPlanSettingCompleted;
        
        public event System.EventHandler<GetAccessiblePlanIdsCompletedEventArgs> GetAccessiblePlanIdsCompleted;
        
        public event System.EventHandler<GetAllPlanIdsCompletedEventArgs> GetAllPlanIdsCompleted;
        
        public event System.EventHandler<GetRevisionPlansCompletedEventArgs> GetRevisionPlansCompleted;
        
        public event System.EventHandler<AddPinOnRevisionPlanCompletedEventArgs> AddPinOnRevisionPlanCompleted;
        
        public event System.EventHandler<GetLocationOnRevisionPlanCompletedEventArgs> GetLocationOnRevisionPlanCompleted;
        
        public event System.EventHandler<GetPlanRevisionsCompletedEventArgs> GetPlanRevisionsCompleted;
        
        public event System.EventHandler<GetPlanRevisionIdsCompletedEventArgs> GetPlanRevisionIdsCompleted;
        
        public event System.EventHandler<GetLatestAccessibleRevisionIdsCompletedEventArgs> GetLatestAccessibleRevisionIdsCompleted;
        
        public event System.EventHandler<AddAnnotationOnRevisionPlanCompletedEventArgs> AddAnnotationOnRevisionPlanCompleted;
        
        public event System.EventHandler<GetAnnotationOnRevisionPlanCompletedEventArgs> GetAnnotationOnRevisionPlanCompleted;
        
        public event System.EventHandler<AddAnnotationOnRevisionCompletedEventArgs> AddAnnotationOnRevisionCompleted;
        
        public event System.EventHandler<GetAnnotationOnRevisionCompletedEventArgs> GetAnnotationOnRevisionCompleted;
        
        public event System.EventHandler<GetRecentCreatedDocumentDocSettingIdsCompletedEventArgs> GetRecentCreatedDocumentDocSettingIdsCompleted;
        
        public event System.EventHandler<GetAnnotationOnRevisionsCompletedEventArgs> GetAnnotationOnRevisionsCompleted;
        
        public event System.EventHandler<GetAnnotationsCompletedEventArgs> GetAnnotationsCompleted;
        
        public event System.EventHandler<GetAllPinRevisionIdsCompletedEventArgs> GetAllPinRevisionIdsCompleted;
        
        public event System.EventHandler<GetRecentCreatedDocumentIdsCompletedEventArgs> GetRecentCreatedDocumentIdsCompleted;
        
        public event System.EventHandler<GetFormLayoutIdsCompletedEventArgs> GetFormLayoutIdsCompleted;
        
        public event System.EventHandler<GetFormLayoutsByIdsCompletedEventArgs> GetFormLayoutsByIdsCompleted;
        
        public event System.EventHandler<GetUserSignatureCompletedEventArgs> GetUserSignatureCompleted;
        
        public event System.EventHandler<GetSignatureFileCompletedEventArgs> GetSignatureFileCompleted;
        
        public event System.EventHandler<SaveSignatureFileCompletedEventArgs> SaveSignatureFileCompleted;
        
        public event System.EventHandler<GetSavedSearchIdsCompletedEventArgs> GetSavedSearchIdsCompleted;
        
        public event System.EventHandler<GetSavedSearchByIdsCompletedEventArgs> GetSavedSearchByIdsCompleted;
        
        /// <summary>
        /// Result types are fixed per operation by the event-args class named in each declaration;
        /// the Async method's arguments and the End method's return type must stay in step with
        /// that class.
        /// </summary>
        public event System.EventHandler<GetAttachmentFileChunksWithSizeCompletedEventArgs> GetAttachmentFileChunksWithSizeCompleted;
        
        public event System.EventHandler<GetAttachmentFilesCompletedEventArgs> GetAttachmentFilesCompleted;
        
        /// <summary>
        /// This event uses plain AsyncCompletedEventArgs, so handlers see only error, cancel flag
        /// and user state and no result value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> TestExceptionCompleted;
        
        public event System.EventHandler<TestIsOnlineCompletedEventArgs> TestIsOnlineCompleted;
        
        public event System.EventHandler<LoginAsSeniorCompletedEventArgs> LoginAsSeniorCompleted;
        
        public event System.EventHandler<LoginUserCompletedEventArgs> LoginUserCompleted;
        
        public event System.EventHandler<LoginUserByEmailCompletedEventArgs> LoginUserByEmailCompleted;
        
        public event System.EventHandler<LoginUserByEmailToProjectCompletedEventArgs> LoginUserByEmailToProjectCompleted;
        
        public event System.EventHandler<LoginUserByTokenCompletedEventArgs> LoginUserByTokenCompleted;
        
        public event System.EventHandler<GetFoldersCompletedEventArgs> GetFoldersCompleted;
        
        public event System.EventHandler<GetUnaccessableFolderByAccessableRegDocCompletedEventArgs> GetUnaccessableFolderByAccessableRegDocCompleted;
        
        public event System.EventHandler<GetAllFolderIdsCompletedEventArgs> GetAllFolderIdsCompleted;
        
        public event System.EventHandler<GetPublicationSpaceFolderIdsCompletedEventArgs> GetPublicationSpaceFolderIdsCompleted;
        
        public event System.EventHandler<GetFolderIdsCompletedEventArgs> GetFolderIdsCompleted;
        
        public event System.EventHandler<GetNotAccessibleFolderIdsCompletedEventArgs> GetNotAccessibleFolderIdsCompleted;
        
        public event System.EventHandler<GetFilteredDocumentIdsForDownloadingCompletedEventArgs> GetFilteredDocumentIdsForDownloadingCompleted;
        
        public event System.EventHandler<GetDocumentCompletedEventArgs> GetDocumentCompleted;
        
        public event System.EventHandler<GetDocumentLogsCompletedEventArgs> GetDocumentLogsCompleted;
        
        public event System.EventHandler<GetDocumentCommentsCompletedEventArgs> GetDocumentCommentsCompleted;
        
        public event System.EventHandler<GetDocumentsCompletedEventArgs> GetDocumentsCompleted;
        
        public event System.EventHandler<GetUpdatedDocumentsCompletedEventArgs> GetUpdatedDocumentsCompleted;
        
        public event System.EventHandler<GetNotificationsCompletedEventArgs> GetNotificationsCompleted;
        
        public event System.EventHandler<TickOffNotificationsCompletedEventArgs> TickOffNotificationsCompleted;
        
        public event System.EventHandler<SyncNotificationsCompletedEventArgs> SyncNotificationsCompleted;
        
        public event System.EventHandler<SaveDocumentCompletedEventArgs> SaveDocumentCompleted;
        
        public event System.EventHandler<ImportDocumentCompletedEventArgs> ImportDocumentCompleted;
        
        public event System.EventHandler<GetAttachmentFileCompletedEventArgs> GetAttachmentFileCompleted;
        
        public event System.EventHandler<SaveAttachmentCompletedEventArgs> SaveAttachmentCompleted;
        
        public event System.EventHandler<SaveAttachmentWithUFCompletedEventArgs> SaveAttachmentWithUFCompleted;
        
        public event System.EventHandler<GetAttachmentIdsCompletedEventArgs> GetAttachmentIdsCompleted;
        
        public event System.EventHandler<GetTimesheetItemsCompletedEventArgs> GetTimesheetItemsCompleted;
        
        public event System.EventHandler<GetContractsCompletedEventArgs> GetContractsCompleted;
        
        public event System.EventHandler<GetContractVariationsCompletedEventArgs> GetContractVariationsCompleted;
        
        public event System.EventHandler<GetClaimsCompletedEventArgs> GetClaimsCompleted;
        
        public event System.EventHandler<GetBudgetsCompletedEventArgs> GetBudgetsCompleted;
        
        public event System.EventHandler<GetBudgetVariationsCompletedEventArgs> GetBudgetVariationsCompleted;
        
        public event System.EventHandler<GetBudgetTransfersCompletedEventArgs> GetBudgetTransfersCompleted;
        
        public event System.EventHandler<GetBudgetForecastsCompletedEventArgs> GetBudgetForecastsCompleted;
        
        public event System.EventHandler<GetPaymentCertificatesCompletedEventArgs> GetPaymentCertificatesCompleted;
        
        public event System.EventHandler<SendDocNotificationCompletedEventArgs> SendDocNotificationCompleted;
        
        public event System.EventHandler<GetAttachmentFileChunksCompletedEventArgs> GetAttachmentFileChunksCompleted;
        
        public event System.EventHandler<UploadCpiFileCompletedEventArgs> UploadCpiFileCompleted;
        
        public event System.EventHandler<GetCompanyRoleCompletedEventArgs> GetCompanyRoleCompleted;
        
        public event System.EventHandler<GetAllPrjCompanyIdsCompletedEventArgs> GetAllPrjCompanyIdsCompleted;
        
        public event System.EventHandler<GetPrjCompanyIdsCompletedEventArgs> GetPrjCompanyIdsCompleted;
        
        public event System.EventHandler<GetNotAccessiblePrjCompanyIdsCompletedEventArgs> GetNotAccessiblePrjCompanyIdsCompleted;
        
        public event System.EventHandler<GetPrjCompaniesCompletedEventArgs> GetPrjCompaniesCompleted;
        
        public event System.EventHandler<CreatePrjCompanyCompletedEventArgs> CreatePrjCompanyCompleted;
        
        public event System.EventHandler<GetAllPrjUserIdsCompletedEventArgs> GetAllPrjUserIdsCompleted;
        
        public event System.EventHandler<GetPrjUserIdsCompletedEventArgs> GetPrjUserIdsCompleted;
        
        public event System.EventHandler<GetNotAccessiblePrjUserIdsCompletedEventArgs> GetNotAccessiblePrjUserIdsCompleted;
        
        public event System.EventHandler<GetPrjUsersCompletedEventArgs> GetPrjUsersCompleted;
        
        public event System.EventHandler<CreatePrjUserCompletedEventArgs> CreatePrjUserCompleted;
        
        public event System.EventHandler<CreateExternalUserCompletedEventArgs> CreateExternalUserCompleted;
        
        public event System.EventHandler<GetExternalUserIdsByCodesCompletedEventArgs> GetExternalUserIdsByCodesCompleted;
        
        public event System.EventHandler<GetExternalUserIdsCompletedEventArgs> GetExternalUserIdsCompleted;
        
        public event System.EventHandler<GetExternalUsersCompletedEventArgs> GetExternalUsersCompleted;
        
        public event System.EventHandler<GetAllPrjDocSettingIdsCompletedEventArgs> GetAllPrjDocSettingIdsCompleted;
        
        public event System.EventHandler<GetAllSupportedPrjDocSettingIdsCompletedEventArgs> GetAllSupportedPrjDocSettingIdsCompleted;
        
        public event System.EventHandler<GetPrjDocSettingIdsCompletedEventArgs> GetPrjDocSettingIdsCompleted;
        
        public event System.EventHandler<GetSupportedPrjDocSettingIdsCompletedEventArgs> GetSupportedPrjDocSettingIdsCompleted;
        
        public event System.EventHandler<GetNotAccessiblePrjDocSettingIdsCompletedEventArgs> GetNotAccessiblePrjDocSettingIdsCompleted;
        
        public event System.EventHandler<GetSupportedNotAccessiblePrjDocSettingIdsCompletedEventArgs> GetSupportedNotAccessiblePrjDocSettingIdsCompleted;
        
        public event System.EventHandler<GetPrjDocSettingsCompletedEventArgs> GetPrjDocSettingsCompleted;
        
        public event System.EventHandler<GetPrjDocSettingByCodeCompletedEventArgs> GetPrjDocSettingByCodeCompleted;
        
        public event System.EventHandler<GetPrjDocSettingsByCodesCompletedEventArgs> GetPrjDocSettingsByCodesCompleted;
        
        public event System.EventHandler<GetPrjRolesCompletedEventArgs> GetPrjRolesCompleted;
        
        public event System.EventHandler<GetNotAccessiblePrjRoleIdsCompletedEventArgs> GetNotAccessiblePrjRoleIdsCompleted;
        
        public event System.EventHandler<GetProjectCompletedEventArgs> GetProjectCompleted;
        
        public event System.EventHandler<GetAccessibleRevisionIdsCompletedEventArgs> GetAccessibleRevisionIdsCompleted;
        
        public event System.EventHandler<GetAccessibleRevisionIdsByFolderIdCompletedEventArgs> GetAccessibleRevisionIdsByFolderIdCompleted;
        
        public event System.EventHandler<GetAccessibleRevisionIdsByFolderIdsCompletedEventArgs> GetAccessibleRevisionIdsByFolderIdsCompleted;
        
        public event System.EventHandler<GetNotAccessibleRevisionIdsByFolderIdCompletedEventArgs> GetNotAccessibleRevisionIdsByFolderIdCompleted;
        
        public event System.EventHandler<GetLatestUploadedAccessibleRevisionIdsCompletedEventArgs> GetLatestUploadedAccessibleRevisionIdsCompleted;
        
        public event System.EventHandler<GetLatestAccessibleRevisionIdsByFolderIdCompletedEventArgs> GetLatestAccessibleRevisionIdsByFolderIdCompleted;
        
        public event System.EventHandler<GetAllRevisionIdsByFolderIdCompletedEventArgs> GetAllRevisionIdsByFolderIdCompleted;
        
        public event System.EventHandler<GetLatestAccessibleRevisionCompletedEventArgs> GetLatestAccessibleRevisionCompleted;
        
        public event System.EventHandler<GetRevisionsCompletedEventArgs> GetRevisionsCompleted;
        
        public event System.EventHandler<GetRevisionFileCompletedEventArgs> GetRevisionFileCompleted;
        
        public event System.EventHandler<GetRevisionThumbFileCompletedEventArgs> GetRevisionThumbFileCompleted;
        
        public event System.EventHandler<GetRevisionThumbFileByChunkCompletedEventArgs> GetRevisionThumbFileByChunkCompleted;
        
        public event System.EventHandler<GetRevisionThumbFileByPageAndChunkCompletedEventArgs> GetRevisionThumbFileByPageAndChunkCompleted;
        
        public event System.EventHandler<ReportErrorCompletedEventArgs> ReportErrorCompleted;
        
        public event System.EventHandler<GetDocumentAsPdfCompletedEventArgs> GetDocumentAsPdfCompleted;
        
        public event System.EventHandler<GetDocumentAsPdfByChunkCompletedEventArgs> GetDocumentAsPdfByChunkCompleted;
        
        public event System.EventHandler<GetBudgetHistoryDocumentAsPdfCompletedEventArgs> GetBudgetHistoryDocumentAsPdfCompleted;
        
        public event System.EventHandler<GetHolistCxDocumentIDsCompletedEventArgs> GetHolistCxDocumentIDsCompleted;
        
        /// <summary>
        /// OpenCompleted and CloseCompleted carry no result payload either; a handler learns
        /// success or failure only through Error and Cancelled.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        /// <summary>
        /// Explicit interface implementation: this Begin method is reachable only through an ICXApi
        /// reference, and EditorBrowsable Advanced hides it from ordinary member lists. It forwards
        /// the arguments, the callback and asyncState straight to the channel and returns its
        /// IAsyncResult. That value must later be passed to EndSaveOrUpdateUserfieldOption.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginSaveOrUpdateUserfieldOption(RequestItem requestItem, int prjDocSettingId, int userfieldId, UserFieldOption userfieldOption, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveOrUpdateUserfieldOption(requestItem, prjDocSettingId, userfieldId, userfieldOption, callback, asyncState);
        }
        
        /// <summary>
        /// End takes the IAsyncResult from the matching Begin and returns the service's
        /// SaveUserfeildOptionResult. If the remote call failed, End throws that exception here
        /// instead of returning.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveUserfeildOptionResult LORDAVIO.Client.Connector.CXApi.ICXApi.EndSaveOrUpdateUserfieldOption(System.IAsyncResult result) {
            return base.Channel.EndSaveOrUpdateUserfieldOption(result);
        }
        
        /// <summary>
        /// Begin delegate used by InvokeAsync. It unpacks the argument array by position, and the
        /// indexes must match the order the array is built in SaveOrUpdateUserfieldOptionAsync: 0
        /// requestItem, 1 prjDocSettingId, 2 userfieldId, 3 userfieldOption.
        /// </summary>
        private System.IAsyncResult OnBeginSaveOrUpdateUserfieldOption(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // Unboxing with (int) requires the array slot to hold a boxed int; any other boxed
            // type (long, for example) throws InvalidCastException here, before any network call
            // is made.
            int prjDocSettingId = ((int)(inValues[1]));
            int userfieldId = ((int)(inValues[2]));
            UserFieldOption userfieldOption = ((UserFieldOption)(inValues[3]));
            // The cast to ICXApi is needed because Begin is implemented explicitly and cannot be
            // called on this directly.
            return ((ICXApi)(this)).BeginSaveOrUpdateUserfieldOption(requestItem, prjDocSettingId, userfieldId, userfieldOption, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate used by InvokeAsync: it finishes the call and wraps the single return value
        /// in a one-element array, which reaches OnSaveOrUpdateUserfieldOptionCompleted as
        /// e.Results. An exception thrown by End is caught by InvokeAsync and arrives there as
        /// e.Error instead.
        /// </summary>
        private object[] OnEndSaveOrUpdateUserfieldOption(System.IAsyncResult result) {
            SaveUserfeildOptionResult retVal = ((ICXApi)(this)).EndSaveOrUpdateUserfieldOption(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback. InvokeAsync posts it through the synchronization context captured
        /// when the call started, so in a UI application handlers run on the thread that called
        /// SaveOrUpdateUserfieldOptionAsync.
        /// </summary>
        private void OnSaveOrUpdateUserfieldOptionCompleted(object state) {
            // With no subscriber, nothing is raised and the result, including any error, is
            // dropped without notice.
            if ((this.SaveOrUpdateUserfieldOptionCompleted != null)) {
                // state is always the InvokeAsyncCompletedEventArgs that ClientBase builds from
                // the end delegate's array or the caught exception, so this cast matches what
                // InvokeAsync passes.
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // event args, which turns the object array back into a typed result for handlers.
                this.SaveOrUpdateUserfieldOptionCompleted(this, new SaveOrUpdateUserfieldOptionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState; when several calls of this operation run at once, handlers then
        /// cannot tell from UserState which call finished.
        /// </summary>
        public void SaveOrUpdateUserfieldOptionAsync(RequestItem requestItem, int prjDocSettingId, int userfieldId, UserFieldOption userfieldOption) {
            this.SaveOrUpdateUserfieldOptionAsync(requestItem, prjDocSettingId, userfieldId, userfieldOption, null);
        }
        
        /// <summary>
        /// Starts the call without blocking and returns at once; the outcome comes only through
        /// SaveOrUpdateUserfieldOptionCompleted. userState is passed back unchanged in the event
        /// args so concurrent calls can be told apart.
        /// </summary>
        public void SaveOrUpdateUserfieldOptionAsync(RequestItem requestItem, int prjDocSettingId, int userfieldId, UserFieldOption userfieldOption, object userState) {
            // Each of the three delegates is created on the first call and stored in a field of
            // this client, so later calls reuse the same instances instead of allocating new ones.
            if ((this.onBeginSaveOrUpdateUserfieldOptionDelegate == null)) {
                this.onBeginSaveOrUpdateUserfieldOptionDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginSaveOrUpdateUserfieldOption);
            }
            if ((this.onEndSaveOrUpdateUserfieldOptionDelegate == null)) {
                this.onEndSaveOrUpdateUserfieldOptionDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndSaveOrUpdateUserfieldOption);
            }
            if ((this.onSaveOrUpdateUserfieldOptionCompletedDelegate == null)) {
                this.onSaveOrUpdateUserfieldOptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveOrUpdateUserfieldOptionCompleted);
            }
            // InvokeAsync runs the begin delegate with this array, runs the end delegate when the
            // channel completes, then posts the completion delegate; the array order here is the
            // contract OnBeginSaveOrUpdateUserfieldOption reads by index.
            base.InvokeAsync(this.onBeginSaveOrUpdateUserfieldOptionDelegate, new object[] {
                        requestItem,
                        prjDocSettingId,
                        userfieldId,
                        userfieldOption}, this.onEndSaveOrUpdateUserfieldOptionDelegate, this.onSaveOrUpdateUserfieldOptionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards to the channel; the result must be collected with EndGetTenderSetting using the
        /// IAsyncResult returned here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetTenderSetting(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTenderSetting(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the TenderSetting sent back by the service, or throws the exception the remote
        /// call ended with.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TenderSetting LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetTenderSetting(System.IAsyncResult result) {
            return base.Channel.EndGetTenderSetting(result);
        }
        
        /// <summary>
        /// Only one argument is packed for this operation, so index 0 is requestItem, matching the
        /// single-element array built in GetTenderSettingAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetTenderSetting(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetTenderSetting(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// The one-element array becomes e.Results, which GetTenderSettingCompletedEventArgs
        /// receives in OnGetTenderSettingCompleted.
        /// </summary>
        private object[] OnEndGetTenderSetting(System.IAsyncResult result) {
            TenderSetting retVal = ((ICXApi)(this)).EndGetTenderSetting(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured synchronization context; the event is raised only when a handler is
        /// attached.
        /// </summary>
        private void OnGetTenderSettingCompleted(object state) {
            if ((this.GetTenderSettingCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTenderSettingCompleted(this, new GetTenderSettingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState; it behaves the same apart from the value
        /// handlers see in UserState.
        /// </summary>
        public void GetTenderSettingAsync(RequestItem requestItem) {
            this.GetTenderSettingAsync(requestItem, null);
        }
        
        /// <summary>
        /// Delegates are created once and reused; each call queues a separate remote request, and
        /// InvokeAsync sends the request data and userState along with it.
        /// </summary>
        public void GetTenderSettingAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetTenderSettingDelegate == null)) {
                this.onBeginGetTenderSettingDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetTenderSetting);
            }
            if ((this.onEndGetTenderSettingDelegate == null)) {
                this.onEndGetTenderSettingDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetTenderSetting);
            }
            if ((this.onGetTenderSettingCompletedDelegate == null)) {
                this.onGetTenderSettingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTenderSettingCompleted);
            }
            // The single-element array must stay in step with OnBeginGetTenderSetting, which reads
            // requestItem from index 0.
            base.InvokeAsync(this.onBeginGetTenderSettingDelegate, new object[] {
                        requestItem}, this.onEndGetTenderSettingDelegate, this.onGetTenderSettingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// fileName and chunkId pass through to the service unchanged; the client makes no check of
        /// either value, so a chunkId the service rejects shows up only as an error from End.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetTenderPackageReport(RequestItem requestItem, string fileName, int chunkId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTenderPackageReport(requestItem, fileName, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the FileResponse for the requested chunk; a caller after several chunks must
        /// issue one call per chunkId and join the pieces itself.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetTenderPackageReport(System.IAsyncResult result) {
            return base.Channel.EndGetTenderPackageReport(result);
        }
        
        /// <summary>
        /// Unpacks three values by position: 0 requestItem, 1 fileName, 2 chunkId. A null fileName
        /// casts without error, while a slot that is not a boxed int makes the chunkId unboxing
        /// throw.
        /// </summary>
        private System.IAsyncResult OnBeginGetTenderPackageReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            string fileName = ((string)(inValues[1]));
            int chunkId = ((int)(inValues[2]));
            return ((ICXApi)(this)).BeginGetTenderPackageReport(requestItem, fileName, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the FileResponse in a one-element array that becomes e.Results for
        /// GetTenderPackageReportCompleted.
        /// </summary>
        private object[] OnEndGetTenderPackageReport(System.IAsyncResult result) {
            FileResponse retVal = ((ICXApi)(this)).EndGetTenderPackageReport(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the context captured at the start of the call; without a subscriber the
        /// downloaded chunk is discarded.
        /// </summary>
        private void OnGetTenderPackageReportCompleted(object state) {
            if ((this.GetTenderPackageReportCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTenderPackageReportCompleted(this, new GetTenderPackageReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState; with several chunks requested at once, handlers should read chunk
        /// identity from the result rather than from UserState.
        /// </summary>
        public void GetTenderPackageReportAsync(RequestItem requestItem, string fileName, int chunkId) {
            this.GetTenderPackageReportAsync(requestItem, fileName, chunkId, null);
        }
        
        /// <summary>
        /// Passing the chunk number or file name as userState lets a handler match each completed
        /// chunk to its request when several run at once.
        /// </summary>
        public void GetTenderPackageReportAsync(RequestItem requestItem, string fileName, int chunkId, object userState) {
            if ((this.onBeginGetTenderPackageReportDelegate == null)) {
                this.onBeginGetTenderPackageReportDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetTenderPackageReport);
            }
            if ((this.onEndGetTenderPackageReportDelegate == null)) {
                this.onEndGetTenderPackageReportDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetTenderPackageReport);
            }
            if ((this.onGetTenderPackageReportCompletedDelegate == null)) {
                this.onGetTenderPackageReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTenderPackageReportCompleted);
            }
            // The array order fileName before chunkId must match the indexes read in
            // OnBeginGetTenderPackageReport; swapping them would fail the casts there.
            base.InvokeAsync(this.onBeginGetTenderPackageReportDelegate, new object[] {
                        requestItem,
                        fileName,
                        chunkId}, this.onEndGetTenderPackageReportDelegate, this.onGetTenderPackageReportCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same shape as BeginGetTenderPackageReport: request item, file name and chunk index go to
        /// the channel unchanged, and the result is taken with EndExportTenderDatabase.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginExportTenderDatabase(RequestItem requestItem, string fileName, int chunkId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportTenderDatabase(requestItem, fileName, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns one FileResponse per call, or throws the exception the remote call ended with.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndExportTenderDatabase(System.IAsyncResult result) {
            return base.Channel.EndExportTenderDatabase(result);
        }
        
        /// <summary>
        /// Begin delegate for the Async form of this operation; it reads requestItem, fileName and
        /// chunkId from indexes 0, 1 and 2, the same layout as the tender package report.
        /// </summary>
        private System.IAsyncResult OnBeginExportTenderDatabase(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            string fileName = ((string)(inValues[1]));
            int chunkId = ((int)(inValues[2]));
            return ((ICXApi)(this)).BeginExportTenderDatabase(requestItem, fileName, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the export call and wraps its FileResponse as the single element InvokeAsync
        /// hands on as results; an exception from End goes into the completion state as an error
        /// instead.
        /// </summary>
        private object[] OnEndExportTenderDatabase(System.IAsyncResult result) {
            FileResponse retVal = ((ICXApi)(this)).EndExportTenderDatabase(result);
            return new object[] {
                    retVal};
        }
    }
}
