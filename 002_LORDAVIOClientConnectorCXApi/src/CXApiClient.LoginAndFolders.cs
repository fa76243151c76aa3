/*
 * Wraps login and folder-lookup service operations in event-based asynchronous calls built on each
 * operation's Begin/End pair. Each public XxxAsync method creates three cached delegates on first
 * use and passes them, with the call's arguments packed into an object array, to
 * ClientBase.InvokeAsync. InvokeAsync calls OnBeginXxx, which unpacks the array by position and
 * calls the explicit ICXApi.BeginXxx, which forwards to the channel. When the call ends, OnEndXxx
 * calls ICXApi.EndXxx and wraps the single return value in a one-element array. OnXxxCompleted
 * then raises the matching Completed event with that result, the error, the cancel flag and the
 * caller's userState.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    using System;
    
    
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        
        /// <remarks/>
        public void TestIsOnlineAsync(object userState) {
            // Each of the three delegate fields is filled only while it is null and is then reused
            // by every later call on this client instance, so repeated calls do not allocate new
            // delegates.
            if ((this.onBeginTestIsOnlineDelegate == null)) {
                this.onBeginTestIsOnlineDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginTestIsOnline);
            }
            // The end delegate is what InvokeAsync runs when the channel signals completion; it
            // turns the IAsyncResult into the object[] of results that later reaches the Completed
            // handler.
            if ((this.onEndTestIsOnlineDelegate == null)) {
                this.onEndTestIsOnlineDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndTestIsOnline);
            }
            // Completion is wrapped as a SendOrPostCallback because InvokeAsync posts it through
            // the synchronization context captured when the call started, so a caller on a UI
            // thread gets its Completed event back on that thread.
            if ((this.onTestIsOnlineCompletedDelegate == null)) {
                this.onTestIsOnlineCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestIsOnlineCompleted);
            }
            // Passes null as the argument array because this operation sends no arguments, so the
            // begin delegate receives null for inValues; userState goes unchanged to the Completed
            // event and lets callers tell overlapping calls apart.
            base.InvokeAsync(this.onBeginTestIsOnlineDelegate, null, this.onEndTestIsOnlineDelegate, this.onTestIsOnlineCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hidden from ordinary IntelliSense lists; as an explicit interface implementation it can
        /// only be reached through an ICXApi reference, which is why OnBeginLoginAsSenior casts
        /// this to ICXApi before calling it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginLoginAsSenior(string projectName, string userCode, string password, string prjCompanyCode, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, System.AsyncCallback callback, object asyncState) {
            // Forwards straight to the channel proxy; the callback and asyncState are the ones
            // InvokeAsync supplied, so the channel reports completion to InvokeAsync rather than
            // to the original caller.
            return base.Channel.BeginLoginAsSenior(projectName, userCode, password, prjCompanyCode, clientType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LORDAVIO.Client.Connector.CXApi.LoginResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndLoginAsSenior(System.IAsyncResult result) {
            // Must be given the IAsyncResult that BeginLoginAsSenior returned; a service fault or
            // communication failure surfaces as an exception thrown from this call.
            return base.Channel.EndLoginAsSenior(result);
        }
        
        /// <summary>
        /// Unpacks the argument array by position, and the indexes must match the order
        /// LoginAsSeniorAsync uses when building it: projectName 0, userCode 1, password 2,
        /// prjCompanyCode 3, clientType 4; a mismatch causes an InvalidCastException or silently
        /// swapped strings.
        /// </summary>
        private System.IAsyncResult OnBeginLoginAsSenior(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string projectName = ((string)(inValues[0]));
            string userCode = ((string)(inValues[1]));
            string password = ((string)(inValues[2]));
            string prjCompanyCode = ((string)(inValues[3]));
            // Unboxing back to ApiClientType works because the array holds the boxed enum value
            // the caller passed, not a converted integer.
            LORDAVIO.Client.Connector.CXApi.ApiClientType clientType = ((LORDAVIO.Client.Connector.CXApi.ApiClientType)(inValues[4]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginLoginAsSenior(projectName, userCode, password, prjCompanyCode, clientType, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the response inside a one-element array because InvokeAsync carries results as
        /// object[]; that array becomes e.Results in OnLoginAsSeniorCompleted.
        /// </summary>
        private object[] OnEndLoginAsSenior(System.IAsyncResult result) {
            // If EndLoginAsSenior throws, InvokeAsync catches the exception and reports it through
            // e.Error, and no results array is produced for that call.
            LORDAVIO.Client.Connector.CXApi.LoginResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndLoginAsSenior(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs on the synchronization context captured at call time; when no handler is subscribed
        /// the response, or any error, is not delivered anywhere.
        /// </summary>
        private void OnLoginAsSeniorCompleted(object state) {
            if ((this.LoginAsSeniorCompleted != null)) {
                // The cast is valid because InvokeAsync passes its own
                // InvokeAsyncCompletedEventArgs as the posted state.
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Moves results, error, cancel flag and the userState given to LoginAsSeniorAsync
                // into the operation-specific event args that subscribers receive.
                this.LoginAsSeniorCompleted(this, new LoginAsSeniorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoginAsSeniorAsync(string projectName, string userCode, string password, string prjCompanyCode, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType) {
            // Passing null as userState means handlers cannot use the state to tell apart several
            // login calls running at the same time.
            this.LoginAsSeniorAsync(projectName, userCode, password, prjCompanyCode, clientType, null);
        }
        
        /// <remarks/>
        public void LoginAsSeniorAsync(string projectName, string userCode, string password, string prjCompanyCode, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, object userState) {
            // The begin delegate is the one that unpacks the five-element array built below.
            if ((this.onBeginLoginAsSeniorDelegate == null)) {
                this.onBeginLoginAsSeniorDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginLoginAsSenior);
            }
            if ((this.onEndLoginAsSeniorDelegate == null)) {
                this.onEndLoginAsSeniorDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndLoginAsSenior);
            }
            if ((this.onLoginAsSeniorCompletedDelegate == null)) {
                this.onLoginAsSeniorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginAsSeniorCompleted);
            }
            // The order of this array is the contract with OnBeginLoginAsSenior; for example a
            // call with clientType as the fifth argument puts it at index 4, which is exactly the
            // slot OnBeginLoginAsSenior casts to ApiClientType.
            base.InvokeAsync(this.onBeginLoginAsSeniorDelegate, new object[] {
                        projectName,
                        userCode,
                        password,
                        prjCompanyCode,
                        clientType}, this.onEndLoginAsSeniorDelegate, this.onLoginAsSeniorCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same forwarding pattern as the senior login, but with four arguments and no
        /// prjCompanyCode.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginLoginUser(string projectName, string userCode, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, System.AsyncCallback callback, object asyncState) {
            // The channel proxy performs the actual service call; this method only adds the
            // explicit interface route that OnBeginLoginUser relies on.
            return base.Channel.BeginLoginUser(projectName, userCode, password, clientType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LORDAVIO.Client.Connector.CXApi.LoginResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndLoginUser(System.IAsyncResult result) {
            // Completes the request begun by BeginLoginUser; exceptions raised here end up in
            // e.Error of the LoginUserCompleted event.
            return base.Channel.EndLoginUser(result);
        }
        
        /// <summary>
        /// Positions must match LoginUserAsync: projectName 0, userCode 1, password 2, clientType
        /// 3; inserting a new parameter means changing both places in the same order.
        /// </summary>
        private System.IAsyncResult OnBeginLoginUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string projectName = ((string)(inValues[0]));
            string userCode = ((string)(inValues[1]));
            string password = ((string)(inValues[2]));
            // Index 3 here, not 4 as in the senior login, because this operation carries no
            // company code.
            LORDAVIO.Client.Connector.CXApi.ApiClientType clientType = ((LORDAVIO.Client.Connector.CXApi.ApiClientType)(inValues[3]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginLoginUser(projectName, userCode, password, clientType, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single LoginResponse so InvokeAsync can treat every operation's results
        /// uniformly as object[].
        /// </summary>
        private object[] OnEndLoginUser(System.IAsyncResult result) {
            LORDAVIO.Client.Connector.CXApi.LoginResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndLoginUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a subscriber to LoginUserCompleted the response is discarded after the call
        /// finishes.
        /// </summary>
        private void OnLoginUserCompleted(object state) {
            if ((this.LoginUserCompleted != null)) {
                // The posted state is the completion record that InvokeAsync built from the end
                // delegate's output or its exception.
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.LoginUserCompleted(this, new LoginUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoginUserAsync(string projectName, string userCode, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType) {
            // Convenience overload that sends null as userState to the overload that does the
            // work.
            this.LoginUserAsync(projectName, userCode, password, clientType, null);
        }
        
        /// <remarks/>
        public void LoginUserAsync(string projectName, string userCode, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, object userState) {
            // Delegates are created on the first call and kept for the lifetime of the client
            // instance.
            if ((this.onBeginLoginUserDelegate == null)) {
                this.onBeginLoginUserDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginLoginUser);
            }
            if ((this.onEndLoginUserDelegate == null)) {
                this.onEndLoginUserDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndLoginUser);
            }
            if ((this.onLoginUserCompletedDelegate == null)) {
                this.onLoginUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginUserCompleted);
            }
            // Packs the four arguments in the order OnBeginLoginUser reads them back, with
            // clientType boxed at index 3.
            base.InvokeAsync(this.onBeginLoginUserDelegate, new object[] {
                        projectName,
                        userCode,
                        password,
                        clientType}, this.onEndLoginUserDelegate, this.onLoginUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Login variant that identifies the user by email and password instead of project name and
        /// user code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginLoginUserByEmail(string email, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, System.AsyncCallback callback, object asyncState) {
            // Passes email, password and clientType through unchanged; the callback is the one
            // InvokeAsync supplied.
            return base.Channel.BeginLoginUserByEmail(email, password, clientType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LORDAVIO.Client.Connector.CXApi.LoginResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndLoginUserByEmail(System.IAsyncResult result) {
            // Returns the same LoginResponse type as the other login operations, so handlers of
            // the different login events receive the same shape of result.
            return base.Channel.EndLoginUserByEmail(result);
        }
        
        /// <summary>
        /// Reads email at 0, password at 1 and clientType at 2, mirroring the array built in
        /// LoginUserByEmailAsync.
        /// </summary>
        private System.IAsyncResult OnBeginLoginUserByEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            LORDAVIO.Client.Connector.CXApi.ApiClientType clientType = ((LORDAVIO.Client.Connector.CXApi.ApiClientType)(inValues[2]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginLoginUserByEmail(email, password, clientType, callback, asyncState);
        }
        
        private object[] OnEndLoginUserByEmail(System.IAsyncResult result) {
            // Any exception thrown while ending the call is reported as e.Error rather than
            // propagating to the caller of LoginUserByEmailAsync.
            LORDAVIO.Client.Connector.CXApi.LoginResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndLoginUserByEmail(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Delivers the result only when LoginUserByEmailCompleted has subscribers.
        /// </summary>
        private void OnLoginUserByEmailCompleted(object state) {
            if ((this.LoginUserByEmailCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // userState here is whatever the caller passed, or null when the three-argument
                // overload was used.
                this.LoginUserByEmailCompleted(this, new LoginUserByEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoginUserByEmailAsync(string email, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType) {
            // Sends null as userState.
            this.LoginUserByEmailAsync(email, password, clientType, null);
        }
        
        /// <remarks/>
        public void LoginUserByEmailAsync(string email, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, object userState) {
            // The lazy check keeps one begin delegate per client instance, shared by every email
            // login call.
            if ((this.onBeginLoginUserByEmailDelegate == null)) {
                this.onBeginLoginUserByEmailDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginLoginUserByEmail);
            }
            if ((this.onEndLoginUserByEmailDelegate == null)) {
                this.onEndLoginUserByEmailDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndLoginUserByEmail);
            }
            if ((this.onLoginUserByEmailCompletedDelegate == null)) {
                this.onLoginUserByEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginUserByEmailCompleted);
            }
            // Three arguments, so the array has three slots; the order must stay email, password,
            // clientType.
            base.InvokeAsync(this.onBeginLoginUserByEmailDelegate, new object[] {
                        email,
                        password,
                        clientType}, this.onEndLoginUserByEmailDelegate, this.onLoginUserByEmailCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Email login that also carries a project name and an includeUserList flag, giving five
        /// arguments in total.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginLoginUserByEmailToProject(string email, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, bool includeUserList, string projectName, System.AsyncCallback callback, object asyncState) {
            // The argument order on the channel call matches the contract signature: email,
            // password, clientType, includeUserList, projectName.
            return base.Channel.BeginLoginUserByEmailToProject(email, password, clientType, includeUserList, projectName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LORDAVIO.Client.Connector.CXApi.LoginResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndLoginUserByEmailToProject(System.IAsyncResult result) {
            // Completes the call started by BeginLoginUserByEmailToProject and returns its
            // LoginResponse.
            return base.Channel.EndLoginUserByEmailToProject(result);
        }
        
        /// <summary>
        /// Unpacks five positions; note that projectName comes last here, while the project-based
        /// logins put it first.
        /// </summary>
        private System.IAsyncResult OnBeginLoginUserByEmailToProject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            LORDAVIO.Client.Connector.CXApi.ApiClientType clientType = ((LORDAVIO.Client.Connector.CXApi.ApiClientType)(inValues[2]));
            // Unboxing to bool requires the slot to hold a boxed bool; for example a call with
            // includeUserList true stores a boxed true at index 3 and this cast yields true.
            bool includeUserList = ((bool)(inValues[3]));
            string projectName = ((string)(inValues[4]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginLoginUserByEmailToProject(email, password, clientType, includeUserList, projectName, callback, asyncState);
        }
        
        private object[] OnEndLoginUserByEmailToProject(System.IAsyncResult result) {
            // One result value, returned in a one-element array as the other operations do.
            LORDAVIO.Client.Connector.CXApi.LoginResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndLoginUserByEmailToProject(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises LoginUserByEmailToProjectCompleted only when a handler is attached; otherwise
        /// nothing observes the result.
        /// </summary>
        private void OnLoginUserByEmailToProjectCompleted(object state) {
            if ((this.LoginUserByEmailToProjectCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // The event args wrap e.Results, whose first element is the LoginResponse returned
                // from the end delegate.
                this.LoginUserByEmailToProjectCompleted(this, new LoginUserByEmailToProjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoginUserByEmailToProjectAsync(string email, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, bool includeUserList, string projectName) {
            // Forwards with null userState.
            this.LoginUserByEmailToProjectAsync(email, password, clientType, includeUserList, projectName, null);
        }
        
        /// <remarks/>
        public void LoginUserByEmailToProjectAsync(string email, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, bool includeUserList, string projectName, object userState) {
            // The begin, end and completed delegates for this operation are kept in their own
            // fields, separate from the plain email login.
            if ((this.onBeginLoginUserByEmailToProjectDelegate == null)) {
                this.onBeginLoginUserByEmailToProjectDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginLoginUserByEmailToProject);
            }
            if ((this.onEndLoginUserByEmailToProjectDelegate == null)) {
                this.onEndLoginUserByEmailToProjectDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndLoginUserByEmailToProject);
            }
            if ((this.onLoginUserByEmailToProjectCompletedDelegate == null)) {
                this.onLoginUserByEmailToProjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginUserByEmailToProjectCompleted);
            }
            // Array order email, password, clientType, includeUserList, projectName is what
            // OnBeginLoginUserByEmailToProject indexes into; the bool is boxed here and unboxed
            // there.
            base.InvokeAsync(this.onBeginLoginUserByEmailToProjectDelegate, new object[] {
                        email,
                        password,
                        clientType,
                        includeUserList,
                        projectName}, this.onEndLoginUserByEmailToProjectDelegate, this.onLoginUserByEmailToProjectCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Token login sends only the client type as an explicit argument.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginLoginUserByToken(LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, System.AsyncCallback callback, object asyncState) {
            // A one-argument forward to the channel, with the callback and state supplied by
            // InvokeAsync.
            return base.Channel.BeginLoginUserByToken(clientType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LORDAVIO.Client.Connector.CXApi.LoginResponse LORDAVIO.Client.Connector.CXApi.ICXApi.EndLoginUserByToken(System.IAsyncResult result) {
            // Ends the token login and returns its LoginResponse; failures come out here as
            // exceptions.
            return base.Channel.EndLoginUserByToken(result);
        }
        
        /// <summary>
        /// Only index 0 is read, so the array built in LoginUserByTokenAsync must have clientType
        /// as its first element.
        /// </summary>
        private System.IAsyncResult OnBeginLoginUserByToken(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.ApiClientType clientType = ((LORDAVIO.Client.Connector.CXApi.ApiClientType)(inValues[0]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginLoginUserByToken(clientType, callback, asyncState);
        }
        
        private object[] OnEndLoginUserByToken(System.IAsyncResult result) {
            // The response is wrapped as the single element of the results array.
            LORDAVIO.Client.Connector.CXApi.LoginResponse retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndLoginUserByToken(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The result reaches callers only through LoginUserByTokenCompleted subscribers.
        /// </summary>
        private void OnLoginUserByTokenCompleted(object state) {
            if ((this.LoginUserByTokenCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Passes along cancellation and error state exactly as InvokeAsync recorded them.
                this.LoginUserByTokenCompleted(this, new LoginUserByTokenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoginUserByTokenAsync(LORDAVIO.Client.Connector.CXApi.ApiClientType clientType) {
            // Forwards with null userState.
            this.LoginUserByTokenAsync(clientType, null);
        }
        
        /// <remarks/>
        public void LoginUserByTokenAsync(LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, object userState) {
            // Delegates are built once per client instance and reused on every token login.
            if ((this.onBeginLoginUserByTokenDelegate == null)) {
                this.onBeginLoginUserByTokenDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginLoginUserByToken);
            }
            if ((this.onEndLoginUserByTokenDelegate == null)) {
                this.onEndLoginUserByTokenDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndLoginUserByToken);
            }
            if ((this.onLoginUserByTokenCompletedDelegate == null)) {
                this.onLoginUserByTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginUserByTokenCompleted);
            }
            // A one-element array even for a single argument, because the begin delegate signature
            // always takes object[].
            base.InvokeAsync(this.onBeginLoginUserByTokenDelegate, new object[] {
                        clientType}, this.onEndLoginUserByTokenDelegate, this.onLoginUserByTokenCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Requests folders for the given request item and list of folder ids; the list is passed
        /// to the channel as-is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetFolders(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState) {
            // Both arguments reach the channel unchanged; the callback is InvokeAsync's, not the
            // caller's.
            return base.Channel.BeginGetFolders(requestItem, folderIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.Folder> LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetFolders(System.IAsyncResult result) {
            // Returns the folder list produced by the service, or throws if the call failed.
            return base.Channel.EndGetFolders(result);
        }
        
        /// <summary>
        /// requestItem at index 0, folderIds at index 1, matching GetFoldersAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetFolders(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            // The array holds a reference to the caller's list, not a copy, so this cast yields
            // the same list object that was passed to GetFoldersAsync.
            System.Collections.Generic.List<int> folderIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetFolders(requestItem, folderIds, callback, asyncState);
        }
        
        private object[] OnEndGetFolders(System.IAsyncResult result) {
            // The returned list is carried to the event as the first element of e.Results.
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.Folder> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetFolders(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a handler on GetFoldersCompleted the folder list is not delivered anywhere.
        /// </summary>
        private void OnGetFoldersCompleted(object state) {
            if ((this.GetFoldersCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // The event args receive the whole results array together with error, cancel flag
                // and userState.
                this.GetFoldersCompleted(this, new GetFoldersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetFoldersAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> folderIds) {
            // Uses null as userState.
            this.GetFoldersAsync(requestItem, folderIds, null);
        }
        
        /// <remarks/>
        public void GetFoldersAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> folderIds, object userState) {
            // Each folder operation keeps its own set of cached delegates so concurrent calls to
            // different operations do not interfere through these fields.
            if ((this.onBeginGetFoldersDelegate == null)) {
                this.onBeginGetFoldersDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetFolders);
            }
            if ((this.onEndGetFoldersDelegate == null)) {
                this.onEndGetFoldersDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetFolders);
            }
            if ((this.onGetFoldersCompletedDelegate == null)) {
                this.onGetFoldersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFoldersCompleted);
            }
            // Packs requestItem then folderIds, the order OnBeginGetFolders reads them.
            base.InvokeAsync(this.onBeginGetFoldersDelegate, new object[] {
                        requestItem,
                        folderIds}, this.onEndGetFoldersDelegate, this.onGetFoldersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Single-argument folder query that takes only the request item.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetUnaccessableFolderByAccessableRegDoc(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            // Forwards the request item to the channel together with InvokeAsync's callback and
            // state.
            return base.Channel.BeginGetUnaccessableFolderByAccessableRegDoc(requestItem, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.Folder> LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetUnaccessableFolderByAccessableRegDoc(System.IAsyncResult result) {
            // Returns a list of Folder objects, the same result type as GetFolders.
            return base.Channel.EndGetUnaccessableFolderByAccessableRegDoc(result);
        }
        
        /// <summary>
        /// Only index 0 is read; the array built in GetUnaccessableFolderByAccessableRegDocAsync
        /// has exactly one element.
        /// </summary>
        private System.IAsyncResult OnBeginGetUnaccessableFolderByAccessableRegDoc(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetUnaccessableFolderByAccessableRegDoc(requestItem, callback, asyncState);
        }
        
        private object[] OnEndGetUnaccessableFolderByAccessableRegDoc(System.IAsyncResult result) {
            // Exceptions from ending the call are captured by InvokeAsync and reported through
            // e.Error.
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.Folder> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetUnaccessableFolderByAccessableRegDoc(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The result is delivered only when the matching Completed event has subscribers.
        /// </summary>
        private void OnGetUnaccessableFolderByAccessableRegDocCompleted(object state) {
            if ((this.GetUnaccessableFolderByAccessableRegDocCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Constructs the operation-specific args from the completion record InvokeAsync
                // posted.
                this.GetUnaccessableFolderByAccessableRegDocCompleted(this, new GetUnaccessableFolderByAccessableRegDocCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUnaccessableFolderByAccessableRegDocAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem) {
            // Forwards with null userState.
            this.GetUnaccessableFolderByAccessableRegDocAsync(requestItem, null);
        }
        
        /// <remarks/>
        public void GetUnaccessableFolderByAccessableRegDocAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, object userState) {
            // Delegates for this operation are created on the first call and reused afterwards.
            if ((this.onBeginGetUnaccessableFolderByAccessableRegDocDelegate == null)) {
                this.onBeginGetUnaccessableFolderByAccessableRegDocDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetUnaccessableFolderByAccessableRegDoc);
            }
            if ((this.onEndGetUnaccessableFolderByAccessableRegDocDelegate == null)) {
                this.onEndGetUnaccessableFolderByAccessableRegDocDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetUnaccessableFolderByAccessableRegDoc);
            }
            if ((this.onGetUnaccessableFolderByAccessableRegDocCompletedDelegate == null)) {
                this.onGetUnaccessableFolderByAccessableRegDocCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnaccessableFolderByAccessableRegDocCompleted);
            }
            // One-element array containing the request item.
            base.InvokeAsync(this.onBeginGetUnaccessableFolderByAccessableRegDocDelegate, new object[] {
                        requestItem}, this.onEndGetUnaccessableFolderByAccessableRegDocDelegate, this.onGetUnaccessableFolderByAccessableRegDocCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Folder id query that takes the request item and the id of the current folder and returns
        /// ItemSync entries rather than Folder objects.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetAllFolderIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
            // currentFolderId is passed as an int straight to the channel.
            return base.Channel.BeginGetAllFolderIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetAllFolderIds(System.IAsyncResult result) {
            // Returns the ItemSync list or throws if the service call failed.
            return base.Channel.EndGetAllFolderIds(result);
        }
        
        /// <summary>
        /// Reads requestItem at 0 and currentFolderId at 1, matching GetAllFolderIdsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllFolderIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            // Unboxing requires a boxed int; for example GetAllFolderIdsAsync(item, 42) stores a
            // boxed 42 at index 1 and this cast yields 42.
            int currentFolderId = ((int)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetAllFolderIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        private object[] OnEndGetAllFolderIds(System.IAsyncResult result) {
            // Wraps the ItemSync list as the single element of the results array.
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetAllFolderIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Without a handler on GetAllFolderIdsCompleted the id list is not delivered anywhere.
        /// </summary>
        private void OnGetAllFolderIdsCompleted(object state) {
            if ((this.GetAllFolderIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers read the list through the event args built from e.Results.
                this.GetAllFolderIdsCompleted(this, new GetAllFolderIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAllFolderIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId) {
            // Forwards with null userState.
            this.GetAllFolderIdsAsync(requestItem, currentFolderId, null);
        }
        
        /// <remarks/>
        public void GetAllFolderIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, object userState) {
            // This operation's delegates are kept apart from those of the other folder-id
            // operations that share its signature.
            if ((this.onBeginGetAllFolderIdsDelegate == null)) {
                this.onBeginGetAllFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAllFolderIds);
            }
            if ((this.onEndGetAllFolderIdsDelegate == null)) {
                this.onEndGetAllFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAllFolderIds);
            }
            if ((this.onGetAllFolderIdsCompletedDelegate == null)) {
                this.onGetAllFolderIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllFolderIdsCompleted);
            }
            // Packs requestItem then the boxed currentFolderId, the order OnBeginGetAllFolderIds
            // reads them.
            base.InvokeAsync(this.onBeginGetAllFolderIdsDelegate, new object[] {
                        requestItem,
                        currentFolderId}, this.onEndGetAllFolderIdsDelegate, this.onGetAllFolderIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same signature and result type as GetAllFolderIds, but a separate service operation with
        /// its own delegates and event.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetPublicationSpaceFolderIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
            // Forwards both arguments unchanged to the channel's begin call.
            return base.Channel.BeginGetPublicationSpaceFolderIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetPublicationSpaceFolderIds(System.IAsyncResult result) {
            // Ends the call and returns the ItemSync list produced by the service.
            return base.Channel.EndGetPublicationSpaceFolderIds(result);
        }
        
        /// <summary>
        /// Index layout is identical to the other folder-id operations: request item at 0, current
        /// folder id at 1.
        /// </summary>
        private System.IAsyncResult OnBeginGetPublicationSpaceFolderIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            // Unboxes the int stored by GetPublicationSpaceFolderIdsAsync.
            int currentFolderId = ((int)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetPublicationSpaceFolderIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        private object[] OnEndGetPublicationSpaceFolderIds(System.IAsyncResult result) {
            // The list becomes the only element of the results array.
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetPublicationSpaceFolderIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetPublicationSpaceFolderIdsCompleted only when it has subscribers.
        /// </summary>
        private void OnGetPublicationSpaceFolderIdsCompleted(object state) {
            if ((this.GetPublicationSpaceFolderIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // The event args carry the results together with the error, cancel flag and
                // userState from the completion record.
                this.GetPublicationSpaceFolderIdsCompleted(this, new GetPublicationSpaceFolderIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetPublicationSpaceFolderIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId) {
            // Forwards with null userState.
            this.GetPublicationSpaceFolderIdsAsync(requestItem, currentFolderId, null);
        }
        
        /// <remarks/>
        public void GetPublicationSpaceFolderIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, object userState) {
            // Delegates are created on the first call to this operation and reused by every later
            // one.
            if ((this.onBeginGetPublicationSpaceFolderIdsDelegate == null)) {
                this.onBeginGetPublicationSpaceFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetPublicationSpaceFolderIds);
            }
            if ((this.onEndGetPublicationSpaceFolderIdsDelegate == null)) {
                this.onEndGetPublicationSpaceFolderIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetPublicationSpaceFolderIds);
            }
            if ((this.onGetPublicationSpaceFolderIdsCompletedDelegate == null)) {
                this.onGetPublicationSpaceFolderIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPublicationSpaceFolderIdsCompleted);
            }
            // Array order requestItem, currentFolderId must stay in step with
            // OnBeginGetPublicationSpaceFolderIds.
            base.InvokeAsync(this.onBeginGetPublicationSpaceFolderIdsDelegate, new object[] {
                        requestItem,
                        currentFolderId}, this.onEndGetPublicationSpaceFolderIdsDelegate, this.onGetPublicationSpaceFolderIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// A third folder-id operation with the same two arguments and ItemSync result, routed
        /// through its own delegates.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetFolderIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
            // Forwards request item and current folder id to the channel.
            return base.Channel.BeginGetFolderIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetFolderIds(System.IAsyncResult result) {
            // Returns the ItemSync list, or throws if the call failed.
            return base.Channel.EndGetFolderIds(result);
        }
        
        /// <summary>
        /// Request item at index 0 and current folder id at index 1, the same layout as the other
        /// two folder-id operations.
        /// </summary>
        private System.IAsyncResult OnBeginGetFolderIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LORDAVIO.Client.Connector.CXApi.RequestItem requestItem = ((LORDAVIO.Client.Connector.CXApi.RequestItem)(inValues[0]));
            int currentFolderId = ((int)(inValues[1]));
            return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetFolderIds(requestItem, currentFolderId, callback, asyncState);
        }
        
        private object[] OnEndGetFolderIds(System.IAsyncResult result) {
            // Wraps the list in a one-element array for InvokeAsync.
            System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetFolderIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Delivers the list only to subscribers of GetFolderIdsCompleted.
        /// </summary>
        private void OnGetFolderIdsCompleted(object state) {
            if ((this.GetFolderIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // The args receive the results array together with the error, cancel flag and
                // userState from the completion record.
                this.GetFolderIdsCompleted(this, new GetFolderIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetFolderIdsAsync(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int currentFolderId) {
            // Convenience overload that passes null as userState to the three-argument
            // GetFolderIdsAsync.
            this.GetFolderIdsAsync(requestItem, currentFolderId, null);
        }
    }
}
