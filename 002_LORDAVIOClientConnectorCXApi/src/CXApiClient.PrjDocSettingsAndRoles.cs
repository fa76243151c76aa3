/*
 * Provides the proxy's queries for project document settings, project roles, projects and
 * revisions in two forms: explicit ICXApi Begin/End pairs that go straight to the channel, and
 * public *Async methods that report through *Completed events. Each *Async call caches three
 * delegates on first use and hands them, with its arguments in a positional object array, to
 * ClientBase.InvokeAsync. InvokeAsync calls an OnBegin helper, which unpacks the array by index
 * and calls the explicit Begin member. When the reply comes, an OnEnd helper calls the End member
 * and wraps the result in a one-element array. A completion helper then raises the typed event,
 * but only if a handler is subscribed.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    
    
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        /// <summary>
        /// Starts the supported-setting-ids query without blocking. The three delegate fields are
        /// built on the first call only; later calls reuse the same Begin, End and completion
        /// targets. userState is passed through unchanged and comes back as the completion event's
        /// UserState.
        /// </summary>
        public void GetSupportedPrjDocSettingIdsAsync(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, object userState) {
				if ((this.onBeginGetSupportedPrjDocSettingIdsDelegate == null)) {
					this.onBeginGetSupportedPrjDocSettingIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetSupportedPrjDocSettingIds);
				}
				if ((this.onEndGetSupportedPrjDocSettingIdsDelegate == null)) {
					this.onEndGetSupportedPrjDocSettingIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetSupportedPrjDocSettingIds);
				}
				if ((this.onGetSupportedPrjDocSettingIdsCompletedDelegate == null)) {
					this.onGetSupportedPrjDocSettingIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSupportedPrjDocSettingIdsCompleted);
				}
				// The array order requestItem, currentFolderId, docTypes is positional. It must
				// stay in step with the indices OnBeginGetSupportedPrjDocSettingIds reads.
				// InvokeAsync returns without waiting, and the result arrives later through the
				// completion delegate.
				base.InvokeAsync(this.onBeginGetSupportedPrjDocSettingIdsDelegate, new object[] {
								requestItem,
								currentFolderId,
								docTypes}, this.onEndGetSupportedPrjDocSettingIdsDelegate, this.onGetSupportedPrjDocSettingIdsCompletedDelegate, userState);
		}
		/// <summary>
		/// The attribute hides this from ordinary member lists. Callers reach it only through an
		/// ICXApi reference, and it passes the call straight to the channel together with the
		/// callback and asyncState.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.IAsyncResult ICXApi.BeginGetNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginGetNotAccessiblePrjDocSettingIds(requestItem, currentFolderId, callback, asyncState);
		}
		
		/// <summary>
		/// Must receive the IAsyncResult returned by the matching Begin call. Under the APM pattern
		/// it waits for the reply if called early and rethrows any failure of the call.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Collections.Generic.List<ItemSync> ICXApi.EndGetNotAccessiblePrjDocSettingIds(System.IAsyncResult result) {
			return base.Channel.EndGetNotAccessiblePrjDocSettingIds(result);
		}
		
		/// <summary>
		/// Unpacks the array built by GetNotAccessiblePrjDocSettingIdsAsync. For a call with (item,
		/// 42), inValues is {item, 42}, so index 0 yields item and index 1 is unboxed back to 42.
		/// </summary>
		private System.IAsyncResult OnBeginGetNotAccessiblePrjDocSettingIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			// The unboxing cast throws if slot 1 holds anything other than a boxed int, so the
			// producing array must keep the int in that position.
			int currentFolderId = ((int)(inValues[1]));
			// Goes through an ICXApi cast because Begin is an explicit interface implementation
			// and cannot be called directly on this.
			return ((ICXApi)(this)).BeginGetNotAccessiblePrjDocSettingIds(requestItem, currentFolderId, callback, asyncState);
		}
		
		/// <summary>
		/// Finishes the channel call and stores the list as the only element of the results array.
		/// InvokeAsync later hands that array to the completion callback as e.Results.
		/// </summary>
		private object[] OnEndGetNotAccessiblePrjDocSettingIds(System.IAsyncResult result) {
			System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetNotAccessiblePrjDocSettingIds(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// InvokeAsync calls this with its own InvokeAsyncCompletedEventArgs as state, so the cast
		/// below matches what it receives. With no subscriber, the results and any error are
		/// discarded without notice.
		/// </summary>
		private void OnGetNotAccessiblePrjDocSettingIdsCompleted(object state) {
			if ((this.GetNotAccessiblePrjDocSettingIdsCompleted != null)) {
				System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
				// Repackages the results array, error, cancelled flag and userState into the
				// operation's typed event args. The event is raised with this client as sender.
				this.GetNotAccessiblePrjDocSettingIdsCompleted(this, new GetNotAccessiblePrjDocSettingIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Passes null as userState, so handlers of overlapping calls cannot tell them apart by
		/// state.
		/// </summary>
		public void GetNotAccessiblePrjDocSettingIdsAsync(RequestItem requestItem, int currentFolderId) {
			this.GetNotAccessiblePrjDocSettingIdsAsync(requestItem, currentFolderId, null);
		}
		
		/// <summary>
		/// Uses the same lazy delegate setup as the other *Async methods. The delegates are created
		/// once per client instance, so between calls only the argument array changes.
		/// </summary>
		public void GetNotAccessiblePrjDocSettingIdsAsync(RequestItem requestItem, int currentFolderId, object userState) {
			if ((this.onBeginGetNotAccessiblePrjDocSettingIdsDelegate == null)) {
				this.onBeginGetNotAccessiblePrjDocSettingIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetNotAccessiblePrjDocSettingIds);
			}
			if ((this.onEndGetNotAccessiblePrjDocSettingIdsDelegate == null)) {
				this.onEndGetNotAccessiblePrjDocSettingIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetNotAccessiblePrjDocSettingIds);
			}
			if ((this.onGetNotAccessiblePrjDocSettingIdsCompletedDelegate == null)) {
				this.onGetNotAccessiblePrjDocSettingIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotAccessiblePrjDocSettingIdsCompleted);
			}
			// Builds the two-element array {requestItem, currentFolderId}. Adding a parameter
			// means extending both this array and the index reads in
			// OnBeginGetNotAccessiblePrjDocSettingIds.
			base.InvokeAsync(this.onBeginGetNotAccessiblePrjDocSettingIdsDelegate, new object[] {
							requestItem,
							currentFolderId}, this.onEndGetNotAccessiblePrjDocSettingIdsDelegate, this.onGetNotAccessiblePrjDocSettingIdsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Explicit Begin for the variant that also filters by document types. The docTypes list is
		/// forwarded to the channel as given.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.IAsyncResult ICXApi.BeginGetSupportedNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginGetSupportedNotAccessiblePrjDocSettingIds(requestItem, currentFolderId, docTypes, callback, asyncState);
		}
		
		/// <summary>
		/// Returns the ItemSync list for the supported, not-accessible query. It has to be paired
		/// with the IAsyncResult from the matching Begin call.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Collections.Generic.List<ItemSync> ICXApi.EndGetSupportedNotAccessiblePrjDocSettingIds(System.IAsyncResult result) {
			return base.Channel.EndGetSupportedNotAccessiblePrjDocSettingIds(result);
		}
		
		/// <summary>
		/// Reads three slots: requestItem at 0, the boxed folder id at 1 and the docTypes list at
		/// 2. A null list passes the reference cast and is forwarded as null.
		/// </summary>
		private System.IAsyncResult OnBeginGetSupportedNotAccessiblePrjDocSettingIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			int currentFolderId = ((int)(inValues[1]));
			System.Collections.Generic.List<string> docTypes = ((System.Collections.Generic.List<string>)(inValues[2]));
			return ((ICXApi)(this)).BeginGetSupportedNotAccessiblePrjDocSettingIds(requestItem, currentFolderId, docTypes, callback, asyncState);
		}
		
		/// <summary>
		/// Wraps the returned list as the single results element, the same shape every OnEnd helper
		/// in this class produces.
		/// </summary>
		private object[] OnEndGetSupportedNotAccessiblePrjDocSettingIds(System.IAsyncResult result) {
			System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetSupportedNotAccessiblePrjDocSettingIds(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetSupportedNotAccessiblePrjDocSettingIdsCompleted only when the event has a
		/// handler. Otherwise the outcome is dropped.
		/// </summary>
		private void OnGetSupportedNotAccessiblePrjDocSettingIdsCompleted(object state) {
			if ((this.GetSupportedNotAccessiblePrjDocSettingIdsCompleted != null)) {
				System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
				this.GetSupportedNotAccessiblePrjDocSettingIdsCompleted(this, new GetSupportedNotAccessiblePrjDocSettingIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Forwards to the four-argument overload with null userState.
		/// </summary>
		public void GetSupportedNotAccessiblePrjDocSettingIdsAsync(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes) {
			this.GetSupportedNotAccessiblePrjDocSettingIdsAsync(requestItem, currentFolderId, docTypes, null);
		}
		
		/// <summary>
		/// Caches the Begin, End and completion delegates on the first call, then queues the call
		/// through InvokeAsync.
		/// </summary>
		public void GetSupportedNotAccessiblePrjDocSettingIdsAsync(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, object userState) {
			if ((this.onBeginGetSupportedNotAccessiblePrjDocSettingIdsDelegate == null)) {
				this.onBeginGetSupportedNotAccessiblePrjDocSettingIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetSupportedNotAccessiblePrjDocSettingIds);
			}
			if ((this.onEndGetSupportedNotAccessiblePrjDocSettingIdsDelegate == null)) {
				this.onEndGetSupportedNotAccessiblePrjDocSettingIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetSupportedNotAccessiblePrjDocSettingIds);
			}
			if ((this.onGetSupportedNotAccessiblePrjDocSettingIdsCompletedDelegate == null)) {
				this.onGetSupportedNotAccessiblePrjDocSettingIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSupportedNotAccessiblePrjDocSettingIdsCompleted);
			}
			// The array order requestItem, currentFolderId, docTypes must match indices 0, 1 and 2
			// in OnBeginGetSupportedNotAccessiblePrjDocSettingIds.
			base.InvokeAsync(this.onBeginGetSupportedNotAccessiblePrjDocSettingIdsDelegate, new object[] {
							requestItem,
							currentFolderId,
							docTypes}, this.onEndGetSupportedNotAccessiblePrjDocSettingIdsDelegate, this.onGetSupportedNotAccessiblePrjDocSettingIdsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Explicit Begin that fetches full settings for a list of ids, in contrast to the id-only
		/// queries above.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.IAsyncResult ICXApi.BeginGetPrjDocSettings(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginGetPrjDocSettings(requestItem, prjDocSettingIds, callback, asyncState);
		}
		
		/// <summary>
		/// Returns PrjDocSetting objects instead of ItemSync entries, so the typed event args for
		/// this call expose a different result type.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Collections.Generic.List<PrjDocSetting> ICXApi.EndGetPrjDocSettings(System.IAsyncResult result) {
			return base.Channel.EndGetPrjDocSettings(result);
		}
		
		/// <summary>
		/// Slot 1 is cast to a List of int. The array built in GetPrjDocSettingsAsync must keep
		/// that list at index 1.
		/// </summary>
		private System.IAsyncResult OnBeginGetPrjDocSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			System.Collections.Generic.List<int> prjDocSettingIds = ((System.Collections.Generic.List<int>)(inValues[1]));
			return ((ICXApi)(this)).BeginGetPrjDocSettings(requestItem, prjDocSettingIds, callback, asyncState);
		}
		
		/// <summary>
		/// Packs the settings list into a one-element results array for the completion step.
		/// </summary>
		private object[] OnEndGetPrjDocSettings(System.IAsyncResult result) {
			System.Collections.Generic.List<PrjDocSetting> retVal = ((ICXApi)(this)).EndGetPrjDocSettings(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Fires GetPrjDocSettingsCompleted with typed args built from InvokeAsync's generic
		/// completion data.
		/// </summary>
		private void OnGetPrjDocSettingsCompleted(object state) {
			if ((this.GetPrjDocSettingsCompleted != null)) {
				System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
				this.GetPrjDocSettingsCompleted(this, new GetPrjDocSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Passes null as userState. Use the three-argument overload to tag concurrent requests.
		/// </summary>
		public void GetPrjDocSettingsAsync(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds) {
			this.GetPrjDocSettingsAsync(requestItem, prjDocSettingIds, null);
		}
		
		/// <summary>
		/// Lazily creates the delegates shared by every GetPrjDocSettingsAsync call on this
		/// instance.
		/// </summary>
		public void GetPrjDocSettingsAsync(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, object userState) {
			if ((this.onBeginGetPrjDocSettingsDelegate == null)) {
				this.onBeginGetPrjDocSettingsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetPrjDocSettings);
			}
			if ((this.onEndGetPrjDocSettingsDelegate == null)) {
				this.onEndGetPrjDocSettingsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetPrjDocSettings);
			}
			if ((this.onGetPrjDocSettingsCompletedDelegate == null)) {
				this.onGetPrjDocSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrjDocSettingsCompleted);
			}
			// Array order is requestItem at index 0 and prjDocSettingIds at index 1, matching the
			// reads in OnBeginGetPrjDocSettings.
			base.InvokeAsync(this.onBeginGetPrjDocSettingsDelegate, new object[] {
							requestItem,
							prjDocSettingIds}, this.onEndGetPrjDocSettingsDelegate, this.onGetPrjDocSettingsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Explicit Begin for a lookup by a single code string rather than by numeric id.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.IAsyncResult ICXApi.BeginGetPrjDocSettingByCode(RequestItem requestItem, string prjDocSettingCode, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginGetPrjDocSettingByCode(requestItem, prjDocSettingCode, callback, asyncState);
		}
		
		/// <summary>
		/// Returns one PrjDocSetting rather than a list.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		PrjDocSetting ICXApi.EndGetPrjDocSettingByCode(System.IAsyncResult result) {
			return base.Channel.EndGetPrjDocSettingByCode(result);
		}
		
		/// <summary>
		/// Slot 1 is cast to string, and a null code passes the cast unchanged to the channel.
		/// </summary>
		private System.IAsyncResult OnBeginGetPrjDocSettingByCode(object[] inValues, System.AsyncCallback callback, object asyncState) {
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			string prjDocSettingCode = ((string)(inValues[1]));
			return ((ICXApi)(this)).BeginGetPrjDocSettingByCode(requestItem, prjDocSettingCode, callback, asyncState);
		}
		
		/// <summary>
		/// Even a single object result is wrapped in an array, because InvokeAsync carries every
		/// result as object[].
		/// </summary>
		private object[] OnEndGetPrjDocSettingByCode(System.IAsyncResult result) {
			PrjDocSetting retVal = ((ICXApi)(this)).EndGetPrjDocSettingByCode(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetPrjDocSettingByCodeCompleted only if it has a handler.
		/// </summary>
		private void OnGetPrjDocSettingByCodeCompleted(object state) {
			if ((this.GetPrjDocSettingByCodeCompleted != null)) {
				System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
				this.GetPrjDocSettingByCodeCompleted(this, new GetPrjDocSettingByCodeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Passes null as userState to the full overload.
		/// </summary>
		public void GetPrjDocSettingByCodeAsync(RequestItem requestItem, string prjDocSettingCode) {
			this.GetPrjDocSettingByCodeAsync(requestItem, prjDocSettingCode, null);
		}
		
		/// <summary>
		/// Builds the delegates on first use and reuses them afterwards, so repeated lookups do not
		/// allocate new ones.
		/// </summary>
		public void GetPrjDocSettingByCodeAsync(RequestItem requestItem, string prjDocSettingCode, object userState) {
			if ((this.onBeginGetPrjDocSettingByCodeDelegate == null)) {
				this.onBeginGetPrjDocSettingByCodeDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetPrjDocSettingByCode);
			}
			if ((this.onEndGetPrjDocSettingByCodeDelegate == null)) {
				this.onEndGetPrjDocSettingByCodeDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetPrjDocSettingByCode);
			}
			if ((this.onGetPrjDocSettingByCodeCompletedDelegate == null)) {
				this.onGetPrjDocSettingByCodeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrjDocSettingByCodeCompleted);
			}
			// {requestItem, prjDocSettingCode} must keep this order for
			// OnBeginGetPrjDocSettingByCode's index reads.
			base.InvokeAsync(this.onBeginGetPrjDocSettingByCodeDelegate, new object[] {
							requestItem,
							prjDocSettingCode}, this.onEndGetPrjDocSettingByCodeDelegate, this.onGetPrjDocSettingByCodeCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Explicit Begin for the batch form of the code lookup, taking a list of code strings.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.IAsyncResult ICXApi.BeginGetPrjDocSettingsByCodes(RequestItem requestItem, System.Collections.Generic.List<string> prjDocSettingCodes, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginGetPrjDocSettingsByCodes(requestItem, prjDocSettingCodes, callback, asyncState);
		}
		
		/// <summary>
		/// Returns the list of matched settings from the channel.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Collections.Generic.List<PrjDocSetting> ICXApi.EndGetPrjDocSettingsByCodes(System.IAsyncResult result) {
			return base.Channel.EndGetPrjDocSettingsByCodes(result);
		}
		
		/// <summary>
		/// Index 1 must hold a List of string. Any other list type makes the cast throw.
		/// </summary>
		private System.IAsyncResult OnBeginGetPrjDocSettingsByCodes(object[] inValues, System.AsyncCallback callback, object asyncState) {
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			System.Collections.Generic.List<string> prjDocSettingCodes = ((System.Collections.Generic.List<string>)(inValues[1]));
			return ((ICXApi)(this)).BeginGetPrjDocSettingsByCodes(requestItem, prjDocSettingCodes, callback, asyncState);
		}
		
		/// <summary>
		/// Places the returned list at results index 0.
		/// </summary>
		private object[] OnEndGetPrjDocSettingsByCodes(System.IAsyncResult result) {
			System.Collections.Generic.List<PrjDocSetting> retVal = ((ICXApi)(this)).EndGetPrjDocSettingsByCodes(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Converts the generic completion data into GetPrjDocSettingsByCodesCompletedEventArgs
		/// when a handler is present.
		/// </summary>
		private void OnGetPrjDocSettingsByCodesCompleted(object state) {
			if ((this.GetPrjDocSettingsByCodesCompleted != null)) {
				System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
				this.GetPrjDocSettingsByCodesCompleted(this, new GetPrjDocSettingsByCodesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Passes null as userState to the three-argument overload.
		/// </summary>
		public void GetPrjDocSettingsByCodesAsync(RequestItem requestItem, System.Collections.Generic.List<string> prjDocSettingCodes) {
			this.GetPrjDocSettingsByCodesAsync(requestItem, prjDocSettingCodes, null);
		}
		
		/// <summary>
		/// Follows the same three-delegate cache-then-invoke sequence as the other *Async methods.
		/// </summary>
		public void GetPrjDocSettingsByCodesAsync(RequestItem requestItem, System.Collections.Generic.List<string> prjDocSettingCodes, object userState) {
			if ((this.onBeginGetPrjDocSettingsByCodesDelegate == null)) {
				this.onBeginGetPrjDocSettingsByCodesDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetPrjDocSettingsByCodes);
			}
			if ((this.onEndGetPrjDocSettingsByCodesDelegate == null)) {
				this.onEndGetPrjDocSettingsByCodesDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetPrjDocSettingsByCodes);
			}
			if ((this.onGetPrjDocSettingsByCodesCompletedDelegate == null)) {
				this.onGetPrjDocSettingsByCodesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrjDocSettingsByCodesCompleted);
			}
			// Array order is requestItem, then prjDocSettingCodes, matching
			// OnBeginGetPrjDocSettingsByCodes.
			base.InvokeAsync(this.onBeginGetPrjDocSettingsByCodesDelegate, new object[] {
							requestItem,
							prjDocSettingCodes}, this.onEndGetPrjDocSettingsByCodesDelegate, this.onGetPrjDocSettingsByCodesCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Explicit Begin for the role list. Its only input is requestItem.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.IAsyncResult ICXApi.BeginGetPrjRoles(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginGetPrjRoles(requestItem, callback, asyncState);
		}
		
		/// <summary>
		/// Returns the PrjRole list from the channel call.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Collections.Generic.List<PrjRole> ICXApi.EndGetPrjRoles(System.IAsyncResult result) {
			return base.Channel.EndGetPrjRoles(result);
		}
		
		/// <summary>
		/// The input array has a single element, so only index 0 is read.
		/// </summary>
		private System.IAsyncResult OnBeginGetPrjRoles(object[] inValues, System.AsyncCallback callback, object asyncState) {
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			return ((ICXApi)(this)).BeginGetPrjRoles(requestItem, callback, asyncState);
		}
		
		/// <summary>
		/// Wraps the role list as the single results element.
		/// </summary>
		private object[] OnEndGetPrjRoles(System.IAsyncResult result) {
			System.Collections.Generic.List<PrjRole> retVal = ((ICXApi)(this)).EndGetPrjRoles(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetPrjRolesCompleted, or drops the outcome if nothing is subscribed.
		/// </summary>
		private void OnGetPrjRolesCompleted(object state) {
			if ((this.GetPrjRolesCompleted != null)) {
				System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
				this.GetPrjRolesCompleted(this, new GetPrjRolesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Passes null as userState.
		/// </summary>
		public void GetPrjRolesAsync(RequestItem requestItem) {
			this.GetPrjRolesAsync(requestItem, null);
		}
		
		/// <summary>
		/// Creates the role delegates once per client instance, then starts the call.
		/// </summary>
		public void GetPrjRolesAsync(RequestItem requestItem, object userState) {
			if ((this.onBeginGetPrjRolesDelegate == null)) {
				this.onBeginGetPrjRolesDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetPrjRoles);
			}
			if ((this.onEndGetPrjRolesDelegate == null)) {
				this.onEndGetPrjRolesDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetPrjRoles);
			}
			if ((this.onGetPrjRolesCompletedDelegate == null)) {
				this.onGetPrjRolesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrjRolesCompleted);
			}
			// A single argument still goes into an array, because InvokeAsync accepts inputs only
			// as object[].
			base.InvokeAsync(this.onBeginGetPrjRolesDelegate, new object[] {
							requestItem}, this.onEndGetPrjRolesDelegate, this.onGetPrjRolesCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Explicit Begin for role ids marked not accessible. It takes only requestItem.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.IAsyncResult ICXApi.BeginGetNotAccessiblePrjRoleIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginGetNotAccessiblePrjRoleIds(requestItem, callback, asyncState);
		}
		
		/// <summary>
		/// Returns the ItemSync list for inaccessible roles.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Collections.Generic.List<ItemSync> ICXApi.EndGetNotAccessiblePrjRoleIds(System.IAsyncResult result) {
			return base.Channel.EndGetNotAccessiblePrjRoleIds(result);
		}
		
		/// <summary>
		/// Reads requestItem from index 0 of the one-element array.
		/// </summary>
		private System.IAsyncResult OnBeginGetNotAccessiblePrjRoleIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			return ((ICXApi)(this)).BeginGetNotAccessiblePrjRoleIds(requestItem, callback, asyncState);
		}
		
		/// <summary>
		/// Stores the ItemSync list as the only results element.
		/// </summary>
		private object[] OnEndGetNotAccessiblePrjRoleIds(System.IAsyncResult result) {
			System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetNotAccessiblePrjRoleIds(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Forwards error, cancellation and userState along with the results, so a handler should
		/// check Error before using the result.
		/// </summary>
		private void OnGetNotAccessiblePrjRoleIdsCompleted(object state) {
			if ((this.GetNotAccessiblePrjRoleIdsCompleted != null)) {
				System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
				this.GetNotAccessiblePrjRoleIdsCompleted(this, new GetNotAccessiblePrjRoleIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Passes null as userState.
		/// </summary>
		public void GetNotAccessiblePrjRoleIdsAsync(RequestItem requestItem) {
			this.GetNotAccessiblePrjRoleIdsAsync(requestItem, null);
		}
		
		/// <summary>
		/// Lazily creates the three delegates used by every call of this operation.
		/// </summary>
		public void GetNotAccessiblePrjRoleIdsAsync(RequestItem requestItem, object userState) {
			if ((this.onBeginGetNotAccessiblePrjRoleIdsDelegate == null)) {
				this.onBeginGetNotAccessiblePrjRoleIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetNotAccessiblePrjRoleIds);
			}
			if ((this.onEndGetNotAccessiblePrjRoleIdsDelegate == null)) {
				this.onEndGetNotAccessiblePrjRoleIdsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetNotAccessiblePrjRoleIds);
			}
			if ((this.onGetNotAccessiblePrjRoleIdsCompletedDelegate == null)) {
				this.onGetNotAccessiblePrjRoleIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNotAccessiblePrjRoleIdsCompleted);
			}
			// The one-element array {requestItem} matches the single index read in
			// OnBeginGetNotAccessiblePrjRoleIds.
			base.InvokeAsync(this.onBeginGetNotAccessiblePrjRoleIdsDelegate, new object[] {
							requestItem}, this.onEndGetNotAccessiblePrjRoleIdsDelegate, this.onGetNotAccessiblePrjRoleIdsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Explicit Begin for fetching one project by its numeric id.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.IAsyncResult ICXApi.BeginGetProject(RequestItem requestItem, int projectId, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginGetProject(requestItem, projectId, callback, asyncState);
		}
		
		/// <summary>
		/// Returns a single CxProject object from the channel.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		CxProject ICXApi.EndGetProject(System.IAsyncResult result) {
			return base.Channel.EndGetProject(result);
		}
		
		/// <summary>
		/// For GetProjectAsync(item, 7), inValues is {item, 7}, so projectId is unboxed from index
		/// 1 as 7.
		/// </summary>
		private System.IAsyncResult OnBeginGetProject(object[] inValues, System.AsyncCallback callback, object asyncState) {
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			int projectId = ((int)(inValues[1]));
			return ((ICXApi)(this)).BeginGetProject(requestItem, projectId, callback, asyncState);
		}
		
		/// <summary>
		/// Wraps the project object in a one-element results array.
		/// </summary>
		private object[] OnEndGetProject(System.IAsyncResult result) {
			CxProject retVal = ((ICXApi)(this)).EndGetProject(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetProjectCompleted with typed args when the event has a subscriber.
		/// </summary>
		private void OnGetProjectCompleted(object state) {
			if ((this.GetProjectCompleted != null)) {
				System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
				this.GetProjectCompleted(this, new GetProjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Passes null as userState to the three-argument overload.
		/// </summary>
		public void GetProjectAsync(RequestItem requestItem, int projectId) {
			this.GetProjectAsync(requestItem, projectId, null);
		}
		
		/// <summary>
		/// Builds the project delegates on the first call and reuses them on later ones.
		/// </summary>
		public void GetProjectAsync(RequestItem requestItem, int projectId, object userState) {
			if ((this.onBeginGetProjectDelegate == null)) {
				this.onBeginGetProjectDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetProject);
			}
			if ((this.onEndGetProjectDelegate == null)) {
				this.onEndGetProjectDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetProject);
			}
			if ((this.onGetProjectCompletedDelegate == null)) {
				this.onGetProjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProjectCompleted);
			}
			// Order is requestItem, then the boxed projectId, as OnBeginGetProject expects.
			base.InvokeAsync(this.onBeginGetProjectDelegate, new object[] {
							requestItem,
							projectId}, this.onEndGetProjectDelegate, this.onGetProjectCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Explicit Begin listing accessible revision ids. Its only input is requestItem.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.IAsyncResult ICXApi.BeginGetAccessibleRevisionIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginGetAccessibleRevisionIds(requestItem, callback, asyncState);
		}
		
		/// <summary>
		/// Returns the ItemSync list of accessible revisions.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Collections.Generic.List<ItemSync> ICXApi.EndGetAccessibleRevisionIds(System.IAsyncResult result) {
			return base.Channel.EndGetAccessibleRevisionIds(result);
		}
		
		/// <summary>
		/// Takes requestItem from index 0, the only slot in this operation's array.
		/// </summary>
		private System.IAsyncResult OnBeginGetAccessibleRevisionIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			return ((ICXApi)(this)).BeginGetAccessibleRevisionIds(requestItem, callback, asyncState);
		}
		
		/// <summary>
		/// Places the revision list at results index 0 for the completion step.
		/// </summary>
		private object[] OnEndGetAccessibleRevisionIds(System.IAsyncResult result) {
			System.Collections.Generic.List<ItemSync> retVal = ((ICXApi)(this)).EndGetAccessibleRevisionIds(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetAccessibleRevisionIdsCompleted only if handlers are attached.
		/// </summary>
		private void OnGetAccessibleRevisionIdsCompleted(object state) {
			if ((this.GetAccessibleRevisionIdsCompleted != null)) {
				System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
				this.GetAccessibleRevisionIdsCompleted(this, new GetAccessibleRevisionIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Forwards to the overload that takes userState, passing null.
		/// </summary>
		public void GetAccessibleRevisionIdsAsync(RequestItem requestItem) {
			this.GetAccessibleRevisionIdsAsync(requestItem, null);
		}
	}
}
