/*
 * Wraps one server proxy of type ServerSide.IProjectCentre, built by an IProxyInitializer, and
 * forwards every operation except Dispose to it. Callers reach projects, folders, documents,
 * revisions, attachments, notifications, budgets and annotations through this single object. Most
 * methods are blocking pass-throughs that return whatever the proxy returns and let its exceptions
 * propagate. The login and password-reset operations also come in Async forms: these run the proxy
 * call on a thread-pool worker and report back through the LoginCompleted, LoggedInError,
 * ResetPasswordCompleted and ResetPasswordFial events. The proxy field is the only state, and
 * Dispose clears it, after which the Async methods do nothing.
 */
namespace LORDAVIO.Client.Core
{
    using System;
    using Connector;
    using System.Collections.Generic;
    using System.Threading;
    using System.Linq;
    using Connector.CXApi;

    /// <summary>
    /// Callers must build it with a proxy initializer before any call. They should subscribe to the
    /// events before starting an Async operation, because each outcome is raised once on a worker
    /// thread and is not stored for later subscribers.
    /// </summary>
    public class ServiceManager
    {
        /// <summary>
        /// Holds the proxy from the most recent InitializeProxy call and is null only after
        /// Dispose. Every method below reads it, and none of the blocking methods checks it for
        /// null, so after Dispose they throw NullReferenceException.
        /// </summary>
        private ServerSide.IProjectCentre _serviceClient;
        /// <summary>
        /// Hands out the same proxy instance without wrapping, so code holding it talks to the
        /// server directly and skips the logging and events of the Async methods; after Dispose it
        /// returns null.
        /// </summary>
        public ServerSide.IProjectCentre serviceClient { get { return _serviceClient; } }
        /// <summary>
        /// Builds the proxy at once through InitializeProxy, so the instance is usable as soon as
        /// it exists; a null proxyInitializer fails inside that call with a NullReferenceException.
        /// </summary>
        public ServiceManager(IProxyInitializer proxyInitializer)
        {
            InitializeProxy(proxyInitializer);
        }

        /// <summary>
        /// Public, so it can be called again later to swap in a new proxy. It only assigns the
        /// field, so the proxy it replaces is not disposed here.
        /// </summary>
        public void InitializeProxy(IProxyInitializer proxyInitializer)
        {
            _serviceClient = proxyInitializer.Create();
        }

        /// <summary>
        /// Returns the proxy's own answer; nothing is caught here, so an unreachable server yields
        /// whatever the proxy returns or throws.
        /// </summary>
        public bool TestIsOnline()
        {
            return _serviceClient.TestIsOnline();  
        }
        /// <summary>
        /// This and the other id-listing methods return the proxy's ItemSync sequences as they are,
        /// with no caching, filtering or merging. The All, plain and NotAccessible variants differ
        /// only in which server operation they call.
        /// </summary>
        public IEnumerable<ItemSync> GetAllPrjUserIds(RequestItem requestItem)
        {
         return _serviceClient.GetAllPrjUserIds(requestItem);
        }

        public IEnumerable<ItemSync> GetPrjUserIds(RequestItem requestItem)
        {
            return _serviceClient.GetPrjUserIds(requestItem);
        }

        /// <summary>
        /// currentFolderId is forwarded unchanged; this method checks no range and makes one call
        /// with no recursion into sub-folders.
        /// </summary>
        public IEnumerable<ItemSync> GetAllFolderIds(RequestItem requestItem, int currentFolderId)
        {
            return _serviceClient.GetAllFolderIds(requestItem, currentFolderId);
        }

        public IEnumerable<ItemSync> GetFolderIds(RequestItem requestItem, int currentFolderId)
        {
            return _serviceClient.GetFolderIds(requestItem, currentFolderId);
        }

        public IEnumerable<ItemSync> GetNotAccessibleFolderIds(RequestItem requestItem, int currentFolderId)
        {
            return _serviceClient.GetNotAccessibleFolderIds(requestItem, currentFolderId);
        }
        /// <summary>
        /// The folderIds array goes to the server as given, so an empty array or duplicate ids are
        /// not removed here.
        /// </summary>
        public IEnumerable<Folder> GetFolders(RequestItem requestItem, int[] folderIds)
        {
            return _serviceClient.GetFolders(requestItem, folderIds);
        }

        public IEnumerable<ItemSync> GetNotAccessiblePrjUserIds(RequestItem requestItem)
        {
            return _serviceClient.GetNotAccessiblePrjUserIds(requestItem);
        }

        public IEnumerable<ItemSync> GetAllPrjCompanyIds(RequestItem requestItem)
        {
            return _serviceClient.GetAllPrjCompanyIds(requestItem);
        }

        public IEnumerable<ItemSync> GetPrjCompanyIds(RequestItem requestItem)
        {
            return _serviceClient.GetPrjCompanyIds(requestItem);
        }

        public IEnumerable<ItemSync> GetNotAccessiblePrjCompanyIds(RequestItem requestItem)
        {
            return _serviceClient.GetNotAccessiblePrjCompanyIds(requestItem);
        }
        /// <summary>
        /// As with GetFolders, the id array is passed through unchanged and the proxy decides what
        /// comes back for unknown ids.
        /// </summary>
        public IEnumerable<PrjUser> GetPrjUsers(RequestItem requestItem, int[] prjUserIds)
        {
            return _serviceClient.GetPrjUsers(requestItem, prjUserIds);
        }
        public IEnumerable<PrjCompany> GetPrjCompanies(RequestItem requestItem, int[] prjCompanyIds)
        {
            return _serviceClient.GetPrjCompanies(requestItem, prjCompanyIds);
        }

