using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Connector.CXApi
{
    public partial class CXApiServiceClient : ServerSide.IProjectCentre
    {
        #region IProjectCentre Members

        /// <summary>
        /// Synchronize the document list of the project from the server.
        /// </summary>
        /// <returns>The updated list of documents from the server.</returns>
        public CxDocument[] GetUpdatedDocuments(RequestItem requestItem, Dictionary<long, long> requestedDocs)
        {
            // Every method builds a fresh CXApiClient from the shared binding and endpoint instead
            // of reusing one proxy, so each call gets its own channel and a faulted call cannot
            // poison later ones. The lambda hands Requester the proxy's event-based Async method;
            // Invoke pairs it with the CompletedEventArgs type named in the generic argument and
            // blocks until the completion event delivers Result.
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // Result is a list on the wire, converted to an array to match the IProjectCentre
            // signature; if the service returns null Result, ToArray() throws
            // ArgumentNullException. The same holds for every method here ending in ToArray().
            return requester.Invoke<GetUpdatedDocumentsCompletedEventArgs>
                (() => new Action<RequestItem, Dictionary<long, long>>(requester.Proxy.GetUpdatedDocumentsAsync), requestItem, requestedDocs).Result.ToArray();
        }

        /// <summary>
        /// Get a given document the PDF format.
        /// </summary>
        /// <param name="documentId">The identifier of the document.</param>
        /// <returns>A data stream of the document as PDF format.</returns>
        public FileResponse GetDocumentAsPdf(RequestItem requestItem, long documentId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetDocumentAsPdfCompletedEventArgs>
                (() => new Action<RequestItem, long>(requester.Proxy.GetDocumentAsPdfAsync), requestItem, documentId).Result;
        }

        /// <summary>
        /// Get a given budget history document the PDF format.
        /// </summary>
        /// <param name="budgetLineItemId">The identifier of the budget line item.</param>
        /// <returns>A data stream of the document as PDF format.</returns>
        public FileResponse GetBudgetHistoryDocumentAsPdf(RequestItem requestItem, long budgetLineItemId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // The proxy signature takes two extra arguments after the line item id; this overload
            // always passes an empty string and -1, so callers cannot select anything narrower
            // than what the server returns for those values.
            return requester.Invoke<GetBudgetHistoryDocumentAsPdfCompletedEventArgs>
                (() => new Action<RequestItem, long, string, int>(requester.Proxy.GetBudgetHistoryDocumentAsPdfAsync), requestItem, budgetLineItemId, "", -1).Result;
        }

        /// <summary>
        /// Gets the history of the given document.
        /// </summary>
        /// <param name="docId">The document identifier.</param>
        /// <returns>List of log items.</returns>
        public CxDocumentLog[] GetDocumentLogs(RequestItem requestItem, long docId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetDocumentLogsCompletedEventArgs>
                (() => new Action<RequestItem, long>(requester.Proxy.GetDocumentLogsAsync), requestItem, docId).Result.ToArray();
        }

        /// <summary>
        /// Fetches comment entries, typed as log items, for several documents in one request; the
        /// value paired with each document id is passed through unchanged.
        /// </summary>
        public CxDocumentLog[] GetDocumentComments(RequestItem requestItem, Dictionary<long, int> documents)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetDocumentCommentsCompletedEventArgs>
                (() => new Action<RequestItem, Dictionary<long, int>>(requester.Proxy.GetDocumentCommentsAsync), requestItem, documents).Result.ToArray();
        }

        /// <summary>
        /// Syncronize notifications between server and client.
        /// </summary>
        /// <param name="requestItem">Contains request info eg. ProjectId, WorkGroupId, etc.</param>
        /// <param name="todoItemType">Notification type to be synced</param>
        /// <param name="tickOffNotificationIds">List of notifications to be ticked off from server.</param>
        public Notification[] SyncNotifications(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, long[] tickOffNotificationIds)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // The proxy expects a List<long>, so the array is copied with ToList(); a null
            // tickOffNotificationIds throws ArgumentNullException here before any request is sent,
            // so pass an empty array when there is nothing to tick off.
            return requester.Invoke<SyncNotificationsCompletedEventArgs>
                (() => new Action<RequestItem, ToDoItemType, ToDoListStyle, List<long>>(requester.Proxy.SyncNotificationsAsync), requestItem, todoItemType, todoListStyle, tickOffNotificationIds.ToList()).Result.ToArray();
        }

        /// <summary>
        /// Get all notifications.
        /// </summary>
        /// <param name="requestItem">Contains request info eg. ProjectId, WorkGroupId, etc.</param>
        /// <returns>List of <see cref="Notification"/>.</returns>
        public Notification[] GetNotifications(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetNotificationsCompletedEventArgs>
                (() => new Action<RequestItem>(requester.Proxy.GetNotificationsAsync), requestItem).Result.ToArray();
        }

        /// <summary>
        /// Modify or create a document.
        /// </summary>
        /// <param name="document">The document to be modified.</param>
        public DocumentSyncResponse SaveDocument(RequestItem requestItem, CxDocument document, string relatedDocIds = null, long splitFromDocId = 0, string udpAttachmentIds = null)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // The optional arguments are forwarded as given, so with the defaults the server
            // receives null for relatedDocIds and udpAttachmentIds and 0 for splitFromDocId.
            return requester.Invoke<SaveDocumentCompletedEventArgs>
                (() => new Action<RequestItem, CxDocument, string, long, string>(requester.Proxy.SaveDocumentAsync), requestItem, document, relatedDocIds, splitFromDocId, udpAttachmentIds).Result;
        }

        /// <summary>
        /// Saves an attachment.
        /// </summary>
        /// <param name="attachInfo">The attachment to be saved.</param>
        public int SaveAttachment(RequestItem requestItem, AttachmentInfo attachInfo, bool isIssuing)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<SaveAttachmentCompletedEventArgs>
                (() => new Action<RequestItem, AttachmentInfo, bool>(requester.Proxy.SaveAttachmentAsync), requestItem, attachInfo, isIssuing).Result;
        }

        /// <summary>
        /// Ticks off notifications.
        /// </summary>
        public bool TickOffNotifications(RequestItem requestItem, long[] docIds)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // As in SyncNotifications, docIds must not be null: ToList() throws before the request
            // is built. An empty array still makes a round trip to the server.
            return requester.Invoke<TickOffNotificationsCompletedEventArgs>
                (() => new Action<RequestItem, List<long>>(requester.Proxy.TickOffNotificationsAsync), requestItem, docIds.ToList()).Result;
        }

        /// <summary>
        /// Sends doc notification
        /// </summary>
        /// <param name="requestItem">Contains request info eg. ProjectId, WorkGroupId, etc.</param>
        /// <param name="doc">CxDocument to be notified about</param>
        /// <param name="isIssue">Is issuing document, if FALSE then is responding document to the issue</param>
        /// <param name="isNew">Is new document</param>
        /// <param name="wasClose">Was issue closed</param>
        public bool SendDocNotification(RequestItem requestItem, CxDocument doc, bool isIssue, bool isNew, bool wasClose)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // The three flags are forwarded in the order isIssue, isNew, wasClose; the Action type
            // fixes the order but not the meaning, so swapping two bool arguments still compiles.
            return requester.Invoke<SendDocNotificationCompletedEventArgs>
                (() => new Action<RequestItem, CxDocument, bool, bool, bool>(requester.Proxy.SendDocNotificationAsync), requestItem, doc, isIssue, isNew, wasClose).Result;
        }

        /// <summary>
        /// Reports client-side error to server
        /// </summary>
        public bool ReportError(RequestItem requestItem, ClientError clientError)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<ReportErrorCompletedEventArgs>
                (() => new Action<RequestItem, ClientError>(requester.Proxy.ReportErrorAsync), requestItem, clientError).Result;
        }

        /// <summary>
        /// Get revision module for the given revisions
        /// </summary>
        /// <param name="requestItem">RequestItem instance</param>
        /// <param name="revisionIds">Revision ids</param>
        /// <returns>The revision module for the revisions</returns>
        public Revision[] GetRevisions(RequestItem requestItem, int[] revisionIds)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // The third proxy argument is always false from this method; revisionIds must be
            // non-null for the ToList() copy.
            return requester.Invoke<GetRevisionsCompletedEventArgs>
                (() => new Action<RequestItem, List<int>, bool>(requester.Proxy.GetRevisionsAsync), requestItem, revisionIds.ToList(), false).Result.ToArray();
        }
        /// <summary>
        /// Streams a revision file by its id and by the wanted chunk id in the chunk
        /// </summary>
        /// <param name="requestItem">RequestItem instance</param>
        /// <param name="revisionId">Id of the revision</param>
        /// <param name="chunkId">Id of the chunk in the file</param>
        /// <returns>The wanted file as stream</returns>
        public FileResponse GetRevisionFile(RequestItem requestItem, int revisionId, int chunkId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // Each call returns a single chunk, so reading a whole file takes one request per
            // chunkId, and each request opens a new client as above.
            return requester.Invoke<GetRevisionFileCompletedEventArgs>
                (() => new Action<RequestItem, int, int>(requester.Proxy.GetRevisionFileAsync), requestItem, revisionId, chunkId).Result;
        }
        
        /// <summary>
        /// Get revision thumbnail file for faster image viewer displaying.
        /// </summary>
        /// <param name="requestItem">RequestItem instance</param>
        /// <param name="revisionId">Id of the revision</param>
        /// <returns>The wanted thumbnail file as stream</returns>
        public FileResponse GetRevisionThumbFile(RequestItem requestItem, int revisionId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // Returns the thumbnail in one response; GetRevisionThumbFileByChunk below fetches it
            // one chunk per request instead.
            return requester.Invoke<GetRevisionThumbFileCompletedEventArgs>
                (() => new Action<RequestItem, int>(requester.Proxy.GetRevisionThumbFileAsync), requestItem, revisionId).Result;
        }

        /// <summary>
        /// Streams a revision thumb file by its id and by the wanted chunk id in the chunk
        /// </summary>
        /// <param name="requestItem">RequestItem instance</param>
        /// <param name="revisionId">Id of the revision</param>
        /// <param name="chunkId">Id of the chunk in the file</param>
        /// <returns>The wanted file as stream</returns>
        public FileResponse GetRevisionThumbFileByChunk(RequestItem requestItem, int revisionId, int chunkId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetRevisionThumbFileByChunkCompletedEventArgs>
                (() => new Action<RequestItem, int, int>(requester.Proxy.GetRevisionThumbFileByChunkAsync), requestItem, revisionId, chunkId).Result;
        }

        #endregion
    }
}
