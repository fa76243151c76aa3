/*
 * Exposes a group of CX API service operations (revision files and thumbnails, error reports, PDF
 * downloads, document ID lists), plus opening and closing the channel, through the event-based
 * asynchronous pattern on top of a WCF ClientBase. Each operation follows the same chain. The
 * public ...Async method caches three delegates on first use and passes its arguments, boxed into
 * an object[], to base.InvokeAsync. InvokeAsync calls the OnBegin helper, which unboxes the array
 * by position and calls the explicit ICXApi Begin member; that member forwards to base.Channel.
 * When the call finishes, the OnEnd helper calls the matching End member and wraps its value in a
 * one-element array, and the OnCompleted callback raises the public Completed event.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    public partial class CXApiClient : System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>, LORDAVIO.Client.Connector.CXApi.ICXApi, LORDAVIO.Client.Connector.CXApi.ISynchronisationService {
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts when the revision-file call
        /// finishes. state is ClientBase's InvokeAsyncCompletedEventArgs: Results holds the array
        /// built by the end helper, or null when the call failed, and Error carries any exception
        /// thrown by the End call. When no handler is attached, the outcome is discarded, including
        /// any error.
        /// </summary>
        private void OnGetRevisionFileCompleted(object state) {
            if ((this.GetRevisionFileCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRevisionFileCompleted(this, new GetRevisionFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Overload without user state that forwards null. Handlers then get null in UserState and
        /// cannot use it to tell several concurrent revision-file calls apart.
        /// </summary>
        public void GetRevisionFileAsync(RequestItem requestItem, int revisionId, int chunkId) {
            this.GetRevisionFileAsync(requestItem, revisionId, chunkId, null);
        }
        
        /// <summary>
        /// Creates the begin, end and completion delegates only when their fields are still null,
        /// so later calls reuse the same instances. The arguments are boxed in the order
        /// requestItem, revisionId, chunkId, and the begin helper must read them back at those same
        /// indices.
        /// </summary>
        public void GetRevisionFileAsync(RequestItem requestItem, int revisionId, int chunkId, object userState) {
            if ((this.onBeginGetRevisionFileDelegate == null)) {
                this.onBeginGetRevisionFileDelegate = new BeginOperationDelegate(this.OnBeginGetRevisionFile);
            }
            if ((this.onEndGetRevisionFileDelegate == null)) {
                this.onEndGetRevisionFileDelegate = new EndOperationDelegate(this.OnEndGetRevisionFile);
            }
            if ((this.onGetRevisionFileCompletedDelegate == null)) {
                this.onGetRevisionFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRevisionFileCompleted);
            }
            // InvokeAsync captures the current synchronization context, starts the call through
            // the begin delegate, and later posts the completion delegate on that context. In a UI
            // application the Completed event is therefore raised on the thread that made the
            // call, not on a WCF I/O thread.
            base.InvokeAsync(this.onBeginGetRevisionFileDelegate, new object[] {
                        requestItem,
                        revisionId,
                        chunkId}, this.onEndGetRevisionFileDelegate, this.onGetRevisionFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit ICXApi implementation that passes the call straight to the channel proxy held
        /// by ClientBase. Because it is explicit, it can only be reached through an ICXApi
        /// reference, which is why the helpers below cast this. EditorBrowsable Advanced keeps it
        /// out of ordinary IntelliSense lists.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetRevisionThumbFile(RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRevisionThumbFile(requestItem, revisionId, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the thumbnail call started by the matching Begin member and must receive that
        /// call's IAsyncResult. A failed call surfaces here as an exception, which InvokeAsync
        /// captures into the completion's Error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetRevisionThumbFile(System.IAsyncResult result) {
            return base.Channel.EndGetRevisionThumbFile(result);
        }
        
        /// <summary>
        /// Unpacks the boxed arguments by position. Index 0 must hold a RequestItem and index 1 a
        /// boxed int; an array built in another order, or holding another boxed type, fails here
        /// with an InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetRevisionThumbFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int revisionId = ((int)(inValues[1]));
            // The cast to ICXApi is required because the Begin member is implemented explicitly
            // and is not visible on the class type itself.
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetRevisionThumbFile(requestItem, revisionId, callback, asyncState);
        }
        
        /// <summary>
        /// EndOperationDelegate must return object[], so the single FileResponse is placed at index
        /// 0. The whole array is later handed to the completed-event arguments as Results.
        /// </summary>
        private object[] OnEndGetRevisionThumbFile(System.IAsyncResult result) {
            FileResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetRevisionThumbFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Turns the generic completion state into the typed GetRevisionThumbFileCompletedEventArgs
        /// and raises the event, passing Results, Error, Cancelled and UserState unchanged. Nothing
        /// happens if no handler is subscribed.
        /// </summary>
        private void OnGetRevisionThumbFileCompleted(object state) {
            if ((this.GetRevisionThumbFileCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRevisionThumbFileCompleted(this, new GetRevisionThumbFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null user state; see the four-argument overload for the delegate setup.
        /// </summary>
        public void GetRevisionThumbFileAsync(RequestItem requestItem, int revisionId) {
            this.GetRevisionThumbFileAsync(requestItem, revisionId, null);
        }
        
        /// <summary>
        /// Two values are boxed here, requestItem then revisionId, matching indices 0 and 1 in
        /// OnBeginGetRevisionThumbFile. The three delegates are created on first use and reused on
        /// every later call.
        /// </summary>
        public void GetRevisionThumbFileAsync(RequestItem requestItem, int revisionId, object userState) {
            if ((this.onBeginGetRevisionThumbFileDelegate == null)) {
                this.onBeginGetRevisionThumbFileDelegate = new BeginOperationDelegate(this.OnBeginGetRevisionThumbFile);
            }
            if ((this.onEndGetRevisionThumbFileDelegate == null)) {
                this.onEndGetRevisionThumbFileDelegate = new EndOperationDelegate(this.OnEndGetRevisionThumbFile);
            }
            if ((this.onGetRevisionThumbFileCompletedDelegate == null)) {
                this.onGetRevisionThumbFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRevisionThumbFileCompleted);
            }
            base.InvokeAsync(this.onBeginGetRevisionThumbFileDelegate, new object[] {
                        requestItem,
                        revisionId}, this.onEndGetRevisionThumbFileDelegate, this.onGetRevisionThumbFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the chunked thumbnail request to the channel unchanged; chunkId is not checked
        /// or adjusted here, so a negative or out-of-range value goes out as given.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetRevisionThumbFileByChunk(RequestItem requestItem, int revisionId, int chunkId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRevisionThumbFileByChunk(requestItem, revisionId, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the chunked thumbnail call and returns the service's FileResponse, or throws if the
        /// call failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetRevisionThumbFileByChunk(System.IAsyncResult result) {
            return base.Channel.EndGetRevisionThumbFileByChunk(result);
        }
        
        /// <summary>
        /// Reads three positions. For example, GetRevisionThumbFileByChunkAsync(item, 42, 3) builds
        /// inValues {item, 42, 3}, so revisionId becomes 42 and chunkId becomes 3.
        /// </summary>
        private System.IAsyncResult OnBeginGetRevisionThumbFileByChunk(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int revisionId = ((int)(inValues[1]));
            int chunkId = ((int)(inValues[2]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetRevisionThumbFileByChunk(requestItem, revisionId, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the FileResponse as the only element of the results array.
        /// </summary>
        private object[] OnEndGetRevisionThumbFileByChunk(System.IAsyncResult result) {
            FileResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetRevisionThumbFileByChunk(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetRevisionThumbFileByChunkCompleted when a handler is attached. A failed or
        /// cancelled call still raises it, with Error or Cancelled set instead of a usable result.
        /// </summary>
        private void OnGetRevisionThumbFileByChunkCompleted(object state) {
            if ((this.GetRevisionThumbFileByChunkCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRevisionThumbFileByChunkCompleted(this, new GetRevisionThumbFileByChunkCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null user state.
        /// </summary>
        public void GetRevisionThumbFileByChunkAsync(RequestItem requestItem, int revisionId, int chunkId) {
            this.GetRevisionThumbFileByChunkAsync(requestItem, revisionId, chunkId, null);
        }
        
        /// <summary>
        /// Caches the three delegates for the chunked thumbnail call. The boxed order requestItem,
        /// revisionId, chunkId must stay in step with indices 0 to 2 in
        /// OnBeginGetRevisionThumbFileByChunk.
        /// </summary>
        public void GetRevisionThumbFileByChunkAsync(RequestItem requestItem, int revisionId, int chunkId, object userState) {
            if ((this.onBeginGetRevisionThumbFileByChunkDelegate == null)) {
                this.onBeginGetRevisionThumbFileByChunkDelegate = new BeginOperationDelegate(this.OnBeginGetRevisionThumbFileByChunk);
            }
            if ((this.onEndGetRevisionThumbFileByChunkDelegate == null)) {
                this.onEndGetRevisionThumbFileByChunkDelegate = new EndOperationDelegate(this.OnEndGetRevisionThumbFileByChunk);
            }
            if ((this.onGetRevisionThumbFileByChunkCompletedDelegate == null)) {
                this.onGetRevisionThumbFileByChunkCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRevisionThumbFileByChunkCompleted);
            }
            base.InvokeAsync(this.onBeginGetRevisionThumbFileByChunkDelegate, new object[] {
                        requestItem,
                        revisionId,
                        chunkId}, this.onEndGetRevisionThumbFileByChunkDelegate, this.onGetRevisionThumbFileByChunkCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The widest call here: five values plus callback and state go to the channel unchanged.
        /// imageSize is a string and may be null or empty, since nothing here checks it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetRevisionThumbFileByPageAndChunk(RequestItem requestItem, int revisionId, int chunkId, int pageNumber, string imageSize, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRevisionThumbFileByPageAndChunk(requestItem, revisionId, chunkId, pageNumber, imageSize, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the page-and-chunk thumbnail call and returns its FileResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetRevisionThumbFileByPageAndChunk(System.IAsyncResult result) {
            return base.Channel.EndGetRevisionThumbFileByPageAndChunk(result);
        }
        
        /// <summary>
        /// Worked trace: GetRevisionThumbFileByPageAndChunkAsync(item, 10, 2, 5, size) boxes {item,
        /// 10, 2, 5, size}, giving revisionId 10, chunkId 2, pageNumber 5 and imageSize size. If
        /// chunkId and pageNumber were swapped in the Async array, the casts would still succeed
        /// because both are ints, and the mix-up would reach the service unnoticed.
        /// </summary>
        private System.IAsyncResult OnBeginGetRevisionThumbFileByPageAndChunk(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int revisionId = ((int)(inValues[1]));
            int chunkId = ((int)(inValues[2]));
            int pageNumber = ((int)(inValues[3]));
            // Casting a null element to string yields null rather than throwing, unlike unboxing
            // the int values above.
            string imageSize = ((string)(inValues[4]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetRevisionThumbFileByPageAndChunk(requestItem, revisionId, chunkId, pageNumber, imageSize, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the FileResponse as element 0 of the results array.
        /// </summary>
        private object[] OnEndGetRevisionThumbFileByPageAndChunk(System.IAsyncResult result) {
            FileResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetRevisionThumbFileByPageAndChunk(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetRevisionThumbFileByPageAndChunkCompletedEventArgs from the posted state and
        /// raises the event, only when someone has subscribed.
        /// </summary>
        private void OnGetRevisionThumbFileByPageAndChunkCompleted(object state) {
            if ((this.GetRevisionThumbFileByPageAndChunkCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRevisionThumbFileByPageAndChunkCompleted(this, new GetRevisionThumbFileByPageAndChunkCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards all five arguments with a null user state.
        /// </summary>
        public void GetRevisionThumbFileByPageAndChunkAsync(RequestItem requestItem, int revisionId, int chunkId, int pageNumber, string imageSize) {
            this.GetRevisionThumbFileByPageAndChunkAsync(requestItem, revisionId, chunkId, pageNumber, imageSize, null);
        }
        
        /// <summary>
        /// Five values are boxed in a fixed order. Adding or reordering a parameter means changing
        /// this array and the indices read in OnBeginGetRevisionThumbFileByPageAndChunk together.
        /// </summary>
        public void GetRevisionThumbFileByPageAndChunkAsync(RequestItem requestItem, int revisionId, int chunkId, int pageNumber, string imageSize, object userState) {
            if ((this.onBeginGetRevisionThumbFileByPageAndChunkDelegate == null)) {
                this.onBeginGetRevisionThumbFileByPageAndChunkDelegate = new BeginOperationDelegate(this.OnBeginGetRevisionThumbFileByPageAndChunk);
            }
            if ((this.onEndGetRevisionThumbFileByPageAndChunkDelegate == null)) {
                this.onEndGetRevisionThumbFileByPageAndChunkDelegate = new EndOperationDelegate(this.OnEndGetRevisionThumbFileByPageAndChunk);
            }
            if ((this.onGetRevisionThumbFileByPageAndChunkCompletedDelegate == null)) {
                this.onGetRevisionThumbFileByPageAndChunkCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRevisionThumbFileByPageAndChunkCompleted);
            }
            base.InvokeAsync(this.onBeginGetRevisionThumbFileByPageAndChunkDelegate, new object[] {
                        requestItem,
                        revisionId,
                        chunkId,
                        pageNumber,
                        imageSize}, this.onEndGetRevisionThumbFileByPageAndChunkDelegate, this.onGetRevisionThumbFileByPageAndChunkCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a ClientError to the service together with the request context; the service's
        /// answer comes back from EndReportError as a bool.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginReportError(RequestItem requestItem, ClientError clientError, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReportError(requestItem, clientError, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool from the channel's EndReportError, or throws if the call failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool LORDAVIO.Client.Connector.CXApi.ICXApi.EndReportError(System.IAsyncResult result) {
            return base.Channel.EndReportError(result);
        }
        
        /// <summary>
        /// index 0 is the RequestItem and index 1 the ClientError. A null ClientError casts to null
        /// without error and is passed on as is.
        /// </summary>
        private System.IAsyncResult OnBeginReportError(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            ClientError clientError = ((ClientError)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginReportError(requestItem, clientError, callback, asyncState);
        }
        
        /// <summary>
        /// The bool is boxed into element 0. When the End call throws, InvokeAsync supplies no
        /// results and reports the failure through Error instead.
        /// </summary>
        private object[] OnEndReportError(System.IAsyncResult result) {
            bool retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndReportError(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises ReportErrorCompleted with ReportErrorCompletedEventArgs built from the posted
        /// completion state.
        /// </summary>
        private void OnReportErrorCompleted(object state) {
            if ((this.ReportErrorCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.ReportErrorCompleted(this, new ReportErrorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Reports the error with a null user state.
        /// </summary>
        public void ReportErrorAsync(RequestItem requestItem, ClientError clientError) {
            this.ReportErrorAsync(requestItem, clientError, null);
        }
        
        /// <summary>
        /// The same lazy delegate setup as the other operations, with two boxed values, requestItem
        /// then clientError.
        /// </summary>
        public void ReportErrorAsync(RequestItem requestItem, ClientError clientError, object userState) {
            if ((this.onBeginReportErrorDelegate == null)) {
                this.onBeginReportErrorDelegate = new BeginOperationDelegate(this.OnBeginReportError);
            }
            if ((this.onEndReportErrorDelegate == null)) {
                this.onEndReportErrorDelegate = new EndOperationDelegate(this.OnEndReportError);
            }
            if ((this.onReportErrorCompletedDelegate == null)) {
                this.onReportErrorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReportErrorCompleted);
            }
            base.InvokeAsync(this.onBeginReportErrorDelegate, new object[] {
                        requestItem,
                        clientError}, this.onEndReportErrorDelegate, this.onReportErrorCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Requests a document as PDF; documentId is a long, unlike the int identifiers used by the
        /// revision calls.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetDocumentAsPdf(RequestItem requestItem, long documentId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentAsPdf(requestItem, documentId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the FileResponse for the PDF request from the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetDocumentAsPdf(System.IAsyncResult result) {
            return base.Channel.EndGetDocumentAsPdf(result);
        }
        
        /// <summary>
        /// documentId is unboxed as long. This works because the public method's long parameter is
        /// what gets boxed. An int boxed into index 1 would throw InvalidCastException on this
        /// unbox, even though int converts to long implicitly in ordinary code.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocumentAsPdf(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            long documentId = ((long)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetDocumentAsPdf(requestItem, documentId, callback, asyncState);
        }
        
        /// <summary>
        /// Places the PDF FileResponse at index 0 of the results array.
        /// </summary>
        private object[] OnEndGetDocumentAsPdf(System.IAsyncResult result) {
            FileResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetDocumentAsPdf(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetDocumentAsPdfCompleted if a handler is attached, carrying the result array,
        /// error, cancellation flag and user state.
        /// </summary>
        private void OnGetDocumentAsPdfCompleted(object state) {
            if ((this.GetDocumentAsPdfCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentAsPdfCompleted(this, new GetDocumentAsPdfCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetDocumentAsPdfAsync(RequestItem requestItem, long documentId) {
            this.GetDocumentAsPdfAsync(requestItem, documentId, null);
        }
        
        /// <summary>
        /// Boxes requestItem and documentId, in that order, for OnBeginGetDocumentAsPdf.
        /// </summary>
        public void GetDocumentAsPdfAsync(RequestItem requestItem, long documentId, object userState) {
            if ((this.onBeginGetDocumentAsPdfDelegate == null)) {
                this.onBeginGetDocumentAsPdfDelegate = new BeginOperationDelegate(this.OnBeginGetDocumentAsPdf);
            }
            if ((this.onEndGetDocumentAsPdfDelegate == null)) {
                this.onEndGetDocumentAsPdfDelegate = new EndOperationDelegate(this.OnEndGetDocumentAsPdf);
            }
            if ((this.onGetDocumentAsPdfCompletedDelegate == null)) {
                this.onGetDocumentAsPdfCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentAsPdfCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocumentAsPdfDelegate, new object[] {
                        requestItem,
                        documentId}, this.onEndGetDocumentAsPdfDelegate, this.onGetDocumentAsPdfCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Chunked PDF request that also carries a file name. All four values are forwarded
        /// unchanged, including a null fileName.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetDocumentAsPdfByChunk(RequestItem requestItem, long documentId, string fileName, int chunkId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentAsPdfByChunk(requestItem, documentId, fileName, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the chunked PDF call and returns its FileResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetDocumentAsPdfByChunk(System.IAsyncResult result) {
            return base.Channel.EndGetDocumentAsPdfByChunk(result);
        }
        
        /// <summary>
        /// Order is requestItem, documentId, fileName, chunkId. Because fileName sits between the
        /// long and the int, chunkId is at index 3 here but at index 2 in the chunked thumbnail
        /// helper.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocumentAsPdfByChunk(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            long documentId = ((long)(inValues[1]));
            string fileName = ((string)(inValues[2]));
            int chunkId = ((int)(inValues[3]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetDocumentAsPdfByChunk(requestItem, documentId, fileName, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the chunk's FileResponse as the single element of the results array.
        /// </summary>
        private object[] OnEndGetDocumentAsPdfByChunk(System.IAsyncResult result) {
            FileResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetDocumentAsPdfByChunk(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetDocumentAsPdfByChunkCompleted with arguments built from the completion state,
        /// only when subscribed.
        /// </summary>
        private void OnGetDocumentAsPdfByChunkCompleted(object state) {
            if ((this.GetDocumentAsPdfByChunkCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentAsPdfByChunkCompleted(this, new GetDocumentAsPdfByChunkCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetDocumentAsPdfByChunkAsync(RequestItem requestItem, long documentId, string fileName, int chunkId) {
            this.GetDocumentAsPdfByChunkAsync(requestItem, documentId, fileName, chunkId, null);
        }
        
        /// <summary>
        /// Boxes four values; the long documentId stays a boxed long so the unbox in the begin
        /// helper matches.
        /// </summary>
        public void GetDocumentAsPdfByChunkAsync(RequestItem requestItem, long documentId, string fileName, int chunkId, object userState) {
            if ((this.onBeginGetDocumentAsPdfByChunkDelegate == null)) {
                this.onBeginGetDocumentAsPdfByChunkDelegate = new BeginOperationDelegate(this.OnBeginGetDocumentAsPdfByChunk);
            }
            if ((this.onEndGetDocumentAsPdfByChunkDelegate == null)) {
                this.onEndGetDocumentAsPdfByChunkDelegate = new EndOperationDelegate(this.OnEndGetDocumentAsPdfByChunk);
            }
            if ((this.onGetDocumentAsPdfByChunkCompletedDelegate == null)) {
                this.onGetDocumentAsPdfByChunkCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentAsPdfByChunkCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocumentAsPdfByChunkDelegate, new object[] {
                        requestItem,
                        documentId,
                        fileName,
                        chunkId}, this.onEndGetDocumentAsPdfByChunkDelegate, this.onGetDocumentAsPdfByChunkCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same call shape as the chunked PDF request, but identified by a budget line item id; all
        /// values pass to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetBudgetHistoryDocumentAsPdf(RequestItem requestItem, long budgetLineItemId, string fileName, int chunkId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBudgetHistoryDocumentAsPdf(requestItem, budgetLineItemId, fileName, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the FileResponse for the budget history PDF.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetBudgetHistoryDocumentAsPdf(System.IAsyncResult result) {
            return base.Channel.EndGetBudgetHistoryDocumentAsPdf(result);
        }
        
        /// <summary>
        /// Index 1 is unboxed as long, index 2 as string and index 3 as int. For example, {item,
        /// 900L, name, 0} gives budgetLineItemId 900, fileName name and chunkId 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetBudgetHistoryDocumentAsPdf(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            long budgetLineItemId = ((long)(inValues[1]));
            string fileName = ((string)(inValues[2]));
            int chunkId = ((int)(inValues[3]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetBudgetHistoryDocumentAsPdf(requestItem, budgetLineItemId, fileName, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Places the budget history FileResponse at index 0.
        /// </summary>
        private object[] OnEndGetBudgetHistoryDocumentAsPdf(System.IAsyncResult result) {
            FileResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetBudgetHistoryDocumentAsPdf(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetBudgetHistoryDocumentAsPdfCompleted when a handler is attached.
        /// </summary>
        private void OnGetBudgetHistoryDocumentAsPdfCompleted(object state) {
            if ((this.GetBudgetHistoryDocumentAsPdfCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBudgetHistoryDocumentAsPdfCompleted(this, new GetBudgetHistoryDocumentAsPdfCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetBudgetHistoryDocumentAsPdfAsync(RequestItem requestItem, long budgetLineItemId, string fileName, int chunkId) {
            this.GetBudgetHistoryDocumentAsPdfAsync(requestItem, budgetLineItemId, fileName, chunkId, null);
        }
        
        /// <summary>
        /// The boxed order requestItem, budgetLineItemId, fileName, chunkId must match the indices
        /// read in OnBeginGetBudgetHistoryDocumentAsPdf.
        /// </summary>
        public void GetBudgetHistoryDocumentAsPdfAsync(RequestItem requestItem, long budgetLineItemId, string fileName, int chunkId, object userState) {
            if ((this.onBeginGetBudgetHistoryDocumentAsPdfDelegate == null)) {
                this.onBeginGetBudgetHistoryDocumentAsPdfDelegate = new BeginOperationDelegate(this.OnBeginGetBudgetHistoryDocumentAsPdf);
            }
            if ((this.onEndGetBudgetHistoryDocumentAsPdfDelegate == null)) {
                this.onEndGetBudgetHistoryDocumentAsPdfDelegate = new EndOperationDelegate(this.OnEndGetBudgetHistoryDocumentAsPdf);
            }
            if ((this.onGetBudgetHistoryDocumentAsPdfCompletedDelegate == null)) {
                this.onGetBudgetHistoryDocumentAsPdfCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBudgetHistoryDocumentAsPdfCompleted);
            }
            base.InvokeAsync(this.onBeginGetBudgetHistoryDocumentAsPdfDelegate, new object[] {
                        requestItem,
                        budgetLineItemId,
                        fileName,
                        chunkId}, this.onEndGetBudgetHistoryDocumentAsPdfDelegate, this.onGetBudgetHistoryDocumentAsPdfCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The doctypeIds list object is passed as is. Nothing here copies or checks it, so a null
        /// or empty list reaches the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetHolistCxDocumentIDs(RequestItem requestItem, System.Collections.Generic.List<int> doctypeIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHolistCxDocumentIDs(requestItem, doctypeIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the List&lt;ItemSync&gt; produced by the channel for the requested document
        /// types.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetHolistCxDocumentIDs(System.IAsyncResult result) {
            return base.Channel.EndGetHolistCxDocumentIDs(result);
        }
        
        /// <summary>
        /// The list is cast back from index 1; a null element casts to null without error.
        /// </summary>
        private System.IAsyncResult OnBeginGetHolistCxDocumentIDs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> doctypeIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetHolistCxDocumentIDs(requestItem, doctypeIds, callback, asyncState);
        }
        
        /// <summary>
        /// The whole list counts as one result and is stored as element 0 of the results array.
        /// </summary>
        private object[] OnEndGetHolistCxDocumentIDs(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetHolistCxDocumentIDs(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetHolistCxDocumentIDsCompleted, handing the result array, error, cancellation
        /// flag and user state to the typed event arguments.
        /// </summary>
        private void OnGetHolistCxDocumentIDsCompleted(object state) {
            if ((this.GetHolistCxDocumentIDsCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetHolistCxDocumentIDsCompleted(this, new GetHolistCxDocumentIDsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetHolistCxDocumentIDsAsync(RequestItem requestItem, System.Collections.Generic.List<int> doctypeIds) {
            this.GetHolistCxDocumentIDsAsync(requestItem, doctypeIds, null);
        }
        
        /// <summary>
        /// Boxes requestItem and the list reference. The list is not copied, so changes made to it
        /// by the caller after this call share the same instance the begin helper later reads.
        /// </summary>
        public void GetHolistCxDocumentIDsAsync(RequestItem requestItem, System.Collections.Generic.List<int> doctypeIds, object userState) {
            if ((this.onBeginGetHolistCxDocumentIDsDelegate == null)) {
                this.onBeginGetHolistCxDocumentIDsDelegate = new BeginOperationDelegate(this.OnBeginGetHolistCxDocumentIDs);
            }
            if ((this.onEndGetHolistCxDocumentIDsDelegate == null)) {
                this.onEndGetHolistCxDocumentIDsDelegate = new EndOperationDelegate(this.OnEndGetHolistCxDocumentIDs);
            }
            if ((this.onGetHolistCxDocumentIDsCompletedDelegate == null)) {
                this.onGetHolistCxDocumentIDsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHolistCxDocumentIDsCompleted);
            }
            base.InvokeAsync(this.onBeginGetHolistCxDocumentIDsDelegate, new object[] {
                        requestItem,
                        doctypeIds}, this.onEndGetHolistCxDocumentIDsDelegate, this.onGetHolistCxDocumentIDsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Opening takes no operation arguments, so inValues is never read; OpenAsync passes null.
        /// The call goes to ICommunicationObject.BeginOpen, which opens the client's channel rather
        /// than invoking a service operation.
        /// </summary>
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because opening produces no result values for the completion state.
        /// </summary>
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        /// <summary>
        /// Raises OpenCompleted with plain AsyncCompletedEventArgs, because there is no result to
        /// carry, only error, cancellation and user state.
        /// </summary>
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Opens asynchronously with a null user state.
        /// </summary>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <summary>
        /// Caches the open delegates on first use, like the service operations.
        /// </summary>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            // null is passed as the argument array because OnBeginOpen ignores it.
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Mirrors OnBeginOpen for closing through ICommunicationObject.BeginClose; inValues is not
        /// read.
        /// </summary>
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the close and, like OnEndOpen, returns null since closing yields no results.
        /// </summary>
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
    }
}
