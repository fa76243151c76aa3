/*
 * Wraps the CXApi service's paired Begin/End operations for folders, documents, document logs and
 * comments, and notifications in the event-based async pattern that ClientBase provides. Each
 * public XxxAsync call lazily creates three delegates, packs its arguments in order into an object
 * array and hands everything to InvokeAsync. The begin helper reads that array by index and calls
 * the explicit ICXApi Begin member, which forwards to the channel. When the call finishes, the end
 * helper calls the matching End member and wraps the return value in a one-element array. The
 * completed helper then turns the InvokeAsyncCompletedEventArgs into the operation's own args type
 * and raises its event. The cached delegate fields are shared by every call on one client
 * instance, and the order of arguments in each XxxAsync array must match the indexes its begin
 * helper reads.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        
        /// <param name="currentFolderId">Необходимо передать данный ID, чтобы сервис мог ограничить выборку папок по уровню вложенности (например, ID рутовой папки)</param>
        public void GetFolderIdsAsync(RequestItem requestItem, int currentFolderId, object userState) {
            // The three delegates are created on the first call and kept in fields. Every later
            // call on this client instance reuses them instead of allocating new ones.
            if ((this.onBeginGetFolderIdsDelegate == null)) {
                this.onBeginGetFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetFolderIds);
            }
            if ((this.onEndGetFolderIdsDelegate == null)) {
                this.onEndGetFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetFolderIds);
            }
            // SendOrPostCallback is the shape InvokeAsync needs for the callback it posts once the
            // operation has finished.
            if ((this.onGetFolderIdsCompletedDelegate == null)) {
                this.onGetFolderIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFolderIdsCompleted);
            }
            // InvokeAsync runs the begin delegate with this array and later the end delegate. It
            // posts the completed callback through the context captured when this call was made,
            // for example a UI thread. userState comes back unchanged as UserState. The order
            // here, requestItem then currentFolderId, is the order the begin helper reads by
            // index.
            base.InvokeAsync(this.onBeginGetFolderIdsDelegate, new object[] {
                        requestItem,
                        currentFolderId}, this.onEndGetFolderIdsDelegate, this.onGetFolderIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through an
        /// ICXApi reference. That is why the private helpers cast this to ICXApi. EditorBrowsable
        /// Advanced hides it from default member lists.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetNotAccessibleFolderIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
            // Forwards straight to the channel proxy. The callback and asyncState go through
            // untouched, so completion is signalled to whoever started the call, here InvokeAsync.
            return base.Channel.BeginGetNotAccessibleFolderIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetNotAccessibleFolderIds(System.IAsyncResult result) {
            // Must receive the IAsyncResult returned by the matching Begin call on the same
            // channel. An error reported for the call surfaces as an exception from this End call.
            return base.Channel.EndGetNotAccessibleFolderIds(result);
        }
        
        /// <summary>
        /// Begin delegate for InvokeAsync. inValues is the array built in
        /// GetNotAccessibleFolderIdsAsync, so index 0 is the request item and index 1 the folder
        /// id.
        /// </summary>
        private System.IAsyncResult OnBeginGetNotAccessibleFolderIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // This is a reference cast, so a null request item passes through as null and reaches
            // the channel unchanged.
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // Unboxing cast, so the element must be a boxed int. With
            // GetNotAccessibleFolderIdsAsync(req, 5), inValues[1] holds a boxed 5 and this yields
            // 5. A boxed value of any other type here would throw InvalidCastException.
            int currentFolderId = ((int)(inValues[1]));
            return ((ICXApi)(this)).BeginGetNotAccessibleFolderIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate. InvokeAsync calls it once the channel completes, and the array it returns
        /// becomes Results in the completed args.
        /// </summary>
        private object[] OnEndGetNotAccessibleFolderIds(System.IAsyncResult result) {
            // If this End call throws, InvokeAsync reports the exception as Error in the completed
            // args instead of letting it escape on the completion thread.
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetNotAccessibleFolderIds(result);
            // The result is wrapped in a one-element array, so Results[0] holds the ItemSync list.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs when InvokeAsync posts the completion. state is always the
        /// InvokeAsyncCompletedEventArgs that InvokeAsync built.
        /// </summary>
        private void OnGetNotAccessibleFolderIdsCompleted(object state) {
            // If nothing is subscribed, the result and any error are simply discarded.
            if ((this.GetNotAccessibleFolderIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are passed unchanged into the
                // operation-specific args type, which is what subscribers receive.
                this.GetNotAccessibleFolderIdsCompleted(this, new GetNotAccessibleFolderIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// <param name="currentFolderId">Необходимо передать данный ID, чтобы сервис мог ограничить выборку папок по уровню вложенности (например, ID рутовой папки)</param>
        /// Возвращает список недоступных папок
        /// </summary>
        public void GetNotAccessibleFolderIdsAsync(RequestItem requestItem, int currentFolderId) {
            // This overload passes null as userState. Overlapping calls made this way cannot be
            // told apart in the completed handler.
            this.GetNotAccessibleFolderIdsAsync(requestItem, currentFolderId, null);
        }
        
        /// <summary>
        /// Follows the same steps as the other XxxAsync methods. Its array order, requestItem then
        /// currentFolderId, must match indexes 0 and 1 in OnBeginGetNotAccessibleFolderIds.
        /// </summary>
        public void GetNotAccessibleFolderIdsAsync(RequestItem requestItem, int currentFolderId, object userState) {
            // Lazy creation: the first call on this instance fills the field, and later calls skip
            // straight to the reuse.
            if ((this.onBeginGetNotAccessibleFolderIdsDelegate == null)) {
                this.onBeginGetNotAccessibleFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetNotAccessibleFolderIds);
            }
            if ((this.onEndGetNotAccessibleFolderIdsDelegate == null)) {
                this.onEndGetNotAccessibleFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetNotAccessibleFolderIds);
            }
            if ((this.onGetNotAccessibleFolderIdsCompletedDelegate == null)) {
                this.onGetNotAccessibleFolderIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotAccessibleFolderIdsCompleted);
            }
            // The int currentFolderId is boxed into the array here and unboxed again in the begin
            // helper.
            base.InvokeAsync(this.onBeginGetNotAccessibleFolderIdsDelegate, new object[] {
                        requestItem,
                        currentFolderId}, this.onEndGetNotAccessibleFolderIdsDelegate, this.onGetNotAccessibleFolderIdsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetFilteredDocumentIdsForDownloading(RequestItem requestItem, Filter filter, System.AsyncCallback callback, object asyncState) {
            // Passes the Filter object through to the channel as given. This client does no checks
            // or defaults on it.
            return base.Channel.BeginGetFilteredDocumentIdsForDownloading(requestItem, filter, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetFilteredDocumentIdsForDownloading(System.IAsyncResult result) {
            // The ItemSync list comes from the service response. On failure this throws instead of
            // returning.
            return base.Channel.EndGetFilteredDocumentIdsForDownloading(result);
        }

        /// <summary>
        /// Index 0 is the request item and index 1 the filter, matching the array built in
        /// GetFilteredDocumentIdsForDownloadingAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetFilteredDocumentIdsForDownloading(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // This is a reference cast, so a null filter stays null. An object of another
            // reference type in this slot would throw InvalidCastException.
            Filter filter = ((Filter)(inValues[1]));
            return ((ICXApi)(this)).BeginGetFilteredDocumentIdsForDownloading(requestItem, filter, callback, asyncState);
        }
        
        private object[] OnEndGetFilteredDocumentIdsForDownloading(System.IAsyncResult result) {
            // Any exception from this End call is turned by InvokeAsync into the Error of the
            // completed args.
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetFilteredDocumentIdsForDownloading(result);
            // Results[0] holds the ItemSync list returned for the filter.
            return new object[] {
                    retVal};
        }
        
        private void OnGetFilteredDocumentIdsForDownloadingCompleted(object state) {
            // Without subscribers the completed result is dropped.
            if ((this.GetFilteredDocumentIdsForDownloadingCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the generic completion args in
                // GetFilteredDocumentIdsForDownloadingCompletedEventArgs for subscribers.
                this.GetFilteredDocumentIdsForDownloadingCompleted(this, new GetFilteredDocumentIdsForDownloadingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Возвращает список ID документов, которые нужно скачать согласна фильтру с учетом ограничений пользователя
        /// </summary>
        public void GetFilteredDocumentIdsForDownloadingAsync(RequestItem requestItem, Filter filter) {
            // Delegates to the three-argument overload with null userState.
            this.GetFilteredDocumentIdsForDownloadingAsync(requestItem, filter, null);
        }
        
        /// <summary>
        /// Builds the two-element array {requestItem, filter} in the order
        /// OnBeginGetFilteredDocumentIdsForDownloading reads it.
        /// </summary>
        public void GetFilteredDocumentIdsForDownloadingAsync(RequestItem requestItem, Filter filter, object userState) {
            if ((this.onBeginGetFilteredDocumentIdsForDownloadingDelegate == null)) {
                this.onBeginGetFilteredDocumentIdsForDownloadingDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetFilteredDocumentIdsForDownloading);
            }
            if ((this.onEndGetFilteredDocumentIdsForDownloadingDelegate == null)) {
                this.onEndGetFilteredDocumentIdsForDownloadingDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetFilteredDocumentIdsForDownloading);
            }
            if ((this.onGetFilteredDocumentIdsForDownloadingCompletedDelegate == null)) {
                this.onGetFilteredDocumentIdsForDownloadingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFilteredDocumentIdsForDownloadingCompleted);
            }
            // The filter object is stored in the array by reference and reaches the channel only
            // when the begin delegate runs.
            base.InvokeAsync(this.onBeginGetFilteredDocumentIdsForDownloadingDelegate, new object[] {
                        requestItem,
                        filter}, this.onEndGetFilteredDocumentIdsForDownloadingDelegate, this.onGetFilteredDocumentIdsForDownloadingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetDocument(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState) {
            // docId is passed to the channel as a 64-bit id.
            return base.Channel.BeginGetDocument(requestItem, docId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CxDocument ICXApi.EndGetDocument(System.IAsyncResult result) {
            // Returns the single CxDocument that the channel produced for this call.
            return base.Channel.EndGetDocument(result);
        }
        
        /// <summary>
        /// Unpacks the array from GetDocumentAsync: index 0 is the request item and index 1 the
        /// boxed long id.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // The unbox works even for a call like GetDocumentAsync(req, 42). The literal is
            // converted to long at the parameter, before boxing, so inValues[1] holds a boxed long
            // 42 and not a boxed int.
            long docId = ((long)(inValues[1]));
            return ((ICXApi)(this)).BeginGetDocument(requestItem, docId, callback, asyncState);
        }
        
        private object[] OnEndGetDocument(System.IAsyncResult result) {
            // If EndGetDocument throws, InvokeAsync reports the exception as Error and Results is
            // not used.
            CxDocument retVal = ((ICXApi)(this)).EndGetDocument(result);
            // Results[0] is the CxDocument, or whatever null the channel returned.
            return new object[] {
                    retVal};
        }
        
        private void OnGetDocumentCompleted(object state) {
            // The event is raised only when a handler is attached. Otherwise the document result
            // is lost.
            if ((this.GetDocumentCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Builds GetDocumentCompletedEventArgs from the generic args, keeping UserState so
                // callers can match the response to their request.
                this.GetDocumentCompleted(this, new GetDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Загружает документ с карточкой с наименьшим ID из всех файлов по заданному ID документа
        /// </summary>
        public void GetDocumentAsync(RequestItem requestItem, long docId) {
            // Uses null as userState.
            this.GetDocumentAsync(requestItem, docId, null);
        }
        
        /// <summary>
        /// Packs {requestItem, docId} for OnBeginGetDocument. The long is boxed here.
        /// </summary>
        public void GetDocumentAsync(RequestItem requestItem, long docId, object userState) {
            if ((this.onBeginGetDocumentDelegate == null)) {
                this.onBeginGetDocumentDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetDocument);
            }
            if ((this.onEndGetDocumentDelegate == null)) {
                this.onEndGetDocumentDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetDocument);
            }
            if ((this.onGetDocumentCompletedDelegate == null)) {
                this.onGetDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentCompleted);
            }
            // Each call starts its own operation. Calls that overlap complete independently, in
            // whatever order the service answers.
            base.InvokeAsync(this.onBeginGetDocumentDelegate, new object[] {
                        requestItem,
                        docId}, this.onEndGetDocumentDelegate, this.onGetDocumentCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetDocumentLogs(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState) {
            // Same signature as BeginGetDocument, but the channel returns a list of logs rather
            // than a document.
            return base.Channel.BeginGetDocumentLogs(requestItem, docId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CxDocumentLog> ICXApi.EndGetDocumentLogs(System.IAsyncResult result) {
            // The result is a list of CxDocumentLog entries for the requested id.
            return base.Channel.EndGetDocumentLogs(result);
        }

        /// <summary>
        /// Index 0 is the request item and index 1 the document id, unboxed as long just as in
        /// OnBeginGetDocument.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocumentLogs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            long docId = ((long)(inValues[1]));
            return ((ICXApi)(this)).BeginGetDocumentLogs(requestItem, docId, callback, asyncState);
        }
        
        private object[] OnEndGetDocumentLogs(System.IAsyncResult result) {
            // Exceptions thrown here end up as Error in the completed args.
            System.Collections.Generic.List<CxDocumentLog> retVal = ((ICXApi)(this)).EndGetDocumentLogs(result);
            // Results[0] holds the log list.
            return new object[] {
                    retVal};
        }
        
        private void OnGetDocumentLogsCompleted(object state) {
            // No subscriber means the log list is discarded.
            if ((this.GetDocumentLogsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the generic completion data in GetDocumentLogsCompletedEventArgs.
                this.GetDocumentLogsCompleted(this, new GetDocumentLogsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Возвращает логи по заданному документу
        /// </summary>
        public void GetDocumentLogsAsync(RequestItem requestItem, long docId) {
            // Passes null as userState.
            this.GetDocumentLogsAsync(requestItem, docId, null);
        }
        
        /// <summary>
        /// The array order {requestItem, docId} is relied on by OnBeginGetDocumentLogs.
        /// </summary>
        public void GetDocumentLogsAsync(RequestItem requestItem, long docId, object userState) {
            if ((this.onBeginGetDocumentLogsDelegate == null)) {
                this.onBeginGetDocumentLogsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetDocumentLogs);
            }
            if ((this.onEndGetDocumentLogsDelegate == null)) {
                this.onEndGetDocumentLogsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetDocumentLogs);
            }
            if ((this.onGetDocumentLogsCompletedDelegate == null)) {
                this.onGetDocumentLogsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentLogsCompleted);
            }
            // Every operation in this client has its own set of three delegate fields, so this
            // call does not disturb the delegates that other operations have cached.
            base.InvokeAsync(this.onBeginGetDocumentLogsDelegate, new object[] {
                        requestItem,
                        docId}, this.onEndGetDocumentLogsDelegate, this.onGetDocumentLogsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetDocumentComments(RequestItem requestItem, System.Collections.Generic.Dictionary<long, int> documents, System.AsyncCallback callback, object asyncState) {
            // The dictionary of long keys and int values goes to the channel unchanged. This
            // client never reads or validates its entries.
            return base.Channel.BeginGetDocumentComments(requestItem, documents, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CxDocumentLog> ICXApi.EndGetDocumentComments(System.IAsyncResult result) {
            // Returns CxDocumentLog entries, the same element type that EndGetDocumentLogs
            // returns.
            return base.Channel.EndGetDocumentComments(result);
        }

        /// <summary>
        /// Unpacks the array from GetDocumentCommentsAsync: index 0 is the request item and index 1
        /// the dictionary.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocumentComments(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // This is a reference cast, so a null dictionary passes as null. Only a
            // Dictionary<long, int> is accepted. Any other dictionary type in this slot throws
            // InvalidCastException.
            System.Collections.Generic.Dictionary<long, int> documents = ((System.Collections.Generic.Dictionary<long, int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetDocumentComments(requestItem, documents, callback, asyncState);
        }
        
        private object[] OnEndGetDocumentComments(System.IAsyncResult result) {
            // An exception from the End call is reported through Error instead of being thrown
            // here.
            System.Collections.Generic.List<CxDocumentLog> retVal = ((ICXApi)(this)).EndGetDocumentComments(result);
            // Results[0] holds the returned log entries.
            return new object[] {
                    retVal};
        }
        
        private void OnGetDocumentCommentsCompleted(object state) {
            // Comments are delivered only to attached handlers.
            if ((this.GetDocumentCommentsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the completion data in GetDocumentCommentsCompletedEventArgs.
                this.GetDocumentCommentsCompleted(this, new GetDocumentCommentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Возвращает комментарии по заданным документам
        /// </summary>
        public void GetDocumentCommentsAsync(RequestItem requestItem, System.Collections.Generic.Dictionary<long, int> documents) {
            // Forwards with null userState.
            this.GetDocumentCommentsAsync(requestItem, documents, null);
        }
        
        /// <summary>
        /// The same dictionary instance is stored in the array by reference. If the caller changes
        /// it after this call but before the begin delegate runs, the channel sees those changes.
        /// </summary>
        public void GetDocumentCommentsAsync(RequestItem requestItem, System.Collections.Generic.Dictionary<long, int> documents, object userState) {
            if ((this.onBeginGetDocumentCommentsDelegate == null)) {
                this.onBeginGetDocumentCommentsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetDocumentComments);
            }
            if ((this.onEndGetDocumentCommentsDelegate == null)) {
                this.onEndGetDocumentCommentsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetDocumentComments);
            }
            if ((this.onGetDocumentCommentsCompletedDelegate == null)) {
                this.onGetDocumentCommentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentCommentsCompleted);
            }
            // The array is {requestItem, documents}, in the order OnBeginGetDocumentComments reads
            // it.
            base.InvokeAsync(this.onBeginGetDocumentCommentsDelegate, new object[] {
                        requestItem,
                        documents}, this.onEndGetDocumentCommentsDelegate, this.onGetDocumentCommentsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetDocuments(RequestItem requestItem, System.Collections.Generic.List<long> docIds, System.AsyncCallback callback, object asyncState) {
            // The id list is passed as a single argument. Batching or splitting, if any, happens
            // beyond this client.
            return base.Channel.BeginGetDocuments(requestItem, docIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CxDocument> ICXApi.EndGetDocuments(System.IAsyncResult result) {
            // Returns a list of CxDocument for the ids that were sent.
            return base.Channel.EndGetDocuments(result);
        }

        /// <summary>
        /// Index 0 is the request item and index 1 the id list.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocuments(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // This is a reference cast, so a null list passes through as null to
            // BeginGetDocuments.
            System.Collections.Generic.List<long> docIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetDocuments(requestItem, docIds, callback, asyncState);
        }
        
        private object[] OnEndGetDocuments(System.IAsyncResult result) {
            // If the End call throws, the list is never produced and the completed args carry the
            // error.
            System.Collections.Generic.List<CxDocument> retVal = ((ICXApi)(this)).EndGetDocuments(result);
            // Results[0] holds the CxDocument list.
            return new object[] {
                    retVal};
        }
        
        private void OnGetDocumentsCompleted(object state) {
            // Without subscribers the documents are discarded.
            if ((this.GetDocumentsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the generic args in GetDocumentsCompletedEventArgs for subscribers.
                this.GetDocumentsCompleted(this, new GetDocumentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Возвращает карточки по заданным ID документов
        /// </summary>
        public void GetDocumentsAsync(RequestItem requestItem, System.Collections.Generic.List<long> docIds) {
            // Uses null as userState.
            this.GetDocumentsAsync(requestItem, docIds, null);
        }
        
        /// <summary>
        /// Packs {requestItem, docIds}. The list is shared by reference with the caller until the
        /// begin delegate runs.
        /// </summary>
        public void GetDocumentsAsync(RequestItem requestItem, System.Collections.Generic.List<long> docIds, object userState) {
            if ((this.onBeginGetDocumentsDelegate == null)) {
                this.onBeginGetDocumentsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetDocuments);
            }
            if ((this.onEndGetDocumentsDelegate == null)) {
                this.onEndGetDocumentsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetDocuments);
            }
            if ((this.onGetDocumentsCompletedDelegate == null)) {
                this.onGetDocumentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentsCompleted);
            }
            // Completion is posted back through the context captured here. Handlers for a call
            // made on a UI thread therefore run on that thread.
            base.InvokeAsync(this.onBeginGetDocumentsDelegate, new object[] {
                        requestItem,
                        docIds}, this.onEndGetDocumentsDelegate, this.onGetDocumentsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetUpdatedDocuments(RequestItem requestItem, System.Collections.Generic.Dictionary<long, long> requestedDocs, System.AsyncCallback callback, object asyncState) {
            // The Dictionary<long, long> is sent as given. This client does not compare its keys
            // or values, so whatever selection the service makes happens there.
            return base.Channel.BeginGetUpdatedDocuments(requestItem, requestedDocs, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CxDocument> ICXApi.EndGetUpdatedDocuments(System.IAsyncResult result) {
            // Returns the CxDocument list that the service chose for the given dictionary.
            return base.Channel.EndGetUpdatedDocuments(result);
        }

        /// <summary>
        /// Index 0 is the request item and index 1 the dictionary.
        /// </summary>
        private System.IAsyncResult OnBeginGetUpdatedDocuments(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // The cast accepts only a Dictionary<long, long> or null. A dictionary with other key
            // or value types would throw InvalidCastException.
            System.Collections.Generic.Dictionary<long, long> requestedDocs = ((System.Collections.Generic.Dictionary<long, long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetUpdatedDocuments(requestItem, requestedDocs, callback, asyncState);
        }
        
        private object[] OnEndGetUpdatedDocuments(System.IAsyncResult result) {
            // Failures surface here and reach subscribers as Error.
            System.Collections.Generic.List<CxDocument> retVal = ((ICXApi)(this)).EndGetUpdatedDocuments(result);
            // Results[0] holds the CxDocument list.
            return new object[] {
                    retVal};
        }
        
        private void OnGetUpdatedDocumentsCompleted(object state) {
            // Nothing is raised if no handler is attached.
            if ((this.GetUpdatedDocumentsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the generic args in GetUpdatedDocumentsCompletedEventArgs.
                this.GetUpdatedDocumentsCompleted(this, new GetUpdatedDocumentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Возвращает карточки по заданным ID документов, у которых версионный номер
        /// (ключ словаря) не совпдает с фактическим (значение словаря)
        /// </summary>
        public void GetUpdatedDocumentsAsync(RequestItem requestItem, System.Collections.Generic.Dictionary<long, long> requestedDocs) {
            // Passes null as userState.
            this.GetUpdatedDocumentsAsync(requestItem, requestedDocs, null);
        }
        
        /// <summary>
        /// The array order {requestItem, requestedDocs} matches the indexes in
        /// OnBeginGetUpdatedDocuments.
        /// </summary>
        public void GetUpdatedDocumentsAsync(RequestItem requestItem, System.Collections.Generic.Dictionary<long, long> requestedDocs, object userState) {
            if ((this.onBeginGetUpdatedDocumentsDelegate == null)) {
                this.onBeginGetUpdatedDocumentsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetUpdatedDocuments);
            }
            if ((this.onEndGetUpdatedDocumentsDelegate == null)) {
                this.onEndGetUpdatedDocumentsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetUpdatedDocuments);
            }
            if ((this.onGetUpdatedDocumentsCompletedDelegate == null)) {
                this.onGetUpdatedDocumentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUpdatedDocumentsCompleted);
            }
            base.InvokeAsync(this.onBeginGetUpdatedDocumentsDelegate, new object[] {
                        requestItem,
                        requestedDocs}, this.onEndGetUpdatedDocumentsDelegate, this.onGetUpdatedDocumentsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetNotifications(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            // The only input is the request item.
            return base.Channel.BeginGetNotifications(requestItem, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<Notification> ICXApi.EndGetNotifications(System.IAsyncResult result) {
            // Returns the Notification list from the channel.
            return base.Channel.EndGetNotifications(result);
        }

        /// <summary>
        /// The array built in GetNotificationsAsync has one element, so only index 0 is read here.
        /// </summary>
        private System.IAsyncResult OnBeginGetNotifications(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetNotifications(requestItem, callback, asyncState);
        }
        
        private object[] OnEndGetNotifications(System.IAsyncResult result) {
            // If this End call throws, InvokeAsync reports it as Error.
            System.Collections.Generic.List<Notification> retVal = ((ICXApi)(this)).EndGetNotifications(result);
            // Results[0] holds the Notification list.
            return new object[] {
                    retVal};
        }
        
        private void OnGetNotificationsCompleted(object state) {
            // Notifications are discarded if no handler is attached.
            if ((this.GetNotificationsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the generic args in GetNotificationsCompletedEventArgs.
                this.GetNotificationsCompleted(this, new GetNotificationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Возвращает список выполняющихся заявок на задачи
        /// </summary>
        public void GetNotificationsAsync(RequestItem requestItem) {
            // Forwards with null userState.
            this.GetNotificationsAsync(requestItem, null);
        }
        
        /// <summary>
        /// This is the only operation in this file whose argument array has a single element.
        /// </summary>
        public void GetNotificationsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetNotificationsDelegate == null)) {
                this.onBeginGetNotificationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetNotifications);
            }
            if ((this.onEndGetNotificationsDelegate == null)) {
                this.onEndGetNotificationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetNotifications);
            }
            if ((this.onGetNotificationsCompletedDelegate == null)) {
                this.onGetNotificationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotificationsCompleted);
            }
            // The array {requestItem} has length 1, which is what OnBeginGetNotifications expects.
            base.InvokeAsync(this.onBeginGetNotificationsDelegate, new object[] {
                        requestItem}, this.onEndGetNotificationsDelegate, this.onGetNotificationsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginTickOffNotifications(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            // The list of long ids goes to the channel unchanged.
            return base.Channel.BeginTickOffNotifications(requestItem, documentIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndTickOffNotifications(System.IAsyncResult result) {
            // Returns the bool the channel produced. What true or false means is decided by the
            // service.
            return base.Channel.EndTickOffNotifications(result);
        }

        /// <summary>
        /// Index 0 is the request item and index 1 the id list built in TickOffNotificationsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginTickOffNotifications(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // This is a reference cast, so a null id list is forwarded as null.
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginTickOffNotifications(requestItem, documentIds, callback, asyncState);
        }
        
        private object[] OnEndTickOffNotifications(System.IAsyncResult result) {
            // An exception here means no bool is produced, and the completed args carry the error
            // instead.
            bool retVal = ((ICXApi)(this)).EndTickOffNotifications(result);
            // The bool is boxed into Results[0], so it has to be unboxed again when read back from
            // the object array.
            return new object[] {
                    retVal};
        }
        
        private void OnTickOffNotificationsCompleted(object state) {
            // Without subscribers the outcome is never seen by anyone.
            if ((this.TickOffNotificationsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the generic args in TickOffNotificationsCompletedEventArgs.
                this.TickOffNotificationsCompleted(this, new TickOffNotificationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Помечает выполнение действия по заявке на задачу
        /// </summary>
        public void TickOffNotificationsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            // Passes null as userState.
            this.TickOffNotificationsAsync(requestItem, documentIds, null);
        }
        
        /// <summary>
        /// Packs {requestItem, documentIds} in the order OnBeginTickOffNotifications reads.
        /// </summary>
        public void TickOffNotificationsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginTickOffNotificationsDelegate == null)) {
                this.onBeginTickOffNotificationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginTickOffNotifications);
            }
            if ((this.onEndTickOffNotificationsDelegate == null)) {
                this.onEndTickOffNotificationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndTickOffNotifications);
            }
            if ((this.onTickOffNotificationsCompletedDelegate == null)) {
                this.onTickOffNotificationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTickOffNotificationsCompleted);
            }
            // The list is passed by reference, so later changes by the caller before the begin
            // delegate runs reach the channel.
            base.InvokeAsync(this.onBeginTickOffNotificationsDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndTickOffNotificationsDelegate, this.onTickOffNotificationsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginSyncNotifications(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, System.Collections.Generic.List<long> tickOffNotificationIds, System.AsyncCallback callback, object asyncState) {
            // Passes four inputs to the channel: the request item, the two to-do enums and a list
            // of ids.
            return base.Channel.BeginSyncNotifications(requestItem, todoItemType, todoListStyle, tickOffNotificationIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<Notification> ICXApi.EndSyncNotifications(System.IAsyncResult result) {
            // Returns a Notification list, the same element type that GetNotifications returns.
            return base.Channel.EndSyncNotifications(result);
        }

        private System.IAsyncResult OnBeginSyncNotifications(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // The enum values are unboxed from the array. Swapping the two enum positions when
            // building the array would make these casts fail.
            ToDoItemType todoItemType = ((ToDoItemType)(inValues[1]));
            ToDoListStyle todoListStyle = ((ToDoListStyle)(inValues[2]));
            // This is a reference cast, so a null id list is forwarded as null.
            System.Collections.Generic.List<long> tickOffNotificationIds = ((System.Collections.Generic.List<long>)(inValues[3]));
            return ((ICXApi)(this)).BeginSyncNotifications(requestItem, todoItemType, todoListStyle, tickOffNotificationIds, callback, asyncState);
        }
        
        private object[] OnEndSyncNotifications(System.IAsyncResult result) {
            // A failure here reaches subscribers as Error.
            System.Collections.Generic.List<Notification> retVal = ((ICXApi)(this)).EndSyncNotifications(result);
            // Results[0] holds the Notification list.
            return new object[] {
                    retVal};
        }
        
        private void OnSyncNotificationsCompleted(object state) {
            // The notification list is dropped if no handler is attached.
            if ((this.SyncNotificationsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Wraps the generic args in SyncNotificationsCompletedEventArgs.
                this.SyncNotificationsCompleted(this, new SyncNotificationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Делает сику по заявкам на задачи
        /// </summary>
        public void SyncNotificationsAsync(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, System.Collections.Generic.List<long> tickOffNotificationIds) {
            // Forwards all four arguments unchanged and adds null as userState.
            this.SyncNotificationsAsync(requestItem, todoItemType, todoListStyle, tickOffNotificationIds, null);
        }
    }
}
