/*
 * Exposes each remote operation of the service contract in two client-side forms: explicit
 * Begin/End implementations that forward straight to the channel, and public event-based XxxAsync
 * methods that report through a completion event. For each operation, XxxAsync lazily builds three
 * delegates, keeps them in instance fields for reuse, and hands them, with the arguments boxed
 * into an object array, to ClientBase.InvokeAsync. InvokeAsync calls the begin delegate, which
 * unpacks the array by position and calls the explicit Begin method. When the channel finishes,
 * the OnEnd helper calls the explicit End method and wraps its return value in a one-element
 * array. The Completed helper then turns the InvokeAsyncCompletedEventArgs into the operation's
 * own event args and raises the public event. The argument order written by each XxxAsync must
 * match the indexes its OnBegin helper reads.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    
    
    /// <remarks/>
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        
        /// <summary>
        /// Runs once the asynchronous channel call for plan revision ids has finished. It goes
        /// through the ICXApi cast because End is implemented explicitly and cannot be called as a
        /// plain member of this class. A fault from the service is thrown from this call, and
        /// InvokeAsync reports it as the Error of the completion.
        /// </summary>
        private object[] OnEndGetPlanRevisionIds(System.IAsyncResult result) {
            // The list comes back exactly as the End call returned it. There is no client-side
            // filtering, sorting or null replacement here.
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((ICXApi)(this)).EndGetPlanRevisionIds(result);
            // The single return value is wrapped in a one-element array because InvokeAsync
            // carries results as object[]. The same array reaches the completed callback as
            // e.Results and is passed whole to the event-args constructor.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the SendOrPostCallback given to InvokeAsync. ClientBase posts it to the
        /// synchronization context that was current when the call started, so a call started on a
        /// UI thread raises its event on that thread.
        /// </summary>
        private void OnGetPlanRevisionIdsCompleted(object state) {
            // With no subscriber the completion is dropped silently. Neither the result nor any
            // error is seen, so callers must subscribe before starting the call if they need
            // either.
            if ((this.GetPlanRevisionIdsCompleted != null)) {
                // The state object is the InvokeAsyncCompletedEventArgs that ClientBase builds for
                // this call. The cast holds only as long as this method is wired solely to the
                // callback created in GetPlanRevisionIdsAsync.
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // All four values pass through unchanged. The handler therefore sees the same user
                // state given to GetPlanRevisionIdsAsync and can use it to match completions to
                // requests when several are in flight.
                this.GetPlanRevisionIdsCompleted(this, new GetPlanRevisionIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetPlanRevisionIdsAsync(RequestItem requestItem) {
            // Passes a null user state. If calls overlap, the handler then cannot tell their
            // completions apart by UserState.
            this.GetPlanRevisionIdsAsync(requestItem, null);
        }
        
        /// <remarks/>
        public void GetPlanRevisionIdsAsync(RequestItem requestItem, object userState) {
            // Each delegate is created on the first call and cached in its field, so later calls
            // reuse it. All three must be set before InvokeAsync runs, because it holds them for
            // the lifetime of the call.
            if ((this.onBeginGetPlanRevisionIdsDelegate == null)) {
                this.onBeginGetPlanRevisionIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetPlanRevisionIds);
            }
            if ((this.onEndGetPlanRevisionIdsDelegate == null)) {
                this.onEndGetPlanRevisionIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetPlanRevisionIds);
            }
            if ((this.onGetPlanRevisionIdsCompletedDelegate == null)) {
                this.onGetPlanRevisionIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPlanRevisionIdsCompleted);
            }
            // Returns at once. The single-element array becomes inValues for the begin delegate,
            // and the outcome arrives only through GetPlanRevisionIdsCompleted.
            base.InvokeAsync(this.onBeginGetPlanRevisionIdsDelegate, new object[] {
                        requestItem}, this.onEndGetPlanRevisionIdsDelegate, this.onGetPlanRevisionIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit implementation, hidden from editor completion by the Advanced setting. It
        /// forwards to the channel proxy held by ClientBase, and folderIds and revisionIds are sent
        /// as given, with no null or empty check on the client side.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetLatestAccessibleRevisionIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult must later be handed to EndGetLatestAccessibleRevisionIds
            // to collect the list or to have the service fault rethrown.
            return base.Channel.BeginGetLatestAccessibleRevisionIds(requestItem, folderIds, revisionIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> ICXApi.EndGetLatestAccessibleRevisionIds(System.IAsyncResult result) {
            return base.Channel.EndGetLatestAccessibleRevisionIds(result);
        }
        
        /// <summary>
        /// Unpacks inValues by position: 0 is the request item, 1 the folder ids and 2 the revision
        /// ids, the same order GetLatestAccessibleRevisionIdsAsync writes. Swapping the two lists
        /// would still compile and cast, since both are List&lt;int&gt;, but would send folder ids
        /// as revision ids.
        /// </summary>
        private System.IAsyncResult OnBeginGetLatestAccessibleRevisionIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> folderIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            System.Collections.Generic.List<int> revisionIds = ((System.Collections.Generic.List<int>)(inValues[2]));
            return ((ICXApi)(this)).BeginGetLatestAccessibleRevisionIds(requestItem, folderIds, revisionIds, callback, asyncState);
        }
        
        /// <summary>
        /// Same wrapping as the other OnEnd helpers. A fault from the End call surfaces here and
        /// becomes the Error of the completion.
        /// </summary>
        private object[] OnEndGetLatestAccessibleRevisionIds(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((ICXApi)(this)).EndGetLatestAccessibleRevisionIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the posting context captured at the start of the call. It does nothing when no
        /// handler is attached.
        /// </summary>
        private void OnGetLatestAccessibleRevisionIdsCompleted(object state) {
            if ((this.GetLatestAccessibleRevisionIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLatestAccessibleRevisionIdsCompleted(this, new GetLatestAccessibleRevisionIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetLatestAccessibleRevisionIdsAsync(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.Collections.Generic.List<int> revisionIds) {
            // Convenience overload that passes a null user state, so overlapping calls cannot be
            // told apart in the handler.
            this.GetLatestAccessibleRevisionIdsAsync(requestItem, folderIds, revisionIds, null);
        }
        
        /// <remarks/>
        public void GetLatestAccessibleRevisionIdsAsync(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.Collections.Generic.List<int> revisionIds, object userState) {
            // Lazily creates and caches the begin, end and completion delegates for this
            // operation. Each is made only once per client instance.
            if ((this.onBeginGetLatestAccessibleRevisionIdsDelegate == null)) {
                this.onBeginGetLatestAccessibleRevisionIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetLatestAccessibleRevisionIds);
            }
            if ((this.onEndGetLatestAccessibleRevisionIdsDelegate == null)) {
                this.onEndGetLatestAccessibleRevisionIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetLatestAccessibleRevisionIds);
            }
            if ((this.onGetLatestAccessibleRevisionIdsCompletedDelegate == null)) {
                this.onGetLatestAccessibleRevisionIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLatestAccessibleRevisionIdsCompleted);
            }
            // Example: GetLatestAccessibleRevisionIdsAsync(item, [1, 2], [7]) builds inValues
            // {item, [1, 2], [7]}. OnBeginGetLatestAccessibleRevisionIds then reads index 1 as
            // folderIds = [1, 2] and index 2 as revisionIds = [7].
            base.InvokeAsync(this.onBeginGetLatestAccessibleRevisionIdsDelegate, new object[] {
                        requestItem,
                        folderIds,
                        revisionIds}, this.onEndGetLatestAccessibleRevisionIdsDelegate, this.onGetLatestAccessibleRevisionIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the request item, the 64-bit document id, the 32-bit revision id and the
        /// annotation list to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginAddAnnotationOnRevisionPlan(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAnnotationOnRevisionPlan(requestItem, documentId, revisionId, annotations, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the service's boolean outcome for the add, or rethrows the fault that ended the
        /// call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndAddAnnotationOnRevisionPlan(System.IAsyncResult result) {
            return base.Channel.EndAddAnnotationOnRevisionPlan(result);
        }
        
        /// <summary>
        /// The four arguments are read back in the order AddAnnotationOnRevisionPlanAsync packed
        /// them: request item, document id, revision id, annotations.
        /// </summary>
        private System.IAsyncResult OnBeginAddAnnotationOnRevisionPlan(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // This is an unboxing cast and succeeds only because the caller boxed a long. If an
            // int were ever boxed at index 1, it would throw InvalidCastException even though int
            // widens to long.
            long documentId = ((long)(inValues[1]));
            // Likewise needs a boxed int at index 2. A boxed long there would fail the cast.
            int revisionId = ((int)(inValues[2]));
            System.Collections.Generic.List<CxAnnotation> annotations = ((System.Collections.Generic.List<CxAnnotation>)(inValues[3]));
            return ((ICXApi)(this)).BeginAddAnnotationOnRevisionPlan(requestItem, documentId, revisionId, annotations, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool so it can travel in the object[] that InvokeAsync passes on to the
        /// completion callback.
        /// </summary>
        private object[] OnEndAddAnnotationOnRevisionPlan(System.IAsyncResult result) {
            bool retVal = ((ICXApi)(this)).EndAddAnnotationOnRevisionPlan(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Skips raising the event when nobody listens, so the bool result and any error are lost
        /// in that case.
        /// </summary>
        private void OnAddAnnotationOnRevisionPlanCompleted(object state) {
            if ((this.AddAnnotationOnRevisionPlanCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.AddAnnotationOnRevisionPlanCompleted(this, new AddAnnotationOnRevisionPlanCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddAnnotationOnRevisionPlanAsync(RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations) {
            // Delegates to the full overload with a null user state.
            this.AddAnnotationOnRevisionPlanAsync(requestItem, documentId, revisionId, annotations, null);
        }
        
        /// <remarks/>
        public void AddAnnotationOnRevisionPlanAsync(RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations, object userState) {
            // Same lazy caching of the three per-operation delegates as the other XxxAsync
            // methods.
            if ((this.onBeginAddAnnotationOnRevisionPlanDelegate == null)) {
                this.onBeginAddAnnotationOnRevisionPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginAddAnnotationOnRevisionPlan);
            }
            if ((this.onEndAddAnnotationOnRevisionPlanDelegate == null)) {
                this.onEndAddAnnotationOnRevisionPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndAddAnnotationOnRevisionPlan);
            }
            if ((this.onAddAnnotationOnRevisionPlanCompletedDelegate == null)) {
                this.onAddAnnotationOnRevisionPlanCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddAnnotationOnRevisionPlanCompleted);
            }
            // Example: documentId 42L and revisionId 5 are boxed as long and int at indexes 1 and
            // 2, with annotations at index 3. These are exactly the types
            // OnBeginAddAnnotationOnRevisionPlan unboxes.
            base.InvokeAsync(this.onBeginAddAnnotationOnRevisionPlanDelegate, new object[] {
                        requestItem,
                        documentId,
                        revisionId,
                        annotations}, this.onEndAddAnnotationOnRevisionPlanDelegate, this.onAddAnnotationOnRevisionPlanCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes only the request item and a revision id, and passes both to the channel untouched.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAnnotationOnRevisionPlan(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnnotationOnRevisionPlan(requestItem, revisionId, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the annotation list for the matching Begin call, or rethrows its fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CxAnnotation> ICXApi.EndGetAnnotationOnRevisionPlan(System.IAsyncResult result) {
            return base.Channel.EndGetAnnotationOnRevisionPlan(result);
        }
        
        /// <summary>
        /// Index 0 holds the request item and index 1 the boxed int revision id written by
        /// GetAnnotationOnRevisionPlanAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetAnnotationOnRevisionPlan(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int revisionId = ((int)(inValues[1]));
            return ((ICXApi)(this)).BeginGetAnnotationOnRevisionPlan(requestItem, revisionId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned annotation list for InvokeAsync. A null list from the service is
        /// passed on as null.
        /// </summary>
        private object[] OnEndGetAnnotationOnRevisionPlan(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxAnnotation> retVal = ((ICXApi)(this)).EndGetAnnotationOnRevisionPlan(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAnnotationOnRevisionPlanCompleted on the captured context, carrying the
        /// results, error, cancellation flag and user state.
        /// </summary>
        private void OnGetAnnotationOnRevisionPlanCompleted(object state) {
            if ((this.GetAnnotationOnRevisionPlanCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAnnotationOnRevisionPlanCompleted(this, new GetAnnotationOnRevisionPlanCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAnnotationOnRevisionPlanAsync(RequestItem requestItem, int revisionId) {
            // Passes a null user state.
            this.GetAnnotationOnRevisionPlanAsync(requestItem, revisionId, null);
        }
        
        /// <remarks/>
        public void GetAnnotationOnRevisionPlanAsync(RequestItem requestItem, int revisionId, object userState) {
            // Creates the three delegates on first use and reuses them on every later call from
            // this client.
            if ((this.onBeginGetAnnotationOnRevisionPlanDelegate == null)) {
                this.onBeginGetAnnotationOnRevisionPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAnnotationOnRevisionPlan);
            }
            if ((this.onEndGetAnnotationOnRevisionPlanDelegate == null)) {
                this.onEndGetAnnotationOnRevisionPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAnnotationOnRevisionPlan);
            }
            if ((this.onGetAnnotationOnRevisionPlanCompletedDelegate == null)) {
                this.onGetAnnotationOnRevisionPlanCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAnnotationOnRevisionPlanCompleted);
            }
            // Packs the two arguments in the order OnBeginGetAnnotationOnRevisionPlan reads them,
            // then returns immediately.
            base.InvokeAsync(this.onBeginGetAnnotationOnRevisionPlanDelegate, new object[] {
                        requestItem,
                        revisionId}, this.onEndGetAnnotationOnRevisionPlanDelegate, this.onGetAnnotationOnRevisionPlanCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike the plan variant, this takes no document id: only the request item, revision id
        /// and annotations are forwarded.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginAddAnnotationOnRevision(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAnnotationOnRevision(requestItem, revisionId, annotations, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the service's boolean outcome, or rethrows the fault that ended the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndAddAnnotationOnRevision(System.IAsyncResult result) {
            return base.Channel.EndAddAnnotationOnRevision(result);
        }
        
        /// <summary>
        /// Index 1 must be a boxed int and index 2 a List&lt;CxAnnotation&gt;, matching the array
        /// built in AddAnnotationOnRevisionAsync.
        /// </summary>
        private System.IAsyncResult OnBeginAddAnnotationOnRevision(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int revisionId = ((int)(inValues[1]));
            System.Collections.Generic.List<CxAnnotation> annotations = ((System.Collections.Generic.List<CxAnnotation>)(inValues[2]));
            return ((ICXApi)(this)).BeginAddAnnotationOnRevision(requestItem, revisionId, annotations, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool result into the one-element array that InvokeAsync hands to the
        /// completion callback.
        /// </summary>
        private object[] OnEndAddAnnotationOnRevision(System.IAsyncResult result) {
            bool retVal = ((ICXApi)(this)).EndAddAnnotationOnRevision(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises AddAnnotationOnRevisionCompleted only when a handler is attached. Otherwise the
        /// outcome is discarded.
        /// </summary>
        private void OnAddAnnotationOnRevisionCompleted(object state) {
            if ((this.AddAnnotationOnRevisionCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.AddAnnotationOnRevisionCompleted(this, new AddAnnotationOnRevisionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddAnnotationOnRevisionAsync(RequestItem requestItem, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations) {
            // Null user-state overload.
            this.AddAnnotationOnRevisionAsync(requestItem, revisionId, annotations, null);
        }
        
        /// <remarks/>
        public void AddAnnotationOnRevisionAsync(RequestItem requestItem, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations, object userState) {
            // Lazily caches the delegates, so the method-group conversions run only on the first
            // call.
            if ((this.onBeginAddAnnotationOnRevisionDelegate == null)) {
                this.onBeginAddAnnotationOnRevisionDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginAddAnnotationOnRevision);
            }
            if ((this.onEndAddAnnotationOnRevisionDelegate == null)) {
                this.onEndAddAnnotationOnRevisionDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndAddAnnotationOnRevision);
            }
            if ((this.onAddAnnotationOnRevisionCompletedDelegate == null)) {
                this.onAddAnnotationOnRevisionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddAnnotationOnRevisionCompleted);
            }
            // Argument order here (request item, revision id, annotations) must stay in step with
            // OnBeginAddAnnotationOnRevision.
            base.InvokeAsync(this.onBeginAddAnnotationOnRevisionDelegate, new object[] {
                        requestItem,
                        revisionId,
                        annotations}, this.onEndAddAnnotationOnRevisionDelegate, this.onAddAnnotationOnRevisionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards a single revision id with the request item to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAnnotationOnRevision(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnnotationOnRevision(requestItem, revisionId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the annotation list for the matching Begin call, or rethrows its fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CxAnnotation> ICXApi.EndGetAnnotationOnRevision(System.IAsyncResult result) {
            return base.Channel.EndGetAnnotationOnRevision(result);
        }
        
        /// <summary>
        /// Reads the request item from index 0 and unboxes the int revision id from index 1.
        /// </summary>
        private System.IAsyncResult OnBeginGetAnnotationOnRevision(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int revisionId = ((int)(inValues[1]));
            return ((ICXApi)(this)).BeginGetAnnotationOnRevision(requestItem, revisionId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the list so it reaches the completion as the first element of e.Results.
        /// </summary>
        private object[] OnEndGetAnnotationOnRevision(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxAnnotation> retVal = ((ICXApi)(this)).EndGetAnnotationOnRevision(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes the completion state through unchanged to GetAnnotationOnRevisionCompleted
        /// handlers.
        /// </summary>
        private void OnGetAnnotationOnRevisionCompleted(object state) {
            if ((this.GetAnnotationOnRevisionCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAnnotationOnRevisionCompleted(this, new GetAnnotationOnRevisionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAnnotationOnRevisionAsync(RequestItem requestItem, int revisionId) {
            // Starts the call with a null user state.
            this.GetAnnotationOnRevisionAsync(requestItem, revisionId, null);
        }
        
        /// <remarks/>
        public void GetAnnotationOnRevisionAsync(RequestItem requestItem, int revisionId, object userState) {
            // Same create-once delegate caching as the other operations.
            if ((this.onBeginGetAnnotationOnRevisionDelegate == null)) {
                this.onBeginGetAnnotationOnRevisionDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAnnotationOnRevision);
            }
            if ((this.onEndGetAnnotationOnRevisionDelegate == null)) {
                this.onEndGetAnnotationOnRevisionDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAnnotationOnRevision);
            }
            if ((this.onGetAnnotationOnRevisionCompletedDelegate == null)) {
                this.onGetAnnotationOnRevisionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAnnotationOnRevisionCompleted);
            }
            // Packs request item then revision id, the order OnBeginGetAnnotationOnRevision
            // expects, and returns without waiting.
            base.InvokeAsync(this.onBeginGetAnnotationOnRevisionDelegate, new object[] {
                        requestItem,
                        revisionId}, this.onEndGetAnnotationOnRevisionDelegate, this.onGetAnnotationOnRevisionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The only argument besides the async plumbing is the request item.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetRecentCreatedDocumentDocSettingIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRecentCreatedDocumentDocSettingIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list produced for the matching Begin call, or rethrows its fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> ICXApi.EndGetRecentCreatedDocumentDocSettingIds(System.IAsyncResult result) {
            return base.Channel.EndGetRecentCreatedDocumentDocSettingIds(result);
        }
        
        /// <summary>
        /// Only index 0 is read, since this operation has a single argument.
        /// </summary>
        private System.IAsyncResult OnBeginGetRecentCreatedDocumentDocSettingIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetRecentCreatedDocumentDocSettingIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the ItemSync list in the one-element result array.
        /// </summary>
        private object[] OnEndGetRecentCreatedDocumentDocSettingIds(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((ICXApi)(this)).EndGetRecentCreatedDocumentDocSettingIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Skips the event when it has no subscribers, which drops both result and error.
        /// </summary>
        private void OnGetRecentCreatedDocumentDocSettingIdsCompleted(object state) {
            if ((this.GetRecentCreatedDocumentDocSettingIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRecentCreatedDocumentDocSettingIdsCompleted(this, new GetRecentCreatedDocumentDocSettingIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetRecentCreatedDocumentDocSettingIdsAsync(RequestItem requestItem) {
            // Null user-state overload.
            this.GetRecentCreatedDocumentDocSettingIdsAsync(requestItem, null);
        }
        
        /// <remarks/>
        public void GetRecentCreatedDocumentDocSettingIdsAsync(RequestItem requestItem, object userState) {
            // Creates each of the three delegates once per client instance.
            if ((this.onBeginGetRecentCreatedDocumentDocSettingIdsDelegate == null)) {
                this.onBeginGetRecentCreatedDocumentDocSettingIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetRecentCreatedDocumentDocSettingIds);
            }
            if ((this.onEndGetRecentCreatedDocumentDocSettingIdsDelegate == null)) {
                this.onEndGetRecentCreatedDocumentDocSettingIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetRecentCreatedDocumentDocSettingIds);
            }
            if ((this.onGetRecentCreatedDocumentDocSettingIdsCompletedDelegate == null)) {
                this.onGetRecentCreatedDocumentDocSettingIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRecentCreatedDocumentDocSettingIdsCompleted);
            }
            // Boxes the request item alone and hands control to InvokeAsync.
            base.InvokeAsync(this.onBeginGetRecentCreatedDocumentDocSettingIdsDelegate, new object[] {
                        requestItem}, this.onEndGetRecentCreatedDocumentDocSettingIdsDelegate, this.onGetRecentCreatedDocumentDocSettingIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the whole list of revision ids in one request rather than one call per id.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAnnotationOnRevisions(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnnotationOnRevisions(requestItem, revisionIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns one combined annotation list for all the requested revisions, or rethrows the
        /// fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CxAnnotation> ICXApi.EndGetAnnotationOnRevisions(System.IAsyncResult result) {
            return base.Channel.EndGetAnnotationOnRevisions(result);
        }
        
        /// <summary>
        /// Index 1 must hold a List&lt;int&gt;. Any other collection type placed there by the
        /// caller would fail the cast.
        /// </summary>
        private System.IAsyncResult OnBeginGetAnnotationOnRevisions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> revisionIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetAnnotationOnRevisions(requestItem, revisionIds, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the combined list for delivery through e.Results.
        /// </summary>
        private object[] OnEndGetAnnotationOnRevisions(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxAnnotation> retVal = ((ICXApi)(this)).EndGetAnnotationOnRevisions(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAnnotationOnRevisionsCompleted on the captured context when a handler is
        /// attached.
        /// </summary>
        private void OnGetAnnotationOnRevisionsCompleted(object state) {
            if ((this.GetAnnotationOnRevisionsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAnnotationOnRevisionsCompleted(this, new GetAnnotationOnRevisionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAnnotationOnRevisionsAsync(RequestItem requestItem, System.Collections.Generic.List<int> revisionIds) {
            // Passes a null user state.
            this.GetAnnotationOnRevisionsAsync(requestItem, revisionIds, null);
        }
        
        /// <remarks/>
        public void GetAnnotationOnRevisionsAsync(RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, object userState) {
            // Lazily creates and caches this operation's delegates.
            if ((this.onBeginGetAnnotationOnRevisionsDelegate == null)) {
                this.onBeginGetAnnotationOnRevisionsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAnnotationOnRevisions);
            }
            if ((this.onEndGetAnnotationOnRevisionsDelegate == null)) {
                this.onEndGetAnnotationOnRevisionsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAnnotationOnRevisions);
            }
            if ((this.onGetAnnotationOnRevisionsCompletedDelegate == null)) {
                this.onGetAnnotationOnRevisionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAnnotationOnRevisionsCompleted);
            }
            // Request item at index 0 and revision ids at index 1, matching
            // OnBeginGetAnnotationOnRevisions.
            base.InvokeAsync(this.onBeginGetAnnotationOnRevisionsDelegate, new object[] {
                        requestItem,
                        revisionIds}, this.onEndGetAnnotationOnRevisionsDelegate, this.onGetAnnotationOnRevisionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes a dictionary from int keys to long values and forwards it to the channel whole,
        /// without examining it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAnnotations(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.Dictionary<int, long> Revisions, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnnotations(requestItem, Revisions, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the annotation list for the matching Begin call, or rethrows its fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<CxAnnotation> ICXApi.EndGetAnnotations(System.IAsyncResult result) {
            return base.Channel.EndGetAnnotations(result);
        }
        
        /// <summary>
        /// Unpacks the request item and the dictionary by position.
        /// </summary>
        private System.IAsyncResult OnBeginGetAnnotations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // The cast requires exactly Dictionary<int, long>. A Dictionary<int, int> stored at
            // index 1 would throw InvalidCastException.
            System.Collections.Generic.Dictionary<int, long> Revisions = ((System.Collections.Generic.Dictionary<int, long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetAnnotations(requestItem, Revisions, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned list in the one-element result array.
        /// </summary>
        private object[] OnEndGetAnnotations(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxAnnotation> retVal = ((ICXApi)(this)).EndGetAnnotations(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the completion to GetAnnotationsCompleted handlers, if any, with results,
        /// error, cancellation flag and user state.
        /// </summary>
        private void OnGetAnnotationsCompleted(object state) {
            if ((this.GetAnnotationsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAnnotationsCompleted(this, new GetAnnotationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAnnotationsAsync(RequestItem requestItem, System.Collections.Generic.Dictionary<int, long> Revisions) {
            // Null user-state overload.
            this.GetAnnotationsAsync(requestItem, Revisions, null);
        }
        
        /// <remarks/>
        public void GetAnnotationsAsync(RequestItem requestItem, System.Collections.Generic.Dictionary<int, long> Revisions, object userState) {
            // Same create-once caching of the begin, end and completion delegates.
            if ((this.onBeginGetAnnotationsDelegate == null)) {
                this.onBeginGetAnnotationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAnnotations);
            }
            if ((this.onEndGetAnnotationsDelegate == null)) {
                this.onEndGetAnnotationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAnnotations);
            }
            if ((this.onGetAnnotationsCompletedDelegate == null)) {
                this.onGetAnnotationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAnnotationsCompleted);
            }
            // Packs request item then dictionary, in the order OnBeginGetAnnotations reads them,
            // and returns immediately.
            base.InvokeAsync(this.onBeginGetAnnotationsDelegate, new object[] {
                        requestItem,
                        Revisions}, this.onEndGetAnnotationsDelegate, this.onGetAnnotationsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards only the request item to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAllPinRevisionIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllPinRevisionIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list produced for the matching Begin call, or rethrows its fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> ICXApi.EndGetAllPinRevisionIds(System.IAsyncResult result) {
            return base.Channel.EndGetAllPinRevisionIds(result);
        }
        
        /// <summary>
        /// Reads the request item, the sole argument, from index 0 of inValues.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllPinRevisionIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetAllPinRevisionIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Calls the explicit End method through the interface cast and wraps its list for
        /// InvokeAsync, so the result reaches the completion callback as the only element of
        /// e.Results.
        /// </summary>
        private object[] OnEndGetAllPinRevisionIds(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((ICXApi)(this)).EndGetAllPinRevisionIds(result);
            return new object[] {
                    retVal};
        }
    }
}
