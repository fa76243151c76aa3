/*
 * Exposes the company, user and file-upload service operations as event-based asynchronous calls
 * built on the Begin/End pairs of the service channel. A public XxxAsync method caches three
 * delegates and passes its arguments, boxed into an object array, to ClientBase.InvokeAsync.
 * InvokeAsync runs OnBeginXxx, which unpacks the array by position and calls the explicit
 * ICXApi.BeginXxx, which forwards to base.Channel. When the call finishes, OnEndXxx calls
 * ICXApi.EndXxx and packs the return value into a one-element array. OnXxxCompleted then wraps
 * that array, with the error, cancellation flag and user state, into a typed event argument and
 * raises XxxCompleted.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    
    
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, ICXApi {
        /// <summary>
        /// Finishes an upload started through the channel's BeginUploadCpiFile and returns the
        /// service's boolean answer. The IAsyncResult must be the one that Begin call returned on
        /// the same channel. In this Begin/End pattern, a fault from the service is thrown here
        /// rather than when the call starts.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndUploadCpiFile(System.IAsyncResult result) {
            return base.Channel.EndUploadCpiFile(result);
        }
        
        /// <summary>
        /// Has the BeginOperationDelegate shape that InvokeAsync expects. It receives the values
        /// array built by UploadCpiFileAsync and turns it back into typed arguments, so each index
        /// read here must match the position where UploadCpiFileAsync stores that argument.
        /// </summary>
        private System.IAsyncResult OnBeginUploadCpiFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            string docSettingCode = ((string)(inValues[1]));
            string fileName = ((string)(inValues[2]));
            byte[] content = ((byte[])(inValues[3]));
            // These are unboxing casts. A null entry at index 4, 5 or 6 throws
            // NullReferenceException here, and a non-int entry throws InvalidCastException, so
            // neither reaches the service. For example, nPart 2 and nPartsCount 5 are stored at
            // indexes 5 and 6 and come back unchanged as 2 and 5.
            int nReadSize = ((int)(inValues[4]));
            int nPart = ((int)(inValues[5]));
            int nPartsCount = ((int)(inValues[6]));
            // The cast to ICXApi is needed because the Begin/End members are implemented
            // explicitly and cannot be called through the class type. It reaches the explicit
            // implementation, which forwards to base.Channel.
            return ((ICXApi)(this)).BeginUploadCpiFile(requestItem, docSettingCode, fileName, content, nReadSize, nPart, nPartsCount, callback, asyncState);
        }
        
        /// <summary>
        /// Adapts the End call to EndOperationDelegate. The bool result is boxed into a one-element
        /// array, and that array becomes e.Results in the completion callback. If EndUploadCpiFile
        /// throws, InvokeAsync records the exception as the completion error and this array is not
        /// produced.
        /// </summary>
        private object[] OnEndUploadCpiFile(System.IAsyncResult result) {
            bool retVal = ((ICXApi)(this)).EndUploadCpiFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts through the synchronization
        /// context captured when UploadCpiFileAsync was called. Handlers therefore run on that
        /// context, for example a UI thread, and not on the thread that completed the I/O.
        /// </summary>
        private void OnUploadCpiFileCompleted(object state) {
            // If nothing is subscribed, the result and any error are dropped without notice. The
            // check runs only at completion, so a handler attached after the call starts but
            // before it finishes still receives the result.
            if ((this.UploadCpiFileCompleted != null)) {
                // The state is the InvokeAsyncCompletedEventArgs that ClientBase creates for the
                // finished call. It carries the array from OnEndUploadCpiFile together with Error,
                // Cancelled and UserState.
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Rewraps the same four values into the upload-specific argument type. The
                // caller's userState is returned to the handler unchanged.
                this.UploadCpiFileCompleted(this, new UploadCpiFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the upload with a null userState. A handler shared by several uploads then has no
        /// UserState with which to tell their completions apart.
        /// </summary>
        public void UploadCpiFileAsync(RequestItem requestItem, string docSettingCode, string fileName, byte[] content, int nReadSize, int nPart, int nPartsCount) {
            this.UploadCpiFileAsync(requestItem, docSettingCode, fileName, content, nReadSize, nPart, nPartsCount, null);
        }
        
        public void UploadCpiFileAsync(RequestItem requestItem, string docSettingCode, string fileName, byte[] content, int nReadSize, int nPart, int nPartsCount, object userState) {
            // The three delegates are created on the first call and stored in fields, so later
            // calls reuse the same instances. Every upload shares one completion callback and one
            // event, and the calls are told apart only through UserState.
            if ((this.onBeginUploadCpiFileDelegate == null)) {
                this.onBeginUploadCpiFileDelegate = new BeginOperationDelegate(this.OnBeginUploadCpiFile);
            }
            if ((this.onEndUploadCpiFileDelegate == null)) {
                this.onEndUploadCpiFileDelegate = new EndOperationDelegate(this.OnEndUploadCpiFile);
            }
            if ((this.onUploadCpiFileCompletedDelegate == null)) {
                this.onUploadCpiFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadCpiFileCompleted);
            }
            // Packs the arguments by position: requestItem at index 0 through nPartsCount at index
            // 6, matching the reads in OnBeginUploadCpiFile. Adding or reordering an argument here
            // without changing those reads shifts every later index and causes cast failures or
            // wrong values. This method returns once the call has been started, and the result
            // arrives only through UploadCpiFileCompleted.
            base.InvokeAsync(this.onBeginUploadCpiFileDelegate, new object[] {
                        requestItem,
                        docSettingCode,
                        fileName,
                        content,
                        nReadSize,
                        nPart,
                        nPartsCount}, this.onEndUploadCpiFileDelegate, this.onUploadCpiFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards directly to the channel proxy. The Advanced browsable state hides it from
        /// default member lists, and OnBeginGetCompanyRole reaches it through the ICXApi cast.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetCompanyRole(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompanyRole(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the Dictionary&lt;string, string&gt; that the channel produces for the call.
        /// Only the IAsyncResult returned by BeginGetCompanyRole on the same channel may be passed
        /// in.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<string, string> ICXApi.EndGetCompanyRole(System.IAsyncResult result) {
            return base.Channel.EndGetCompanyRole(result);
        }
        
        /// <summary>
        /// One argument travels in the values array, so only index 0 is read. A null entry passes
        /// through as a null request, and any other type throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetCompanyRole(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetCompanyRole(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// The dictionary becomes the only element of e.Results for this call.
        /// </summary>
        private object[] OnEndGetCompanyRole(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<string, string> retVal = ((ICXApi)(this)).EndGetCompanyRole(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the captured synchronization context. An exception from EndGetCompanyRole
        /// reaches handlers through e.Error instead of being thrown here.
        /// </summary>
        private void OnGetCompanyRoleCompleted(object state) {
            if ((this.GetCompanyRoleCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Builds the typed event argument from the same results array, error, cancellation
                // flag and user state.
                this.GetCompanyRoleCompleted(this, new GetCompanyRoleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Delegates to the two-argument overload with a null userState.
        /// </summary>
        public void GetCompanyRoleAsync(RequestItem requestItem) {
            this.GetCompanyRoleAsync(requestItem, null);
        }
        
        /// <summary>
        /// The cached delegates belong only to GetCompanyRole, so its completions never raise the
        /// events of other operations in this class.
        /// </summary>
        public void GetCompanyRoleAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetCompanyRoleDelegate == null)) {
                this.onBeginGetCompanyRoleDelegate = new BeginOperationDelegate(this.OnBeginGetCompanyRole);
            }
            if ((this.onEndGetCompanyRoleDelegate == null)) {
                this.onEndGetCompanyRoleDelegate = new EndOperationDelegate(this.OnEndGetCompanyRole);
            }
            if ((this.onGetCompanyRoleCompletedDelegate == null)) {
                this.onGetCompanyRoleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompanyRoleCompleted);
            }
            // The array holds just requestItem at index 0, the only index OnBeginGetCompanyRole
            // reads.
            base.InvokeAsync(this.onBeginGetCompanyRoleDelegate, new object[] {
                        requestItem}, this.onEndGetCompanyRoleDelegate, this.onGetCompanyRoleCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts the GetAllPrjCompanyIds request on the channel. The returned IAsyncResult is the
        /// one EndGetAllPrjCompanyIds must later receive.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAllPrjCompanyIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllPrjCompanyIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the List&lt;ItemSync&gt; from the channel exactly as the service sends it. No
        /// filtering or copying happens on this side.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetAllPrjCompanyIds(System.IAsyncResult result) {
            return base.Channel.EndGetAllPrjCompanyIds(result);
        }
        
        /// <summary>
        /// Unpacks the single RequestItem from index 0 and starts the call through the explicit
        /// interface member.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllPrjCompanyIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetAllPrjCompanyIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// The list reference, not a copy, becomes the only element of e.Results.
        /// </summary>
        private object[] OnEndGetAllPrjCompanyIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetAllPrjCompanyIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAllPrjCompanyIdsCompleted only when a handler is attached. Otherwise the list
        /// and any error are discarded.
        /// </summary>
        private void OnGetAllPrjCompanyIdsCompleted(object state) {
            if ((this.GetAllPrjCompanyIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllPrjCompanyIdsCompleted(this, new GetAllPrjCompanyIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState, so handlers receive null in UserState.
        /// </summary>
        public void GetAllPrjCompanyIdsAsync(RequestItem requestItem) {
            this.GetAllPrjCompanyIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Creates and caches the delegates on first use. Every later GetAllPrjCompanyIds call
        /// reuses them.
        /// </summary>
        public void GetAllPrjCompanyIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetAllPrjCompanyIdsDelegate == null)) {
                this.onBeginGetAllPrjCompanyIdsDelegate = new BeginOperationDelegate(this.OnBeginGetAllPrjCompanyIds);
            }
            if ((this.onEndGetAllPrjCompanyIdsDelegate == null)) {
                this.onEndGetAllPrjCompanyIdsDelegate = new EndOperationDelegate(this.OnEndGetAllPrjCompanyIds);
            }
            if ((this.onGetAllPrjCompanyIdsCompletedDelegate == null)) {
                this.onGetAllPrjCompanyIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllPrjCompanyIdsCompleted);
            }
            // requestItem is stored at index 0 and read back at the same position in
            // OnBeginGetAllPrjCompanyIds.
            base.InvokeAsync(this.onBeginGetAllPrjCompanyIdsDelegate, new object[] {
                        requestItem}, this.onEndGetAllPrjCompanyIdsDelegate, this.onGetAllPrjCompanyIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Has the same shape as GetAllPrjCompanyIds but calls the channel's BeginGetPrjCompanyIds.
        /// It uses its own delegates and its own completed event.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetPrjCompanyIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPrjCompanyIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and returns the channel's List&lt;ItemSync&gt;. A service fault is
        /// thrown here and reaches handlers as e.Error.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetPrjCompanyIds(System.IAsyncResult result) {
            return base.Channel.EndGetPrjCompanyIds(result);
        }
        
        /// <summary>
        /// Reads requestItem from index 0. Only the RequestItem argument is forwarded, along with
        /// the callback and state that InvokeAsync provides.
        /// </summary>
        private System.IAsyncResult OnBeginGetPrjCompanyIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetPrjCompanyIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes nothing, because the result is already a reference. It is simply placed as the
        /// single element of the results array.
        /// </summary>
        private object[] OnEndGetPrjCompanyIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetPrjCompanyIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised through the synchronization context captured at call time, using the
        /// GetPrjCompanyIds-specific event argument.
        /// </summary>
        private void OnGetPrjCompanyIdsCompleted(object state) {
            if ((this.GetPrjCompanyIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPrjCompanyIdsCompleted(this, new GetPrjCompanyIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetPrjCompanyIdsAsync(RequestItem requestItem) {
            this.GetPrjCompanyIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Each delegate field is checked separately, so a field left null gets recreated without
        /// touching the others.
        /// </summary>
        public void GetPrjCompanyIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetPrjCompanyIdsDelegate == null)) {
                this.onBeginGetPrjCompanyIdsDelegate = new BeginOperationDelegate(this.OnBeginGetPrjCompanyIds);
            }
            if ((this.onEndGetPrjCompanyIdsDelegate == null)) {
                this.onEndGetPrjCompanyIdsDelegate = new EndOperationDelegate(this.OnEndGetPrjCompanyIds);
            }
            if ((this.onGetPrjCompanyIdsCompletedDelegate == null)) {
                this.onGetPrjCompanyIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrjCompanyIdsCompleted);
            }
            // The single-element values array must stay in step with the index read in
            // OnBeginGetPrjCompanyIds.
            base.InvokeAsync(this.onBeginGetPrjCompanyIdsDelegate, new object[] {
                        requestItem}, this.onEndGetPrjCompanyIdsDelegate, this.onGetPrjCompanyIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts the GetNotAccessiblePrjCompanyIds request, which takes only a RequestItem, like
        /// the other id queries here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetNotAccessiblePrjCompanyIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNotAccessiblePrjCompanyIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the channel's List&lt;ItemSync&gt; for this request, and the result passes into
        /// OnEndGetNotAccessiblePrjCompanyIds unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetNotAccessiblePrjCompanyIds(System.IAsyncResult result) {
            return base.Channel.EndGetNotAccessiblePrjCompanyIds(result);
        }
        
        /// <summary>
        /// Unpacks index 0. A value of the wrong type in the array throws InvalidCastException
        /// before any request is sent.
        /// </summary>
        private System.IAsyncResult OnBeginGetNotAccessiblePrjCompanyIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetNotAccessiblePrjCompanyIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the list so the completion callback receives it as the single entry of e.Results.
        /// </summary>
        private object[] OnEndGetNotAccessiblePrjCompanyIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetNotAccessiblePrjCompanyIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler attached, the result is lost. With a handler, it receives the result,
        /// the error, the cancellation flag and the caller's state.
        /// </summary>
        private void OnGetNotAccessiblePrjCompanyIdsCompleted(object state) {
            if ((this.GetNotAccessiblePrjCompanyIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNotAccessiblePrjCompanyIdsCompleted(this, new GetNotAccessiblePrjCompanyIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState for callers that run one request at a time.
        /// </summary>
        public void GetNotAccessiblePrjCompanyIdsAsync(RequestItem requestItem) {
            this.GetNotAccessiblePrjCompanyIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Lazily creates the three delegates for this operation and stores them for reuse by later
        /// calls.
        /// </summary>
        public void GetNotAccessiblePrjCompanyIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetNotAccessiblePrjCompanyIdsDelegate == null)) {
                this.onBeginGetNotAccessiblePrjCompanyIdsDelegate = new BeginOperationDelegate(this.OnBeginGetNotAccessiblePrjCompanyIds);
            }
            if ((this.onEndGetNotAccessiblePrjCompanyIdsDelegate == null)) {
                this.onEndGetNotAccessiblePrjCompanyIdsDelegate = new EndOperationDelegate(this.OnEndGetNotAccessiblePrjCompanyIds);
            }
            if ((this.onGetNotAccessiblePrjCompanyIdsCompletedDelegate == null)) {
                this.onGetNotAccessiblePrjCompanyIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotAccessiblePrjCompanyIdsCompleted);
            }
            // Starts the call and returns at once. The outcome arrives only through
            // GetNotAccessiblePrjCompanyIdsCompleted.
            base.InvokeAsync(this.onBeginGetNotAccessiblePrjCompanyIdsDelegate, new object[] {
                        requestItem}, this.onEndGetNotAccessiblePrjCompanyIdsDelegate, this.onGetNotAccessiblePrjCompanyIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This operation takes two arguments, a RequestItem and a List&lt;int&gt; of ids, and
        /// forwards both to the channel unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetPrjCompanies(RequestItem requestItem, System.Collections.Generic.List<int> prjCompanyIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPrjCompanies(requestItem, prjCompanyIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the List&lt;PrjCompany&gt; produced by the channel for the ids that were
        /// requested.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<PrjCompany> ICXApi.EndGetPrjCompanies(System.IAsyncResult result) {
            return base.Channel.EndGetPrjCompanies(result);
        }
        
        /// <summary>
        /// Reads two positions: requestItem from index 0 and prjCompanyIds from index 1.
        /// </summary>
        private System.IAsyncResult OnBeginGetPrjCompanies(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // This is a reference cast, so a null list passes through as null, while any other
            // type at index 1 throws InvalidCastException.
            System.Collections.Generic.List<int> prjCompanyIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetPrjCompanies(requestItem, prjCompanyIds, callback, asyncState);
        }
        
        /// <summary>
        /// The returned list becomes the only element of e.Results for GetPrjCompaniesCompleted.
        /// </summary>
        private object[] OnEndGetPrjCompanies(System.IAsyncResult result) {
            System.Collections.Generic.List<PrjCompany> retVal = ((ICXApi)(this)).EndGetPrjCompanies(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises the company-list event on the captured synchronization context, and only when a
        /// handler is attached.
        /// </summary>
        private void OnGetPrjCompaniesCompleted(object state) {
            if ((this.GetPrjCompaniesCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPrjCompaniesCompleted(this, new GetPrjCompaniesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards both arguments with a null userState.
        /// </summary>
        public void GetPrjCompaniesAsync(RequestItem requestItem, System.Collections.Generic.List<int> prjCompanyIds) {
            this.GetPrjCompaniesAsync(requestItem, prjCompanyIds, null);
        }
        
        /// <summary>
        /// Reuses the cached delegates after the first call, so repeated GetPrjCompanies requests
        /// all complete through the same callback.
        /// </summary>
        public void GetPrjCompaniesAsync(RequestItem requestItem, System.Collections.Generic.List<int> prjCompanyIds, object userState) {
            if ((this.onBeginGetPrjCompaniesDelegate == null)) {
                this.onBeginGetPrjCompaniesDelegate = new BeginOperationDelegate(this.OnBeginGetPrjCompanies);
            }
            if ((this.onEndGetPrjCompaniesDelegate == null)) {
                this.onEndGetPrjCompaniesDelegate = new EndOperationDelegate(this.OnEndGetPrjCompanies);
            }
            if ((this.onGetPrjCompaniesCompletedDelegate == null)) {
                this.onGetPrjCompaniesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrjCompaniesCompleted);
            }
            // requestItem goes to index 0 and prjCompanyIds to index 1, matching
            // OnBeginGetPrjCompanies. The array stores the caller's list reference, not a copy.
            base.InvokeAsync(this.onBeginGetPrjCompaniesDelegate, new object[] {
                        requestItem,
                        prjCompanyIds}, this.onEndGetPrjCompaniesDelegate, this.onGetPrjCompaniesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends a single PrjCompany along with the RequestItem. The returned IAsyncResult must
        /// later be passed to EndCreatePrjCompany.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginCreatePrjCompany(RequestItem requestItem, PrjCompany prjCompany, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreatePrjCompany(requestItem, prjCompany, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the service's Response object for the create call. Failures from the channel are
        /// thrown here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        Response ICXApi.EndCreatePrjCompany(System.IAsyncResult result) {
            return base.Channel.EndCreatePrjCompany(result);
        }
        
        /// <summary>
        /// Unpacks requestItem from index 0 and prjCompany from index 1. A null prjCompany passes
        /// through as null.
        /// </summary>
        private System.IAsyncResult OnBeginCreatePrjCompany(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            PrjCompany prjCompany = ((PrjCompany)(inValues[1]));
            return ((ICXApi)(this)).BeginCreatePrjCompany(requestItem, prjCompany, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the Response so that it becomes the single element of e.Results.
        /// </summary>
        private object[] OnEndCreatePrjCompany(System.IAsyncResult result) {
            Response retVal = ((ICXApi)(this)).EndCreatePrjCompany(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CreatePrjCompanyCompleted. An exception from EndCreatePrjCompany is reported
        /// through e.Error, not thrown to the caller.
        /// </summary>
        private void OnCreatePrjCompanyCompleted(object state) {
            if ((this.CreatePrjCompanyCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.CreatePrjCompanyCompleted(this, new CreatePrjCompanyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the create call with a null userState.
        /// </summary>
        public void CreatePrjCompanyAsync(RequestItem requestItem, PrjCompany prjCompany) {
            this.CreatePrjCompanyAsync(requestItem, prjCompany, null);
        }
        
        /// <summary>
        /// The three delegates are created once and reused by every later CreatePrjCompanyAsync
        /// call.
        /// </summary>
        public void CreatePrjCompanyAsync(RequestItem requestItem, PrjCompany prjCompany, object userState) {
            if ((this.onBeginCreatePrjCompanyDelegate == null)) {
                this.onBeginCreatePrjCompanyDelegate = new BeginOperationDelegate(this.OnBeginCreatePrjCompany);
            }
            if ((this.onEndCreatePrjCompanyDelegate == null)) {
                this.onEndCreatePrjCompanyDelegate = new EndOperationDelegate(this.OnEndCreatePrjCompany);
            }
            if ((this.onCreatePrjCompanyCompletedDelegate == null)) {
                this.onCreatePrjCompanyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreatePrjCompanyCompleted);
            }
            // The argument order here, requestItem then prjCompany, must match the reads in
            // OnBeginCreatePrjCompany.
            base.InvokeAsync(this.onBeginCreatePrjCompanyDelegate, new object[] {
                        requestItem,
                        prjCompany}, this.onEndCreatePrjCompanyDelegate, this.onCreatePrjCompanyCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts GetAllPrjUserIds on the channel, using the same single-RequestItem shape as the
        /// company id queries.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAllPrjUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllPrjUserIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the List&lt;ItemSync&gt; from the channel for the user id request.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetAllPrjUserIds(System.IAsyncResult result) {
            return base.Channel.EndGetAllPrjUserIds(result);
        }
        
        /// <summary>
        /// Reads the RequestItem back from index 0, where GetAllPrjUserIdsAsync put it.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllPrjUserIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetAllPrjUserIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// The list is placed as the only element of the results array.
        /// </summary>
        private object[] OnEndGetAllPrjUserIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetAllPrjUserIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAllPrjUserIdsCompleted only when at least one handler is attached.
        /// </summary>
        private void OnGetAllPrjUserIdsCompleted(object state) {
            if ((this.GetAllPrjUserIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllPrjUserIdsCompleted(this, new GetAllPrjUserIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState.
        /// </summary>
        public void GetAllPrjUserIdsAsync(RequestItem requestItem) {
            this.GetAllPrjUserIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Caches the begin, end and completion delegates on first use.
        /// </summary>
        public void GetAllPrjUserIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetAllPrjUserIdsDelegate == null)) {
                this.onBeginGetAllPrjUserIdsDelegate = new BeginOperationDelegate(this.OnBeginGetAllPrjUserIds);
            }
            if ((this.onEndGetAllPrjUserIdsDelegate == null)) {
                this.onEndGetAllPrjUserIdsDelegate = new EndOperationDelegate(this.OnEndGetAllPrjUserIds);
            }
            if ((this.onGetAllPrjUserIdsCompletedDelegate == null)) {
                this.onGetAllPrjUserIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllPrjUserIdsCompleted);
            }
            // Starts the request and returns. The result is delivered only through the event.
            base.InvokeAsync(this.onBeginGetAllPrjUserIdsDelegate, new object[] {
                        requestItem}, this.onEndGetAllPrjUserIdsDelegate, this.onGetAllPrjUserIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts GetPrjUserIds on the channel with only a RequestItem.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetPrjUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPrjUserIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and returns the channel's List&lt;ItemSync&gt;.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetPrjUserIds(System.IAsyncResult result) {
            return base.Channel.EndGetPrjUserIds(result);
        }
        
        /// <summary>
        /// Unpacks index 0 and forwards through the explicit interface member.
        /// </summary>
        private System.IAsyncResult OnBeginGetPrjUserIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetPrjUserIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the list as the single entry of e.Results.
        /// </summary>
        private object[] OnEndGetPrjUserIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetPrjUserIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the ClientBase state into GetPrjUserIdsCompletedEventArgs and raises the event
        /// if a handler is attached.
        /// </summary>
        private void OnGetPrjUserIdsCompleted(object state) {
            if ((this.GetPrjUserIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPrjUserIdsCompleted(this, new GetPrjUserIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetPrjUserIdsAsync(RequestItem requestItem) {
            this.GetPrjUserIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Each operation keeps its own delegate fields, so this call never triggers the handlers
        /// of the other user id queries.
        /// </summary>
        public void GetPrjUserIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetPrjUserIdsDelegate == null)) {
                this.onBeginGetPrjUserIdsDelegate = new BeginOperationDelegate(this.OnBeginGetPrjUserIds);
            }
            if ((this.onEndGetPrjUserIdsDelegate == null)) {
                this.onEndGetPrjUserIdsDelegate = new EndOperationDelegate(this.OnEndGetPrjUserIds);
            }
            if ((this.onGetPrjUserIdsCompletedDelegate == null)) {
                this.onGetPrjUserIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrjUserIdsCompleted);
            }
            // The values array holds requestItem at index 0, in step with OnBeginGetPrjUserIds.
            base.InvokeAsync(this.onBeginGetPrjUserIdsDelegate, new object[] {
                        requestItem}, this.onEndGetPrjUserIdsDelegate, this.onGetPrjUserIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts GetNotAccessiblePrjUserIds on the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetNotAccessiblePrjUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNotAccessiblePrjUserIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the List&lt;ItemSync&gt; for this query. Faults are thrown here and reach
        /// handlers through e.Error.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetNotAccessiblePrjUserIds(System.IAsyncResult result) {
            return base.Channel.EndGetNotAccessiblePrjUserIds(result);
        }
        
        /// <summary>
        /// Reads requestItem from index 0. A wrong type there throws before the request is sent.
        /// </summary>
        private System.IAsyncResult OnBeginGetNotAccessiblePrjUserIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetNotAccessiblePrjUserIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the list as the only results entry for the completion callback.
        /// </summary>
        private object[] OnEndGetNotAccessiblePrjUserIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetNotAccessiblePrjUserIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the synchronization context captured when GetNotAccessiblePrjUserIdsAsync ran.
        /// If no handler is attached, nothing happens.
        /// </summary>
        private void OnGetNotAccessiblePrjUserIdsCompleted(object state) {
            if ((this.GetNotAccessiblePrjUserIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNotAccessiblePrjUserIdsCompleted(this, new GetNotAccessiblePrjUserIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void GetNotAccessiblePrjUserIdsAsync(RequestItem requestItem) {
            this.GetNotAccessiblePrjUserIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Creates the delegates on first use and reuses them for every later call of this
        /// operation.
        /// </summary>
        public void GetNotAccessiblePrjUserIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetNotAccessiblePrjUserIdsDelegate == null)) {
                this.onBeginGetNotAccessiblePrjUserIdsDelegate = new BeginOperationDelegate(this.OnBeginGetNotAccessiblePrjUserIds);
            }
            if ((this.onEndGetNotAccessiblePrjUserIdsDelegate == null)) {
                this.onEndGetNotAccessiblePrjUserIdsDelegate = new EndOperationDelegate(this.OnEndGetNotAccessiblePrjUserIds);
            }
            if ((this.onGetNotAccessiblePrjUserIdsCompletedDelegate == null)) {
                this.onGetNotAccessiblePrjUserIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotAccessiblePrjUserIdsCompleted);
            }
            // Hands the single-element array and the cached delegates to InvokeAsync, which drives
            // the Begin, End and completion steps in that order.
            base.InvokeAsync(this.onBeginGetNotAccessiblePrjUserIdsDelegate, new object[] {
                        requestItem}, this.onEndGetNotAccessiblePrjUserIdsDelegate, this.onGetNotAccessiblePrjUserIdsCompletedDelegate, userState);
        }
    }
}
