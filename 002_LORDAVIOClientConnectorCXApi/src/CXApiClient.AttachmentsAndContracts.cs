/*
 * Exposes each remote CXApi operation covered here as an event-based asynchronous call built on
 * WCF's ClientBase.InvokeAsync. Every operation follows the same chain: the public ...Async method
 * packs its arguments into an object array and hands three cached delegates to InvokeAsync;
 * OnBegin... unpacks that array by position and starts the call through the explicit ICXApi
 * Begin... member, which forwards to base.Channel; OnEnd... collects the typed result and wraps it
 * in a one-element array; and On...Completed turns the completion state into the operation's own
 * event-args type and raises the matching ...Completed event. The cached delegate fields and the
 * events are instance state shared by every call on this client.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, LORDAVIO.Client.Connector.CXApi.ISynchronisationService, System.IDisposable, ICXApi {
        /// <summary>
        /// Starts the notification sync without blocking, through the same chain as the operations
        /// below: the four arguments are boxed into an array in parameter order, and the begin
        /// delegate must read them back in that same order. userState comes back unchanged on the
        /// completed event args, so a caller running several syncs at once can tell which one
        /// finished.
        /// </summary>
        public void SyncNotificationsAsync(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, System.Collections.Generic.List<long> tickOffNotificationIds, object userState) {
            // Each of the three delegates is created the first time this operation is used and
            // then reused by every later call on this client instance. A delegate made by a second
            // caller would point at the same method, so it is interchangeable with the first.
            if ((this.onBeginSyncNotificationsDelegate == null)) {
                this.onBeginSyncNotificationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginSyncNotifications);
            }
            if ((this.onEndSyncNotificationsDelegate == null)) {
                this.onEndSyncNotificationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndSyncNotifications);
            }
            if ((this.onSyncNotificationsCompletedDelegate == null)) {
                this.onSyncNotificationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSyncNotificationsCompleted);
            }
            // InvokeAsync calls the begin delegate with the array, calls the end delegate when the
            // channel reports completion, and then posts the completed callback through the
            // synchronization context captured when InvokeAsync was called. In a UI application
            // that makes the completed event run on the calling thread.
            base.InvokeAsync(this.onBeginSyncNotificationsDelegate, new object[] {
                        requestItem,
                        todoItemType,
                        todoListStyle,
                        tickOffNotificationIds}, this.onEndSyncNotificationsDelegate, this.onSyncNotificationsCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit ICXApi implementation that starts the remote save on the channel. It is hidden
        /// from IntelliSense and reached only through an ICXApi cast, which OnBeginSaveDocument
        /// does, so the class's own public surface shows the event-based form.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginSaveDocument(RequestItem requestItem, CxDocument document, string relatedDocIds, long splitFromDocId, string udpAttachmentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDocument(requestItem, document, relatedDocIds, splitFromDocId, udpAttachmentIds, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the save finishes and returns the service's DocumentSyncResponse. Any fault
        /// from the service or the channel is thrown here; InvokeAsync catches it and reports it as
        /// Error on the completed args instead of letting it escape.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DocumentSyncResponse ICXApi.EndSaveDocument(System.IAsyncResult result) {
            return base.Channel.EndSaveDocument(result);
        }
        
        /// <summary>
        /// Rebuilds the typed arguments from the array made in SaveDocumentAsync. Slot 0 is
        /// requestItem, 1 document, 2 relatedDocIds, 3 splitFromDocId and 4 udpAttachmentIds.
        /// Inserting or reordering a parameter means changing both places at once, or a cast here
        /// fails at run time.
        /// </summary>
        private System.IAsyncResult OnBeginSaveDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            CxDocument document = ((CxDocument)(inValues[1]));
            string relatedDocIds = ((string)(inValues[2]));
            // Unboxing needs the exact boxed type. This works because SaveDocumentAsync takes
            // splitFromDocId as long, so 42 arrives boxed as a long; an int boxed into this slot
            // would throw InvalidCastException even though int converts to long.
            long splitFromDocId = ((long)(inValues[3]));
            string udpAttachmentIds = ((string)(inValues[4]));
            return ((ICXApi)(this)).BeginSaveDocument(requestItem, document, relatedDocIds, splitFromDocId, udpAttachmentIds, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single DocumentSyncResponse in a one-element array, the shape InvokeAsync
        /// passes on as Results to OnSaveDocumentCompleted and from there to
        /// SaveDocumentCompletedEventArgs.
        /// </summary>
        private object[] OnEndSaveDocument(System.IAsyncResult result) {
            DocumentSyncResponse retVal = ((ICXApi)(this)).EndSaveDocument(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured context once the call has finished or failed. With no handler
        /// attached, the result and any error are simply dropped, because nothing else keeps them.
        /// </summary>
        private void OnSaveDocumentCompleted(object state) {
            if ((this.SaveDocumentCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveDocumentCompleted(this, new SaveDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so handlers for this call receive
        /// null as UserState.
        /// </summary>
        public void SaveDocumentAsync(RequestItem requestItem, CxDocument document, string relatedDocIds, long splitFromDocId, string udpAttachmentIds) {
            this.SaveDocumentAsync(requestItem, document, relatedDocIds, splitFromDocId, udpAttachmentIds, null);
        }
        
        /// <summary>
        /// Queues the save and returns at once; the outcome arrives only through
        /// SaveDocumentCompleted. Arguments are boxed now, so a CxDocument changed by the caller
        /// after this call may still be read when the request is serialized, because the array
        /// holds the same reference.
        /// </summary>
        public void SaveDocumentAsync(RequestItem requestItem, CxDocument document, string relatedDocIds, long splitFromDocId, string udpAttachmentIds, object userState) {
            if ((this.onBeginSaveDocumentDelegate == null)) {
                this.onBeginSaveDocumentDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginSaveDocument);
            }
            if ((this.onEndSaveDocumentDelegate == null)) {
                this.onEndSaveDocumentDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndSaveDocument);
            }
            if ((this.onSaveDocumentCompletedDelegate == null)) {
                this.onSaveDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDocumentCompleted);
            }
            // Element order here defines the slot indexes read in OnBeginSaveDocument, and
            // splitFromDocId is boxed as a long.
            base.InvokeAsync(this.onBeginSaveDocumentDelegate, new object[] {
                        requestItem,
                        document,
                        relatedDocIds,
                        splitFromDocId,
                        udpAttachmentIds}, this.onEndSaveDocumentDelegate, this.onSaveDocumentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the import to the channel unchanged; like the save, it returns a
        /// DocumentSyncResponse from its end method and takes only the request item and the
        /// document.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginImportDocument(RequestItem requestItem, CxDocument document, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginImportDocument(requestItem, document, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DocumentSyncResponse ICXApi.EndImportDocument(System.IAsyncResult result) {
            return base.Channel.EndImportDocument(result);
        }
        
        /// <summary>
        /// Two-slot array: index 0 is requestItem and index 1 is document, matching the order built
        /// in ImportDocumentAsync.
        /// </summary>
        private System.IAsyncResult OnBeginImportDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            CxDocument document = ((CxDocument)(inValues[1]));
            return ((ICXApi)(this)).BeginImportDocument(requestItem, document, callback, asyncState);
        }
        
        private object[] OnEndImportDocument(System.IAsyncResult result) {
            DocumentSyncResponse retVal = ((ICXApi)(this)).EndImportDocument(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises ImportDocumentCompleted with the Results, Error, Cancelled and UserState values
        /// InvokeAsync collected. A handler should check Error before reading the result, because a
        /// failed call produces no response in Results.
        /// </summary>
        private void OnImportDocumentCompleted(object state) {
            if ((this.ImportDocumentCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.ImportDocumentCompleted(this, new ImportDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ImportDocumentAsync(RequestItem requestItem, CxDocument document) {
            this.ImportDocumentAsync(requestItem, document, null);
        }
        
        /// <summary>
        /// Lazily creates and caches the three import delegates, then starts the call. Calls share
        /// the cached delegates but not argument arrays, since each call builds its own array.
        /// </summary>
        public void ImportDocumentAsync(RequestItem requestItem, CxDocument document, object userState) {
            if ((this.onBeginImportDocumentDelegate == null)) {
                this.onBeginImportDocumentDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginImportDocument);
            }
            if ((this.onEndImportDocumentDelegate == null)) {
                this.onEndImportDocumentDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndImportDocument);
            }
            if ((this.onImportDocumentCompletedDelegate == null)) {
                this.onImportDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnImportDocumentCompleted);
            }
            base.InvokeAsync(this.onBeginImportDocumentDelegate, new object[] {
                        requestItem,
                        document}, this.onEndImportDocumentDelegate, this.onImportDocumentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts the download of one attachment file. The attachment is identified by an int id,
        /// unlike the long document ids used elsewhere in this class, and isThumbnail is passed
        /// through as given.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAttachmentFile(RequestItem requestItem, int attachmentId, bool isThumbnail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAttachmentFile(requestItem, attachmentId, isThumbnail, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse ICXApi.EndGetAttachmentFile(System.IAsyncResult result) {
            return base.Channel.EndGetAttachmentFile(result);
        }
        
        private System.IAsyncResult OnBeginGetAttachmentFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // The attachment id is unboxed as int and isThumbnail as bool from slots 1 and 2.
            // GetAttachmentFileAsync takes int and bool parameters, so the boxed types always
            // match.
            int attachmentId = ((int)(inValues[1]));
            bool isThumbnail = ((bool)(inValues[2]));
            return ((ICXApi)(this)).BeginGetAttachmentFile(requestItem, attachmentId, isThumbnail, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the FileResponse as the only element of the result array handed to
        /// GetAttachmentFileCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetAttachmentFile(System.IAsyncResult result) {
            FileResponse retVal = ((ICXApi)(this)).EndGetAttachmentFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAttachmentFileCompleted(object state) {
            if ((this.GetAttachmentFileCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAttachmentFileCompleted(this, new GetAttachmentFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAttachmentFileAsync(RequestItem requestItem, int attachmentId, bool isThumbnail) {
            this.GetAttachmentFileAsync(requestItem, attachmentId, isThumbnail, null);
        }
        
        /// <summary>
        /// For example, GetAttachmentFileAsync(request, 7, true, "row3") boxes {request, 7, true},
        /// and the completed handler sees UserState "row3" together with the FileResponse or the
        /// error.
        /// </summary>
        public void GetAttachmentFileAsync(RequestItem requestItem, int attachmentId, bool isThumbnail, object userState) {
            if ((this.onBeginGetAttachmentFileDelegate == null)) {
                this.onBeginGetAttachmentFileDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAttachmentFile);
            }
            if ((this.onEndGetAttachmentFileDelegate == null)) {
                this.onEndGetAttachmentFileDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAttachmentFile);
            }
            if ((this.onGetAttachmentFileCompletedDelegate == null)) {
                this.onGetAttachmentFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAttachmentFileCompleted);
            }
            base.InvokeAsync(this.onBeginGetAttachmentFileDelegate, new object[] {
                        requestItem,
                        attachmentId,
                        isThumbnail}, this.onEndGetAttachmentFileDelegate, this.onGetAttachmentFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts saving one attachment described by attachmentInfo. The end method returns an int,
        /// which is the service's answer for this save.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginSaveAttachment(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveAttachment(requestItem, attachmentInfo, isIssuing, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the int produced by the service call, or throws any fault raised by the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int ICXApi.EndSaveAttachment(System.IAsyncResult result) {
            return base.Channel.EndSaveAttachment(result);
        }
        
        private System.IAsyncResult OnBeginSaveAttachment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            AttachmentInfo attachmentInfo = ((AttachmentInfo)(inValues[1]));
            bool isIssuing = ((bool)(inValues[2]));
            return ((ICXApi)(this)).BeginSaveAttachment(requestItem, attachmentInfo, isIssuing, callback, asyncState);
        }
        
        /// <summary>
        /// The int result is boxed into a one-element object array so it travels through
        /// InvokeAsync the same way the reference results of the other operations do.
        /// </summary>
        private object[] OnEndSaveAttachment(System.IAsyncResult result) {
            int retVal = ((ICXApi)(this)).EndSaveAttachment(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Copies the completion state into SaveAttachmentCompletedEventArgs. Cancelled and Error
        /// come from InvokeAsync, not from the service reply.
        /// </summary>
        private void OnSaveAttachmentCompleted(object state) {
            if ((this.SaveAttachmentCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveAttachmentCompleted(this, new SaveAttachmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveAttachmentAsync(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing) {
            this.SaveAttachmentAsync(requestItem, attachmentInfo, isIssuing, null);
        }
        
        /// <summary>
        /// Same lazy-cache-then-invoke sequence as the other operations, with three boxed
        /// arguments: requestItem, attachmentInfo and isIssuing.
        /// </summary>
        public void SaveAttachmentAsync(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, object userState) {
            if ((this.onBeginSaveAttachmentDelegate == null)) {
                this.onBeginSaveAttachmentDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginSaveAttachment);
            }
            if ((this.onEndSaveAttachmentDelegate == null)) {
                this.onEndSaveAttachmentDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndSaveAttachment);
            }
            if ((this.onSaveAttachmentCompletedDelegate == null)) {
                this.onSaveAttachmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveAttachmentCompleted);
            }
            base.InvokeAsync(this.onBeginSaveAttachmentDelegate, new object[] {
                        requestItem,
                        attachmentInfo,
                        isIssuing}, this.onEndSaveAttachmentDelegate, this.onSaveAttachmentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Variant of the attachment save that also sends rowIndex and tableName. Its end method
        /// returns a bool rather than the int returned by SaveAttachment.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginSaveAttachmentWithUF(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, int rowIndex, string tableName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveAttachmentWithUF(requestItem, attachmentInfo, isIssuing, rowIndex, tableName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndSaveAttachmentWithUF(System.IAsyncResult result) {
            return base.Channel.EndSaveAttachmentWithUF(result);
        }
        
        /// <summary>
        /// Five slots in a fixed order: 0 requestItem, 1 attachmentInfo, 2 isIssuing, 3 rowIndex as
        /// int, 4 tableName as string. A null tableName casts back to string without error.
        /// </summary>
        private System.IAsyncResult OnBeginSaveAttachmentWithUF(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            AttachmentInfo attachmentInfo = ((AttachmentInfo)(inValues[1]));
            bool isIssuing = ((bool)(inValues[2]));
            int rowIndex = ((int)(inValues[3]));
            string tableName = ((string)(inValues[4]));
            return ((ICXApi)(this)).BeginSaveAttachmentWithUF(requestItem, attachmentInfo, isIssuing, rowIndex, tableName, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool reply as the single element passed to
        /// SaveAttachmentWithUFCompletedEventArgs.
        /// </summary>
        private object[] OnEndSaveAttachmentWithUF(System.IAsyncResult result) {
            bool retVal = ((ICXApi)(this)).EndSaveAttachmentWithUF(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Creates the typed args only when a handler is attached, so no event-args object is
        /// allocated for calls nobody listens to.
        /// </summary>
        private void OnSaveAttachmentWithUFCompleted(object state) {
            if ((this.SaveAttachmentWithUFCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveAttachmentWithUFCompleted(this, new SaveAttachmentWithUFCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveAttachmentWithUFAsync(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, int rowIndex, string tableName) {
            this.SaveAttachmentWithUFAsync(requestItem, attachmentInfo, isIssuing, rowIndex, tableName, null);
        }
        
        /// <summary>
        /// Builds the five-element array in the order OnBeginSaveAttachmentWithUF reads it.
        /// rowIndex is boxed as an int here, which matches the int cast on the reading side.
        /// </summary>
        public void SaveAttachmentWithUFAsync(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, int rowIndex, string tableName, object userState) {
            if ((this.onBeginSaveAttachmentWithUFDelegate == null)) {
                this.onBeginSaveAttachmentWithUFDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginSaveAttachmentWithUF);
            }
            if ((this.onEndSaveAttachmentWithUFDelegate == null)) {
                this.onEndSaveAttachmentWithUFDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndSaveAttachmentWithUF);
            }
            if ((this.onSaveAttachmentWithUFCompletedDelegate == null)) {
                this.onSaveAttachmentWithUFCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveAttachmentWithUFCompleted);
            }
            base.InvokeAsync(this.onBeginSaveAttachmentWithUFDelegate, new object[] {
                        requestItem,
                        attachmentInfo,
                        isIssuing,
                        rowIndex,
                        tableName}, this.onEndSaveAttachmentWithUFDelegate, this.onSaveAttachmentWithUFCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Asks the service for the attachment items of one document, identified by a long id;
        /// excludeDBUPDocument is sent unchanged and filtering, if any, is done by the service.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAttachmentIds(RequestItem requestItem, long documentId, bool excludeDBUPDocument, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAttachmentIds(requestItem, documentId, excludeDBUPDocument, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetAttachmentIds(System.IAsyncResult result) {
            return base.Channel.EndGetAttachmentIds(result);
        }
        
        /// <summary>
        /// documentId is unboxed as long from slot 1 and excludeDBUPDocument as bool from slot 2.
        /// </summary>
        private System.IAsyncResult OnBeginGetAttachmentIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            long documentId = ((long)(inValues[1]));
            bool excludeDBUPDocument = ((bool)(inValues[2]));
            return ((ICXApi)(this)).BeginGetAttachmentIds(requestItem, documentId, excludeDBUPDocument, callback, asyncState);
        }
        
        /// <summary>
        /// The returned List&lt;ItemSync&gt; is stored by reference in the result array, so the
        /// completed handler receives the same list object the channel produced.
        /// </summary>
        private object[] OnEndGetAttachmentIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetAttachmentIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAttachmentIdsCompleted with the list, or with the error if the call failed.
        /// </summary>
        private void OnGetAttachmentIdsCompleted(object state) {
            if ((this.GetAttachmentIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAttachmentIdsCompleted(this, new GetAttachmentIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAttachmentIdsAsync(RequestItem requestItem, long documentId, bool excludeDBUPDocument) {
            this.GetAttachmentIdsAsync(requestItem, documentId, excludeDBUPDocument, null);
        }
        
        /// <summary>
        /// Starts the lookup; several lookups may be in flight at once, and each completion carries
        /// its own userState to tell them apart.
        /// </summary>
        public void GetAttachmentIdsAsync(RequestItem requestItem, long documentId, bool excludeDBUPDocument, object userState) {
            if ((this.onBeginGetAttachmentIdsDelegate == null)) {
                this.onBeginGetAttachmentIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAttachmentIds);
            }
            if ((this.onEndGetAttachmentIdsDelegate == null)) {
                this.onEndGetAttachmentIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAttachmentIds);
            }
            if ((this.onGetAttachmentIdsCompletedDelegate == null)) {
                this.onGetAttachmentIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAttachmentIdsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAttachmentIdsDelegate, new object[] {
                        requestItem,
                        documentId,
                        excludeDBUPDocument}, this.onEndGetAttachmentIdsDelegate, this.onGetAttachmentIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Requests timesheet items selected by a GenericFilter; the filter is passed through
        /// unchanged to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetTimesheetItems(RequestItem requestItem, GenericFilter filter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTimesheetItems(requestItem, filter, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.TimesheetItem> ICXApi.EndGetTimesheetItems(System.IAsyncResult result) {
            return base.Channel.EndGetTimesheetItems(result);
        }
        
        /// <summary>
        /// Slot 0 is requestItem and slot 1 the filter. A null filter casts back to null and is
        /// forwarded as it is.
        /// </summary>
        private System.IAsyncResult OnBeginGetTimesheetItems(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            GenericFilter filter = ((GenericFilter)(inValues[1]));
            return ((ICXApi)(this)).BeginGetTimesheetItems(requestItem, filter, callback, asyncState);
        }
        
        /// <summary>
        /// The List&lt;TimesheetItem&gt; result becomes the sole element of the array that reaches
        /// GetTimesheetItemsCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetTimesheetItems(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.TimesheetItem> retVal = ((ICXApi)(this)).EndGetTimesheetItems(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Wraps the completion state for timesheet handlers in the same way as the other completed
        /// callbacks.
        /// </summary>
        private void OnGetTimesheetItemsCompleted(object state) {
            if ((this.GetTimesheetItemsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTimesheetItemsCompleted(this, new GetTimesheetItemsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTimesheetItemsAsync(RequestItem requestItem, GenericFilter filter) {
            this.GetTimesheetItemsAsync(requestItem, filter, null);
        }
        
        /// <summary>
        /// Creates the timesheet delegates on first use and starts the call with a two-element
        /// argument array.
        /// </summary>
        public void GetTimesheetItemsAsync(RequestItem requestItem, GenericFilter filter, object userState) {
            if ((this.onBeginGetTimesheetItemsDelegate == null)) {
                this.onBeginGetTimesheetItemsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetTimesheetItems);
            }
            if ((this.onEndGetTimesheetItemsDelegate == null)) {
                this.onEndGetTimesheetItemsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetTimesheetItems);
            }
            if ((this.onGetTimesheetItemsCompletedDelegate == null)) {
                this.onGetTimesheetItemsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTimesheetItemsCompleted);
            }
            base.InvokeAsync(this.onBeginGetTimesheetItemsDelegate, new object[] {
                        requestItem,
                        filter}, this.onEndGetTimesheetItemsDelegate, this.onGetTimesheetItemsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Requests the contracts for a list of document ids in a single call and returns a
        /// List&lt;Contract&gt;.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetContracts(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetContracts(requestItem, documentIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<Contract> ICXApi.EndGetContracts(System.IAsyncResult result) {
            return base.Channel.EndGetContracts(result);
        }
        
        private System.IAsyncResult OnBeginGetContracts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // The cast restores the caller's own List<long> reference rather than a copy, so
            // changes the caller makes to that list before the request is sent can still reach the
            // service.
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetContracts(requestItem, documentIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the contract list as the single result element.
        /// </summary>
        private object[] OnEndGetContracts(System.IAsyncResult result) {
            System.Collections.Generic.List<Contract> retVal = ((ICXApi)(this)).EndGetContracts(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetContractsCompleted; Error is set and the list is absent when the call failed
        /// or the channel faulted.
        /// </summary>
        private void OnGetContractsCompleted(object state) {
            if ((this.GetContractsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetContractsCompleted(this, new GetContractsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetContractsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetContractsAsync(requestItem, documentIds, null);
        }
        
        /// <summary>
        /// Lazily creates and caches the contract delegates and starts the call with requestItem
        /// and documentIds in that order.
        /// </summary>
        public void GetContractsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginGetContractsDelegate == null)) {
                this.onBeginGetContractsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetContracts);
            }
            if ((this.onEndGetContractsDelegate == null)) {
                this.onEndGetContractsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetContracts);
            }
            if ((this.onGetContractsCompletedDelegate == null)) {
                this.onGetContractsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetContractsCompleted);
            }
            base.InvokeAsync(this.onBeginGetContractsDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetContractsDelegate, this.onGetContractsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same shape as GetContracts, but asks for the contract variations of the given document
        /// ids and returns a List&lt;ContractVariation&gt;.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetContractVariations(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetContractVariations(requestItem, documentIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ContractVariation> ICXApi.EndGetContractVariations(System.IAsyncResult result) {
            return base.Channel.EndGetContractVariations(result);
        }
        
        /// <summary>
        /// Unpacks requestItem and the id list from slots 0 and 1 and starts the variations
        /// request.
        /// </summary>
        private System.IAsyncResult OnBeginGetContractVariations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetContractVariations(requestItem, documentIds, callback, asyncState);
        }
        
        private object[] OnEndGetContractVariations(System.IAsyncResult result) {
            System.Collections.Generic.List<ContractVariation> retVal = ((ICXApi)(this)).EndGetContractVariations(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands the variations result or the error to GetContractVariationsCompleted handlers.
        /// </summary>
        private void OnGetContractVariationsCompleted(object state) {
            if ((this.GetContractVariationsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetContractVariationsCompleted(this, new GetContractVariationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetContractVariationsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetContractVariationsAsync(requestItem, documentIds, null);
        }
        
        /// <summary>
        /// Starts the variations request; as in every operation here, the call returns before any
        /// network work finishes.
        /// </summary>
        public void GetContractVariationsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginGetContractVariationsDelegate == null)) {
                this.onBeginGetContractVariationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetContractVariations);
            }
            if ((this.onEndGetContractVariationsDelegate == null)) {
                this.onEndGetContractVariationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetContractVariations);
            }
            if ((this.onGetContractVariationsCompletedDelegate == null)) {
                this.onGetContractVariationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetContractVariationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetContractVariationsDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetContractVariationsDelegate, this.onGetContractVariationsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Requests the claims for a list of document ids, following the same list-in, list-out
        /// pattern as contracts and variations.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetClaims(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClaims(requestItem, documentIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<Claim> ICXApi.EndGetClaims(System.IAsyncResult result) {
            return base.Channel.EndGetClaims(result);
        }
        
        /// <summary>
        /// Slot 0 is requestItem and slot 1 the List&lt;long&gt; of document ids, cast back by
        /// reference.
        /// </summary>
        private System.IAsyncResult OnBeginGetClaims(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetClaims(requestItem, documentIds, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the List&lt;Claim&gt; into the one-element result array.
        /// </summary>
        private object[] OnEndGetClaims(System.IAsyncResult result) {
            System.Collections.Generic.List<Claim> retVal = ((ICXApi)(this)).EndGetClaims(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetClaimsCompleted with the claims, or with Error set when the call failed.
        /// </summary>
        private void OnGetClaimsCompleted(object state) {
            if ((this.GetClaimsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetClaimsCompleted(this, new GetClaimsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the overload that also takes userState, passing null, so handlers see a null
        /// UserState for this call.
        /// </summary>
        public void GetClaimsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetClaimsAsync(requestItem, documentIds, null);
        }
    }
}
