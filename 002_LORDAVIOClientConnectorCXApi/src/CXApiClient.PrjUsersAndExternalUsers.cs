/*
 * Exposes service operations on project users, external users and project document setting ids as
 * event-based asynchronous calls on a WCF client. Every operation follows one chain: a public
 * XxxAsync method packs its arguments into an object array and hands three cached delegates to
 * ClientBase.InvokeAsync. The OnBeginXxx delegate unpacks that array by position and calls the
 * explicit ICXApi BeginXxx, which forwards to the channel. When the call ends, OnEndXxx calls
 * EndXxx and wraps the return value in a one-element array, and InvokeAsync posts OnXxxCompleted
 * to the synchronization context captured at the start, which raises XxxCompleted. The delegate
 * fields are per-instance state shared by all calls to the same operation.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    using System;
    
    
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an ICXApi reference;
        /// the attribute hides it from the default editor member list. It starts the remote call on
        /// the channel proxy and returns the IAsyncResult that must later be handed to
        /// EndGetPrjUsers.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetPrjUsers(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> prjUserIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPrjUsers(requestItem, prjUserIds, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call started by BeginGetPrjUsers and needs that same IAsyncResult; the
        /// service's reply, or the exception for a failed call, is obtained here and not at Begin.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjUser> ICXApi.EndGetPrjUsers(System.IAsyncResult result) {
            return base.Channel.EndGetPrjUsers(result);
        }
        
        /// <summary>
        /// Begin delegate for InvokeAsync. inValues arrives exactly as built in GetPrjUsersAsync,
        /// so index 0 must hold the RequestItem and index 1 the id list; changing the order on
        /// either side alone makes these casts throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetPrjUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> prjUserIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            // The cast to ICXApi is required because BeginGetPrjUsers is an explicit interface
            // member and cannot be called on this directly.
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetPrjUsers(requestItem, prjUserIds, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate for InvokeAsync: the PrjUser list becomes element 0 of a new array, which
        /// InvokeAsync passes on as the completion Results. If EndGetPrjUsers throws, no array is
        /// returned and InvokeAsync reports the exception as the completion Error instead.
        /// </summary>
        private object[] OnEndGetPrjUsers(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjUser> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetPrjUsers(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the posted SynchronizationContext after the call ends. With no subscriber
        /// to GetPrjUsersCompleted the result is dropped silently; otherwise the untyped completion
        /// data is copied into the typed GetPrjUsersCompletedEventArgs, keeping Results, Error,
        /// Cancelled and UserState as they are.
        /// </summary>
        private void OnGetPrjUsersCompleted(object state) {
            if ((this.GetPrjUsersCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs that ClientBase built for this call,
                // so the cast matches for callbacks coming from InvokeAsync.
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPrjUsersCompleted(this, new LORDAVIO.Client.Connector.CXApi.GetPrjUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState; with several GetPrjUsers calls outstanding,
        /// the completed event then cannot tell which request a result belongs to.
        /// </summary>
        public void GetPrjUsersAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> prjUserIds) {
            this.GetPrjUsersAsync(requestItem, prjUserIds, null);
        }
        
        /// <summary>
        /// Returns at once; the result arrives only through GetPrjUsersCompleted, so a handler
        /// attached after completion misses it. userState is carried through untouched and comes
        /// back as the event's UserState, which lets a caller match results to concurrent requests.
        /// </summary>
        public void GetPrjUsersAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> prjUserIds, object userState) {
            // Each delegate is created on first use and stored in an instance field, so later
            // calls on this client reuse the same three delegate objects.
            if ((this.onBeginGetPrjUsersDelegate == null)) {
                this.onBeginGetPrjUsersDelegate = new BeginOperationDelegate(this.OnBeginGetPrjUsers);
            }
            if ((this.onEndGetPrjUsersDelegate == null)) {
                this.onEndGetPrjUsersDelegate = new EndOperationDelegate(this.OnEndGetPrjUsers);
            }
            if ((this.onGetPrjUsersCompletedDelegate == null)) {
                this.onGetPrjUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrjUsersCompleted);
            }
            // The array order is the contract with OnBeginGetPrjUsers. For example
            // GetPrjUsersAsync(req, [3, 7]) builds {req, [3, 7]}, read back as inValues[0] and
            // inValues[1].
            base.InvokeAsync(this.onBeginGetPrjUsersDelegate, new object[] {
                        requestItem,
                        prjUserIds}, this.onEndGetPrjUsersDelegate, this.onGetPrjUsersCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends one PrjUser to the service for creation; the outcome comes back as a Response, not
        /// as the created user.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginCreatePrjUser(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, LORDAVIO.Client.Connector.CXApi.PrjUser prjUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreatePrjUser(requestItem, prjUser, callback, asyncState);
        }
        
        /// <summary>
        /// Yields the Response for the CreatePrjUser call identified by result; it must be paired
        /// with the IAsyncResult from BeginCreatePrjUser.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        LORDAVIO.Client.Connector.CXApi.Response ICXApi.EndCreatePrjUser(System.IAsyncResult result) {
            return base.Channel.EndCreatePrjUser(result);
        }
        
        /// <summary>
        /// Unpacks the two-element array from CreatePrjUserAsync; index 1 is cast to PrjUser, so
        /// any other object in that slot fails the cast before the channel is reached.
        /// </summary>
        private System.IAsyncResult OnBeginCreatePrjUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            LORDAVIO.Client.Connector.CXApi.PrjUser prjUser = ((LORDAVIO.Client.Connector.CXApi.PrjUser)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginCreatePrjUser(requestItem, prjUser, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single Response so that CreatePrjUserCompletedEventArgs receives it as
        /// Results[0].
        /// </summary>
        private object[] OnEndCreatePrjUser(System.IAsyncResult result) {
            LORDAVIO.Client.Connector.CXApi.Response retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndCreatePrjUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the context captured when CreatePrjUserAsync was called; when the call failed,
        /// Error carries the exception and Results holds no Response.
        /// </summary>
        private void OnCreatePrjUserCompleted(object state) {
            if ((this.CreatePrjUserCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.CreatePrjUserCompleted(this, new LORDAVIO.Client.Connector.CXApi.CreatePrjUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null-userState variant; it shares the delegate cache and event with the three-argument
        /// overload.
        /// </summary>
        public void CreatePrjUserAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, LORDAVIO.Client.Connector.CXApi.PrjUser prjUser) {
            this.CreatePrjUserAsync(requestItem, prjUser, null);
        }
        
        /// <summary>
        /// Same lazy delegate caching as the GetPrjUsers path, but with its own three fields, so
        /// the delegates of each operation are independent of the others.
        /// </summary>
        public void CreatePrjUserAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, LORDAVIO.Client.Connector.CXApi.PrjUser prjUser, object userState) {
            if ((this.onBeginCreatePrjUserDelegate == null)) {
                this.onBeginCreatePrjUserDelegate = new BeginOperationDelegate(this.OnBeginCreatePrjUser);
            }
            if ((this.onEndCreatePrjUserDelegate == null)) {
                this.onEndCreatePrjUserDelegate = new EndOperationDelegate(this.OnEndCreatePrjUser);
            }
            if ((this.onCreatePrjUserCompletedDelegate == null)) {
                this.onCreatePrjUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreatePrjUserCompleted);
            }
            // requestItem must come first and prjUser second, matching the indices
            // OnBeginCreatePrjUser reads.
            base.InvokeAsync(this.onBeginCreatePrjUserDelegate, new object[] {
                        requestItem,
                        prjUser}, this.onEndCreatePrjUserDelegate, this.onCreatePrjUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends an ExternalUser for creation; like every operation here, the RequestItem is the
        /// first argument.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginCreateExternalUser(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, LORDAVIO.Client.Connector.CXApi.ExternalUser externalUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateExternalUser(requestItem, externalUser, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the same Response type as EndCreatePrjUser, so both creation paths report their
        /// outcome the same way.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        LORDAVIO.Client.Connector.CXApi.Response ICXApi.EndCreateExternalUser(System.IAsyncResult result) {
            return base.Channel.EndCreateExternalUser(result);
        }
        
        /// <summary>
        /// Index 1 is cast to ExternalUser rather than PrjUser; the two creation paths share the
        /// array shape but not the element type.
        /// </summary>
        private System.IAsyncResult OnBeginCreateExternalUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            LORDAVIO.Client.Connector.CXApi.ExternalUser externalUser = ((LORDAVIO.Client.Connector.CXApi.ExternalUser)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginCreateExternalUser(requestItem, externalUser, callback, asyncState);
        }
        
        /// <summary>
        /// The Response becomes Results[0] for CreateExternalUserCompletedEventArgs; an exception
        /// from EndCreateExternalUser skips this return.
        /// </summary>
        private object[] OnEndCreateExternalUser(System.IAsyncResult result) {
            LORDAVIO.Client.Connector.CXApi.Response retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndCreateExternalUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Does nothing when no handler is attached to CreateExternalUserCompleted, so a caller
        /// that ignores the event never sees a failed creation.
        /// </summary>
        private void OnCreateExternalUserCompleted(object state) {
            if ((this.CreateExternalUserCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateExternalUserCompleted(this, new LORDAVIO.Client.Connector.CXApi.CreateExternalUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, which comes back unchanged in the completed event.
        /// </summary>
        public void CreateExternalUserAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, LORDAVIO.Client.Connector.CXApi.ExternalUser externalUser) {
            this.CreateExternalUserAsync(requestItem, externalUser, null);
        }
        
        /// <summary>
        /// The three delegates are built once per client instance and reused by every later
        /// CreateExternalUserAsync call.
        /// </summary>
        public void CreateExternalUserAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, LORDAVIO.Client.Connector.CXApi.ExternalUser externalUser, object userState) {
            if ((this.onBeginCreateExternalUserDelegate == null)) {
                this.onBeginCreateExternalUserDelegate = new BeginOperationDelegate(this.OnBeginCreateExternalUser);
            }
            if ((this.onEndCreateExternalUserDelegate == null)) {
                this.onEndCreateExternalUserDelegate = new EndOperationDelegate(this.OnEndCreateExternalUser);
            }
            if ((this.onCreateExternalUserCompletedDelegate == null)) {
                this.onCreateExternalUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateExternalUserCompleted);
            }
            // Two-element array: requestItem at index 0, externalUser at index 1, as
            // OnBeginCreateExternalUser expects.
            base.InvokeAsync(this.onBeginCreateExternalUserDelegate, new object[] {
                        requestItem,
                        externalUser}, this.onEndCreateExternalUserDelegate, this.onCreateExternalUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Looks up by string codes rather than numeric ids; the reply is a list of ItemSync
        /// entries, not full user objects.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetExternalUserIdsByCodes(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<string> userCodes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetExternalUserIdsByCodes(requestItem, userCodes, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list for the codes sent with the matching Begin call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> ICXApi.EndGetExternalUserIdsByCodes(System.IAsyncResult result) {
            return base.Channel.EndGetExternalUserIdsByCodes(result);
        }
        
        /// <summary>
        /// inValues[1] must be a List&lt;string&gt;; a List&lt;int&gt;, as used by the id-based
        /// operations, would fail this cast.
        /// </summary>
        private System.IAsyncResult OnBeginGetExternalUserIdsByCodes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            System.Collections.Generic.List<string> userCodes = ((System.Collections.Generic.List<string>)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetExternalUserIdsByCodes(requestItem, userCodes, callback, asyncState);
        }
        
        /// <summary>
        /// Results[0] holds the ItemSync list for the event args.
        /// </summary>
        private object[] OnEndGetExternalUserIdsByCodes(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetExternalUserIdsByCodes(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The event args type is named without its namespace here; it resolves within the
        /// enclosing namespace, the same type family as the fully qualified ones elsewhere.
        /// </summary>
        private void OnGetExternalUserIdsByCodesCompleted(object state) {
            if ((this.GetExternalUserIdsByCodesCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetExternalUserIdsByCodesCompleted(this, new GetExternalUserIdsByCodesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null-userState overload of the code lookup.
        /// </summary>
        public void GetExternalUserIdsByCodesAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<string> userCodes) {
            this.GetExternalUserIdsByCodesAsync(requestItem, userCodes, null);
        }
        
        /// <summary>
        /// Delegates are created only on the first call and then reused; the event handler receives
        /// results from any call started through either overload.
        /// </summary>
        public void GetExternalUserIdsByCodesAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<string> userCodes, object userState) {
            if ((this.onBeginGetExternalUserIdsByCodesDelegate == null)) {
                this.onBeginGetExternalUserIdsByCodesDelegate = new BeginOperationDelegate(this.OnBeginGetExternalUserIdsByCodes);
            }
            if ((this.onEndGetExternalUserIdsByCodesDelegate == null)) {
                this.onEndGetExternalUserIdsByCodesDelegate = new EndOperationDelegate(this.OnEndGetExternalUserIdsByCodes);
            }
            if ((this.onGetExternalUserIdsByCodesCompletedDelegate == null)) {
                this.onGetExternalUserIdsByCodesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetExternalUserIdsByCodesCompleted);
            }
            // For example GetExternalUserIdsByCodesAsync(req, ["A1", "B2"]) builds {req, ["A1",
            // "B2"]}, unpacked by position in OnBeginGetExternalUserIdsByCodes.
            base.InvokeAsync(this.onBeginGetExternalUserIdsByCodesDelegate, new object[] {
                        requestItem,
                        userCodes}, this.onEndGetExternalUserIdsByCodesDelegate, this.onGetExternalUserIdsByCodesCompletedDelegate, userState);
        }

        /// <summary>
        /// Begin half of GetExternalUsers; its End and the event-based members sit further down,
        /// after the GetExternalUserIds members, and pair with this Begin through the IAsyncResult.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetExternalUsers(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> userIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetExternalUsers(requestItem, userIds, callback, asyncState);
        }

        /// <summary>
        /// Takes only the RequestItem, with no id list or code filter, unlike the other queries in
        /// this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetExternalUserIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetExternalUserIds(requestItem, callback, asyncState);
        }

        /// <summary>
        /// Returns ItemSync entries, the same shape as the code-based lookup.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> ICXApi.EndGetExternalUserIds(System.IAsyncResult result) {
            return base.Channel.EndGetExternalUserIds(result);
        }

        /// <summary>
        /// Only inValues[0] is read because GetExternalUserIdsAsync packs a one-element array.
        /// </summary>
        private System.IAsyncResult OnBeginGetExternalUserIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetExternalUserIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the list as Results[0].
        /// </summary>
        private object[] OnEndGetExternalUserIds(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetExternalUserIds(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raised only when a handler is attached; the typed args receive the raw Results array.
        /// </summary>
        private void OnGetExternalUserIdsCompleted(object state) {
            if ((this.GetExternalUserIdsCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetExternalUserIdsCompleted(this, new GetExternalUserIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Null-userState overload; only the RequestItem is needed to start this query.
        /// </summary>
        public void GetExternalUserIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem) {
            this.GetExternalUserIdsAsync(requestItem, null);
        }

        /// <summary>
        /// Caches its own three delegates, independent of the GetExternalUsers ones despite the
        /// similar name.
        /// </summary>
        public void GetExternalUserIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, object userState) {
            if ((this.onBeginGetExternalUserIdsDelegate == null)) {
                this.onBeginGetExternalUserIdsDelegate = new BeginOperationDelegate(this.OnBeginGetExternalUserIds);
            }
            if ((this.onEndGetExternalUserIdsDelegate == null)) {
                this.onEndGetExternalUserIdsDelegate = new EndOperationDelegate(this.OnEndGetExternalUserIds);
            }
            if ((this.onGetExternalUserIdsCompletedDelegate == null)) {
                this.onGetExternalUserIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetExternalUserIdsCompleted);
            }
            // One-element array holding only requestItem, matching the single index read in
            // OnBeginGetExternalUserIds.
            base.InvokeAsync(this.onBeginGetExternalUserIdsDelegate, new object[] {
                        requestItem}, this.onEndGetExternalUserIdsDelegate, this.onGetExternalUserIdsCompletedDelegate, userState);
        }

        /// <summary>
        /// End half of GetExternalUsers, paired with the Begin above; it returns full ExternalUser
        /// objects rather than ItemSync entries.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ExternalUser> ICXApi.EndGetExternalUsers(System.IAsyncResult result) {
            return base.Channel.EndGetExternalUsers(result);
        }
        
        /// <summary>
        /// Index 1 holds numeric user ids as a List&lt;int&gt;, unlike the string codes of
        /// GetExternalUserIdsByCodes.
        /// </summary>
        private System.IAsyncResult OnBeginGetExternalUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> userIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetExternalUsers(requestItem, userIds, callback, asyncState);
        }
        
        /// <summary>
        /// The ExternalUser list becomes Results[0]; if End throws, the exception reaches the event
        /// as Error instead.
        /// </summary>
        private object[] OnEndGetExternalUsers(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ExternalUser> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetExternalUsers(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the untyped completion data into GetExternalUsersCompletedEventArgs for
        /// subscribers; without subscribers the result is discarded.
        /// </summary>
        private void OnGetExternalUsersCompleted(object state) {
            if ((this.GetExternalUsersCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetExternalUsersCompleted(this, new LORDAVIO.Client.Connector.CXApi.GetExternalUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetExternalUsersAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> userIds) {
            this.GetExternalUsersAsync(requestItem, userIds, null);
        }
        
        /// <summary>
        /// The three delegates live in instance fields, so they persist for the lifetime of this
        /// client object.
        /// </summary>
        public void GetExternalUsersAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> userIds, object userState) {
            if ((this.onBeginGetExternalUsersDelegate == null)) {
                this.onBeginGetExternalUsersDelegate = new BeginOperationDelegate(this.OnBeginGetExternalUsers);
            }
            if ((this.onEndGetExternalUsersDelegate == null)) {
                this.onEndGetExternalUsersDelegate = new EndOperationDelegate(this.OnEndGetExternalUsers);
            }
            if ((this.onGetExternalUsersCompletedDelegate == null)) {
                this.onGetExternalUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetExternalUsersCompleted);
            }
            // Order requestItem then userIds must match OnBeginGetExternalUsers; for ids [5, 9]
            // the array is {req, [5, 9]}.
            base.InvokeAsync(this.onBeginGetExternalUsersDelegate, new object[] {
                        requestItem,
                        userIds}, this.onEndGetExternalUsersDelegate, this.onGetExternalUsersCompletedDelegate, userState);
        }

        /// <summary>
        /// currentFolderId is passed by value as an int straight to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAllPrjDocSettingIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllPrjDocSettingIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list for the folder sent with the matching Begin call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> ICXApi.EndGetAllPrjDocSettingIds(System.IAsyncResult result) {
            return base.Channel.EndGetAllPrjDocSettingIds(result);
        }
        
        /// <summary>
        /// Reads a RequestItem and a folder id from the two-element array built by
        /// GetAllPrjDocSettingIdsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllPrjDocSettingIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            // The int was boxed when placed in the object array and is unboxed here; unboxing
            // needs the exact type, so a long or short in this slot would throw
            // InvalidCastException. A boxed 42 comes back as 42.
            int currentFolderId = ((int)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetAllPrjDocSettingIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        /// <summary>
        /// The ItemSync list becomes Results[0].
        /// </summary>
        private object[] OnEndGetAllPrjDocSettingIds(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetAllPrjDocSettingIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// No subscriber means the result is dropped; otherwise subscribers get the typed args on
        /// the captured context.
        /// </summary>
        private void OnGetAllPrjDocSettingIdsCompleted(object state) {
            if ((this.GetAllPrjDocSettingIdsCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllPrjDocSettingIdsCompleted(this, new GetAllPrjDocSettingIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null-userState overload taking the folder id.
        /// </summary>
        public void GetAllPrjDocSettingIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId) {
            this.GetAllPrjDocSettingIdsAsync(requestItem, currentFolderId, null);
        }
        
        /// <summary>
        /// Separate delegate cache from GetPrjDocSettingIds, even though both take the same
        /// arguments.
        /// </summary>
        public void GetAllPrjDocSettingIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, object userState) {
            if ((this.onBeginGetAllPrjDocSettingIdsDelegate == null)) {
                this.onBeginGetAllPrjDocSettingIdsDelegate = new BeginOperationDelegate(this.OnBeginGetAllPrjDocSettingIds);
            }
            if ((this.onEndGetAllPrjDocSettingIdsDelegate == null)) {
                this.onEndGetAllPrjDocSettingIdsDelegate = new EndOperationDelegate(this.OnEndGetAllPrjDocSettingIds);
            }
            if ((this.onGetAllPrjDocSettingIdsCompletedDelegate == null)) {
                this.onGetAllPrjDocSettingIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllPrjDocSettingIdsCompleted);
            }
            // currentFolderId is boxed into element 1 here, the slot OnBeginGetAllPrjDocSettingIds
            // unboxes.
            base.InvokeAsync(this.onBeginGetAllPrjDocSettingIdsDelegate, new object[] {
                        requestItem,
                        currentFolderId}, this.onEndGetAllPrjDocSettingIdsDelegate, this.onGetAllPrjDocSettingIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Adds a list of document type strings to the folder id, giving the call three arguments
        /// besides the callback and state.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAllSupportedPrjDocSettingIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllSupportedPrjDocSettingIds(requestItem, currentFolderId, docTypes, callback, asyncState);
        }
        
        /// <summary>
        /// Returns ItemSync entries, like the other setting-id queries.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> ICXApi.EndGetAllSupportedPrjDocSettingIds(System.IAsyncResult result) {
            return base.Channel.EndGetAllSupportedPrjDocSettingIds(result);
        }
        
        /// <summary>
        /// Unpacks three elements: RequestItem, int folder id and the docTypes list.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllSupportedPrjDocSettingIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            int currentFolderId = ((int)(inValues[1]));
            // Index 2 must hold a List<string>; an array of strings would fail this cast.
            System.Collections.Generic.List<string> docTypes = ((System.Collections.Generic.List<string>)(inValues[2]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetAllSupportedPrjDocSettingIds(requestItem, currentFolderId, docTypes, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the result as Results[0].
        /// </summary>
        private object[] OnEndGetAllSupportedPrjDocSettingIds(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetAllSupportedPrjDocSettingIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised only with a subscriber, on the context captured when the call began.
        /// </summary>
        private void OnGetAllSupportedPrjDocSettingIdsCompleted(object state) {
            if ((this.GetAllSupportedPrjDocSettingIdsCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllSupportedPrjDocSettingIdsCompleted(this, new GetAllSupportedPrjDocSettingIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Null-userState overload of the three-argument call.
        /// </summary>
        public void GetAllSupportedPrjDocSettingIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes) {
            this.GetAllSupportedPrjDocSettingIdsAsync(requestItem, currentFolderId, docTypes, null);
        }

        /// <summary>
        /// Same per-instance delegate caching, with three fields of its own.
        /// </summary>
        public void GetAllSupportedPrjDocSettingIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, object userState) {
            if ((this.onBeginGetAllSupportedPrjDocSettingIdsDelegate == null)) {
                this.onBeginGetAllSupportedPrjDocSettingIdsDelegate = new BeginOperationDelegate(this.OnBeginGetAllSupportedPrjDocSettingIds);
            }
            if ((this.onEndGetAllSupportedPrjDocSettingIdsDelegate == null)) {
                this.onEndGetAllSupportedPrjDocSettingIdsDelegate = new EndOperationDelegate(this.OnEndGetAllSupportedPrjDocSettingIds);
            }
            if ((this.onGetAllSupportedPrjDocSettingIdsCompletedDelegate == null)) {
                this.onGetAllSupportedPrjDocSettingIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllSupportedPrjDocSettingIdsCompleted);
            }
            // For example a call with folder 42 and types ["a", "b"] builds {req, 42, ["a", "b"]},
            // read back at indices 0, 1 and 2 with 42 unboxed as int.
            base.InvokeAsync(this.onBeginGetAllSupportedPrjDocSettingIdsDelegate, new object[] {
                        requestItem,
                        currentFolderId,
                        docTypes}, this.onEndGetAllSupportedPrjDocSettingIdsDelegate, this.onGetAllSupportedPrjDocSettingIdsCompletedDelegate, userState);
        }

        /// <summary>
        /// Same arguments as BeginGetAllPrjDocSettingIds but a distinct service operation.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetPrjDocSettingIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPrjDocSettingIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list for the matching Begin call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> ICXApi.EndGetPrjDocSettingIds(System.IAsyncResult result) {
            return base.Channel.EndGetPrjDocSettingIds(result);
        }

        /// <summary>
        /// Two-element array: RequestItem, then the boxed folder id.
        /// </summary>
        private System.IAsyncResult OnBeginGetPrjDocSettingIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            // Unboxing requires an int in this slot, as GetPrjDocSettingIdsAsync places it.
            int currentFolderId = ((int)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetPrjDocSettingIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        /// <summary>
        /// The ItemSync list becomes Results[0].
        /// </summary>
        private object[] OnEndGetPrjDocSettingIds(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetPrjDocSettingIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes the completion data on to GetPrjDocSettingIdsCompleted subscribers, if any.
        /// </summary>
        private void OnGetPrjDocSettingIdsCompleted(object state) {
            if ((this.GetPrjDocSettingIdsCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPrjDocSettingIdsCompleted(this, new GetPrjDocSettingIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetPrjDocSettingIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId) {
            this.GetPrjDocSettingIdsAsync(requestItem, currentFolderId, null);
        }
        
        /// <summary>
        /// Delegates are cached per instance and reused by every later call of this operation.
        /// </summary>
        public void GetPrjDocSettingIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, object userState) {
            if ((this.onBeginGetPrjDocSettingIdsDelegate == null)) {
                this.onBeginGetPrjDocSettingIdsDelegate = new BeginOperationDelegate(this.OnBeginGetPrjDocSettingIds);
            }
            if ((this.onEndGetPrjDocSettingIdsDelegate == null)) {
                this.onEndGetPrjDocSettingIdsDelegate = new EndOperationDelegate(this.OnEndGetPrjDocSettingIds);
            }
            if ((this.onGetPrjDocSettingIdsCompletedDelegate == null)) {
                this.onGetPrjDocSettingIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrjDocSettingIdsCompleted);
            }
            // requestItem first, currentFolderId second, matching OnBeginGetPrjDocSettingIds.
            base.InvokeAsync(this.onBeginGetPrjDocSettingIdsDelegate, new object[] {
                        requestItem,
                        currentFolderId}, this.onEndGetPrjDocSettingIdsDelegate, this.onGetPrjDocSettingIdsCompletedDelegate, userState);
        }

        /// <summary>
        /// Same argument shape as BeginGetAllSupportedPrjDocSettingIds: request, folder id and
        /// document type list.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetSupportedPrjDocSettingIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSupportedPrjDocSettingIds(requestItem, currentFolderId, docTypes, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ItemSync list for the matching Begin call.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> ICXApi.EndGetSupportedPrjDocSettingIds(System.IAsyncResult result) {
            return base.Channel.EndGetSupportedPrjDocSettingIds(result);
        }

        /// <summary>
        /// Reads three positions; the order request, folder id, docTypes is fixed by this method.
        /// </summary>
        private System.IAsyncResult OnBeginGetSupportedPrjDocSettingIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            int currentFolderId = ((int)(inValues[1]));
            // Index 2 is cast to List<string>, and the boxed int at index 1 is unboxed before it.
            System.Collections.Generic.List<string> docTypes = ((System.Collections.Generic.List<string>)(inValues[2]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetSupportedPrjDocSettingIds(requestItem, currentFolderId, docTypes, callback, asyncState);
        }

        /// <summary>
        /// Wraps the ItemSync list as Results[0].
        /// </summary>
        private object[] OnEndGetSupportedPrjDocSettingIds(System.IAsyncResult result) {
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetSupportedPrjDocSettingIds(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetSupportedPrjDocSettingIdsCompleted with the typed args only when a handler is
        /// attached.
        /// </summary>
        private void OnGetSupportedPrjDocSettingIdsCompleted(object state) {
            if ((this.GetSupportedPrjDocSettingIdsCompleted != null)) {
                System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSupportedPrjDocSettingIdsCompleted(this, new GetSupportedPrjDocSettingIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState to the four-argument overload, so the completed event's
        /// UserState is null for calls started here.
        /// </summary>
        public void GetSupportedPrjDocSettingIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes) {
            this.GetSupportedPrjDocSettingIdsAsync(requestItem, currentFolderId, docTypes, null);
        }
    }
}
