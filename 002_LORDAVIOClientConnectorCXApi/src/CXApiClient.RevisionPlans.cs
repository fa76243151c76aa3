/*
 * Event-based asynchronous wrappers over WCF ClientBase<ICXApi> for saving document user fields,
 * reading plan settings, plan and revision ids, revision plans and revisions, and adding or
 * reading pin locations on a revision plan. Each public XAsync method caches three delegates and
 * passes them, with a packed argument array, to ClientBase.InvokeAsync. InvokeAsync calls
 * OnBeginX, which unpacks the array by position into the explicit ICXApi.BeginX that forwards to
 * the channel. OnEndX calls ICXApi.EndX and wraps the reply in a one-element array. OnXCompleted
 * then builds typed event args from that array, the error, the cancellation flag and the
 * userState, and raises the XCompleted event.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        
        /// <summary>
        /// Overload that takes a userState. ClientBase carries the userState through to the
        /// completed event args, so a handler can tell overlapping profit-plan calls apart by
        /// e.UserState.
        /// </summary>
        public void GetProfitPlanAsync(RequestItem requestitem, object userState) {
            // Each delegate is built on the first call and kept in its field. Later calls on the
            // same client instance reuse that instance instead of allocating a new one.
            if ((this.onBeginGetProfitPlanDelegate == null)) {
                this.onBeginGetProfitPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetProfitPlan);
            }
            if ((this.onEndGetProfitPlanDelegate == null)) {
                this.onEndGetProfitPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetProfitPlan);
            }
            if ((this.onGetProfitPlanCompletedDelegate == null)) {
                this.onGetProfitPlanCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProfitPlanCompleted);
            }
            // InvokeAsync starts the operation by calling the Begin delegate with this array and
            // calls the End delegate when the channel signals completion. It then posts the
            // completed callback with the outcome. This method returns before the service replies.
            base.InvokeAsync(this.onBeginGetProfitPlanDelegate, new object[] {
                        requestitem}, this.onEndGetProfitPlanDelegate, this.onGetProfitPlanCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface members can only be reached through an ICXApi reference, which is why
        /// the OnBegin and OnEnd helpers cast this to ICXApi. The attribute hides the member from
        /// default IntelliSense listings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginSaveUserFields(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded, System.AsyncCallback callback, object asyncState) {
            // base.Channel is the proxy that ClientBase creates for ICXApi. The callback and
            // asyncState are handed over untouched so the completion can be matched back to the
            // call that InvokeAsync started.
            return base.Channel.BeginSaveUserFields(requestItem, docId, docCode, statusName, userFieldList, isAdded, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult returned by the matching Begin call. A fault raised
        /// during the call surfaces as an exception here. OnEndSaveUserFields does not catch it, so
        /// InvokeAsync reports it through the Error of the completed args.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndSaveUserFields(System.IAsyncResult result) {
            return base.Channel.EndSaveUserFields(result);
        }
        
        /// <summary>
        /// The signature matches ClientBase.BeginOperationDelegate. The slots of inValues follow
        /// the order in which SaveUserFieldsAsync packs them: request, document id, document code,
        /// status name, field list, added flag.
        /// </summary>
        private System.IAsyncResult OnBeginSaveUserFields(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // This is a reference-type cast, so a null requestItem passes through unchanged to the
            // channel.
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // Unboxing requires the exact boxed type. The long docId parameter boxes as a long, so
            // this succeeds, but a boxed int in this slot would throw InvalidCastException. For
            // example, SaveUserFieldsAsync(req, 42, ...) stores 42L at index 1, and it is read
            // back here as 42.
            long docId = ((long)(inValues[1]));
            string docCode = ((string)(inValues[2]));
            string statusName = ((string)(inValues[3]));
            System.Collections.Generic.List<string> userFieldList = ((System.Collections.Generic.List<string>)(inValues[4]));
            // Index 5 holds the bool that SaveUserFieldsAsync boxes from isAdded. A null or a
            // value of another type in this slot would make the unboxing throw.
            bool isAdded = ((bool)(inValues[5]));
            // callback and asyncState come from ClientBase and must reach the channel unchanged so
            // that the End delegate is later called with the right IAsyncResult.
            return ((ICXApi)(this)).BeginSaveUserFields(requestItem, docId, docCode, statusName, userFieldList, isAdded, callback, asyncState);
        }
        
        /// <summary>
        /// The returned array becomes e.Results in OnSaveUserFieldsCompleted, with the bool reply
        /// at index 0.
        /// </summary>
        private object[] OnEndSaveUserFields(System.IAsyncResult result) {
            bool retVal = ((ICXApi)(this)).EndSaveUserFields(result);
            // The array is always one element long because this operation has a single return
            // value and no out parameters.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the SendOrPostCallback that InvokeAsync posts, with state being the
        /// InvokeAsyncCompletedEventArgs that ClientBase built for this call.
        /// </summary>
        private void OnSaveUserFieldsCompleted(object state) {
            // With no handler attached, the outcome, including any exception in e.Error, is not
            // reported anywhere.
            if ((this.SaveUserFieldsCompleted != null)) {
                // The cast holds because ClientBase passes its own InvokeAsyncCompletedEventArgs
                // as the state of this callback.
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                // The typed args receive the raw results array unchanged, so the reply stays at
                // the index where OnEndSaveUserFields placed it.
                this.SaveUserFieldsCompleted(this, new SaveUserFieldsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that forwards with a null userState, so handlers see e.UserState as
        /// null for calls made through it.
        /// </summary>
        public void SaveUserFieldsAsync(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded) {
            this.SaveUserFieldsAsync(requestItem, docId, docCode, statusName, userFieldList, isAdded, null);
        }
        
        /// <summary>
        /// Follows the same lazy-delegate and InvokeAsync sequence as GetProfitPlanAsync, but packs
        /// six arguments instead of one.
        /// </summary>
        public void SaveUserFieldsAsync(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded, object userState) {
            if ((this.onBeginSaveUserFieldsDelegate == null)) {
                this.onBeginSaveUserFieldsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginSaveUserFields);
            }
            if ((this.onEndSaveUserFieldsDelegate == null)) {
                this.onEndSaveUserFieldsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndSaveUserFields);
            }
            if ((this.onSaveUserFieldsCompletedDelegate == null)) {
                this.onSaveUserFieldsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveUserFieldsCompleted);
            }
            // The array order here is the contract with OnBeginSaveUserFields. Reordering either
            // side without the other shifts values into slots of the wrong type. docId and isAdded
            // are boxed as they are placed into the object array.
            base.InvokeAsync(this.onBeginSaveUserFieldsDelegate, new object[] {
                        requestItem,
                        docId,
                        docCode,
                        statusName,
                        userFieldList,
                        isAdded}, this.onEndSaveUserFieldsDelegate, this.onSaveUserFieldsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes the same parameter list as BeginSaveUserFields but is a separate channel
        /// operation, and its End half returns an int rather than a bool.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginSaveUserFieldsByUploadAttached(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveUserFieldsByUploadAttached(requestItem, docId, docCode, statusName, userFieldList, isAdded, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int ICXApi.EndSaveUserFieldsByUploadAttached(System.IAsyncResult result) {
            return base.Channel.EndSaveUserFieldsByUploadAttached(result);
        }
        
        /// <summary>
        /// Unpacks the same six-slot layout as OnBeginSaveUserFields. The two methods share no
        /// code, so changing one layout needs the same change here and in
        /// SaveUserFieldsByUploadAttachedAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSaveUserFieldsByUploadAttached(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            long docId = ((long)(inValues[1]));
            string docCode = ((string)(inValues[2]));
            string statusName = ((string)(inValues[3]));
            System.Collections.Generic.List<string> userFieldList = ((System.Collections.Generic.List<string>)(inValues[4]));
            bool isAdded = ((bool)(inValues[5]));
            return ((ICXApi)(this)).BeginSaveUserFieldsByUploadAttached(requestItem, docId, docCode, statusName, userFieldList, isAdded, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the int reply into index 0 of the array. OnSaveUserFieldsByUploadAttachedCompleted
        /// later hands that array to its event args as e.Results.
        /// </summary>
        private object[] OnEndSaveUserFieldsByUploadAttached(System.IAsyncResult result) {
            int retVal = ((ICXApi)(this)).EndSaveUserFieldsByUploadAttached(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SaveUserFieldsByUploadAttachedCompleted only when a handler is present. The
        /// handler runs synchronously inside this callback, on whatever context ClientBase posted
        /// it to.
        /// </summary>
        private void OnSaveUserFieldsByUploadAttachedCompleted(object state) {
            if ((this.SaveUserFieldsByUploadAttachedCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveUserFieldsByUploadAttachedCompleted(this, new SaveUserFieldsByUploadAttachedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SaveUserFieldsByUploadAttachedAsync(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded) {
            this.SaveUserFieldsByUploadAttachedAsync(requestItem, docId, docCode, statusName, userFieldList, isAdded, null);
        }
        
        /// <summary>
        /// Caches its three delegates in fields separate from the SaveUserFields ones, so the two
        /// operations never route through each other's Begin, End or completed handlers.
        /// </summary>
        public void SaveUserFieldsByUploadAttachedAsync(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded, object userState) {
            if ((this.onBeginSaveUserFieldsByUploadAttachedDelegate == null)) {
                this.onBeginSaveUserFieldsByUploadAttachedDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginSaveUserFieldsByUploadAttached);
            }
            if ((this.onEndSaveUserFieldsByUploadAttachedDelegate == null)) {
                this.onEndSaveUserFieldsByUploadAttachedDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndSaveUserFieldsByUploadAttached);
            }
            if ((this.onSaveUserFieldsByUploadAttachedCompletedDelegate == null)) {
                this.onSaveUserFieldsByUploadAttachedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveUserFieldsByUploadAttachedCompleted);
            }
            // The slot order mirrors OnBeginSaveUserFieldsByUploadAttached: index 0 is the
            // request, 1 is docId, 2 is docCode, 3 is statusName, 4 is userFieldList and 5 is
            // isAdded.
            base.InvokeAsync(this.onBeginSaveUserFieldsByUploadAttachedDelegate, new object[] {
                        requestItem,
                        docId,
                        docCode,
                        statusName,
                        userFieldList,
                        isAdded}, this.onEndSaveUserFieldsByUploadAttachedDelegate, this.onSaveUserFieldsByUploadAttachedCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes only the request item, so the packed array for this operation has a single slot.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetPlanSetting(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPlanSetting(requestItem, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlanSetting ICXApi.EndGetPlanSetting(System.IAsyncResult result) {
            return base.Channel.EndGetPlanSetting(result);
        }
        
        /// <summary>
        /// Reads index 0 only, because GetPlanSettingAsync packs exactly one element.
        /// </summary>
        private System.IAsyncResult OnBeginGetPlanSetting(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetPlanSetting(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// The PlanSetting reference goes into index 0 as it is. A null reply stays null in
        /// e.Results.
        /// </summary>
        private object[] OnEndGetPlanSetting(System.IAsyncResult result) {
            PlanSetting retVal = ((ICXApi)(this)).EndGetPlanSetting(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Checks for a subscriber, casts the state to ClientBase's args, and then builds
        /// GetPlanSettingCompletedEventArgs from its four fields.
        /// </summary>
        private void OnGetPlanSettingCompleted(object state) {
            if ((this.GetPlanSettingCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPlanSettingCompleted(this, new GetPlanSettingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Because userState is null here, concurrent GetPlanSetting calls made through this
        /// overload cannot be told apart in the handler by e.UserState.
        /// </summary>
        public void GetPlanSettingAsync(RequestItem requestItem) {
            this.GetPlanSettingAsync(requestItem, null);
        }
        
        /// <summary>
        /// The null checks allocate only on the first call. After that, every InvokeAsync for this
        /// operation receives the same three delegates.
        /// </summary>
        public void GetPlanSettingAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetPlanSettingDelegate == null)) {
                this.onBeginGetPlanSettingDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetPlanSetting);
            }
            if ((this.onEndGetPlanSettingDelegate == null)) {
                this.onEndGetPlanSettingDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetPlanSetting);
            }
            if ((this.onGetPlanSettingCompletedDelegate == null)) {
                this.onGetPlanSettingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPlanSettingCompleted);
            }
            // Wraps requestItem in a one-element array and returns at once. The PlanSetting
            // arrives later through GetPlanSettingCompleted.
            base.InvokeAsync(this.onBeginGetPlanSettingDelegate, new object[] {
                        requestItem}, this.onEndGetPlanSettingDelegate, this.onGetPlanSettingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The accessible-ids and all-ids calls use the same argument shape and the same
        /// List&lt;ItemSync&gt; reply type, but they are separate channel operations with separate
        /// events.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAccessiblePlanIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAccessiblePlanIds(requestItem, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetAccessiblePlanIds(System.IAsyncResult result) {
            return base.Channel.EndGetAccessiblePlanIds(result);
        }
        
        /// <summary>
        /// Unpacks the single request slot and starts the channel call through the explicit
        /// interface member.
        /// </summary>
        private System.IAsyncResult OnBeginGetAccessiblePlanIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetAccessiblePlanIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// The list reference is placed in index 0 as it is, so a null reply from the channel
        /// remains null in e.Results.
        /// </summary>
        private object[] OnEndGetAccessiblePlanIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetAccessiblePlanIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAccessiblePlanIdsCompleted with typed args built from the raw InvokeAsync
        /// results. It is skipped when nothing is subscribed.
        /// </summary>
        private void OnGetAccessiblePlanIdsCompleted(object state) {
            if ((this.GetAccessiblePlanIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAccessiblePlanIdsCompleted(this, new GetAccessiblePlanIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetAccessiblePlanIdsAsync(RequestItem requestItem) {
            this.GetAccessiblePlanIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Lazily builds and caches this operation's Begin, End and completed delegates before
        /// starting the call.
        /// </summary>
        public void GetAccessiblePlanIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetAccessiblePlanIdsDelegate == null)) {
                this.onBeginGetAccessiblePlanIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAccessiblePlanIds);
            }
            if ((this.onEndGetAccessiblePlanIdsDelegate == null)) {
                this.onEndGetAccessiblePlanIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAccessiblePlanIds);
            }
            if ((this.onGetAccessiblePlanIdsCompletedDelegate == null)) {
                this.onGetAccessiblePlanIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAccessiblePlanIdsCompleted);
            }
            // Starts the call with a one-slot array holding requestItem. The List<ItemSync> reply
            // is delivered through GetAccessiblePlanIdsCompleted.
            base.InvokeAsync(this.onBeginGetAccessiblePlanIdsDelegate, new object[] {
                        requestItem}, this.onEndGetAccessiblePlanIdsDelegate, this.onGetAccessiblePlanIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same one-argument shape as BeginGetAccessiblePlanIds, forwarded to a different channel
        /// operation.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAllPlanIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllPlanIds(requestItem, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetAllPlanIds(System.IAsyncResult result) {
            return base.Channel.EndGetAllPlanIds(result);
        }
        
        /// <summary>
        /// Index 0 is the only slot, and it is filled by GetAllPlanIdsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllPlanIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetAllPlanIds(requestItem, callback, asyncState);
        }
        
        /// <summary>
        /// The List&lt;ItemSync&gt; reply becomes the only entry of the results array.
        /// </summary>
        private object[] OnEndGetAllPlanIds(System.IAsyncResult result) {
            System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetAllPlanIds(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The event fires only if a handler is attached, so a failed call with no subscriber
        /// leaves no trace here.
        /// </summary>
        private void OnGetAllPlanIdsCompleted(object state) {
            if ((this.GetAllPlanIdsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllPlanIdsCompleted(this, new GetAllPlanIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllPlanIdsAsync(RequestItem requestItem) {
            this.GetAllPlanIdsAsync(requestItem, null);
        }
        
        /// <summary>
        /// Shares the lazy-caching pattern of the other XAsync methods, using the GetAllPlanIds
        /// delegate fields.
        /// </summary>
        public void GetAllPlanIdsAsync(RequestItem requestItem, object userState) {
            if ((this.onBeginGetAllPlanIdsDelegate == null)) {
                this.onBeginGetAllPlanIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAllPlanIds);
            }
            if ((this.onEndGetAllPlanIdsDelegate == null)) {
                this.onEndGetAllPlanIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAllPlanIds);
            }
            if ((this.onGetAllPlanIdsCompletedDelegate == null)) {
                this.onGetAllPlanIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllPlanIdsCompleted);
            }
            // Returns before the reply arrives. Results come back through GetAllPlanIdsCompleted,
            // together with this call's userState.
            base.InvokeAsync(this.onBeginGetAllPlanIdsDelegate, new object[] {
                        requestItem}, this.onEndGetAllPlanIdsDelegate, this.onGetAllPlanIdsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends planIds as a List&lt;int&gt; and receives a List&lt;RevisionPlan&gt;.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetRevisionPlans(RequestItem requestItem, System.Collections.Generic.List<int> planIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRevisionPlans(requestItem, planIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<RevisionPlan> ICXApi.EndGetRevisionPlans(System.IAsyncResult result) {
            return base.Channel.EndGetRevisionPlans(result);
        }
        
        private System.IAsyncResult OnBeginGetRevisionPlans(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // This is a reference cast, not an unboxing. A null list passes through, while a list
            // with another element type in this slot would throw InvalidCastException.
            System.Collections.Generic.List<int> planIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetRevisionPlans(requestItem, planIds, callback, asyncState);
        }
        
        /// <summary>
        /// Stores the List&lt;RevisionPlan&gt; reply at index 0 for
        /// GetRevisionPlansCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetRevisionPlans(System.IAsyncResult result) {
            System.Collections.Generic.List<RevisionPlan> retVal = ((ICXApi)(this)).EndGetRevisionPlans(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Copies Results, Error, Cancelled and UserState from ClientBase's args into the typed
        /// GetRevisionPlansCompletedEventArgs before raising the event.
        /// </summary>
        private void OnGetRevisionPlansCompleted(object state) {
            if ((this.GetRevisionPlansCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRevisionPlansCompleted(this, new GetRevisionPlansCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetRevisionPlansAsync(RequestItem requestItem, System.Collections.Generic.List<int> planIds) {
            this.GetRevisionPlansAsync(requestItem, planIds, null);
        }
        
        /// <summary>
        /// Caches the three GetRevisionPlans delegates on first use, then starts the call.
        /// </summary>
        public void GetRevisionPlansAsync(RequestItem requestItem, System.Collections.Generic.List<int> planIds, object userState) {
            if ((this.onBeginGetRevisionPlansDelegate == null)) {
                this.onBeginGetRevisionPlansDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetRevisionPlans);
            }
            if ((this.onEndGetRevisionPlansDelegate == null)) {
                this.onEndGetRevisionPlansDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetRevisionPlans);
            }
            if ((this.onGetRevisionPlansCompletedDelegate == null)) {
                this.onGetRevisionPlansCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRevisionPlansCompleted);
            }
            // For GetRevisionPlansAsync(req, new List<int> { 3, 7 }), the array is [req, list].
            // OnBeginGetRevisionPlans reads the list from index 1 and sends it as it is.
            base.InvokeAsync(this.onBeginGetRevisionPlansDelegate, new object[] {
                        requestItem,
                        planIds}, this.onEndGetRevisionPlansDelegate, this.onGetRevisionPlansCompletedDelegate, userState);
        }
        
        /// <summary>
        /// locations maps one double to another, so each key holds one value and two entries with
        /// the same key cannot both be sent. documentId is a long and revisionId is an int, and the
        /// unboxing in OnBeginAddPinOnRevisionPlan depends on that difference.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginAddPinOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.Dictionary<double, double> locations, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddPinOnRevisionPlan(requestItem, documentId, revisionId, locations, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndAddPinOnRevisionPlan(System.IAsyncResult result) {
            return base.Channel.EndAddPinOnRevisionPlan(result);
        }
        
        private System.IAsyncResult OnBeginAddPinOnRevisionPlan(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // Index 1 holds the long documentId boxed by AddPinOnRevisionPlanAsync.
            long documentId = ((long)(inValues[1]));
            // Must unbox as an int because revisionId was boxed from an int parameter. Swapping it
            // with the long at index 1 would throw InvalidCastException on either side.
            int revisionId = ((int)(inValues[2]));
            // Reference cast of the dictionary. A null locations argument reaches the channel as
            // null.
            System.Collections.Generic.Dictionary<double, double> locations = ((System.Collections.Generic.Dictionary<double, double>)(inValues[3]));
            return ((ICXApi)(this)).BeginAddPinOnRevisionPlan(requestItem, documentId, revisionId, locations, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the bool reply in a one-element array for the completed callback.
        /// </summary>
        private object[] OnEndAddPinOnRevisionPlan(System.IAsyncResult result) {
            bool retVal = ((ICXApi)(this)).EndAddPinOnRevisionPlan(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises AddPinOnRevisionPlanCompleted with typed args when a handler is attached.
        /// </summary>
        private void OnAddPinOnRevisionPlanCompleted(object state) {
            if ((this.AddPinOnRevisionPlanCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.AddPinOnRevisionPlanCompleted(this, new AddPinOnRevisionPlanCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AddPinOnRevisionPlanAsync(RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.Dictionary<double, double> locations) {
            this.AddPinOnRevisionPlanAsync(requestItem, documentId, revisionId, locations, null);
        }
        
        /// <summary>
        /// Builds the AddPinOnRevisionPlan delegates on first use and reuses them on later calls.
        /// </summary>
        public void AddPinOnRevisionPlanAsync(RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.Dictionary<double, double> locations, object userState) {
            if ((this.onBeginAddPinOnRevisionPlanDelegate == null)) {
                this.onBeginAddPinOnRevisionPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginAddPinOnRevisionPlan);
            }
            if ((this.onEndAddPinOnRevisionPlanDelegate == null)) {
                this.onEndAddPinOnRevisionPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndAddPinOnRevisionPlan);
            }
            if ((this.onAddPinOnRevisionPlanCompletedDelegate == null)) {
                this.onAddPinOnRevisionPlanCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddPinOnRevisionPlanCompleted);
            }
            // The four slots here are matched index for index by OnBeginAddPinOnRevisionPlan. For
            // example, AddPinOnRevisionPlanAsync(req, 1000L, 5, locs) yields [req, 1000L, 5,
            // locs].
            base.InvokeAsync(this.onBeginAddPinOnRevisionPlanDelegate, new object[] {
                        requestItem,
                        documentId,
                        revisionId,
                        locations}, this.onEndAddPinOnRevisionPlanDelegate, this.onAddPinOnRevisionPlanCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes a single int revision id. The reply is a dictionary keyed by long whose values are
        /// themselves double-to-double dictionaries.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetLocationOnRevisionPlan(RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLocationOnRevisionPlan(requestItem, revisionId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<double, double>> ICXApi.EndGetLocationOnRevisionPlan(System.IAsyncResult result) {
            return base.Channel.EndGetLocationOnRevisionPlan(result);
        }
        
        private System.IAsyncResult OnBeginGetLocationOnRevisionPlan(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // Index 1 holds the boxed int revisionId packed by GetLocationOnRevisionPlanAsync.
            int revisionId = ((int)(inValues[1]));
            return ((ICXApi)(this)).BeginGetLocationOnRevisionPlan(requestItem, revisionId, callback, asyncState);
        }
        
        /// <summary>
        /// The nested dictionary is stored at index 0 as one object, so the event args receive the
        /// whole structure in e.Results.
        /// </summary>
        private object[] OnEndGetLocationOnRevisionPlan(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<double, double>> retVal = ((ICXApi)(this)).EndGetLocationOnRevisionPlan(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetLocationOnRevisionPlanCompleted with typed args when a handler is attached.
        /// Otherwise the result is dropped.
        /// </summary>
        private void OnGetLocationOnRevisionPlanCompleted(object state) {
            if ((this.GetLocationOnRevisionPlanCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLocationOnRevisionPlanCompleted(this, new GetLocationOnRevisionPlanCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetLocationOnRevisionPlanAsync(RequestItem requestItem, int revisionId) {
            this.GetLocationOnRevisionPlanAsync(requestItem, revisionId, null);
        }
        
        /// <summary>
        /// Lazily caches the three delegates for this operation, then starts the call.
        /// </summary>
        public void GetLocationOnRevisionPlanAsync(RequestItem requestItem, int revisionId, object userState) {
            if ((this.onBeginGetLocationOnRevisionPlanDelegate == null)) {
                this.onBeginGetLocationOnRevisionPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetLocationOnRevisionPlan);
            }
            if ((this.onEndGetLocationOnRevisionPlanDelegate == null)) {
                this.onEndGetLocationOnRevisionPlanDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetLocationOnRevisionPlan);
            }
            if ((this.onGetLocationOnRevisionPlanCompletedDelegate == null)) {
                this.onGetLocationOnRevisionPlanCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLocationOnRevisionPlanCompleted);
            }
            // The two-slot array holds the request at index 0 and the boxed int revisionId at
            // index 1.
            base.InvokeAsync(this.onBeginGetLocationOnRevisionPlanDelegate, new object[] {
                        requestItem,
                        revisionId}, this.onEndGetLocationOnRevisionPlanDelegate, this.onGetLocationOnRevisionPlanCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes a list of revision ids and returns a List&lt;Revision&gt;. The argument layout
        /// matches BeginGetRevisionPlans, and only the reply type differs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetPlanRevisions(RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPlanRevisions(requestItem, revisionIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<Revision> ICXApi.EndGetPlanRevisions(System.IAsyncResult result) {
            return base.Channel.EndGetPlanRevisions(result);
        }
        
        private System.IAsyncResult OnBeginGetPlanRevisions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            // Reference cast of the revision id list read from index 1.
            System.Collections.Generic.List<int> revisionIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetPlanRevisions(requestItem, revisionIds, callback, asyncState);
        }
        
        /// <summary>
        /// Places the List&lt;Revision&gt; reply at index 0 for GetPlanRevisionsCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetPlanRevisions(System.IAsyncResult result) {
            System.Collections.Generic.List<Revision> retVal = ((ICXApi)(this)).EndGetPlanRevisions(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetPlanRevisionsCompletedEventArgs from ClientBase's args and raises the event
        /// when a handler is attached.
        /// </summary>
        private void OnGetPlanRevisionsCompleted(object state) {
            if ((this.GetPlanRevisionsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPlanRevisionsCompleted(this, new GetPlanRevisionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetPlanRevisionsAsync(RequestItem requestItem, System.Collections.Generic.List<int> revisionIds) {
            this.GetPlanRevisionsAsync(requestItem, revisionIds, null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other XAsync methods, using this operation's own
        /// delegate fields.
        /// </summary>
        public void GetPlanRevisionsAsync(RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, object userState) {
            if ((this.onBeginGetPlanRevisionsDelegate == null)) {
                this.onBeginGetPlanRevisionsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetPlanRevisions);
            }
            if ((this.onEndGetPlanRevisionsDelegate == null)) {
                this.onEndGetPlanRevisionsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetPlanRevisions);
            }
            if ((this.onGetPlanRevisionsCompletedDelegate == null)) {
                this.onGetPlanRevisionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPlanRevisionsCompleted);
            }
            // Index 0 holds the request and index 1 holds the revision id list, in the order
            // OnBeginGetPlanRevisions reads them.
            base.InvokeAsync(this.onBeginGetPlanRevisionsDelegate, new object[] {
                        requestItem,
                        revisionIds}, this.onEndGetPlanRevisionsDelegate, this.onGetPlanRevisionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Request-only call that returns a List&lt;ItemSync&gt;, with the same shape as the plan
        /// id calls above.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetPlanRevisionIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPlanRevisionIds(requestItem, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<ItemSync> ICXApi.EndGetPlanRevisionIds(System.IAsyncResult result) {
            return base.Channel.EndGetPlanRevisionIds(result);
        }
        
        /// <summary>
        /// Reads the request from index 0 and starts the channel call. The IAsyncResult it returns
        /// is what EndGetPlanRevisionIds must later be given.
        /// </summary>
        private System.IAsyncResult OnBeginGetPlanRevisionIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            return ((ICXApi)(this)).BeginGetPlanRevisionIds(requestItem, callback, asyncState);
        }
    }
}
