/*
 * Exposes the server's project-centre operations for revisions, attachments, notifications, error
 * reporting, a senior login and tender data as ordinary blocking-style methods over the generated
 * proxy's async calls. Each method passes Invoke a lambda yielding the proxy's Async method, cast
 * to an Action delegate whose type arguments match that call's parameters, then the arguments
 * themselves. Invoke is typed by the matching CompletedEventArgs class, and the method returns
 * that object's Result. Arrays going out become Lists, and List results coming back become arrays,
 * so the ServerSide.IProjectCentre signatures stay array-based.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    public partial class ProjectCentreProxy : SyncClientBase<CXApiClient, ICXApi>, ServerSide.IProjectCentre {
        
        /// <summary>
        /// The cast to Action&lt;RequestItem, AttachmentInfo, bool&gt; fixes which delegate type is
        /// built from the method group. The lambda also means this.Proxy is read only when Invoke
        /// calls it, not when SaveAttachment is entered.
        /// </summary>
        public int SaveAttachment(RequestItem requestItem, AttachmentInfo attachInfo, bool isIssuing) {
            return Invoke<SaveAttachmentCompletedEventArgs>(() => (Action<RequestItem, AttachmentInfo, bool>)this.Proxy.SaveAttachmentAsync, requestItem, attachInfo, isIssuing).Result;
        }

        /// <summary>
        /// docIds.ToList() runs before Invoke. A null docIds therefore throws ArgumentNullException
        /// here and never reaches the proxy.
        /// </summary>
        public bool TickOffNotifications(RequestItem requestItem, long[] docIds) {
            return Invoke<TickOffNotificationsCompletedEventArgs>(() => (Action<RequestItem, List<long>>)this.Proxy.TickOffNotificationsAsync, requestItem, docIds.ToList()).Result;
        }

        public bool SendDocNotification(RequestItem requestItem, CxDocument doc, bool isIssue, bool isNew, bool wasClose) {
            return Invoke<SendDocNotificationCompletedEventArgs>(() => (Action<RequestItem, CxDocument, bool, bool, bool>)this.Proxy.SendDocNotificationAsync, requestItem, doc, isIssue, isNew, wasClose).Result;
        }

        /// <summary>
        /// Follows the same pattern as the others: the bool returned comes straight from
        /// ReportErrorCompletedEventArgs.Result, unchanged.
        /// </summary>
        public bool ReportError(RequestItem requestItem, ClientError clientError) {
            return Invoke<ReportErrorCompletedEventArgs>(() => (Action<RequestItem, ClientError>)this.Proxy.ReportErrorAsync, requestItem, clientError).Result;
        }

        /// <summary>
        /// The proxy call takes a third bool that this interface does not expose. It is always sent
        /// as false, so callers cannot choose it through this method.
        /// </summary>
        public Revision[] GetRevisions(RequestItem requestItem, int[] revisionIds) {
            // ToArray needs a non-null Result; if the service returns null, ToArray throws
            // ArgumentNullException. The same holds for every method below that ends in
            // Result.ToArray().
            return Invoke<GetRevisionsCompletedEventArgs>(() => (Action<RequestItem, List<int>, bool>)this.Proxy.GetRevisionsAsync, requestItem, revisionIds.ToList(), false).Result.ToArray();
        }

        /// <summary>
        /// revisionId and chunkId are forwarded unchanged. Each call returns one FileResponse for
        /// the given chunkId, so fetching several chunks takes one call per chunkId.
        /// </summary>
        public FileResponse GetRevisionFile(RequestItem requestItem, int revisionId, int chunkId) {
            return Invoke<GetRevisionFileCompletedEventArgs>(() => (Action<RequestItem, int, int>)this.Proxy.GetRevisionFileAsync, requestItem, revisionId, chunkId).Result;
        }

        public FileResponse GetRevisionThumbFile(RequestItem requestItem, int revisionId) {
            return Invoke<GetRevisionThumbFileCompletedEventArgs>(() => (Action<RequestItem, int>)this.Proxy.GetRevisionThumbFileAsync, requestItem, revisionId).Result;
        }

        public FileResponse GetRevisionThumbFileByChunk(RequestItem requestItem, int revisionId, int chunkId) {
            return Invoke<GetRevisionThumbFileByChunkCompletedEventArgs>(() => (Action<RequestItem, int, int>)this.Proxy.GetRevisionThumbFileByChunkAsync, requestItem, revisionId, chunkId).Result;
        }

        /// <summary>
        /// All five arguments reach the proxy in the order they are declared, and imageSize is
        /// passed through as given. For example, revisionId 7, chunkId 0, pageNumber 2 sends
        /// (requestItem, 7, 0, 2, imageSize).
        /// </summary>
        public FileResponse GetRevisionThumbFileByPageAndChunk(RequestItem requestItem, int revisionId, int chunkId, int pageNumber, string imageSize) {
            return Invoke<GetRevisionThumbFileByPageAndChunkCompletedEventArgs>(() => (Action<RequestItem, int, int, int, string>)this.Proxy.GetRevisionThumbFileByPageAndChunkAsync, requestItem, revisionId, chunkId, pageNumber, imageSize).Result;
        }
        
        /// <summary>
        /// Only this method and GetLatestUploadedAccessibleRevisionIds send nothing but the
        /// RequestItem. The folder variants below add a folderId.
        /// </summary>
        public ItemSync[] GetAccessibleRevisionIds(RequestItem requestItem) {
            return Invoke<GetAccessibleRevisionIdsCompletedEventArgs>(() => (Action<RequestItem>)this.Proxy.GetAccessibleRevisionIdsAsync, requestItem).Result.ToArray();
        }
        
        public ItemSync[] GetAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId) {
            return Invoke<GetAccessibleRevisionIdsByFolderIdCompletedEventArgs>(() => (Action<RequestItem, int>)this.Proxy.GetAccessibleRevisionIdsByFolderIdAsync, requestItem, folderId).Result.ToArray();
        }
        
        public ItemSync[] GetNotAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId) {
            return Invoke<GetNotAccessibleRevisionIdsByFolderIdCompletedEventArgs>(() => (Action<RequestItem, int>)this.Proxy.GetNotAccessibleRevisionIdsByFolderIdAsync, requestItem, folderId).Result.ToArray();
        }
        
        public ItemSync[] GetAllRevisionIdsByFolderId(RequestItem requestItem, int folderId) {
            return Invoke<GetAllRevisionIdsByFolderIdCompletedEventArgs>(() => (Action<RequestItem, int>)this.Proxy.GetAllRevisionIdsByFolderIdAsync, requestItem, folderId).Result.ToArray();
        }
        
        public ItemSync[] GetLatestAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId) {
            return Invoke<GetLatestAccessibleRevisionIdsByFolderIdCompletedEventArgs>(() => (Action<RequestItem, int>)this.Proxy.GetLatestAccessibleRevisionIdsByFolderIdAsync, requestItem, folderId).Result.ToArray();
        }
        
        public ItemSync[] GetLatestUploadedAccessibleRevisionIds(RequestItem requestItem) {
            return Invoke<GetLatestUploadedAccessibleRevisionIdsCompletedEventArgs>(() => (Action<RequestItem>)this.Proxy.GetLatestUploadedAccessibleRevisionIdsAsync, requestItem).Result.ToArray();
        }
        
        /// <summary>
        /// documentId is a long, unlike the int revision and folder ids elsewhere in this file.
        /// excludeDBUPDocument is forwarded as given.
        /// </summary>
        public ItemSync[] GetAttachmentIds(RequestItem requestItem, long documentId, bool excludeDBUPDocument) {
            return Invoke<GetAttachmentIdsCompletedEventArgs>(() => (Action<RequestItem, long, bool>)this.Proxy.GetAttachmentIdsAsync, requestItem, documentId, excludeDBUPDocument).Result.ToArray();
        }

        public Revision GetLatestAccessibleRevision(RequestItem requestItem, long documentId) {
            return Invoke<GetLatestAccessibleRevisionCompletedEventArgs>(() => (Action<RequestItem, long>)this.Proxy.GetLatestAccessibleRevisionAsync, requestItem, documentId).Result;
        }

        /// <summary>
        /// This is the only method here with no RequestItem; it sends the raw credentials, project
        /// and company code instead. The interface name LoginUserAsSenior maps to the proxy's
        /// LoginAsSeniorAsync and LoginAsSeniorCompletedEventArgs.
        /// </summary>
        public LoginResponse LoginUserAsSenior(string projectName, string userCode, string password, string prjCompanyCode, ApiClientType clientType) {
            return Invoke<LoginAsSeniorCompletedEventArgs>(() => (Action<string, string, string, string, ApiClientType>)this.Proxy.LoginAsSeniorAsync, projectName, userCode, password, prjCompanyCode, clientType).Result;
        }

        public TenderSetting GetTenderSetting(RequestItem requestItem) {
            return Invoke<GetTenderSettingCompletedEventArgs>(() => (Action<RequestItem>)this.Proxy.GetTenderSettingAsync, requestItem).Result;
        }

        /// <summary>
        /// fileName and chunkId are forwarded unchanged, and each call returns a single
        /// FileResponse.
        /// </summary>
        public FileResponse GetTenderPackageReport(RequestItem requestItem, string fileName, int chunkId) {
            return Invoke<GetTenderPackageReportCompletedEventArgs>(() => (Action<RequestItem, string, int>)this.Proxy.GetTenderPackageReportAsync, requestItem, fileName, chunkId).Result;
        }
    }
}
