/*
 * Wraps a set of remote operations (saved-search folders, the saved-search Excel file and newest
 * document timestamp, revision mark-up saving, CPI XML files and ids, 3D object ids and objects,
 * related documents and sub-folder ids) on top of WCF's ClientBase in two layers. The explicit
 * ICXApi Begin/End members forward straight to the channel. For each operation, an OnBegin wrapper
 * turns an object array back into typed arguments, an OnEnd wrapper packs the typed reply into a
 * one-element array, and an OnCompleted wrapper turns ClientBase's completion data into a typed
 * event. The public ...Async methods create those three delegates once, cache them in
 * per-operation fields, and hand them to InvokeAsync, which calls begin, then end, then completion
 * in that order.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    using System;
    
    
    /// <remarks/>
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, ICXApi {
        
        /// <remarks/>
        public void GetSavedSearchFoldersAsync(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, object userState) {
            // Each delegate is built only on its first use and then kept in its field, so later
            // calls reuse the same instances. The three checks are independent, so a field that is
            // already set is left as it is.
            if ((this.onBeginGetSavedSearchFoldersDelegate == null)) {
                this.onBeginGetSavedSearchFoldersDelegate = new BeginOperationDelegate(this.OnBeginGetSavedSearchFolders);
            }
            // The end delegate turns the channel's IAsyncResult into the object array that
            // ClientBase later exposes as Results on the completion data.
            if ((this.onEndGetSavedSearchFoldersDelegate == null)) {
                this.onEndGetSavedSearchFoldersDelegate = new EndOperationDelegate(this.OnEndGetSavedSearchFolders);
            }
            // ClientBase posts the completion callback through the synchronization context
            // captured when InvokeAsync was called. A handler attached on a UI thread is therefore
            // called back on that thread.
            if ((this.onGetSavedSearchFoldersCompletedDelegate == null)) {
                this.onGetSavedSearchFoldersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSavedSearchFoldersCompleted);
            }
            // ClientBase passes this array unchanged as inValues to OnBeginGetSavedSearchFolders,
            // so that method must read the RequestItem at index 0 and the folder id list at index
            // 1. userState is not part of the array; it travels separately to the completed event.
            base.InvokeAsync(this.onBeginGetSavedSearchFoldersDelegate, new object[] {
                        requestItem,
                        folderIds}, this.onEndGetSavedSearchFoldersDelegate, this.onGetSavedSearchFoldersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface member: it is reachable only through an ICXApi reference, which is
        /// why OnBeginGetSavedSearchExcelFile casts this to ICXApi. It goes straight to the
        /// channel, so callback and asyncState belong to whoever calls it, and no Completed event
        /// is raised on this path.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetSavedSearchExcelFile(RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState) {
            // The channel starts the request and returns without waiting. The FileResponse is
            // available only by passing the returned IAsyncResult to EndGetSavedSearchExcelFile.
            return base.Channel.BeginGetSavedSearchExcelFile(requestItem, folderId, callback, asyncState);
        }
        
        /// <summary>
        /// Under the Begin/End pattern this waits for the request to finish if it has not yet, and
        /// any failure of the call surfaces here as an exception. result must be the value returned
        /// by the matching Begin call on this client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse ICXApi.EndGetSavedSearchExcelFile(System.IAsyncResult result) {
            return base.Channel.EndGetSavedSearchExcelFile(result);
        }
        
        /// <summary>
        /// Begin delegate for InvokeAsync. It unpacks the array built in
        /// GetSavedSearchExcelFileAsync: index 0 is the RequestItem and index 1 is the boxed folder
        /// id. For inValues {request, 42}, it starts the remote call with folderId 42. ClientBase
        /// supplies callback and asyncState; they are not the caller's userState.
        /// </summary>
        private System.IAsyncResult OnBeginGetSavedSearchExcelFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // Unboxing cast: the element must be a boxed int. GetSavedSearchExcelFileAsync ensures
            // this because it boxes its own int parameter into the array.
            int folderId = ((int)(inValues[1]));
            return ((ICXApi)(this)).BeginGetSavedSearchExcelFile(requestItem, folderId, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate: it finishes the channel call and wraps the FileResponse in a one-element
        /// array. ClientBase exposes that array as Results, so the response sits at index 0. If the
        /// End call throws, ClientBase catches the exception and reports it through Error instead.
        /// </summary>
        private object[] OnEndGetSavedSearchExcelFile(System.IAsyncResult result) {
            FileResponse retVal = ((ICXApi)(this)).EndGetSavedSearchExcelFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// ClientBase calls this completion callback through the captured synchronization context,
        /// with its InvokeAsyncCompletedEventArgs as state.
        /// </summary>
        private void OnGetSavedSearchExcelFileCompleted(object state) {
            // With no subscriber, the outcome, including any error, is dropped. The End call has
            // already run in OnEndGetSavedSearchExcelFile, so the channel call is completed either
            // way.
            if ((this.GetSavedSearchExcelFileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied into the operation-specific
                // args. Error carries the exception when the End call threw.
                this.GetSavedSearchExcelFileCompleted(this, new GetSavedSearchExcelFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSavedSearchExcelFileAsync(RequestItem requestItem, int folderId) {
            // Passes null as userState, so a handler cannot use state to tell this call apart from
            // other concurrent ones.
            this.GetSavedSearchExcelFileAsync(requestItem, folderId, null);
        }
        
        /// <remarks/>
        public void GetSavedSearchExcelFileAsync(RequestItem requestItem, int folderId, object userState) {
            // Same lazy set-up as the other operations. Once created, these three fields bind this
            // operation's wrappers for the lifetime of the client.
            if ((this.onBeginGetSavedSearchExcelFileDelegate == null)) {
                this.onBeginGetSavedSearchExcelFileDelegate = new BeginOperationDelegate(this.OnBeginGetSavedSearchExcelFile);
            }
            if ((this.onEndGetSavedSearchExcelFileDelegate == null)) {
                this.onEndGetSavedSearchExcelFileDelegate = new EndOperationDelegate(this.OnEndGetSavedSearchExcelFile);
            }
            if ((this.onGetSavedSearchExcelFileCompletedDelegate == null)) {
                this.onGetSavedSearchExcelFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSavedSearchExcelFileCompleted);
            }
            // folderId is boxed here and unboxed in OnBeginGetSavedSearchExcelFile. This method
            // returns before the request completes, and the result arrives only through
            // GetSavedSearchExcelFileCompleted.
            base.InvokeAsync(this.onBeginGetSavedSearchExcelFileDelegate, new object[] {
                        requestItem,
                        folderId}, this.onEndGetSavedSearchExcelFileDelegate, this.onGetSavedSearchExcelFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the request for the saved search's newest document timestamp to the channel,
        /// unchanged. As an explicit member it is reached from
        /// OnBeginGetSavedSearchMaxTimestampOfDocs through an ICXApi cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetSavedSearchMaxTimestampOfDocs(RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSavedSearchMaxTimestampOfDocs(requestItem, folderId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reply as a long. Any failure of the call is raised here rather than returned
        /// as a value.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        long ICXApi.EndGetSavedSearchMaxTimestampOfDocs(System.IAsyncResult result) {
            return base.Channel.EndGetSavedSearchMaxTimestampOfDocs(result);
        }
        
        /// <summary>
        /// Reads the same two-element layout as the Excel file operation. For inValues {request,
        /// 3}, it starts the timestamp request for folder 3.
        /// </summary>
        private System.IAsyncResult OnBeginGetSavedSearchMaxTimestampOfDocs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int folderId = ((int)(inValues[1]));
            return ((ICXApi)(this)).BeginGetSavedSearchMaxTimestampOfDocs(requestItem, folderId, callback, asyncState);
        }
        
        /// <summary>
        /// The long is boxed as the only element of the array, so a subscriber finds it at index 0
        /// of e.Results.
        /// </summary>
        private object[] OnEndGetSavedSearchMaxTimestampOfDocs(System.IAsyncResult result) {
            long retVal = ((ICXApi)(this)).EndGetSavedSearchMaxTimestampOfDocs(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetSavedSearchMaxTimestampOfDocsCompleted only when a handler is attached.
        /// Otherwise the completion data is discarded.
        /// </summary>
        private void OnGetSavedSearchMaxTimestampOfDocsCompleted(object state) {
            if ((this.GetSavedSearchMaxTimestampOfDocsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSavedSearchMaxTimestampOfDocsCompleted(this, new GetSavedSearchMaxTimestampOfDocsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSavedSearchMaxTimestampOfDocsAsync(RequestItem requestItem, int folderId) {
            // Overload without state: forwards with userState null.
            this.GetSavedSearchMaxTimestampOfDocsAsync(requestItem, folderId, null);
        }
        
        /// <remarks/>
        public void GetSavedSearchMaxTimestampOfDocsAsync(RequestItem requestItem, int folderId, object userState) {
            // The fields are filled on first use, so the first call pays for creating the three
            // delegates and later calls only reuse them.
            if ((this.onBeginGetSavedSearchMaxTimestampOfDocsDelegate == null)) {
                this.onBeginGetSavedSearchMaxTimestampOfDocsDelegate = new BeginOperationDelegate(this.OnBeginGetSavedSearchMaxTimestampOfDocs);
            }
            if ((this.onEndGetSavedSearchMaxTimestampOfDocsDelegate == null)) {
                this.onEndGetSavedSearchMaxTimestampOfDocsDelegate = new EndOperationDelegate(this.OnEndGetSavedSearchMaxTimestampOfDocs);
            }
            if ((this.onGetSavedSearchMaxTimestampOfDocsCompletedDelegate == null)) {
                this.onGetSavedSearchMaxTimestampOfDocsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSavedSearchMaxTimestampOfDocsCompleted);
            }
            // The array order, RequestItem then folderId, is what
            // OnBeginGetSavedSearchMaxTimestampOfDocs expects when it casts index 0 and index 1.
            base.InvokeAsync(this.onBeginGetSavedSearchMaxTimestampOfDocsDelegate, new object[] {
                        requestItem,
                        folderId}, this.onEndGetSavedSearchMaxTimestampOfDocsDelegate, this.onGetSavedSearchMaxTimestampOfDocsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Three-argument channel call plus callback and state. As with the others, it is reached
        /// from the OnBegin wrapper through an ICXApi cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginSaveRevisionMarkUp(RequestItem requestItem, int revisionId, AttachmentInfo attachmentInfo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRevisionMarkUp(requestItem, revisionId, attachmentInfo, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the service's bool reply for the mark-up save. A failed call raises an exception
        /// here instead of returning a value.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndSaveRevisionMarkUp(System.IAsyncResult result) {
            return base.Channel.EndSaveRevisionMarkUp(result);
        }
        
        /// <summary>
        /// Unpacks three values in the order SaveRevisionMarkUpAsync packs them: the RequestItem,
        /// the boxed revision id and the AttachmentInfo. For {request, 15, info}, it starts saving
        /// info for revision 15.
        /// </summary>
        private System.IAsyncResult OnBeginSaveRevisionMarkUp(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int revisionId = ((int)(inValues[1]));
            // A reference cast: a null attachmentInfo passes through unchanged and is handed to
            // the channel as null.
            AttachmentInfo attachmentInfo = ((AttachmentInfo)(inValues[2]));
            return ((ICXApi)(this)).BeginSaveRevisionMarkUp(requestItem, revisionId, attachmentInfo, callback, asyncState);
        }
        
        /// <summary>
        /// The bool reply is boxed into a one-element array. Handlers read it from e.Results at
        /// index 0, but only when Error is null.
        /// </summary>
        private object[] OnEndSaveRevisionMarkUp(System.IAsyncResult result) {
            bool retVal = ((ICXApi)(this)).EndSaveRevisionMarkUp(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the context captured at call time. It builds
        /// SaveRevisionMarkUpCompletedEventArgs only if someone listens.
        /// </summary>
        private void OnSaveRevisionMarkUpCompleted(object state) {
            if ((this.SaveRevisionMarkUpCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveRevisionMarkUpCompleted(this, new SaveRevisionMarkUpCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SaveRevisionMarkUpAsync(RequestItem requestItem, int revisionId, AttachmentInfo attachmentInfo) {
            // Forwards with userState null, so completions from several overlapping saves carry no
            // state to tell them apart.
            this.SaveRevisionMarkUpAsync(requestItem, revisionId, attachmentInfo, null);
        }
        
        /// <remarks/>
        public void SaveRevisionMarkUpAsync(RequestItem requestItem, int revisionId, AttachmentInfo attachmentInfo, object userState) {
            // Lazily binds this operation's begin, end and completion wrappers, which are reused
            // on every later call.
            if ((this.onBeginSaveRevisionMarkUpDelegate == null)) {
                this.onBeginSaveRevisionMarkUpDelegate = new BeginOperationDelegate(this.OnBeginSaveRevisionMarkUp);
            }
            if ((this.onEndSaveRevisionMarkUpDelegate == null)) {
                this.onEndSaveRevisionMarkUpDelegate = new EndOperationDelegate(this.OnEndSaveRevisionMarkUp);
            }
            if ((this.onSaveRevisionMarkUpCompletedDelegate == null)) {
                this.onSaveRevisionMarkUpCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRevisionMarkUpCompleted);
            }
            // Three elements in the order OnBeginSaveRevisionMarkUp reads them. Adding or
            // reordering a parameter means changing both places, or the casts there throw
            // InvalidCastException.
            base.InvokeAsync(this.onBeginSaveRevisionMarkUpDelegate, new object[] {
                        requestItem,
                        revisionId,
                        attachmentInfo}, this.onEndSaveRevisionMarkUpDelegate, this.onSaveRevisionMarkUpCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Passes both ints to the channel in this order, prjDocSettingId then chunkId.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetCpiXmlFile(RequestItem requestItem, int prjDocSettingId, int chunkId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCpiXmlFile(requestItem, prjDocSettingId, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the CPI XML file request and returns its FileResponse. Failures are raised
        /// here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse ICXApi.EndGetCpiXmlFile(System.IAsyncResult result) {
            return base.Channel.EndGetCpiXmlFile(result);
        }
        
        /// <summary>
        /// Reads index 1 as prjDocSettingId and index 2 as chunkId. For {request, 5, 2}, it
        /// requests chunk 2 of setting 5. Both are ints, so swapping them in GetCpiXmlFileAsync
        /// would not make a cast fail; the values would simply be sent in the wrong roles.
        /// </summary>
        private System.IAsyncResult OnBeginGetCpiXmlFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int prjDocSettingId = ((int)(inValues[1]));
            int chunkId = ((int)(inValues[2]));
            return ((ICXApi)(this)).BeginGetCpiXmlFile(requestItem, prjDocSettingId, chunkId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the FileResponse as the sole element of Results for
        /// GetCpiXmlFileCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetCpiXmlFile(System.IAsyncResult result) {
            FileResponse retVal = ((ICXApi)(this)).EndGetCpiXmlFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetCpiXmlFileCompleted with the results, error, cancellation flag and user state
        /// that ClientBase collected.
        /// </summary>
        private void OnGetCpiXmlFileCompleted(object state) {
            if ((this.GetCpiXmlFileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCpiXmlFileCompleted(this, new GetCpiXmlFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCpiXmlFileAsync(RequestItem requestItem, int prjDocSettingId, int chunkId) {
            // Overload without state: forwards to the four-argument version with userState null.
            this.GetCpiXmlFileAsync(requestItem, prjDocSettingId, chunkId, null);
        }
        
        /// <remarks/>
        public void GetCpiXmlFileAsync(RequestItem requestItem, int prjDocSettingId, int chunkId, object userState) {
            // Caches the three delegates on first use, like every other operation on this client.
            if ((this.onBeginGetCpiXmlFileDelegate == null)) {
                this.onBeginGetCpiXmlFileDelegate = new BeginOperationDelegate(this.OnBeginGetCpiXmlFile);
            }
            if ((this.onEndGetCpiXmlFileDelegate == null)) {
                this.onEndGetCpiXmlFileDelegate = new EndOperationDelegate(this.OnEndGetCpiXmlFile);
            }
            if ((this.onGetCpiXmlFileCompletedDelegate == null)) {
                this.onGetCpiXmlFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCpiXmlFileCompleted);
            }
            // Both ints are boxed in this order. The order must stay in step with
            // OnBeginGetCpiXmlFile.
            base.InvokeAsync(this.onBeginGetCpiXmlFileDelegate, new object[] {
                        requestItem,
                        prjDocSettingId,
                        chunkId}, this.onEndGetCpiXmlFileDelegate, this.onGetCpiXmlFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the dictionary to the channel unchanged. Its keys and values are not interpreted
        /// by the client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetCpiXmlIds(RequestItem requestItem, System.Collections.Generic.Dictionary<int, int> prjDocSettingIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCpiXmlIds(requestItem, prjDocSettingIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns a list of ItemSync from the service. The list is passed on as received.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetCpiXmlIds(System.IAsyncResult result) {
            return base.Channel.EndGetCpiXmlIds(result);
        }
        
        /// <summary>
        /// The cast hands on the same dictionary instance the caller passed to GetCpiXmlIdsAsync;
        /// nothing is copied in this method.
        /// </summary>
        private System.IAsyncResult OnBeginGetCpiXmlIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.Dictionary<int, int> prjDocSettingIds = ((System.Collections.Generic.Dictionary<int, int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetCpiXmlIds(requestItem, prjDocSettingIds, callback, asyncState);
        }
        
        /// <summary>
        /// The ItemSync list becomes index 0 of Results. A null list from the channel would be
        /// passed through as a null element.
        /// </summary>
        private object[] OnEndGetCpiXmlIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetCpiXmlIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Wraps ClientBase's completion data in GetCpiXmlIdsCompletedEventArgs for subscribers.
        /// </summary>
        private void OnGetCpiXmlIdsCompleted(object state) {
            if ((this.GetCpiXmlIdsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCpiXmlIdsCompleted(this, new GetCpiXmlIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCpiXmlIdsAsync(RequestItem requestItem, System.Collections.Generic.Dictionary<int, int> prjDocSettingIds) {
            // Forwards with userState null.
            this.GetCpiXmlIdsAsync(requestItem, prjDocSettingIds, null);
        }
        
        /// <remarks/>
        public void GetCpiXmlIdsAsync(RequestItem requestItem, System.Collections.Generic.Dictionary<int, int> prjDocSettingIds, object userState) {
            // First-use creation of the begin, end and completion delegates for the CPI XML id
            // lookup.
            if ((this.onBeginGetCpiXmlIdsDelegate == null)) {
                this.onBeginGetCpiXmlIdsDelegate = new BeginOperationDelegate(this.OnBeginGetCpiXmlIds);
            }
            if ((this.onEndGetCpiXmlIdsDelegate == null)) {
                this.onEndGetCpiXmlIdsDelegate = new EndOperationDelegate(this.OnEndGetCpiXmlIds);
            }
            if ((this.onGetCpiXmlIdsCompletedDelegate == null)) {
                this.onGetCpiXmlIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCpiXmlIdsCompleted);
            }
            // Packs the RequestItem and the dictionary, which OnBeginGetCpiXmlIds unpacks at index
            // 0 and index 1.
            base.InvokeAsync(this.onBeginGetCpiXmlIdsDelegate, new object[] {
                        requestItem,
                        prjDocSettingIds}, this.onEndGetCpiXmlIdsDelegate, this.onGetCpiXmlIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the list of setting ids to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetCpiXmls(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCpiXmls(requestItem, prjDocSettingIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the list of CpiXml objects, or raises the call's failure as an exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CpiXml> ICXApi.EndGetCpiXmls(System.IAsyncResult result) {
            return base.Channel.EndGetCpiXmls(result);
        }
        
        /// <summary>
        /// Casts index 1 back to List&lt;int&gt;. Any other list type placed there would throw
        /// InvalidCastException, which the typed parameter of GetCpiXmlsAsync prevents.
        /// </summary>
        private System.IAsyncResult OnBeginGetCpiXmls(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> prjDocSettingIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetCpiXmls(requestItem, prjDocSettingIds, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes nothing, since the list is a reference. It simply becomes the only element of the
        /// Results array.
        /// </summary>
        private object[] OnEndGetCpiXmls(System.IAsyncResult result) {
            System.Collections.Generic.List<CpiXml> retVal = ((ICXApi)(this)).EndGetCpiXmls(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Fires GetCpiXmlsCompleted only if a handler is attached.
        /// </summary>
        private void OnGetCpiXmlsCompleted(object state) {
            if ((this.GetCpiXmlsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCpiXmlsCompleted(this, new GetCpiXmlsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCpiXmlsAsync(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds) {
            // Forwards with userState null.
            this.GetCpiXmlsAsync(requestItem, prjDocSettingIds, null);
        }
        
        /// <remarks/>
        public void GetCpiXmlsAsync(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, object userState) {
            // Binds this operation's wrappers once and keeps them for later calls.
            if ((this.onBeginGetCpiXmlsDelegate == null)) {
                this.onBeginGetCpiXmlsDelegate = new BeginOperationDelegate(this.OnBeginGetCpiXmls);
            }
            if ((this.onEndGetCpiXmlsDelegate == null)) {
                this.onEndGetCpiXmlsDelegate = new EndOperationDelegate(this.OnEndGetCpiXmls);
            }
            if ((this.onGetCpiXmlsCompletedDelegate == null)) {
                this.onGetCpiXmlsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCpiXmlsCompleted);
            }
            // The list reference is stored in the array as is, so the same instance reaches
            // OnBeginGetCpiXmls.
            base.InvokeAsync(this.onBeginGetCpiXmlsDelegate, new object[] {
                        requestItem,
                        prjDocSettingIds}, this.onEndGetCpiXmlsDelegate, this.onGetCpiXmlsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Requests the 3D object id list for one setting id directly from the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetObject3DIds(RequestItem requestItem, int prjDocSettingId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetObject3DIds(requestItem, prjDocSettingId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list for the 3D object ids. Failures surface here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetObject3DIds(System.IAsyncResult result) {
            return base.Channel.EndGetObject3DIds(result);
        }
        
        /// <summary>
        /// Two-element layout: for {request, 9}, it asks for the 3D object ids of setting 9.
        /// </summary>
        private System.IAsyncResult OnBeginGetObject3DIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int prjDocSettingId = ((int)(inValues[1]));
            return ((ICXApi)(this)).BeginGetObject3DIds(requestItem, prjDocSettingId, callback, asyncState);
        }
        
        /// <summary>
        /// Stores the ItemSync list at index 0 of Results for GetObject3DIdsCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetObject3DIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetObject3DIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a subscriber, the id list and any error are not delivered anywhere.
        /// </summary>
        private void OnGetObject3DIdsCompleted(object state) {
            if ((this.GetObject3DIdsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetObject3DIdsCompleted(this, new GetObject3DIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetObject3DIdsAsync(RequestItem requestItem, int prjDocSettingId) {
            // Forwards with userState null.
            this.GetObject3DIdsAsync(requestItem, prjDocSettingId, null);
        }
        
        /// <remarks/>
        public void GetObject3DIdsAsync(RequestItem requestItem, int prjDocSettingId, object userState) {
            // Lazy, independent creation of the three delegates.
            if ((this.onBeginGetObject3DIdsDelegate == null)) {
                this.onBeginGetObject3DIdsDelegate = new BeginOperationDelegate(this.OnBeginGetObject3DIds);
            }
            if ((this.onEndGetObject3DIdsDelegate == null)) {
                this.onEndGetObject3DIdsDelegate = new EndOperationDelegate(this.OnEndGetObject3DIds);
            }
            if ((this.onGetObject3DIdsCompletedDelegate == null)) {
                this.onGetObject3DIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetObject3DIdsCompleted);
            }
            // prjDocSettingId is boxed here and unboxed by OnBeginGetObject3DIds.
            base.InvokeAsync(this.onBeginGetObject3DIdsDelegate, new object[] {
                        requestItem,
                        prjDocSettingId}, this.onEndGetObject3DIdsDelegate, this.onGetObject3DIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the list of 3D object ids unchanged to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetObject3Ds(RequestItem requestItem, System.Collections.Generic.List<int> object3DIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetObject3Ds(requestItem, object3DIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the Object3D list for the requested ids, or throws if the call failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<Object3D> ICXApi.EndGetObject3Ds(System.IAsyncResult result) {
            return base.Channel.EndGetObject3Ds(result);
        }
        
        /// <summary>
        /// Unpacks the RequestItem and the id list in the order GetObject3DsAsync packed them.
        /// </summary>
        private System.IAsyncResult OnBeginGetObject3Ds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> object3DIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetObject3Ds(requestItem, object3DIds, callback, asyncState);
        }
        
        /// <summary>
        /// The Object3D list becomes the single element of Results.
        /// </summary>
        private object[] OnEndGetObject3Ds(System.IAsyncResult result) {
            System.Collections.Generic.List<Object3D> retVal = ((ICXApi)(this)).EndGetObject3Ds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetObject3DsCompleted through the captured context, if anyone listens.
        /// </summary>
        private void OnGetObject3DsCompleted(object state) {
            if ((this.GetObject3DsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetObject3DsCompleted(this, new GetObject3DsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetObject3DsAsync(RequestItem requestItem, System.Collections.Generic.List<int> object3DIds) {
            // Forwards with userState null.
            this.GetObject3DsAsync(requestItem, object3DIds, null);
        }
        
        /// <remarks/>
        public void GetObject3DsAsync(RequestItem requestItem, System.Collections.Generic.List<int> object3DIds, object userState) {
            // First-use creation of this operation's delegates.
            if ((this.onBeginGetObject3DsDelegate == null)) {
                this.onBeginGetObject3DsDelegate = new BeginOperationDelegate(this.OnBeginGetObject3Ds);
            }
            if ((this.onEndGetObject3DsDelegate == null)) {
                this.onEndGetObject3DsDelegate = new EndOperationDelegate(this.OnEndGetObject3Ds);
            }
            if ((this.onGetObject3DsCompletedDelegate == null)) {
                this.onGetObject3DsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetObject3DsCompleted);
            }
            // Packs the RequestItem and object3DIds for OnBeginGetObject3Ds, in that order.
            base.InvokeAsync(this.onBeginGetObject3DsDelegate, new object[] {
                        requestItem,
                        object3DIds}, this.onEndGetObject3DsDelegate, this.onGetObject3DsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Passes the document id list to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetCxRelatedDocuments(RequestItem requestItem, System.Collections.Generic.List<int> docIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCxRelatedDocuments(requestItem, docIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the CxRelatedDocument list from the service. Any failure is raised here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CxRelatedDocument> ICXApi.EndGetCxRelatedDocuments(System.IAsyncResult result) {
            return base.Channel.EndGetCxRelatedDocuments(result);
        }
        
        /// <summary>
        /// Reads index 0 as the RequestItem and index 1 as the document id list, matching the
        /// packing in GetCxRelatedDocumentsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetCxRelatedDocuments(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> docIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetCxRelatedDocuments(requestItem, docIds, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the related-document list as index 0 of Results.
        /// </summary>
        private object[] OnEndGetCxRelatedDocuments(System.IAsyncResult result) {
            System.Collections.Generic.List<CxRelatedDocument> retVal = ((ICXApi)(this)).EndGetCxRelatedDocuments(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetCxRelatedDocumentsCompletedEventArgs only when a handler is attached.
        /// </summary>
        private void OnGetCxRelatedDocumentsCompleted(object state) {
            if ((this.GetCxRelatedDocumentsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCxRelatedDocumentsCompleted(this, new GetCxRelatedDocumentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCxRelatedDocumentsAsync(RequestItem requestItem, System.Collections.Generic.List<int> docIds) {
            // Forwards with userState null.
            this.GetCxRelatedDocumentsAsync(requestItem, docIds, null);
        }
        
        /// <remarks/>
        public void GetCxRelatedDocumentsAsync(RequestItem requestItem, System.Collections.Generic.List<int> docIds, object userState) {
            // Creates and caches the three delegates on the first call.
            if ((this.onBeginGetCxRelatedDocumentsDelegate == null)) {
                this.onBeginGetCxRelatedDocumentsDelegate = new BeginOperationDelegate(this.OnBeginGetCxRelatedDocuments);
            }
            if ((this.onEndGetCxRelatedDocumentsDelegate == null)) {
                this.onEndGetCxRelatedDocumentsDelegate = new EndOperationDelegate(this.OnEndGetCxRelatedDocuments);
            }
            if ((this.onGetCxRelatedDocumentsCompletedDelegate == null)) {
                this.onGetCxRelatedDocumentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCxRelatedDocumentsCompleted);
            }
            // Packs the two arguments in the order OnBeginGetCxRelatedDocuments casts them.
            base.InvokeAsync(this.onBeginGetCxRelatedDocumentsDelegate, new object[] {
                        requestItem,
                        docIds}, this.onEndGetCxRelatedDocumentsDelegate, this.onGetCxRelatedDocumentsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards all four inputs, in this order, straight to the channel. currentFolderId,
        /// batchNum and offset are passed through as given, with no range checks on this side.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetSubFolderIds(RequestItem requestItem, int currentFolderId, int batchNum, int offset, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSubFolderIds(requestItem, currentFolderId, batchNum, offset, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list for the requested sub-folders. A failed call raises an
        /// exception here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetSubFolderIds(System.IAsyncResult result) {
            return base.Channel.EndGetSubFolderIds(result);
        }
    }
}
