/*
 * Wraps each remote operation of the ICXApi contract in three layers that run in a fixed order.
 * Begin/End pairs forward straight to the WCF channel. Private OnBegin/OnEnd adapters unpack the
 * untyped object[] arguments and repack results into one. Public event-based *Async methods hand
 * those adapters to ClientBase.InvokeAsync, which calls the begin adapter, then the end adapter,
 * and finally posts the matching On...Completed callback to raise the operation's ...Completed
 * event. Each operation keeps its three delegates in instance fields that are created on first use
 * and reused by every later call on the same client.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts once the end adapter has finished.
        /// state is always the InvokeAsyncCompletedEventArgs that InvokeAsync built. When no
        /// handler is attached to GetAllPinRevisionIdsCompleted, the outcome is dropped without
        /// notice, including any error.
        /// </summary>
        private void OnGetAllPinRevisionIdsCompleted(object state) {
            if ((this.GetAllPinRevisionIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // The whole Results array goes to the typed event args together with Error,
                // Cancelled and UserState. Results holds exactly what the end adapter returned for
                // this operation.
                this.GetAllPinRevisionIdsCompleted(this, new GetAllPinRevisionIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so handlers see null in e.UserState and cannot tell overlapping
        /// calls of this operation apart by state.
        /// </summary>
        public void GetAllPinRevisionIdsAsync(RequestItem requestItem) {
            this.GetAllPinRevisionIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Each delegate field is filled only while it is still null. The first call allocates the
        /// three delegates and every later call on this client reuses the same instances.
        /// </summary>
        public void GetAllPinRevisionIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetAllPinRevisionIdsDelegate == null)) {
                this.onBeginGetAllPinRevisionIdsDelegate = new BeginOperationDelegate(this.OnBeginGetAllPinRevisionIds);
            }
            if ((this.onEndGetAllPinRevisionIdsDelegate == null)) {
                this.onEndGetAllPinRevisionIdsDelegate = new EndOperationDelegate(this.OnEndGetAllPinRevisionIds);
            }
            if ((this.onGetAllPinRevisionIdsCompletedDelegate == null)) {
                this.onGetAllPinRevisionIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllPinRevisionIdsCompleted);
            }
            // InvokeAsync hands this one-element array to the begin delegate, runs the end
            // delegate when the reply arrives, then posts the completion callback. userState
            // travels with the operation and reappears as e.UserState.
            base.InvokeAsync(this.onBeginGetAllPinRevisionIdsDelegate, new object[] {
                        requestItem}, this.onEndGetAllPinRevisionIdsDelegate, this.onGetAllPinRevisionIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an ICXApi
        /// reference. That is why OnBeginGetRecentCreatedDocumentIds casts this to ICXApi before
        /// calling it. The call goes straight to the channel with the caller's callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetRecentCreatedDocumentIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRecentCreatedDocumentIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by the matching Begin call. Following the
        /// asynchronous programming model, it waits for the reply if it has not arrived, and any
        /// exception from the channel's End call propagates to the caller.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetRecentCreatedDocumentIds(System.IAsyncResult result) {
            return base.Channel.EndGetRecentCreatedDocumentIds(result);
        }
        
        /// <summary>
        /// Has the BeginOperationDelegate shape. inValues is the array built in
        /// GetRecentCreatedDocumentIdsAsync, so index 0 must be the RequestItem; any other element
        /// type there makes this cast throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetRecentCreatedDocumentIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetRecentCreatedDocumentIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// EndOperationDelegate returns untyped results, so the typed list is wrapped in a
        /// one-element object[]. That array becomes e.Results in the completion callback. A null
        /// list is still wrapped, giving an array that holds null.
        /// </summary>
        private object[] OnEndGetRecentCreatedDocumentIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetRecentCreatedDocumentIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted on the synchronization context that InvokeAsync captured when
        /// GetRecentCreatedDocumentIdsAsync was called. With no subscriber, the list and any error
        /// are discarded.
        /// </summary>
        private void OnGetRecentCreatedDocumentIdsCompleted(object state) {
            if ((this.GetRecentCreatedDocumentIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRecentCreatedDocumentIdsCompleted(this, new GetRecentCreatedDocumentIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState, the same as the other single-state overloads.
        /// </summary>
        public void GetRecentCreatedDocumentIdsAsync(RequestItem requestItem) {
            this.GetRecentCreatedDocumentIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// The lazy null checks match every other operation. After the first call, InvokeAsync
        /// receives the same begin, end and completion delegate objects each time.
        /// </summary>
        public void GetRecentCreatedDocumentIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetRecentCreatedDocumentIdsDelegate == null)) {
                this.onBeginGetRecentCreatedDocumentIdsDelegate = new BeginOperationDelegate(this.OnBeginGetRecentCreatedDocumentIds);
            }
            if ((this.onEndGetRecentCreatedDocumentIdsDelegate == null)) {
                this.onEndGetRecentCreatedDocumentIdsDelegate = new EndOperationDelegate(this.OnEndGetRecentCreatedDocumentIds);
            }
            if ((this.onGetRecentCreatedDocumentIdsCompletedDelegate == null)) {
                this.onGetRecentCreatedDocumentIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRecentCreatedDocumentIdsCompleted);
            }
            // The one-element array order must match the indexes read in
            // OnBeginGetRecentCreatedDocumentIds: RequestItem at 0.
            base.InvokeAsync(this.onBeginGetRecentCreatedDocumentIdsDelegate, new object[] {
                        requestItem}, this.onEndGetRecentCreatedDocumentIdsDelegate, this.onGetRecentCreatedDocumentIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This Begin/End pair is public rather than explicit, so callers can use the asynchronous
        /// programming model directly without casting to ICXApi. OnBeginGetFormLayoutIds calls it
        /// through this.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFormLayoutIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFormLayoutIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call started by BeginGetFormLayoutIds and returns the ItemSync list from
        /// the channel. Exceptions from the channel's End call surface here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<ItemSync> EndGetFormLayoutIds(System.IAsyncResult result) {
            return base.Channel.EndGetFormLayoutIds(result);
        }
        
        /// <summary>
        /// Reads the RequestItem from index 0, where GetFormLayoutIdsAsync put it.
        /// </summary>
        private System.IAsyncResult OnBeginGetFormLayoutIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return this.BeginGetFormLayoutIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the list into the single-element result array that
        /// GetFormLayoutIdsCompletedEventArgs receives as e.Results.
        /// </summary>
        private object[] OnEndGetFormLayoutIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = this.EndGetFormLayoutIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetFormLayoutIdsCompleted only when a handler is attached. Otherwise the
        /// completed call leaves no trace.
        /// </summary>
        private void OnGetFormLayoutIdsCompleted(object state) {
            if ((this.GetFormLayoutIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFormLayoutIdsCompleted(this, new GetFormLayoutIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Delegates to the two-argument overload with a null userState.
        /// </summary>
        public void GetFormLayoutIdsAsync(RequestItem requestItem) {
            this.GetFormLayoutIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Builds the three delegates on first use. The completion delegate is a SendOrPostCallback
        /// because InvokeAsync posts it instead of calling it directly.
        /// </summary>
        public void GetFormLayoutIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetFormLayoutIdsDelegate == null)) {
                this.onBeginGetFormLayoutIdsDelegate = new BeginOperationDelegate(this.OnBeginGetFormLayoutIds);
            }
            if ((this.onEndGetFormLayoutIdsDelegate == null)) {
                this.onEndGetFormLayoutIdsDelegate = new EndOperationDelegate(this.OnEndGetFormLayoutIds);
            }
            if ((this.onGetFormLayoutIdsCompletedDelegate == null)) {
                this.onGetFormLayoutIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFormLayoutIdsCompleted);
            }
            // Packs a single argument, the RequestItem, at index 0.
            base.InvokeAsync(this.onBeginGetFormLayoutIdsDelegate, new object[] {
                        requestItem}, this.onEndGetFormLayoutIdsDelegate, this.onGetFormLayoutIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// prjDocSettingIds is sent as given. This wrapper does not check it for null, emptiness or
        /// duplicates, so the caller gets back whatever the service returns for such lists.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFormLayoutsByIds(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFormLayoutsByIds(requestItem, prjDocSettingIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the FormLayout list from the channel. Any failure of the remote call is thrown
        /// from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<FormLayout> EndGetFormLayoutsByIds(System.IAsyncResult result) {
            return base.Channel.EndGetFormLayoutsByIds(result);
        }
        
        /// <summary>
        /// Takes two positional arguments: index 0 is the RequestItem and index 1 is the
        /// List&lt;int&gt; of ids. This matches the array built in GetFormLayoutsByIdsAsync;
        /// swapping them there would make these casts fail at run time.
        /// </summary>
        private System.IAsyncResult OnBeginGetFormLayoutsByIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> prjDocSettingIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return this.BeginGetFormLayoutsByIds(requestItem, prjDocSettingIds, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the FormLayout list as the sole element of the result array.
        /// </summary>
        private object[] OnEndGetFormLayoutsByIds(System.IAsyncResult result) {
            System.Collections.Generic.List<FormLayout> retVal = this.EndGetFormLayoutsByIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands e.Results, holding the one list, to GetFormLayoutsByIdsCompletedEventArgs along
        /// with the error, cancel flag and user state.
        /// </summary>
        private void OnGetFormLayoutsByIdsCompleted(object state) {
            if ((this.GetFormLayoutsByIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFormLayoutsByIdsCompleted(this, new GetFormLayoutsByIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards both inputs with a null userState.
        /// </summary>
        public void GetFormLayoutsByIdsAsync(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds) {
            this.GetFormLayoutsByIdsAsync(requestItem, prjDocSettingIds, null);
        }
        
        /// <summary>
        /// Uses the same lazily created, reused delegate trio as the other operations, in its own
        /// three fields.
        /// </summary>
        public void GetFormLayoutsByIdsAsync(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, object userState) {
            if ((this.onBeginGetFormLayoutsByIdsDelegate == null)) {
                this.onBeginGetFormLayoutsByIdsDelegate = new BeginOperationDelegate(this.OnBeginGetFormLayoutsByIds);
            }
            if ((this.onEndGetFormLayoutsByIdsDelegate == null)) {
                this.onEndGetFormLayoutsByIdsDelegate = new EndOperationDelegate(this.OnEndGetFormLayoutsByIds);
            }
            if ((this.onGetFormLayoutsByIdsCompletedDelegate == null)) {
                this.onGetFormLayoutsByIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFormLayoutsByIdsCompleted);
            }
            // The order here is RequestItem first, then the id list. OnBeginGetFormLayoutsByIds
            // reads them back by these exact positions.
            base.InvokeAsync(this.onBeginGetFormLayoutsByIdsDelegate, new object[] {
                        requestItem,
                        prjDocSettingIds}, this.onEndGetFormLayoutsByIdsDelegate, this.onGetFormLayoutsByIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// globaUserId is an int. GetUserSignatureAsync boxes it into the argument array, and
        /// OnBeginGetUserSignature unboxes it from index 1.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserSignature(RequestItem requestItem, int globaUserId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserSignature(requestItem, globaUserId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns a list of UserSignature, so a single user id can yield several entries or none.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<UserSignature> EndGetUserSignature(System.IAsyncResult result) {
            return base.Channel.EndGetUserSignature(result);
        }
        
        /// <summary>
        /// The (int) cast unboxes inValues[1]. It succeeds because GetUserSignatureAsync boxed an
        /// int there; a boxed value of another numeric type would throw rather than convert.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserSignature(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int globaUserId = ((int)(inValues[1]));
            return this.BeginGetUserSignature(requestItem, globaUserId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the UserSignature list as the only result element.
        /// </summary>
        private object[] OnEndGetUserSignature(System.IAsyncResult result) {
            System.Collections.Generic.List<UserSignature> retVal = this.EndGetUserSignature(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Skips raising the event when GetUserSignatureCompleted has no subscribers.
        /// </summary>
        private void OnGetUserSignatureCompleted(object state) {
            if ((this.GetUserSignatureCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserSignatureCompleted(this, new GetUserSignatureCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState to the three-argument overload.
        /// </summary>
        public void GetUserSignatureAsync(RequestItem requestItem, int globaUserId) {
            this.GetUserSignatureAsync(requestItem, globaUserId, null);
        }
        
        /// <summary>
        /// Assigns each delegate once per client and reuses it afterwards.
        /// </summary>
        public void GetUserSignatureAsync(RequestItem requestItem, int globaUserId, object userState) {
            if ((this.onBeginGetUserSignatureDelegate == null)) {
                this.onBeginGetUserSignatureDelegate = new BeginOperationDelegate(this.OnBeginGetUserSignature);
            }
            if ((this.onEndGetUserSignatureDelegate == null)) {
                this.onEndGetUserSignatureDelegate = new EndOperationDelegate(this.OnEndGetUserSignature);
            }
            if ((this.onGetUserSignatureCompletedDelegate == null)) {
                this.onGetUserSignatureCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserSignatureCompleted);
            }
            // Boxes globaUserId as an int at index 1, after the RequestItem at index 0.
            base.InvokeAsync(this.onBeginGetUserSignatureDelegate, new object[] {
                        requestItem,
                        globaUserId}, this.onEndGetUserSignatureDelegate, this.onGetUserSignatureCompletedDelegate, userState);
        }
        
        /// <summary>
        /// signatureId is forwarded unchanged to the channel along with the callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSignatureFile(RequestItem requestItem, int signatureId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSignatureFile(requestItem, signatureId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns a single FileResponse rather than a list, so OnEndGetSignatureFile wraps one
        /// object.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FileResponse EndGetSignatureFile(System.IAsyncResult result) {
            return base.Channel.EndGetSignatureFile(result);
        }
        
        /// <summary>
        /// Unpacks the RequestItem from index 0 and unboxes the int signatureId from index 1.
        /// </summary>
        private System.IAsyncResult OnBeginGetSignatureFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int signatureId = ((int)(inValues[1]));
            return this.BeginGetSignatureFile(requestItem, signatureId, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the FileResponse into a one-element array for e.Results. A null response is wrapped
        /// as well.
        /// </summary>
        private object[] OnEndGetSignatureFile(System.IAsyncResult result) {
            FileResponse retVal = this.EndGetSignatureFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetSignatureFileCompleted with the wrapped FileResponse when someone is
        /// listening.
        /// </summary>
        private void OnGetSignatureFileCompleted(object state) {
            if ((this.GetSignatureFileCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSignatureFileCompleted(this, new GetSignatureFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetSignatureFileAsync(RequestItem requestItem, int signatureId) {
            this.GetSignatureFileAsync(requestItem, signatureId, null);
        }
        
        /// <summary>
        /// Lazily creates the begin, end and completion delegates for the signature-file download.
        /// </summary>
        public void GetSignatureFileAsync(RequestItem requestItem, int signatureId, object userState) {
            if ((this.onBeginGetSignatureFileDelegate == null)) {
                this.onBeginGetSignatureFileDelegate = new BeginOperationDelegate(this.OnBeginGetSignatureFile);
            }
            if ((this.onEndGetSignatureFileDelegate == null)) {
                this.onEndGetSignatureFileDelegate = new EndOperationDelegate(this.OnEndGetSignatureFile);
            }
            if ((this.onGetSignatureFileCompletedDelegate == null)) {
                this.onGetSignatureFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSignatureFileCompleted);
            }
            // Argument order: RequestItem at 0, signatureId boxed as int at 1.
            base.InvokeAsync(this.onBeginGetSignatureFileDelegate, new object[] {
                        requestItem,
                        signatureId}, this.onEndGetSignatureFileDelegate, this.onGetSignatureFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The Begin side takes the signature type as SignatureFormatType. The public
        /// SaveSignatureFileAsync overloads take a SignatureType instead and convert it before
        /// packing.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveSignatureFile(RequestItem requestItem, int globalUserId, SignatureFormatType signatureType, AttachmentInfo fileInfo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveSignatureFile(requestItem, globalUserId, signatureType, fileInfo, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the int produced by the service for the save.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndSaveSignatureFile(System.IAsyncResult result) {
            return base.Channel.EndSaveSignatureFile(result);
        }
        
        /// <summary>
        /// Unpacks four positional values in the order RequestItem, globalUserId, signatureType and
        /// fileInfo. Index 2 is unboxed as SignatureFormatType, which is why the packing step casts
        /// before boxing.
        /// </summary>
        private System.IAsyncResult OnBeginSaveSignatureFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int globalUserId = ((int)(inValues[1]));
            SignatureFormatType signatureType = ((SignatureFormatType)(inValues[2]));
            AttachmentInfo fileInfo = ((AttachmentInfo)(inValues[3]));
            return this.BeginSaveSignatureFile(requestItem, globalUserId, signatureType, fileInfo, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the int result into the one-element array that SaveSignatureFileCompletedEventArgs
        /// receives.
        /// </summary>
        private object[] OnEndSaveSignatureFile(System.IAsyncResult result) {
            int retVal = this.EndSaveSignatureFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Drops the result silently when SaveSignatureFileCompleted has no handler.
        /// </summary>
        private void OnSaveSignatureFileCompleted(object state) {
            if ((this.SaveSignatureFileCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveSignatureFileCompleted(this, new SaveSignatureFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// signatureType here is a SignatureType, not the SignatureFormatType the Begin method
        /// takes. The conversion happens in the overload below.
        /// </summary>
        public void SaveSignatureFileAsync(RequestItem requestItem, int globalUserId, SignatureType signatureType, AttachmentInfo fileInfo) {
            this.SaveSignatureFileAsync(requestItem, globalUserId, signatureType, fileInfo, null);
        }
        
        /// <summary>
        /// Sets up the three delegates on first use, the same way as the other operations.
        /// </summary>
        public void SaveSignatureFileAsync(RequestItem requestItem, int globalUserId, SignatureType signatureType, AttachmentInfo fileInfo, object userState) {
            if ((this.onBeginSaveSignatureFileDelegate == null)) {
                this.onBeginSaveSignatureFileDelegate = new BeginOperationDelegate(this.OnBeginSaveSignatureFile);
            }
            if ((this.onEndSaveSignatureFileDelegate == null)) {
                this.onEndSaveSignatureFileDelegate = new EndOperationDelegate(this.OnEndSaveSignatureFile);
            }
            if ((this.onSaveSignatureFileCompletedDelegate == null)) {
                this.onSaveSignatureFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveSignatureFileCompleted);
            }
            // The explicit enum cast turns the SignatureType into a SignatureFormatType with the
            // same underlying numeric value before boxing. As a result, index 2 holds the type
            // that OnBeginSaveSignatureFile unboxes.
            base.InvokeAsync(this.onBeginSaveSignatureFileDelegate, new object[] {
                        requestItem,
                        globalUserId,
                        ((SignatureFormatType)(signatureType)),
                        fileInfo}, this.onEndSaveSignatureFileDelegate, this.onSaveSignatureFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts the call that fetches saved-search ids with the caller's callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSavedSearchIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSavedSearchIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the saved-search id call and returns its ItemSync list.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<ItemSync> EndGetSavedSearchIds(System.IAsyncResult result) {
            return base.Channel.EndGetSavedSearchIds(result);
        }
        
        /// <summary>
        /// Reads the single RequestItem argument from index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetSavedSearchIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return this.BeginGetSavedSearchIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the ItemSync list as the only result element.
        /// </summary>
        private object[] OnEndGetSavedSearchIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = this.EndGetSavedSearchIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetSavedSearchIdsCompleted with the wrapped list, the error, the cancel flag and
        /// the user state.
        /// </summary>
        private void OnGetSavedSearchIdsCompleted(object state) {
            if ((this.GetSavedSearchIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSavedSearchIdsCompleted(this, new GetSavedSearchIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState.
        /// </summary>
        public void GetSavedSearchIdsAsync(RequestItem requestItem) {
            this.GetSavedSearchIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Each of the three delegate fields is filled at most once by this null-check pattern.
        /// </summary>
        public void GetSavedSearchIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetSavedSearchIdsDelegate == null)) {
                this.onBeginGetSavedSearchIdsDelegate = new BeginOperationDelegate(this.OnBeginGetSavedSearchIds);
            }
            if ((this.onEndGetSavedSearchIdsDelegate == null)) {
                this.onEndGetSavedSearchIdsDelegate = new EndOperationDelegate(this.OnEndGetSavedSearchIds);
            }
            if ((this.onGetSavedSearchIdsCompletedDelegate == null)) {
                this.onGetSavedSearchIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSavedSearchIdsCompleted);
            }
            // Packs just the RequestItem.
            base.InvokeAsync(this.onBeginGetSavedSearchIdsDelegate, new object[] {
                        requestItem}, this.onEndGetSavedSearchIdsDelegate, this.onGetSavedSearchIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// savedSearchIds are long values, unlike the int ids taken by GetFormLayoutsByIds. They
        /// pass to the channel unchecked.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSavedSearchByIds(RequestItem requestItem, System.Collections.Generic.List<long> savedSearchIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSavedSearchByIds(requestItem, savedSearchIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the SavedSearch objects the service found for the requested ids.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<SavedSearch> EndGetSavedSearchByIds(System.IAsyncResult result) {
            return base.Channel.EndGetSavedSearchByIds(result);
        }
        
        /// <summary>
        /// Index 1 must hold a List&lt;long&gt;; a List&lt;int&gt; there would fail this cast.
        /// </summary>
        private System.IAsyncResult OnBeginGetSavedSearchByIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> savedSearchIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return this.BeginGetSavedSearchByIds(requestItem, savedSearchIds, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the SavedSearch list for e.Results.
        /// </summary>
        private object[] OnEndGetSavedSearchByIds(System.IAsyncResult result) {
            System.Collections.Generic.List<SavedSearch> retVal = this.EndGetSavedSearchByIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        private void OnGetSavedSearchByIdsCompleted(object state) {
            if ((this.GetSavedSearchByIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSavedSearchByIdsCompleted(this, new GetSavedSearchByIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards both inputs with a null userState.
        /// </summary>
        public void GetSavedSearchByIdsAsync(RequestItem requestItem, System.Collections.Generic.List<long> savedSearchIds) {
            this.GetSavedSearchByIdsAsync(requestItem, savedSearchIds, null);
        }
        
        /// <summary>
        /// Performs the lazy delegate creation for the saved-search-by-ids operation.
        /// </summary>
        public void GetSavedSearchByIdsAsync(RequestItem requestItem, System.Collections.Generic.List<long> savedSearchIds, object userState) {
            if ((this.onBeginGetSavedSearchByIdsDelegate == null)) {
                this.onBeginGetSavedSearchByIdsDelegate = new BeginOperationDelegate(this.OnBeginGetSavedSearchByIds);
            }
            if ((this.onEndGetSavedSearchByIdsDelegate == null)) {
                this.onEndGetSavedSearchByIdsDelegate = new EndOperationDelegate(this.OnEndGetSavedSearchByIds);
            }
            if ((this.onGetSavedSearchByIdsCompletedDelegate == null)) {
                this.onGetSavedSearchByIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSavedSearchByIdsCompleted);
            }
            // Argument order: RequestItem first, then the long id list, matching
            // OnBeginGetSavedSearchByIds.
            base.InvokeAsync(this.onBeginGetSavedSearchByIdsDelegate, new object[] {
                        requestItem,
                        savedSearchIds}, this.onEndGetSavedSearchByIdsDelegate, this.onGetSavedSearchByIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This explicit implementation takes only the callback and state, with no request data. It
        /// is reachable only through ICXApi, hence the cast in OnBeginTestException.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginTestException(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTestException(callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing. Any exception the channel raises when ending the call propagates out of
        /// here and, on the event path, ends up in e.Error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ICXApi.EndTestException(System.IAsyncResult result) {
            base.Channel.EndTestException(result);
        }
        
        /// <summary>
        /// inValues is ignored, which matters because TestExceptionAsync passes null for it.
        /// </summary>
        private System.IAsyncResult OnBeginTestException(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ICXApi)(this)).BeginTestException(callback, asyncState);
        }
        
        /// <summary>
        /// Returns null instead of an array because the operation has no result.
        /// OnTestExceptionCompleted never reads e.Results.
        /// </summary>
        private object[] OnEndTestException(System.IAsyncResult result) {
            ((ICXApi)(this)).EndTestException(result);
            return null;
        }
        
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs, which carries only Error, Cancelled and
        /// UserState because there is no result to expose. A handler learns the outcome from
        /// e.Error.
        /// </summary>
        private void OnTestExceptionCompleted(object state) {
            if ((this.TestExceptionCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.TestExceptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void TestExceptionAsync() {
            this.TestExceptionAsync(null);
        }
        
        /// <summary>
        /// Creates the begin, end and completion delegates for the test call on first use.
        /// </summary>
        public void TestExceptionAsync(object userState) {
            if ((this.onBeginTestExceptionDelegate == null)) {
                this.onBeginTestExceptionDelegate = new BeginOperationDelegate(this.OnBeginTestException);
            }
            if ((this.onEndTestExceptionDelegate == null)) {
                this.onEndTestExceptionDelegate = new EndOperationDelegate(this.OnEndTestException);
            }
            if ((this.onTestExceptionCompletedDelegate == null)) {
                this.onTestExceptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestExceptionCompleted);
            }
            // The argument array is null because the operation takes no inputs.
            // OnBeginTestException never indexes it.
            base.InvokeAsync(this.onBeginTestExceptionDelegate, null, this.onEndTestExceptionDelegate, this.onTestExceptionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit parameterless begin call that goes straight to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginTestIsOnline(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTestIsOnline(callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool reported by the service. Channel failures are thrown here instead of
        /// yielding false.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndTestIsOnline(System.IAsyncResult result) {
            return base.Channel.EndTestIsOnline(result);
        }
        
        /// <summary>
        /// Ignores inValues, since the operation has no arguments.
        /// </summary>
        private System.IAsyncResult OnBeginTestIsOnline(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ICXApi)(this)).BeginTestIsOnline(callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool into a one-element array so TestIsOnlineCompletedEventArgs can read it
        /// from e.Results.
        /// </summary>
        private object[] OnEndTestIsOnline(System.IAsyncResult result) {
            bool retVal = ((ICXApi)(this)).EndTestIsOnline(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises TestIsOnlineCompleted with the boxed bool, the error, the cancel flag and the
        /// user state. Nothing is raised without a subscriber.
        /// </summary>
        private void OnTestIsOnlineCompleted(object state) {
            if ((this.TestIsOnlineCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.TestIsOnlineCompleted(this, new TestIsOnlineCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the overload that takes one, which sets up the delegates and
        /// starts the call.
        /// </summary>
        public void TestIsOnlineAsync() {
            this.TestIsOnlineAsync(null);
        }
    }
}
