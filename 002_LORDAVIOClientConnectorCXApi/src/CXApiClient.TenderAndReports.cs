/*
 * Gives callers of the service an event-based asynchronous style for a set of tender, document,
 * report, user-group, distribution and saved-search operations, on top of the service's Begin/End
 * call pairs. Each operation follows one path: a public ...Async method packs its arguments into
 * an object array and hands three cached delegates to ClientBase.InvokeAsync. The OnBegin...
 * delegate unpacks the array by position and calls the explicit ICXApi Begin... method, which
 * forwards to the service channel. When the call finishes, OnEnd... wraps the single return value
 * in a one-element array, and the On...Completed callback raises the matching ...Completed event
 * with typed event args. The delegate fields are shared instance state, created on first use and
 * reused by every later call.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    using System;
    
    
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, 
        ICXApi {
        /// <summary>
        /// InvokeAsync runs this callback through the synchronization context it captured when the
        /// call started, so a handler attached on a UI thread runs back on that thread. If no
        /// handler is attached, nothing is built or raised, and any result or error from the call
        /// is dropped.
        /// </summary>
        private void OnExportTenderDatabaseCompleted(object state) {
            if ((this.ExportTenderDatabaseCompleted != null)) {
                // The cast holds because InvokeAsync always passes its own
                // InvokeAsyncCompletedEventArgs as the post state. Results is the array returned
                // by the end delegate; if the End call threw, Error carries that exception and
                // Results does not hold a usable value.
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // args, so subscribers must check Error before they read the result.
                this.ExportTenderDatabaseCompleted(this, new ExportTenderDatabaseCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState. Callers that need to tell several overlapping export calls
        /// apart in one handler should use the overload that takes a userState.
        /// </summary>
        public void ExportTenderDatabaseAsync(RequestItem requestItem, string fileName, int chunkId) {
            this.ExportTenderDatabaseAsync(requestItem, fileName, chunkId, null);
        }
        
        /// <summary>
        /// Each of the three delegates is created only when its field is still null, so repeated
        /// export calls reuse the same delegate instances instead of allocating new ones.
        /// </summary>
        public void ExportTenderDatabaseAsync(RequestItem requestItem, string fileName, int chunkId, object userState) {
            if ((this.onBeginExportTenderDatabaseDelegate == null)) {
                this.onBeginExportTenderDatabaseDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginExportTenderDatabase);
            }
            if ((this.onEndExportTenderDatabaseDelegate == null)) {
                this.onEndExportTenderDatabaseDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndExportTenderDatabase);
            }
            if ((this.onExportTenderDatabaseCompletedDelegate == null)) {
                this.onExportTenderDatabaseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportTenderDatabaseCompleted);
            }
            // The argument array is positional. requestItem sits at index 0, fileName at 1 and
            // chunkId at 2, boxed as an int, and the begin delegate must unpack them in that
            // order. For example, chunkId 3 arrives at inValues[2] as a boxed 3. This method
            // returns at once, and the result arrives only through ExportTenderDatabaseCompleted.
            base.InvokeAsync(this.onBeginExportTenderDatabaseDelegate, new object[] {
                        requestItem,
                        fileName,
                        chunkId}, this.onEndExportTenderDatabaseDelegate, this.onExportTenderDatabaseCompletedDelegate, userState);
        }

        /// <summary>
        /// Implemented explicitly and hidden from IntelliSense, so it is reachable only through an
        /// ICXApi reference. That is why the OnBegin... helpers cast this to ICXApi before calling
        /// it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetTenderPackageDocs(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            // base.Channel is the ClientBase proxy to the remote endpoint. The callback and
            // asyncState pass through untouched, so the channel invokes the InvokeAsync completion
            // logic when the reply arrives.
            return base.Channel.BeginGetTenderPackageDocs(requestItem, documentIds, callback, asyncState);
        }
        
        /// <summary>
        /// Must be called with the IAsyncResult that came from the matching Begin call. It blocks
        /// until the reply is in, and throws any fault or communication error from the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<TenderPackageDoc> ICXApi.EndGetTenderPackageDocs(System.IAsyncResult result) {
            return base.Channel.EndGetTenderPackageDocs(result);
        }
        
        /// <summary>
        /// Index 0 is read as the RequestItem and index 1 as the List&lt;long&gt;, which matches
        /// the order GetTenderPackageDocsAsync builds the array in. Swapping those positions there
        /// would make these casts throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetTenderPackageDocs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            // The asyncState received here is the one InvokeAsync supplies. It must reach the
            // channel unchanged so InvokeAsync can find its own operation when the call completes.
            return ((ICXApi)(this)).BeginGetTenderPackageDocs(requestItem, documentIds, callback, asyncState);
        }
        
        /// <summary>
        /// InvokeAsync expects the end delegate to return an object array. The list is placed alone
        /// at index 0, and that array becomes e.Results in the completion callback.
        /// </summary>
        private object[] OnEndGetTenderPackageDocs(System.IAsyncResult result) {
            System.Collections.Generic.List<TenderPackageDoc> retVal = ((ICXApi)(this)).EndGetTenderPackageDocs(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Follows the same completion pattern as the export operation, but builds
        /// GetTenderPackageDocsCompletedEventArgs from the posted state.
        /// </summary>
        private void OnGetTenderPackageDocsCompleted(object state) {
            if ((this.GetTenderPackageDocsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTenderPackageDocsCompleted(this, new GetTenderPackageDocsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the three-argument overload below.
        /// </summary>
        public void GetTenderPackageDocsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetTenderPackageDocsAsync(requestItem, documentIds, null);
        }
        
        /// <summary>
        /// The documentIds list is put into the array by reference. If the caller changes it before
        /// the request is sent, the request carries the changed contents.
        /// </summary>
        public void GetTenderPackageDocsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginGetTenderPackageDocsDelegate == null)) {
                this.onBeginGetTenderPackageDocsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetTenderPackageDocs);
            }
            if ((this.onEndGetTenderPackageDocsDelegate == null)) {
                this.onEndGetTenderPackageDocsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetTenderPackageDocs);
            }
            if ((this.onGetTenderPackageDocsCompletedDelegate == null)) {
                this.onGetTenderPackageDocsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTenderPackageDocsCompleted);
            }
            // The two-element order, requestItem and then documentIds, is the contract
            // OnBeginGetTenderPackageDocs depends on.
            base.InvokeAsync(this.onBeginGetTenderPackageDocsDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetTenderPackageDocsDelegate, this.onGetTenderPackageDocsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the bidder-submission request to the channel. It takes the same argument shape
        /// as the tender-package call, a RequestItem plus a list of long document ids, but the
        /// reply holds BidderSubmissionDoc items.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetBidderSubmissionDocs(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBidderSubmissionDocs(requestItem, documentIds, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from BeginGetBidderSubmissionDocs on this same client.
        /// Any service fault surfaces here as an exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<BidderSubmissionDoc> ICXApi.EndGetBidderSubmissionDocs(System.IAsyncResult result) {
            return base.Channel.EndGetBidderSubmissionDocs(result);
        }
        
        /// <summary>
        /// Unpacks index 0 as the request and index 1 as the List&lt;long&gt; of document ids,
        /// mirroring the array that GetBidderSubmissionDocsAsync builds.
        /// </summary>
        private System.IAsyncResult OnBeginGetBidderSubmissionDocs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetBidderSubmissionDocs(requestItem, documentIds, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the list in a one-element array, so e.Results[0] in the completion callback holds
        /// the list, or null if the service returned none.
        /// </summary>
        private object[] OnEndGetBidderSubmissionDocs(System.IAsyncResult result) {
            System.Collections.Generic.List<BidderSubmissionDoc> retVal = ((ICXApi)(this)).EndGetBidderSubmissionDocs(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs only when at least one GetBidderSubmissionDocsCompleted handler is attached.
        /// Otherwise the completed call ends silently.
        /// </summary>
        private void OnGetBidderSubmissionDocsCompleted(object state) {
            if ((this.GetBidderSubmissionDocsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBidderSubmissionDocsCompleted(this, new GetBidderSubmissionDocsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState.
        /// </summary>
        public void GetBidderSubmissionDocsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetBidderSubmissionDocsAsync(requestItem, documentIds, null);
        }
        
        /// <summary>
        /// Lazily caches its own three delegates, separate from the tender-package fields, so the
        /// two document calls never share callbacks.
        /// </summary>
        public void GetBidderSubmissionDocsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginGetBidderSubmissionDocsDelegate == null)) {
                this.onBeginGetBidderSubmissionDocsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetBidderSubmissionDocs);
            }
            if ((this.onEndGetBidderSubmissionDocsDelegate == null)) {
                this.onEndGetBidderSubmissionDocsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetBidderSubmissionDocs);
            }
            if ((this.onGetBidderSubmissionDocsCompletedDelegate == null)) {
                this.onGetBidderSubmissionDocsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBidderSubmissionDocsCompleted);
            }
            // Starts the call and returns at once. The list of bidder submission documents is
            // delivered later through the completion event.
            base.InvokeAsync(this.onBeginGetBidderSubmissionDocsDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetBidderSubmissionDocsDelegate, this.onGetBidderSubmissionDocsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The begin call takes a plain int setting id, not a list, and yields a list of ItemSync
        /// entries.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetDocumentIds(RequestItem requestItem, int prjDocSettingId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentIds(requestItem, prjDocSettingId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list produced by the service for the id passed to the matching
        /// begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetDocumentIds(System.IAsyncResult result) {
            return base.Channel.EndGetDocumentIds(result);
        }
        
        /// <summary>
        /// inValues[1] holds a boxed int, so the (int) unboxing cast matches exactly. For example,
        /// GetDocumentIdsAsync(req, 7) builds {req, 7}, and 7 is unboxed here. An object boxed as
        /// any other numeric type at that index would throw instead of converting.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocumentIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int prjDocSettingId = ((int)(inValues[1]));
            return ((ICXApi)(this)).BeginGetDocumentIds(requestItem, prjDocSettingId, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the ItemSync list alone at index 0 of the results array for the completion
        /// callback.
        /// </summary>
        private object[] OnEndGetDocumentIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetDocumentIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetDocumentIdsCompletedEventArgs from the posted state only when a handler
        /// exists, and raises the event with this client as the sender.
        /// </summary>
        private void OnGetDocumentIdsCompleted(object state) {
            if ((this.GetDocumentIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentIdsCompleted(this, new GetDocumentIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the three-argument overload.
        /// </summary>
        public void GetDocumentIdsAsync(RequestItem requestItem, int prjDocSettingId) {
            this.GetDocumentIdsAsync(requestItem, prjDocSettingId, null);
        }
        
        /// <summary>
        /// Boxes prjDocSettingId as an int into position 1 of the argument array, which is the
        /// exact type OnBeginGetDocumentIds unboxes.
        /// </summary>
        public void GetDocumentIdsAsync(RequestItem requestItem, int prjDocSettingId, object userState) {
            if ((this.onBeginGetDocumentIdsDelegate == null)) {
                this.onBeginGetDocumentIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetDocumentIds);
            }
            if ((this.onEndGetDocumentIdsDelegate == null)) {
                this.onEndGetDocumentIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetDocumentIds);
            }
            if ((this.onGetDocumentIdsCompletedDelegate == null)) {
                this.onGetDocumentIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentIdsCompleted);
            }
            // Only one document-ids call's delegates are cached, but each call gets its own
            // argument array, so overlapping calls do not overwrite each other's parameters.
            base.InvokeAsync(this.onBeginGetDocumentIdsDelegate, new object[] {
                        requestItem,
                        prjDocSettingId}, this.onEndGetDocumentIdsDelegate, this.onGetDocumentIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The WTX report call takes only the RequestItem, so its argument array has a single
        /// element.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetWTXReportAsPdf(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWTXReportAsPdf(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns a FileResponse instead of a list, and it is passed through unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse ICXApi.EndGetWTXReportAsPdf(System.IAsyncResult result) {
            return base.Channel.EndGetWTXReportAsPdf(result);
        }
        
        /// <summary>
        /// Reads only index 0, since GetWTXReportAsPdfAsync packs just the request.
        /// </summary>
        private System.IAsyncResult OnBeginGetWTXReportAsPdf(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetWTXReportAsPdf(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// The FileResponse is wrapped in a one-element array, so the completion callback receives
        /// it at e.Results[0].
        /// </summary>
        private object[] OnEndGetWTXReportAsPdf(System.IAsyncResult result) {
            FileResponse retVal = ((ICXApi)(this)).EndGetWTXReportAsPdf(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetWTXReportAsPdfCompleted with typed args built from the posted state. If the
        /// service call failed, e.Error is set and no usable file is in the results.
        /// </summary>
        private void OnGetWTXReportAsPdfCompleted(object state) {
            if ((this.GetWTXReportAsPdfCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetWTXReportAsPdfCompleted(this, new GetWTXReportAsPdfCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetWTXReportAsPdfAsync(RequestItem requestItem) {
            this.GetWTXReportAsPdfAsync(requestItem, null);
        }
        
        /// <summary>
        /// Creates the three WTX report delegates on the first call and reuses them afterwards.
        /// </summary>
        public void GetWTXReportAsPdfAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetWTXReportAsPdfDelegate == null)) {
                this.onBeginGetWTXReportAsPdfDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetWTXReportAsPdf);
            }
            if ((this.onEndGetWTXReportAsPdfDelegate == null)) {
                this.onEndGetWTXReportAsPdfDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetWTXReportAsPdf);
            }
            if ((this.onGetWTXReportAsPdfCompletedDelegate == null)) {
                this.onGetWTXReportAsPdfCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWTXReportAsPdfCompleted);
            }
            // The single-element array holds only requestItem, which matches what
            // OnBeginGetWTXReportAsPdf reads.
            base.InvokeAsync(this.onBeginGetWTXReportAsPdfDelegate, new object[] {
                        requestItem}, this.onEndGetWTXReportAsPdfDelegate, this.onGetWTXReportAsPdfCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes a long document id, and the End call yields a string.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetDocumentPdfHtml(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentPdfHtml(requestItem, docId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string reply as is, so a null or empty reply reaches the caller unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string ICXApi.EndGetDocumentPdfHtml(System.IAsyncResult result) {
            return base.Channel.EndGetDocumentPdfHtml(result);
        }
        
        /// <summary>
        /// docId must be boxed as a long for the (long) unboxing cast to work.
        /// GetDocumentPdfHtmlAsync boxes it straight from its long parameter, so a value such as
        /// 42L round-trips unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocumentPdfHtml(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            long docId = ((long)(inValues[1]));
            return ((ICXApi)(this)).BeginGetDocumentPdfHtml(requestItem, docId, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the string at index 0 of the results array.
        /// </summary>
        private object[] OnEndGetDocumentPdfHtml(System.IAsyncResult result) {
            string retVal = ((ICXApi)(this)).EndGetDocumentPdfHtml(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Skips building the event args when no handler is attached to
        /// GetDocumentPdfHtmlCompleted.
        /// </summary>
        private void OnGetDocumentPdfHtmlCompleted(object state) {
            if ((this.GetDocumentPdfHtmlCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentPdfHtmlCompleted(this, new GetDocumentPdfHtmlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetDocumentPdfHtmlAsync(RequestItem requestItem, long docId) {
            this.GetDocumentPdfHtmlAsync(requestItem, docId, null);
        }
        
        /// <summary>
        /// Caches the begin, end and completion delegates for the HTML call on first use.
        /// </summary>
        public void GetDocumentPdfHtmlAsync(RequestItem requestItem, long docId, object userState) {
            if ((this.onBeginGetDocumentPdfHtmlDelegate == null)) {
                this.onBeginGetDocumentPdfHtmlDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetDocumentPdfHtml);
            }
            if ((this.onEndGetDocumentPdfHtmlDelegate == null)) {
                this.onEndGetDocumentPdfHtmlDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetDocumentPdfHtml);
            }
            if ((this.onGetDocumentPdfHtmlCompletedDelegate == null)) {
                this.onGetDocumentPdfHtmlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentPdfHtmlCompleted);
            }
            // Boxes docId as a long at index 1, so the type OnBeginGetDocumentPdfHtml unboxes is
            // preserved.
            base.InvokeAsync(this.onBeginGetDocumentPdfHtmlDelegate, new object[] {
                        requestItem,
                        docId}, this.onEndGetDocumentPdfHtmlDelegate, this.onGetDocumentPdfHtmlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The user-group call needs only the RequestItem, and its reply is a list of PrjEntity.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetUserGroup(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserGroup(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the reply is in and returns the PrjEntity list, or throws the call's fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<PrjEntity> ICXApi.EndGetUserGroup(System.IAsyncResult result) {
            return base.Channel.EndGetUserGroup(result);
        }
        
        /// <summary>
        /// Reads only index 0, since GetUserGroupAsync packs just the request.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserGroup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetUserGroup(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Places the PrjEntity list at index 0 of the results array that InvokeAsync hands to the
        /// completion callback.
        /// </summary>
        private object[] OnEndGetUserGroup(System.IAsyncResult result) {
            System.Collections.Generic.List<PrjEntity> retVal = ((ICXApi)(this)).EndGetUserGroup(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetUserGroupCompleted on the captured synchronization context, and only when it
        /// has subscribers.
        /// </summary>
        private void OnGetUserGroupCompleted(object state) {
            if ((this.GetUserGroupCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserGroupCompleted(this, new GetUserGroupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetUserGroupAsync(RequestItem requestItem) {
            this.GetUserGroupAsync(requestItem, null);
        }
        
        /// <summary>
        /// Each delegate field is checked and filled on its own, so a call made after the first
        /// reuses all three cached instances.
        /// </summary>
        public void GetUserGroupAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetUserGroupDelegate == null)) {
                this.onBeginGetUserGroupDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetUserGroup);
            }
            if ((this.onEndGetUserGroupDelegate == null)) {
                this.onEndGetUserGroupDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetUserGroup);
            }
            if ((this.onGetUserGroupCompletedDelegate == null)) {
                this.onGetUserGroupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserGroupCompleted);
            }
            // Starts the call with a one-element argument array and returns before the service
            // replies.
            base.InvokeAsync(this.onBeginGetUserGroupDelegate, new object[] {
                        requestItem}, this.onEndGetUserGroupDelegate, this.onGetUserGroupCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the distribution-list request, which takes only the RequestItem, to the
        /// channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetDistributionList(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDistributionList(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the list of Distribution entries for the IAsyncResult from the matching begin
        /// call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<Distribution> ICXApi.EndGetDistributionList(System.IAsyncResult result) {
            return base.Channel.EndGetDistributionList(result);
        }
        
        /// <summary>
        /// Unpacks the single request argument at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetDistributionList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetDistributionList(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// The list goes alone into a one-element array for the completion callback.
        /// </summary>
        private object[] OnEndGetDistributionList(System.IAsyncResult result) {
            System.Collections.Generic.List<Distribution> retVal = ((ICXApi)(this)).EndGetDistributionList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetDistributionListCompletedEventArgs from the posted state only when a handler
        /// is attached.
        /// </summary>
        private void OnGetDistributionListCompleted(object state) {
            if ((this.GetDistributionListCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDistributionListCompleted(this, new GetDistributionListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetDistributionListAsync(RequestItem requestItem) {
            this.GetDistributionListAsync(requestItem, null);
        }
        
        /// <summary>
        /// Lazily creates and then reuses the three distribution-list delegates.
        /// </summary>
        public void GetDistributionListAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetDistributionListDelegate == null)) {
                this.onBeginGetDistributionListDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetDistributionList);
            }
            if ((this.onEndGetDistributionListDelegate == null)) {
                this.onEndGetDistributionListDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetDistributionList);
            }
            if ((this.onGetDistributionListCompletedDelegate == null)) {
                this.onGetDistributionListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDistributionListCompleted);
            }
            // Only the request is packed, which matches what OnBeginGetDistributionList reads at
            // index 0.
            base.InvokeAsync(this.onBeginGetDistributionListDelegate, new object[] {
                        requestItem}, this.onEndGetDistributionListDelegate, this.onGetDistributionListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Like the WTX report call, this takes only the RequestItem and yields a FileResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetContactExcelFile(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetContactExcelFile(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Passes the FileResponse from the channel through without changing it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse ICXApi.EndGetContactExcelFile(System.IAsyncResult result) {
            return base.Channel.EndGetContactExcelFile(result);
        }
        
        /// <summary>
        /// Reads the request from index 0, the only element GetContactExcelFileAsync packs.
        /// </summary>
        private System.IAsyncResult OnBeginGetContactExcelFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetContactExcelFile(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the FileResponse so the completion callback finds it at e.Results[0].
        /// </summary>
        private object[] OnEndGetContactExcelFile(System.IAsyncResult result) {
            FileResponse retVal = ((ICXApi)(this)).EndGetContactExcelFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetContactExcelFileCompleted with the result, error, cancellation flag and
        /// userState copied from the posted args.
        /// </summary>
        private void OnGetContactExcelFileCompleted(object state) {
            if ((this.GetContactExcelFileCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetContactExcelFileCompleted(this, new GetContactExcelFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetContactExcelFileAsync(RequestItem requestItem) {
            this.GetContactExcelFileAsync(requestItem, null);
        }
        
        /// <summary>
        /// Caches the delegates for the contact file call on first use.
        /// </summary>
        public void GetContactExcelFileAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetContactExcelFileDelegate == null)) {
                this.onBeginGetContactExcelFileDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetContactExcelFile);
            }
            if ((this.onEndGetContactExcelFileDelegate == null)) {
                this.onEndGetContactExcelFileDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetContactExcelFile);
            }
            if ((this.onGetContactExcelFileCompletedDelegate == null)) {
                this.onGetContactExcelFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetContactExcelFileCompleted);
            }
            // Starts the file request and returns. The file arrives only through the completion
            // event.
            base.InvokeAsync(this.onBeginGetContactExcelFileDelegate, new object[] {
                        requestItem}, this.onEndGetContactExcelFileDelegate, this.onGetContactExcelFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns saved-search folder ids as ItemSync entries, the same element type that
        /// GetDocumentIds produces.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetSavedSearchFolderIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSavedSearchFolderIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list from the channel, or throws the call's fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetSavedSearchFolderIds(System.IAsyncResult result) {
            return base.Channel.EndGetSavedSearchFolderIds(result);
        }
        
        /// <summary>
        /// Reads the single request argument at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetSavedSearchFolderIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetSavedSearchFolderIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Places the ItemSync list at index 0 of the results array.
        /// </summary>
        private object[] OnEndGetSavedSearchFolderIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetSavedSearchFolderIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetSavedSearchFolderIdsCompleted only when handlers exist.
        /// </summary>
        private void OnGetSavedSearchFolderIdsCompleted(object state) {
            if ((this.GetSavedSearchFolderIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSavedSearchFolderIdsCompleted(this, new GetSavedSearchFolderIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetSavedSearchFolderIdsAsync(RequestItem requestItem) {
            this.GetSavedSearchFolderIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Creates and caches the three saved-search-id delegates on the first call.
        /// </summary>
        public void GetSavedSearchFolderIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetSavedSearchFolderIdsDelegate == null)) {
                this.onBeginGetSavedSearchFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetSavedSearchFolderIds);
            }
            if ((this.onEndGetSavedSearchFolderIdsDelegate == null)) {
                this.onEndGetSavedSearchFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetSavedSearchFolderIds);
            }
            if ((this.onGetSavedSearchFolderIdsCompletedDelegate == null)) {
                this.onGetSavedSearchFolderIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSavedSearchFolderIdsCompleted);
            }
            // Packs only the request, in a one-element array.
            base.InvokeAsync(this.onBeginGetSavedSearchFolderIdsDelegate, new object[] {
                        requestItem}, this.onEndGetSavedSearchFolderIdsDelegate, this.onGetSavedSearchFolderIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike the document calls, which take List&lt;long&gt;, this takes folder ids as a
        /// List&lt;int&gt;, and it returns Folder items.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetSavedSearchFolders(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSavedSearchFolders(requestItem, folderIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the Folder list for the IAsyncResult produced by the matching begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<Folder> ICXApi.EndGetSavedSearchFolders(System.IAsyncResult result) {
            return base.Channel.EndGetSavedSearchFolders(result);
        }
        
        /// <summary>
        /// Index 1 must hold a List&lt;int&gt;. A List&lt;long&gt; there would make this cast throw
        /// InvalidCastException, because a generic list is not converted between element types.
        /// </summary>
        private System.IAsyncResult OnBeginGetSavedSearchFolders(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> folderIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetSavedSearchFolders(requestItem, folderIds, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the Folder list in a one-element array for the completion callback.
        /// </summary>
        private object[] OnEndGetSavedSearchFolders(System.IAsyncResult result) {
            System.Collections.Generic.List<Folder> retVal = ((ICXApi)(this)).EndGetSavedSearchFolders(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetSavedSearchFoldersCompletedEventArgs from the posted state when a handler is
        /// attached.
        /// </summary>
        private void OnGetSavedSearchFoldersCompleted(object state) {
            if ((this.GetSavedSearchFoldersCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSavedSearchFoldersCompleted(this, new GetSavedSearchFoldersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards the request and the folder id list with a null userState to the overload that
        /// takes a userState.
        /// </summary>
        public void GetSavedSearchFoldersAsync(RequestItem requestItem, System.Collections.Generic.List<int> folderIds) {
            this.GetSavedSearchFoldersAsync(requestItem, folderIds, null);
        }
    }
}