        public IEnumerable<ItemSync> GetAllPrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            return _serviceClient.GetAllPrjDocSettingIds(requestItem, currentFolderId);
        }
        /// <summary>
        /// docTypes is forwarded as given; this is the only settings lookup here that narrows by a
        /// list of type strings.
        /// </summary>
        public IEnumerable<ItemSync> GetAllSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, string[] docTypes)
        {
            return _serviceClient.GetAllSupportedPrjDocSettingIds(requestItem, currentFolderId, docTypes);
        }
        public IEnumerable<ItemSync> GetPrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            return _serviceClient.GetPrjDocSettingIds(requestItem, currentFolderId);
        }

        public IEnumerable<ItemSync> GetNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            return _serviceClient.GetNotAccessiblePrjDocSettingIds(requestItem, currentFolderId);
        }
        public IEnumerable<PrjDocSetting> GetPrjDocSettings(RequestItem requestItem, int[] prjDocSettingIds)
        {
            return _serviceClient.GetPrjDocSettings(requestItem, prjDocSettingIds);
        }
        /// <summary>
        /// Looks up a single setting by its code string instead of by id; an unknown code yields
        /// whatever the proxy returns or throws, with no handling here.
        /// </summary>
        public PrjDocSetting GetPrjDocSettingByCode(RequestItem requestItem, string prjDocSettingCode)
        {
            return _serviceClient.GetPrjDocSettingByCode(requestItem, prjDocSettingCode);
        }
        public IEnumerable<PrjRole> GetPrjRoles(RequestItem requestItem)
        {
            return _serviceClient.GetPrjRoles(requestItem);
        }
        public CxProject GetProject(RequestItem requestItem, int projectId)
        {
            return _serviceClient.GetProject(requestItem, projectId);
        }


        public IEnumerable<ItemSync> GetNotAccessiblePrjRoleIds(RequestItem requestItem)
        {
            return _serviceClient.GetNotAccessiblePrjRoleIds(requestItem);
        }

        /// <summary>
        /// The dictionary reaches the server unchanged; being a Dictionary, it cannot carry two
        /// entries for the same key. The result is an array, not a lazy sequence.
        /// </summary>
        public CxDocument[] GetUpdatedDocuments(RequestItem requestItem, Dictionary<long, long> requestedDocs)
        {
            return _serviceClient.GetUpdatedDocuments(requestItem, requestedDocs);
        }

        /// <summary>
        /// Runs the disposing path and then tells the garbage collector to skip any finalizer, in
        /// the usual .NET dispose pattern. A second call does nothing, because the field is already
        /// null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The proxy is disposed only if its runtime type implements IDisposable; otherwise the
        /// null-conditional call skips it. Clearing the field afterwards makes the Async methods
        /// return early from then on. A subclass that overrides this should call the base method so
        /// the proxy is still released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing && _serviceClient != null)
            {
                (_serviceClient as IDisposable)?.Dispose();

                _serviceClient = null;
            }
        }

        /// <summary>
        /// Returns at once with no value; the outcome arrives later through LoginCompleted or
        /// LoggedInError. Handlers run on the worker thread, not on the caller's thread. If Dispose
        /// has already cleared the proxy, nothing is queued and neither event fires.
        /// </summary>
        public void LoginAsync(string project, string userCode, string password, ApiClientType apiClientType)
        {
            if (_serviceClient == null)
                return;
            // The lambda's parameter receives the QueueUserWorkItem state argument, which this
            // overload sets to null and the body never reads.
            ThreadPool.QueueUserWorkItem(async => {
                LoginResponse foundPerson = new LoginResponse() {Validated = false, ValidationType = ValidationType.None};

                try
                {
                    foundPerson = _serviceClient.LoginUser(project, userCode, password, apiClientType);
                    // Any non-null response raises LoginCompleted, including one whose Validated
                    // is false, so handlers must check the response themselves. A null response
                    // raises neither this event nor LoggedInError, and the caller gets no signal
                    // at all.
                    if (foundPerson != null)
                        Utilities.SafeRaise<ParameterEventArgs<LoginResponse>>(LoginCompleted, this, foundPerson);
                }
                catch (Exception ex)
                {
                    // Logs the project, user code and client type with the exception, and leaves
                    // the password out of the logged values.
                    LogHelper.Error(this, ex, new object[] {project, userCode, apiClientType});
                    // The exception object is handed to Utilities.SafeRaise with LoggedInError,
                    // not this instance. That helper decides what handlers receive as sender and
                    // arguments.
                    Utilities.SafeRaise(LoggedInError, ex);
                }
            
            });
        }
        /// <summary>
        /// Shared by all five asynchronous login methods, so a handler cannot tell from the event
        /// alone which kind of login produced the response.
        /// </summary>
        public event EventHandler<ParameterEventArgs<LoginResponse>> LoginCompleted;
        /// <summary>
        /// Raised by the same five methods only when the proxy call throws, never for a null or
        /// unvalidated response.
        /// </summary>
        public event EventHandler LoggedInError;

        /// <summary>
        /// ForGotPasswordAsync raises this both when the server answers false and when the call
        /// throws, so handlers cannot tell a refusal from a failure.
        /// </summary>
        public event EventHandler ResetPasswordFial;

        /// <summary>
        /// Raised only when the proxy's ForGotPassword returns true.
        /// </summary>
        public event EventHandler ResetPasswordCompleted;
        
        /// <summary>
        /// Follows the same worker-thread flow as LoginAsync, but identifies the user by email with
        /// no project argument; results go to the same shared events.
        /// </summary>
        public void LoginByEmailAsync(string email, string password, ApiClientType apiClientType)
        {
            if (_serviceClient == null)
                return;
            ThreadPool.QueueUserWorkItem(async => {
                LoginResponse foundPerson = new LoginResponse() {Validated = false, ValidationType = ValidationType.None};

                try
                {
                    foundPerson = _serviceClient.LoginUserByEmail(email, password, apiClientType);
                    if (foundPerson != null)
                        Utilities.SafeRaise<ParameterEventArgs<LoginResponse>>(LoginCompleted, this, foundPerson);
                }
                catch (Exception ex)
                {
                    // Only the email and client type are logged with the exception; the password
                    // is not.
                    LogHelper.Error(this, ex, new object[] {email, apiClientType});
                    Utilities.SafeRaise(LoggedInError, ex);
                }
            
            });
        }

        /// <summary>
        /// Same flow again, with a project name and an includeUserList flag passed through to the
        /// server. The raised events carry no sign that this variant was used.
        /// </summary>
        public void LoginByEmailToProjectAsync(string email, string password, ApiClientType apiClientType, bool includeUserList, string projectName)
        {
            if (_serviceClient == null)
                return;
            ThreadPool.QueueUserWorkItem(async => {
                LoginResponse foundPerson = new LoginResponse() {Validated = false, ValidationType = ValidationType.None};

                try
                {
                    foundPerson =  _serviceClient.LoginUserByEmailToProject(email, password, apiClientType, includeUserList, projectName);
                    if (foundPerson != null)
                        Utilities.SafeRaise<ParameterEventArgs<LoginResponse>>(LoginCompleted, this, foundPerson);
                }
                catch (Exception ex)
                {
                    // The logged values are the email and client type only; projectName and
                    // includeUserList are not recorded with the failure.
                    LogHelper.Error(this, ex, new object[] {email, apiClientType});
                    Utilities.SafeRaise(LoggedInError, ex);
                }
            
            });
        }

        /// <summary>
        /// Turns the proxy's boolean into one of two events on a worker thread. Unlike the login
        /// methods, it never raises LoggedInError or LoginCompleted.
        /// </summary>
        public void ForGotPasswordAsync(string email, ApiClientType clientType)
        {
            if (_serviceClient == null)
                return;
            ThreadPool.QueueUserWorkItem(async => {
                
                var returnResult = false;
                try
                {
                    returnResult = _serviceClient.ForGotPassword(email, clientType);
                    if(returnResult)
                        Utilities.SafeRaise(ResetPasswordCompleted,this);
                    else 
                        Utilities.SafeRaise(ResetPasswordFial,this);
                }
                catch (Exception ex)
                {
                    LogHelper.Error(this, ex, new object[] {email, clientType});
                    // A thrown exception is logged with the email and client type and then
                    // reported through the same failure event as a false answer, without passing
                    // the exception object on.
                    Utilities.SafeRaise(ResetPasswordFial,this);
                }
            
            });
        }
        /// <summary>
        /// Blocking counterpart of LoginByEmailAsync: returns the proxy's response directly, lets
        /// exceptions propagate, and raises no events and logs nothing.
        /// </summary>
        public LoginResponse LoginByEmail(string email, string password, ApiClientType apiClientType)
        {
            return _serviceClient.LoginUserByEmail(email, password, apiClientType);
        }
        
        /// <summary>
        /// Blocking counterpart of LoginByEmailToProjectAsync, with the same direct return and no
        /// events or logging.
        /// </summary>
        public LoginResponse LoginUserByEmailToProject(string email, string password, ApiClientType apiClientType, bool includeUserList, string projectName)
        {
            return  _serviceClient.LoginUserByEmailToProject(email, password, apiClientType, includeUserList, projectName);
        }

        /// <summary>
        /// Token-based variant of the worker-thread login; its results also go through
        /// LoginCompleted and LoggedInError.
        /// </summary>
        public void LoginByTokenAsync(string token, ApiClientType apiClientType)
        {
            if (_serviceClient == null)
                return;
            ThreadPool.QueueUserWorkItem(async => {
                LoginResponse foundPerson = new LoginResponse() {Validated = false, ValidationType = ValidationType.None};

                try
                {
                    foundPerson = _serviceClient.LoginUserByToken(token, apiClientType);
                    if (foundPerson != null)
                        Utilities.SafeRaise<ParameterEventArgs<LoginResponse>>(LoginCompleted, this, foundPerson);
                }
                catch (Exception ex)
                {
                    // A fixed message is logged in place of the token, so the token itself is not
                    // written to the log.
                    LogHelper.Error(this, ex, new object[] {"Login By Token failed", apiClientType});
                    Utilities.SafeRaise(LoggedInError, ex);
                }
            
            });
        }
        /// <summary>
        /// The tick-off ids travel in the same proxy call as the sync request, so ticking off and
        /// fetching are done in one call here.
        /// </summary>
        public IEnumerable<Notification> SyncNotifications(RequestItem requestItem,
            ToDoItemType todoItemType,
            ToDoListStyle todoListStyle,long[] tickOffNotificationIds)
        {
            return _serviceClient.SyncNotifications(requestItem,todoItemType,todoListStyle,tickOffNotificationIds);
        }
        /// <summary>
        /// Forwards to the proxy's GetNotifications operation, even though this method's name
        /// differs.
        /// </summary>
        public IEnumerable<Notification> DownloadNotifications(RequestItem requestItem)
        {
            return _serviceClient.GetNotifications(requestItem);
        }

        public CxDocument GetDocument(RequestItem requestItem, long docId)
        {
            return _serviceClient.GetDocument(requestItem, docId);
        }

        public IEnumerable<CxDocumentLog> GetDocumentLogs(RequestItem requestItem, long docId)
        {
            return _serviceClient.GetDocumentLogs(requestItem, docId);
        }

        public IEnumerable<CxDocumentLog> GetDocumentComments(RequestItem requestItem,Dictionary<long, int> documents)
        {
            return _serviceClient.GetDocumentComments(requestItem, documents);
        }

        /// <summary>
        /// Returns a single FileResponse for the given chunkId. This class does no looping over
        /// chunks and no reassembly; callers needing further chunks call again with another
        /// chunkId.
        /// </summary>
        public FileResponse GetAttachmentFileChunks(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail)
        {
            return _serviceClient.GetAttachmentFileChunks(requestItem, attachmentId, chunkId, isThumbnail);
        }
        /// <summary>
        /// Same as GetAttachmentFileChunks, but also passes a requested width and height to the
        /// server.
        /// </summary>
        public FileResponse GetAttachmentFileChunksWithSize(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height)
        {
            return _serviceClient.GetAttachmentFileChunksWithSize(requestItem, attachmentId, chunkId, isThumbnail, width, height);
        }
        /// <summary>
        /// Fetches several attachments in one proxy call and returns them as a List, instead of one
        /// chunk per call.
        /// </summary>
        public List<FileResponse> GetAttachmentFiles(RequestItem requestItem, List<int> attachmentIds, bool isThumbnail, int width, int height)
        {
            return _serviceClient.GetAttachmentFiles(requestItem, attachmentIds, isThumbnail, width, height);
        }

        /// <summary>
        /// The optional arguments default to null, 0 and null and are forwarded as they are, so
        /// leaving them out sends those values to the server.
        /// </summary>
        public DocumentSyncResponse SaveDocument(RequestItem requestItem, CxDocument document, string relatedDocIds = null, long splitFromDocId = 0, string udpAttachmentIds = null)
        {
            return _serviceClient.SaveDocument(requestItem, document, relatedDocIds, splitFromDocId, udpAttachmentIds);
        }
        /// <summary>
        /// The int result is the proxy's return value, passed back unchanged.
        /// </summary>
        public int SaveAttachment(RequestItem requestItem, AttachmentInfo attachInfo, bool isIssuing)
        {
            return _serviceClient.SaveAttachment(requestItem, attachInfo, isIssuing);
        }
        /// <summary>
        /// Unlike SyncNotifications, this sends only the tick-off ids and returns the proxy's
        /// boolean, with no notifications fetched.
        /// </summary>
        public bool TickOffNotifications(RequestItem requestItem, long[] docIds)
        {
            return _serviceClient.TickOffNotifications(requestItem,docIds);
        }
        public ItemSync[] GetHolistCxDocumentIDs(RequestItem requestItem, int[] doctypeIds)
        {
            return _serviceClient.GetHolistCxDocumentIDs(requestItem, doctypeIds);
        }
        
        /// <summary>
        /// The Filter object is forwarded whole; no filtering happens on this side.
        /// </summary>
        public ItemSync[] GetFilteredDocumentIdsForDownloading(RequestItem requestItem, Filter filter)
        {
            return _serviceClient.GetFilteredDocumentIdsForDownloading(requestItem, filter);
        }

        public bool SendDocNotification(RequestItem requestItem, CxDocument doc, bool isIssue, bool isNew, bool wasClose)
        {
            return _serviceClient.SendDocNotification(requestItem, doc, isIssue, isNew, wasClose);
        }

        public bool ReportError(RequestItem requestItem, ClientError clientError)
        {
            return _serviceClient.ReportError(requestItem, clientError);
        }
        public Revision[] GetRevisions(RequestItem requestItem, int[] revisionIds)
        {
            return _serviceClient.GetRevisions(requestItem, revisionIds);
        }

        /// <summary>
        /// Each revision-file method here fetches one chunk or one thumbnail per call, and none of
        /// them loops or caches.
        /// </summary>
        public FileResponse GetRevisionFile(RequestItem requestItem, int revisionId, int chunkId)
        {
            return _serviceClient.GetRevisionFile(requestItem, revisionId, chunkId);
        }

        public FileResponse GetRevisionThumbFileByChunk(RequestItem requestItem, int revisionId, int chunkId)
        {
            return _serviceClient.GetRevisionThumbFileByChunk(requestItem, revisionId, chunkId);
        }
        /// <summary>
        /// pageNumber and the imageSize string pass straight through; no validation or parsing
        /// happens here.
        /// </summary>
        public FileResponse GetRevisionThumbFileByPageAndChunk(RequestItem requestItem, int revisionId, int chunkId, int pageNumber, string imageSize)
        {
            return _serviceClient.GetRevisionThumbFileByPageAndChunk(requestItem, revisionId, chunkId, pageNumber, imageSize);
        }

        public FileResponse GetRevisionThumbFile(RequestItem requestItem, int revisionId)
        {
            return _serviceClient.GetRevisionThumbFile(requestItem, revisionId);
        }

        public IEnumerable<ItemSync> GetAccessibleRevisionIds(RequestItem requestItem)
        {
            return _serviceClient.GetAccessibleRevisionIds(requestItem);
        }

        public IEnumerable<ItemSync> GetAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            return _serviceClient.GetAccessibleRevisionIdsByFolderId(requestItem, folderId);
        }
        public IEnumerable<ItemSync> GetNotAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            return _serviceClient.GetNotAccessibleRevisionIdsByFolderId(requestItem, folderId);
        }

        public IEnumerable<ItemSync> GetAllRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            return _serviceClient.GetAllRevisionIdsByFolderId(requestItem, folderId);
        }

        public IEnumerable<ItemSync> GetLatestAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            return _serviceClient.GetLatestAccessibleRevisionIdsByFolderId(requestItem, folderId);
        }

        public IEnumerable<ItemSync> GetLatestUploadedAccessibleRevisionIds(RequestItem requestItem)
        {
            return _serviceClient.GetLatestUploadedAccessibleRevisionIds(requestItem);
        }
        /// <summary>
        /// Returns the server-produced PDF as a single FileResponse, with no chunk argument.
        /// </summary>
        public FileResponse GetDocumentAsPdf(RequestItem requestItem, long documentId)
        {
            return _serviceClient.GetDocumentAsPdf(requestItem, documentId);
        }
        /// <summary>
        /// One of two overloads; the other also takes a file name and chunk id, and both forward to
        /// proxy operations of the same name.
        /// </summary>
        public FileResponse GetBudgetHistoryDocumentAsPdf(RequestItem requestItem, long budgetLineItemId)
        {
            return _serviceClient.GetBudgetHistoryDocumentAsPdf(requestItem, budgetLineItemId);
        }
        public IEnumerable<ItemSync> GetAttachmentIds(RequestItem requestItem, long documentId, bool excludeDBUPDocument)
        {
            return _serviceClient.GetAttachmentIds(requestItem, documentId, excludeDBUPDocument);
        }
        public Revision GetLatestAccessibleRevision(RequestItem requestItem, long documentId)
        {
            return _serviceClient.GetLatestAccessibleRevision(requestItem, documentId);
        }

        /// <summary>
        /// Blocking counterpart of LoginAsync, with no logging and no events.
        /// </summary>
        public LoginResponse Login(string project, string userCode, string password, ApiClientType apiClientType)
        {
            return _serviceClient.LoginUser(project, userCode, password, apiClientType);
        }

        /// <summary>
        /// Blocking counterpart of LoginAsSeniorAsync; it adds a company code to the credentials.
        /// </summary>
        public LoginResponse LoginAsSenior(string projectName, string userCode, string password, string prjCompanyCode,
            ApiClientType clientType)
        {
            return _serviceClient.LoginUserAsSenior(projectName, userCode, password, prjCompanyCode, clientType);
        }

        /// <summary>
        /// Same worker-thread flow as LoginAsync with the extra company code; its outcome also
        /// arrives through LoginCompleted or LoggedInError.
        /// </summary>
        public void LoginAsSeniorAsync(string projectName, string userCode, string password, string prjCompanyCode,
            ApiClientType clientType)
        {
            if (_serviceClient == null)
                return;
            ThreadPool.QueueUserWorkItem(async => {
                LoginResponse foundPerson = new LoginResponse() {Validated = false, ValidationType = ValidationType.None};

                try
                {
                    foundPerson = _serviceClient.LoginUserAsSenior(projectName, userCode, password, prjCompanyCode, clientType);
                    if (foundPerson != null)
                        Utilities.SafeRaise<ParameterEventArgs<LoginResponse>>(LoginCompleted, this, foundPerson);
                }
                catch (Exception ex)
                {
                    // Logs the project name, user code, company code and client type, and leaves
                    // out the password.
                    LogHelper.Error(this, ex, new object[] {projectName, userCode, prjCompanyCode, clientType});
                    Utilities.SafeRaise(LoggedInError, ex);
                }
            
            });
        }

        public TenderSetting GetTenderSetting(RequestItem requestitem)
        {
            return _serviceClient.GetTenderSetting(requestitem);
        }

        /// <summary>
        /// fileName and chunkId both reach the proxy, and each call returns one chunk.
        /// </summary>
        public FileResponse GetTenderPackageReport(RequestItem requestItem, string fileName, int chunkId)
        {
            return _serviceClient.GetTenderPackageReport(requestItem, fileName, chunkId);
        }

        public FileResponse ExportTenderDatabase(RequestItem requestItem, string fileName, int chunkId)
        {
            return _serviceClient.ExportTenderDatabase(requestItem, fileName, chunkId);
        }

        /// <summary>
        /// The document id array is passed through unchanged and the proxy's array comes back as
        /// is.
        /// </summary>
        public TenderPackageDoc[] GetTenderPackageDocs(RequestItem requestItem, long[] documentIds)
        {
            return _serviceClient.GetTenderPackageDocs(requestItem, documentIds);
        }

        public IEnumerable<ItemSync> GetDocumentIds(RequestItem requestItem, int prjDocSettingId)
        {
            return _serviceClient.GetDocumentIds(requestItem, prjDocSettingId);
        }

        public FileResponse GetWTXReportAsPdf(RequestItem requestItem)
        {
            return _serviceClient.GetWTXReportAsPdf(requestItem);
        }

        public IEnumerable<PrjEntity> GetUserGroup(RequestItem requestItem)
        {
            return _serviceClient.GetUserGroup(requestItem);
        }

        public IEnumerable<Distribution> GetDistributionList(RequestItem requestItem)
        {
            return _serviceClient.GetDistributionList(requestItem);
        }

        public bool SaveRevisionMarkUp(RequestItem requestItem, int revisionId, AttachmentInfo attachmentInfo)
        {
            return _serviceClient.SaveRevisionMarkUp(requestItem, revisionId, attachmentInfo);
        }

        /// <summary>
        /// The list of user codes is forwarded as given, so duplicates are not removed here.
        /// </summary>
        public IEnumerable<ItemSync> GetExternalUserIdsByCodes(RequestItem requestItem, IList<string> userCodes)
        {
            return _serviceClient.GetExternalUserIdsByCodes(requestItem, userCodes);
        }

        public IEnumerable<ItemSync> GetExternalUserIds(RequestItem requestItem)
        {
            return _serviceClient.GetExternalUserIds(requestItem);
        }

        public IEnumerable<ExternalUser> GetExternalUsers(RequestItem requestItem, int[] userIds)
        {
            return _serviceClient.GetExternalUsers(requestItem, userIds);
        }

        public FileResponse GetContactExcelFile(RequestItem requestItem)
        {
            return _serviceClient.GetContactExcelFile(requestItem);

        }

        public IList<ItemSync> GetSavedSearchFolderIds(RequestItem requestItem)
        {
            return _serviceClient.GetSavedSearchFolderIds(requestItem);
        }

        public IList<Folder> GetSavedSearchFolders(RequestItem requestItem, int[] folderIds)
        {
            return _serviceClient.GetSavedSearchFolders(requestItem, folderIds);
        }

        public FileResponse GetSavedSearchExcelFile(RequestItem requestItem, int folderId)
        {
            return _serviceClient.GetSavedSearchExcelFile(requestItem, folderId);
        }

        /// <summary>
        /// Returns one long from the server for the folder; nothing is compared or stored here.
        /// </summary>
        public long GetSavedSearchMaxTimestampOfDocs(RequestItem requestItem, int folderId)
        {
            return _serviceClient.GetSavedSearchMaxTimestampOfDocs(requestItem, folderId);
        }

        public FileResponse GetCpiXmlFile(RequestItem requestItem, int prjDocSettingId, int chunkId)
        {
            return _serviceClient.GetCpiXmlFile(requestItem, prjDocSettingId, chunkId);
        }
        /// <summary>
        /// The dictionary goes to the server unchanged, and its keys cannot repeat.
        /// </summary>
        public IList<ItemSync> GetCpiXmlIds(RequestItem requestItem, Dictionary<int, int> prjDocSettingIds)
        {
           return _serviceClient.GetCpiXmlIds(requestItem, prjDocSettingIds);
        }
        public IList<CpiXml> GetCpiXmls(RequestItem requestItem,int[] ids)
        {
            return _serviceClient.GetCpiXmls(requestItem, ids);
        }

        public IList<ItemSync> GetObject3DIds(RequestItem requestItem, int prjDocSettingId)
        {
            return _serviceClient.GetObject3DIds(requestItem, prjDocSettingId);
        }
        public IList<Object3D> GetObject3Ds(RequestItem requestItem, int[] object3DIds)
        {
            return _serviceClient.GetObject3Ds(requestItem, object3DIds);
        }


        /// <summary>
        /// Copies the array into a List before forwarding, because the proxy operation takes a
        /// List. For example, an array holding 4 and 9 is sent as a two-element List in the same
        /// order. A null docIds throws ArgumentNullException from ToList before the server is
        /// called.
        /// </summary>
        public IList<CxRelatedDocument> GetDocReletedData(RequestItem requestItem, int[] docIds)
        {
            return _serviceClient.GetDocReletedData(requestItem, docIds.ToList());
        }

        /// <summary>
        /// batchNum and offset are forwarded unchanged; this method makes one call and does not
        /// loop over batches.
        /// </summary>
        public IList<ItemSync> GetSubFolderIds(RequestItem requestItem, int currentFolderId, int batchNum, int offset)
        {
            return _serviceClient.GetSubFolderIds(requestItem, currentFolderId, batchNum, offset);
        }

        /// <summary>
        /// The search string is sent as given, with no trimming or escaping here.
        /// </summary>
        public IList<ItemSync> GetSearchRevisions(RequestItem requestItem, int folderId, string searchString)
        {
            return _serviceClient.GetSearchRevisions(requestItem, folderId, searchString);
        }

        public IList<ItemSync> GetSearchRevisionIdsByFilter(RequestItem requestItem, Filter filter)
        {
            return _serviceClient.GetSearchRevisionIdsByFilter(requestItem, filter);
        }

        public IList<RevisionStatus> GetRevisionStatus(RequestItem requestItem)
        {
            return _serviceClient.GetRevisionStatus(requestItem);
        }

        public IList<DocRevisionType> GetRevisionType(RequestItem requestItem)
        {
            return _serviceClient.GetRevisionType(requestItem);
        }

        public IList<RevisionDiscipline> GetRevisionDiscipline(RequestItem requestItem)
        {
            return _serviceClient.GetRevisionDiscipline(requestItem);
        }

        public IList<Folder> GetFoldersWithCount(RequestItem requestItem, int[] folderIds)
        {
            return _serviceClient.GetFoldersWithCount(requestItem, folderIds);
        }

        public bool CheckIsFirstViewDoc(RequestItem requestItem,long docId)
        {
            return _serviceClient.CheckIsFirstViewDoc(requestItem, docId);
        }

        /// <summary>
        /// The second overload, which adds a file name and chunk id, so a caller fetches the PDF
        /// one chunk per call.
        /// </summary>
        public FileResponse GetBudgetHistoryDocumentAsPdf(RequestItem requestItem, long budgetLineItemId,
            string fileName, int chunkId)
        {
            return _serviceClient.GetBudgetHistoryDocumentAsPdf(requestItem, budgetLineItemId, fileName, chunkId);
        }

        public IList<ItemSync> GetBudgetItemIds(RequestItem requestItem, long[] docIds)
        {
            return _serviceClient.GetBudgetItemIds(requestItem, docIds);
        }
        /// <summary>
        /// The attachment id list is forwarded whole together with the document id, and the proxy's
        /// boolean is returned.
        /// </summary>
        public bool DeleteAttachments(RequestItem requestItem, long docId, List<int> attachmentIds)
        {
            return _serviceClient.DeleteAttachments(requestItem, docId, attachmentIds);
        }

        /// <summary>
        /// rowIndex and tableName pass through unchanged alongside the attachment info.
        /// </summary>
        public bool SaveAttachmentWithUF(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing,int rowIndex, string tableName)
        {
            return _serviceClient.SaveAttachmentWithUF(requestItem, attachmentInfo, isIssuing, rowIndex, tableName);
        }

        /// <summary>
        /// linkList is an opaque string here; it is neither parsed nor validated before forwarding.
        /// </summary>
        public bool SaveRelatedDoc(RequestItem requestItem, long docId, string linkList)
        {
            return _serviceClient.SaveRelatedDoc(requestItem, docId, linkList);
        }

        public bool DeleteAssociations(RequestItem requestItem, long docId, string linkList)
        {
            return _serviceClient.DeleteAssociations(requestItem, docId, linkList);
        }
        /// <summary>
        /// Blocking counterpart of ForGotPasswordAsync: returns the proxy's answer and lets
        /// exceptions propagate instead of turning them into ResetPasswordFial.
        /// </summary>
        public bool ForGotPassword(string email, ApiClientType clientType)
        {
            return _serviceClient.ForGotPassword(email, clientType);
        }
        public bool SaveUserFields(RequestItem requestItem, long docId, string docCode,string statusName, List<string> userFieldList, bool isAdded)
        {
            return _serviceClient.SaveUserFields(requestItem, docId, docCode, statusName, userFieldList,isAdded);
        }

        public int SaveUserFieldsByUploadAttached(RequestItem requestItem, long docId, string docCode, string statusName,
            List<string> userFieldList, bool isAdded)
        {
            return _serviceClient.SaveUserFieldsByUploadAttached(requestItem, docId, docCode, statusName, userFieldList, isAdded);
        }

        /// <summary>
        /// Written as an iterator, so invoking the method does not call the proxy; the call happens
        /// only when the result is enumerated, and again on each new enumeration. Every enumeration
        /// yields exactly one element, the proxy's return value, null included. Proxy exceptions
        /// therefore surface at enumeration time.
        /// </summary>
        public IEnumerable<PlanSetting> GetPlanSetting(RequestItem requestItem)
        {
            yield return _serviceClient.GetPlanSetting(requestItem);
        }

        public IEnumerable<ItemSync> GetAccessiblePlanIds(RequestItem requestItem)
        {
            return _serviceClient.GetAccessiblePlanIds(requestItem);
        }

        public IEnumerable<ItemSync> GetAllPlanIds(RequestItem requestItem)
        {
            return _serviceClient.GetAllPlanIds(requestItem);
        }

        public IEnumerable<RevisionPlan> GetRevisionPlans(RequestItem requestItem, List<int> planIds)
        {
            return _serviceClient.GetRevisionPlans(requestItem, planIds);
        }

        /// <summary>
        /// Because locations is a Dictionary, two points sharing the same first coordinate cannot
        /// both be sent; the map goes to the server unchanged.
        /// </summary>
        public bool AddPinOnRevisionPlan(RequestItem requestItem, long documentId,int revisionId, Dictionary<Double, Double> locations)
        {
            return _serviceClient.AddPinOnRevisionPlan(requestItem, documentId,revisionId, locations);
        }

        /// <summary>
        /// Forwards to the proxy's GetLocationOnRevisionPlan and returns its nested map unchanged,
        /// even though this method's name differs.
        /// </summary>
        public Dictionary<long, Dictionary<double, double>> GetLocationOnPlan(RequestItem requestItem, int revisionId)
        {
            return _serviceClient.GetLocationOnRevisionPlan(requestItem, revisionId);
        }

        /// <summary>
        /// Each financial lookup from here down to GetPaymentCertificates takes a List of document
        /// ids and returns the proxy's IList as is, one proxy call per method.
        /// </summary>
        public IList<Budget> GetBudgets(RequestItem requestItem, List<long> documentIds)
        {
            return _serviceClient.GetBudgets(requestItem, documentIds);
        }

        public IList<BudgetVariation> GetBudgetVariations(RequestItem requestItem, List<long> documentIds)
        {
            return _serviceClient.GetBudgetVariations(requestItem, documentIds);
        }
        public IList<BudgetTransfer> GetBudgetTransfers(RequestItem requestItem, List<long> documentIds)
        {
            return _serviceClient.GetBudgetTransfers(requestItem, documentIds);
        }
        public IList<BudgetForecast> GetBudgetForecasts(RequestItem requestItem, List<long> documentIds)
        {
            return _serviceClient.GetBudgetForecasts(requestItem, documentIds);
        }

        public IList<Contract> GetContracts(RequestItem requestItem, List<long> documentIds)
        {
            return _serviceClient.GetContracts(requestItem, documentIds);
        }
        public IList<ContractVariation> GetContractVariations(RequestItem requestItem, List<long> documentIds)
        {
            return _serviceClient.GetContractVariations(requestItem, documentIds);
        }
        public IList<Claim> GetClaims(RequestItem requestItem, List<long> documentIds)
        {
            return _serviceClient.GetClaims(requestItem, documentIds);
        }
        public IList<PaymentCertificate> GetPaymentCertificates(RequestItem requestItem, List<long> documentIds)
        {
            return _serviceClient.GetPaymentCertificates(requestItem, documentIds);
        }


        public IList<ItemSync> GetPlanRevisionIds(RequestItem requestItem)
        {
            return _serviceClient.GetPlanRevisionIds(requestItem);
        }

        /// <summary>
        /// Both id lists are forwarded as given; an empty list reaches the server unchanged.
        /// </summary>
        public IList<ItemSync> GetLatestAccessibleRevisionIds(RequestItem requestItem, List<int> folderIds, List<int> revisionIds)
        {
            return _serviceClient.GetLatestAccessibleRevisionIds(requestItem, folderIds, revisionIds);
        }
        
        /// <summary>
        /// The annotation list is sent whole with the document and revision ids, and success is
        /// reported only as the proxy's boolean.
        /// </summary>
        public bool AddAnnotationOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, List<CxAnnotation> annotations)
        {
            return _serviceClient.AddAnnotationOnRevisionPlan(requestItem, documentId,revisionId, annotations);
        }

        public List<CxAnnotation> GetAnnotationOnRevisionPlan(RequestItem requestItem, int revisionId)
        {
            return _serviceClient.GetAnnotationOnRevisionPlan(requestItem, revisionId);
        }

        public bool AddAnnotationOnRevision(RequestItem requestItem, int revisionId, IList<CxAnnotation> annotations)
        {
            return _serviceClient.AddAnnotationOnRevision(requestItem, revisionId, annotations);
        }

        public List<CxAnnotation> GetAnnotationOnRevision(RequestItem requestItem, int revisionId)
        {
            return _serviceClient.GetAnnotationOnRevision(requestItem, revisionId);
        }

        public IList<ItemSync> GetRecentCreatedDocumentDocSettingIds(RequestItem requestItem)
        {
            return _serviceClient.GetRecentCreatedDocumentDocSettingIds(requestItem);
        }
        /// <summary>
        /// Same as GetAnnotationOnRevision but for several revisions in one call, returned as one
        /// combined List.
        /// </summary>
        public List<CxAnnotation> GetAnnotationOnRevisions(RequestItem requestItem, IList<int> revisionIds)
        {
            return _serviceClient.GetAnnotationOnRevisions(requestItem, revisionIds);
        }
        /// <summary>
        /// The dictionary keys cannot repeat, so each key appears at most once in the request.
        /// </summary>
        public List<CxAnnotation> GetAnnotations(RequestItem requestItem, Dictionary<int, long> Revisions)
        {
            return _serviceClient.GetAnnotations(requestItem, Revisions);
        }

        public IEnumerable<ItemSync> GetAllPinRevisionIds(RequestItem requestItem)
        {
            return _serviceClient.GetAllPinRevisionIds(requestItem);
            
        }

        public IList<ItemSync> GetRecentCreatedDocumentIds(RequestItem requestItem)
        {
            return _serviceClient.GetRecentCreatedDocumentIds(requestItem);
        }

        public IList<ItemSync> GetFormLayoutIds(RequestItem requestItem)
        {
            return _serviceClient.GetFormLayoutIds(requestItem);
        }
        /// <summary>
        /// The parameter is named prjDocSettingIds and is forwarded as given to the proxy's
        /// GetFormLayoutsByIds.
        /// </summary>
        public IList<FormLayout> GetFormLayoutsByIds(RequestItem requestItem, List<int> prjDocSettingIds)
        {
            return _serviceClient.GetFormLayoutsByIds(requestItem, prjDocSettingIds);
        }

        public IList<UserSignature> GetUserSignature(RequestItem requestItem, int globaUserId)
        {
            return _serviceClient.GetUserSignature(requestItem, globaUserId);
        }
        public FileResponse GetSignatureFile(RequestItem requestItem, int signatureId)
        {
            return _serviceClient.GetSignatureFile(requestItem, signatureId);
        }

        /// <summary>
        /// Returns the proxy's int result unchanged, after sending the user id, format type and
        /// file info in one call.
        /// </summary>
        public int SaveSignatureFile(RequestItem requestItem, int globalUserId, SignatureFormatType signatureType,
            AttachmentInfo fileInfo)
        {
            return _serviceClient.SaveSignatureFile(requestItem, globalUserId, signatureType, fileInfo);
        }

        public IList<ItemSync> GetSavedSearchIds(RequestItem requestItem)
        {
            return _serviceClient.GetSavedSearchIds(requestItem);
        }
        /// <summary>
        /// The list of saved-search ids is forwarded whole, and the proxy's IList is returned
        /// unchanged.
        /// </summary>
        public IList<SavedSearch> GetSavedSearchByIds(RequestItem requestItem, List<long> savedSearchIds)
        {
            return _serviceClient.GetSavedSearchByIds(requestItem, savedSearchIds);
        }
    }
}
