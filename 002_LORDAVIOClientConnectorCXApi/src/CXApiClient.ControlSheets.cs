/*
 * Wraps CX API service operations in event-based asynchronous calls over the WCF channel's
 * Begin/End pairs: first-view checks, attachment and association deletion, related-document
 * saving, password reset requests, control sheets (salary, wage, delay, snapshots) and the profit
 * plan. Every operation follows one chain. The public XxxAsync method packs its arguments into an
 * object array and hands it to base.InvokeAsync with three delegates, each created on first use
 * and cached on the instance. OnBeginXxx unpacks the array by position and calls the explicit
 * ICXApi BeginXxx, which forwards to base.Channel. OnEndXxx wraps the End result in a one-element
 * array, and OnXxxCompleted raises XxxCompleted. The array order built in XxxAsync must match the
 * indices read in OnBeginXxx.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.ServiceModel;

namespace LORDAVIO.Client.Connector.CXApi
{
	public partial class CXApiClient : ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>, LORDAVIO.Client.Connector.CXApi.ISynchronisationService, LORDAVIO.Client.Connector.CXApi.ICXApi
	{
		/// <summary>
		/// Completion step for CheckIsFirstViewDoc, reached through the SendOrPostCallback cached
		/// in CheckIsFirstViewDocAsync; ClientBase posts it through the synchronization context
		/// captured when the call started.
		/// </summary>
		private void OnCheckIsFirstViewDocCompleted(object state)
		{
			// With no subscriber the result, including any error, is dropped without notice.
			if ((this.CheckIsFirstViewDocCompleted != null))
			{
				// InvokeAsync always hands this callback an InvokeAsyncCompletedEventArgs, so the
				// cast holds; its Results array is whatever the matching end delegate returned.
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				// Results, error, cancel flag and caller token are passed through unchanged; a
				// fault from the End call reaches handlers as e.Error rather than being thrown
				// here.
				this.CheckIsFirstViewDocCompleted(this, new CheckIsFirstViewDocCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Same as the four-argument overload with a null user state, so handlers cannot tell
		/// concurrent calls apart by token.
		/// </summary>
		public void CheckIsFirstViewDocAsync(RequestItem requestItem, long docId)
		{
			this.CheckIsFirstViewDocAsync(requestItem, docId, null);
		}
		
		/// <summary>
		/// Begin and end delegate fields for this operation are used here but are built from
		/// methods not in this part of the class; the pattern matches the operations below.
		/// </summary>
		public void CheckIsFirstViewDocAsync(RequestItem requestItem, long docId, object userState)
		{
			// Each delegate is built on the first call and reused on later ones, so repeated calls
			// allocate nothing here.
			if ((this.onBeginCheckIsFirstViewDocDelegate == null))
			{
				this.onBeginCheckIsFirstViewDocDelegate = new BeginOperationDelegate(this.OnBeginCheckIsFirstViewDoc);
			}
			if ((this.onEndCheckIsFirstViewDocDelegate == null))
			{
				this.onEndCheckIsFirstViewDocDelegate = new EndOperationDelegate(this.OnEndCheckIsFirstViewDoc);
			}
			if ((this.onCheckIsFirstViewDocCompletedDelegate == null))
			{
				this.onCheckIsFirstViewDocCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckIsFirstViewDocCompleted);
			}
			// Position matters: requestItem goes at index 0 and docId, boxed as a long, at index
			// 1, which is how the begin delegate must read them.
			base.InvokeAsync(this.onBeginCheckIsFirstViewDocDelegate, new object[] {
						requestItem,
						docId}, this.onEndCheckIsFirstViewDocDelegate, this.onCheckIsFirstViewDocCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Explicit implementation, so it is reachable only through an ICXApi reference; the
		/// attribute hides it from IntelliSense, and it forwards to the channel unchanged.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginDeleteAttachments(RequestItem requestItem, long docId, List<int> attachmentIds, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginDeleteAttachments(requestItem, docId, attachmentIds, callback, asyncState);
		}
		
		/// <summary>
		/// Must receive the IAsyncResult returned by the matching BeginDeleteAttachments on the
		/// same channel.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		bool LORDAVIO.Client.Connector.CXApi.ICXApi.EndDeleteAttachments(IAsyncResult result)
		{
			return base.Channel.EndDeleteAttachments(result);
		}
		
		/// <summary>
		/// Unpacks the array built by DeleteAttachmentsAsync; for example, a call with (req, 42L,
		/// ids) arrives as {req, 42L, ids}, read back as index 0, 1 and 2.
		/// </summary>
		private IAsyncResult OnBeginDeleteAttachments(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			// Unboxing requires the boxed value to be exactly a long; the public method's long
			// parameter guarantees that.
			long docId = ((long)(inValues[1]));
			List<int> attachmentIds = ((List<int>)(inValues[2]));
			// The cast to ICXApi is needed because the Begin method is an explicit interface
			// member and cannot be called on this directly.
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginDeleteAttachments(requestItem, docId, attachmentIds, callback, asyncState);
		}
		
		/// <summary>
		/// Wraps the bool in a one-element array, the shape InvokeAsync expects from an end
		/// delegate and passes on as e.Results.
		/// </summary>
		private object[] OnEndDeleteAttachments(IAsyncResult result)
		{
			bool retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndDeleteAttachments(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises DeleteAttachmentsCompleted on the posted context; without subscribers the outcome
		/// is discarded.
		/// </summary>
		private void OnDeleteAttachmentsCompleted(object state)
		{
			if ((this.DeleteAttachmentsCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.DeleteAttachmentsCompleted(this, new DeleteAttachmentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Passes a null user state to the full overload.
		/// </summary>
		public void DeleteAttachmentsAsync(RequestItem requestItem, long docId, List<int> attachmentIds)
		{
			this.DeleteAttachmentsAsync(requestItem, docId, attachmentIds, null);
		}
		
		/// <summary>
		/// Starts the delete without blocking; the outcome arrives only through the
		/// DeleteAttachmentsCompleted event.
		/// </summary>
		public void DeleteAttachmentsAsync(RequestItem requestItem, long docId, List<int> attachmentIds, object userState)
		{
			if ((this.onBeginDeleteAttachmentsDelegate == null))
			{
				this.onBeginDeleteAttachmentsDelegate = new BeginOperationDelegate(this.OnBeginDeleteAttachments);
			}
			if ((this.onEndDeleteAttachmentsDelegate == null))
			{
				this.onEndDeleteAttachmentsDelegate = new EndOperationDelegate(this.OnEndDeleteAttachments);
			}
			if ((this.onDeleteAttachmentsCompletedDelegate == null))
			{
				this.onDeleteAttachmentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteAttachmentsCompleted);
			}
			// The attachmentIds list goes by reference into the array, so changes made to it
			// before the begin delegate runs would affect the request.
			base.InvokeAsync(this.onBeginDeleteAttachmentsDelegate, new object[] {
						requestItem,
						docId,
						attachmentIds}, this.onEndDeleteAttachmentsDelegate, this.onDeleteAttachmentsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Sends a document id together with a link list string to the channel as given, with no
		/// parsing on this side.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginSaveRelatedDoc(RequestItem requestItem, long docId, string linkList, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginSaveRelatedDoc(requestItem, docId, linkList, callback, asyncState);
		}
		
		/// <summary>
		/// Returns the service's bool reply for the matching BeginSaveRelatedDoc.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		bool LORDAVIO.Client.Connector.CXApi.ICXApi.EndSaveRelatedDoc(IAsyncResult result)
		{
			return base.Channel.EndSaveRelatedDoc(result);
		}
		
		/// <summary>
		/// Reads requestItem, docId and linkList from indices 0 to 2, the order SaveRelatedDocAsync
		/// writes them.
		/// </summary>
		private IAsyncResult OnBeginSaveRelatedDoc(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			long docId = ((long)(inValues[1]));
			// A reference-type cast, so a null linkList passes through as null without an
			// exception.
			string linkList = ((string)(inValues[2]));
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginSaveRelatedDoc(requestItem, docId, linkList, callback, asyncState);
		}
		
		/// <summary>
		/// Boxes the bool reply as the single entry of the results array.
		/// </summary>
		private object[] OnEndSaveRelatedDoc(IAsyncResult result)
		{
			bool retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndSaveRelatedDoc(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises SaveRelatedDocCompleted only when a handler is attached.
		/// </summary>
		private void OnSaveRelatedDocCompleted(object state)
		{
			if ((this.SaveRelatedDocCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.SaveRelatedDocCompleted(this, new SaveRelatedDocCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Convenience overload with no caller token.
		/// </summary>
		public void SaveRelatedDocAsync(RequestItem requestItem, long docId, string linkList)
		{
			this.SaveRelatedDocAsync(requestItem, docId, linkList, null);
		}
		
		/// <summary>
		/// Caches the three SaveRelatedDoc delegates on first use, then queues the call through
		/// ClientBase.
		/// </summary>
		public void SaveRelatedDocAsync(RequestItem requestItem, long docId, string linkList, object userState)
		{
			if ((this.onBeginSaveRelatedDocDelegate == null))
			{
				this.onBeginSaveRelatedDocDelegate = new BeginOperationDelegate(this.OnBeginSaveRelatedDoc);
			}
			if ((this.onEndSaveRelatedDocDelegate == null))
			{
				this.onEndSaveRelatedDocDelegate = new EndOperationDelegate(this.OnEndSaveRelatedDoc);
			}
			if ((this.onSaveRelatedDocCompletedDelegate == null))
			{
				this.onSaveRelatedDocCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRelatedDocCompleted);
			}
			// The argument order here fixes the indices used by OnBeginSaveRelatedDoc.
			base.InvokeAsync(this.onBeginSaveRelatedDocDelegate, new object[] {
						requestItem,
						docId,
						linkList}, this.onEndSaveRelatedDocDelegate, this.onSaveRelatedDocCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Same parameter shape as BeginSaveRelatedDoc (request, document id, link list string),
		/// sent unchanged to a different service operation.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginDeleteAssociations(RequestItem requestItem, long docId, string linkList, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginDeleteAssociations(requestItem, docId, linkList, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		bool LORDAVIO.Client.Connector.CXApi.ICXApi.EndDeleteAssociations(IAsyncResult result)
		{
			return base.Channel.EndDeleteAssociations(result);
		}
		
		/// <summary>
		/// Unpacks the three DeleteAssociations arguments by fixed position before delegating to
		/// the interface Begin method.
		/// </summary>
		private IAsyncResult OnBeginDeleteAssociations(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			RequestItem requestItem = ((RequestItem)(inValues[0]));
			long docId = ((long)(inValues[1]));
			string linkList = ((string)(inValues[2]));
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginDeleteAssociations(requestItem, docId, linkList, callback, asyncState);
		}
		
		/// <summary>
		/// Carries the bool from EndDeleteAssociations into the completion event's results array.
		/// </summary>
		private object[] OnEndDeleteAssociations(IAsyncResult result)
		{
			bool retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndDeleteAssociations(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Hands DeleteAssociationsCompleted the wrapped results, error, cancel flag and user
		/// state.
		/// </summary>
		private void OnDeleteAssociationsCompleted(object state)
		{
			if ((this.DeleteAssociationsCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.DeleteAssociationsCompleted(this, new DeleteAssociationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Overload without a user state.
		/// </summary>
		public void DeleteAssociationsAsync(RequestItem requestItem, long docId, string linkList)
		{
			this.DeleteAssociationsAsync(requestItem, docId, linkList, null);
		}
		
		/// <summary>
		/// Lazily builds the DeleteAssociations begin, end and completion delegates, then starts
		/// the call.
		/// </summary>
		public void DeleteAssociationsAsync(RequestItem requestItem, long docId, string linkList, object userState)
		{
			if ((this.onBeginDeleteAssociationsDelegate == null))
			{
				this.onBeginDeleteAssociationsDelegate = new BeginOperationDelegate(this.OnBeginDeleteAssociations);
			}
			if ((this.onEndDeleteAssociationsDelegate == null))
			{
				this.onEndDeleteAssociationsDelegate = new EndOperationDelegate(this.OnEndDeleteAssociations);
			}
			if ((this.onDeleteAssociationsCompletedDelegate == null))
			{
				this.onDeleteAssociationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteAssociationsCompleted);
			}
			// requestItem, docId and linkList are placed at indices 0, 1 and 2.
			base.InvokeAsync(this.onBeginDeleteAssociationsDelegate, new object[] {
						requestItem,
						docId,
						linkList}, this.onEndDeleteAssociationsDelegate, this.onDeleteAssociationsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Unlike the other operations, this one takes no RequestItem: only an email string and an
		/// ApiClientType are sent.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginForGotPassword(string email, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginForGotPassword(email, clientType, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		bool LORDAVIO.Client.Connector.CXApi.ICXApi.EndForGotPassword(IAsyncResult result)
		{
			return base.Channel.EndForGotPassword(result);
		}
		
		/// <summary>
		/// Reads the email at index 0 and the client type at index 1.
		/// </summary>
		private IAsyncResult OnBeginForGotPassword(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			string email = ((string)(inValues[0]));
			// Unboxing an enum needs the boxed value to be that enum or its underlying type; the
			// typed public parameter guarantees it here.
			LORDAVIO.Client.Connector.CXApi.ApiClientType clientType = ((LORDAVIO.Client.Connector.CXApi.ApiClientType)(inValues[1]));
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginForGotPassword(email, clientType, callback, asyncState);
		}
		
		/// <summary>
		/// Wraps the bool reply of EndForGotPassword for the completion callback.
		/// </summary>
		private object[] OnEndForGotPassword(IAsyncResult result)
		{
			bool retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndForGotPassword(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises ForGotPasswordCompleted when subscribed; otherwise the reply is not surfaced.
		/// </summary>
		private void OnForGotPasswordCompleted(object state)
		{
			if ((this.ForGotPasswordCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.ForGotPasswordCompleted(this, new ForGotPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Calls the full overload with a null user state.
		/// </summary>
		public void ForGotPasswordAsync(string email, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType)
		{
			this.ForGotPasswordAsync(email, clientType, null);
		}
		
		/// <summary>
		/// Starts the ForGotPassword request; delegates are created once per client instance.
		/// </summary>
		public void ForGotPasswordAsync(string email, LORDAVIO.Client.Connector.CXApi.ApiClientType clientType, object userState)
		{
			if ((this.onBeginForGotPasswordDelegate == null))
			{
				this.onBeginForGotPasswordDelegate = new BeginOperationDelegate(this.OnBeginForGotPassword);
			}
			if ((this.onEndForGotPasswordDelegate == null))
			{
				this.onEndForGotPasswordDelegate = new EndOperationDelegate(this.OnEndForGotPassword);
			}
			if ((this.onForGotPasswordCompletedDelegate == null))
			{
				this.onForGotPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnForGotPasswordCompleted);
			}
			// Only two slots are filled, so OnBeginForGotPassword must read no further than index
			// 1.
			base.InvokeAsync(this.onBeginForGotPasswordDelegate, new object[] {
						email,
						clientType}, this.onEndForGotPasswordDelegate, this.onForGotPasswordCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Passes the includeRetired flag through to the channel together with the request item.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetControlSheets(RequestItem requestitem, bool includeRetired, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginGetControlSheets(requestitem, includeRetired, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		List<LORDAVIO.Client.Connector.CXApi.ControlSheet> LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetControlSheets(IAsyncResult result)
		{
			return base.Channel.EndGetControlSheets(result);
		}
		
		/// <summary>
		/// Unpacks requestitem and includeRetired from the two-slot array built by
		/// GetControlSheetsAsync.
		/// </summary>
		private IAsyncResult OnBeginGetControlSheets(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			RequestItem requestitem = ((RequestItem)(inValues[0]));
			// The flag was boxed as a bool, so unboxing it back to bool succeeds.
			bool includeRetired = ((bool)(inValues[1]));
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetControlSheets(requestitem, includeRetired, callback, asyncState);
		}
		
		/// <summary>
		/// The returned list goes into the results array as a single object, not spread across
		/// slots.
		/// </summary>
		private object[] OnEndGetControlSheets(IAsyncResult result)
		{
			List<LORDAVIO.Client.Connector.CXApi.ControlSheet> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetControlSheets(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetControlSheetsCompleted with the wrapped list once the call finishes.
		/// </summary>
		private void OnGetControlSheetsCompleted(object state)
		{
			if ((this.GetControlSheetsCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.GetControlSheetsCompleted(this, new GetControlSheetsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Overload without a caller token.
		/// </summary>
		public void GetControlSheetsAsync(RequestItem requestitem, bool includeRetired)
		{
			this.GetControlSheetsAsync(requestitem, includeRetired, null);
		}
		
		/// <summary>
		/// Builds the GetControlSheets delegate trio on first use, then hands the call to
		/// ClientBase.
		/// </summary>
		public void GetControlSheetsAsync(RequestItem requestitem, bool includeRetired, object userState)
		{
			if ((this.onBeginGetControlSheetsDelegate == null))
			{
				this.onBeginGetControlSheetsDelegate = new BeginOperationDelegate(this.OnBeginGetControlSheets);
			}
			if ((this.onEndGetControlSheetsDelegate == null))
			{
				this.onEndGetControlSheetsDelegate = new EndOperationDelegate(this.OnEndGetControlSheets);
			}
			if ((this.onGetControlSheetsCompletedDelegate == null))
			{
				this.onGetControlSheetsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetControlSheetsCompleted);
			}
			// The two arguments take indices 0 and 1, in the order OnBeginGetControlSheets reads
			// them.
			base.InvokeAsync(this.onBeginGetControlSheetsDelegate, new object[] {
						requestitem,
						includeRetired}, this.onEndGetControlSheetsDelegate, this.onGetControlSheetsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Takes a control sheet id and the includeRetired flag, forwarded unchanged to the
		/// channel.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetControlSheetSalary(RequestItem requestitem, int controlSheetId, bool includeRetired, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginGetControlSheetSalary(requestitem, controlSheetId, includeRetired, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		SalaryControlSheetDto LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetControlSheetSalary(IAsyncResult result)
		{
			return base.Channel.EndGetControlSheetSalary(result);
		}
		
		/// <summary>
		/// Reads requestitem, controlSheetId and includeRetired from indices 0, 1 and 2.
		/// </summary>
		private IAsyncResult OnBeginGetControlSheetSalary(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			RequestItem requestitem = ((RequestItem)(inValues[0]));
			// The id is boxed as an int by GetControlSheetSalaryAsync; boxing it as a long would
			// make this unbox throw InvalidCastException.
			int controlSheetId = ((int)(inValues[1]));
			bool includeRetired = ((bool)(inValues[2]));
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetControlSheetSalary(requestitem, controlSheetId, includeRetired, callback, asyncState);
		}
		
		/// <summary>
		/// Wraps the SalaryControlSheetDto reply, which may be null if the service returns none, in
		/// the results array.
		/// </summary>
		private object[] OnEndGetControlSheetSalary(IAsyncResult result)
		{
			SalaryControlSheetDto retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetControlSheetSalary(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetControlSheetSalaryCompleted for subscribers.
		/// </summary>
		private void OnGetControlSheetSalaryCompleted(object state)
		{
			if ((this.GetControlSheetSalaryCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.GetControlSheetSalaryCompleted(this, new GetControlSheetSalaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Delegates to the full overload with a null user state.
		/// </summary>
		public void GetControlSheetSalaryAsync(RequestItem requestitem, int controlSheetId, bool includeRetired)
		{
			this.GetControlSheetSalaryAsync(requestitem, controlSheetId, includeRetired, null);
		}
		
		/// <summary>
		/// Caches the salary-sheet delegates and queues the asynchronous call.
		/// </summary>
		public void GetControlSheetSalaryAsync(RequestItem requestitem, int controlSheetId, bool includeRetired, object userState)
		{
			if ((this.onBeginGetControlSheetSalaryDelegate == null))
			{
				this.onBeginGetControlSheetSalaryDelegate = new BeginOperationDelegate(this.OnBeginGetControlSheetSalary);
			}
			if ((this.onEndGetControlSheetSalaryDelegate == null))
			{
				this.onEndGetControlSheetSalaryDelegate = new EndOperationDelegate(this.OnEndGetControlSheetSalary);
			}
			if ((this.onGetControlSheetSalaryCompletedDelegate == null))
			{
				this.onGetControlSheetSalaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetControlSheetSalaryCompleted);
			}
			// Order here must stay aligned with the indices read in OnBeginGetControlSheetSalary.
			base.InvokeAsync(this.onBeginGetControlSheetSalaryDelegate, new object[] {
						requestitem,
						controlSheetId,
						includeRetired}, this.onEndGetControlSheetSalaryDelegate, this.onGetControlSheetSalaryCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Same argument shape as the salary variant, but calls the wage operation and returns a
		/// WageControlSheetDto.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetControlSheetWage(RequestItem requestitem, int controlSheetId, bool includeRetired, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginGetControlSheetWage(requestitem, controlSheetId, includeRetired, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		LORDAVIO.Client.Connector.CXApi.WageControlSheetDto LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetControlSheetWage(IAsyncResult result)
		{
			return base.Channel.EndGetControlSheetWage(result);
		}
		
		/// <summary>
		/// Unpacks requestitem, controlSheetId (an int) and includeRetired from the wage call's
		/// array.
		/// </summary>
		private IAsyncResult OnBeginGetControlSheetWage(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			RequestItem requestitem = ((RequestItem)(inValues[0]));
			int controlSheetId = ((int)(inValues[1]));
			bool includeRetired = ((bool)(inValues[2]));
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetControlSheetWage(requestitem, controlSheetId, includeRetired, callback, asyncState);
		}
		
		/// <summary>
		/// Places the wage sheet reply in the single results slot.
		/// </summary>
		private object[] OnEndGetControlSheetWage(IAsyncResult result)
		{
			LORDAVIO.Client.Connector.CXApi.WageControlSheetDto retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetControlSheetWage(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetControlSheetWageCompleted when a handler is attached.
		/// </summary>
		private void OnGetControlSheetWageCompleted(object state)
		{
			if ((this.GetControlSheetWageCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.GetControlSheetWageCompleted(this, new GetControlSheetWageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Overload that omits the user state.
		/// </summary>
		public void GetControlSheetWageAsync(RequestItem requestitem, int controlSheetId, bool includeRetired)
		{
			this.GetControlSheetWageAsync(requestitem, controlSheetId, includeRetired, null);
		}
		
		/// <summary>
		/// Creates the wage-sheet delegates on first use and starts the call.
		/// </summary>
		public void GetControlSheetWageAsync(RequestItem requestitem, int controlSheetId, bool includeRetired, object userState)
		{
			if ((this.onBeginGetControlSheetWageDelegate == null))
			{
				this.onBeginGetControlSheetWageDelegate = new BeginOperationDelegate(this.OnBeginGetControlSheetWage);
			}
			if ((this.onEndGetControlSheetWageDelegate == null))
			{
				this.onEndGetControlSheetWageDelegate = new EndOperationDelegate(this.OnEndGetControlSheetWage);
			}
			if ((this.onGetControlSheetWageCompletedDelegate == null))
			{
				this.onGetControlSheetWageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetControlSheetWageCompleted);
			}
			// The three arguments take indices 0, 1 and 2, mirroring the salary call.
			base.InvokeAsync(this.onBeginGetControlSheetWageDelegate, new object[] {
						requestitem,
						controlSheetId,
						includeRetired}, this.onEndGetControlSheetWageDelegate, this.onGetControlSheetWageCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Takes only the request item; no sheet id or flag is sent for the delay sheet.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetControlSheetDelay(RequestItem requestitem, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginGetControlSheetDelay(requestitem, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		DelayControlSheetDto LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetControlSheetDelay(IAsyncResult result)
		{
			return base.Channel.EndGetControlSheetDelay(result);
		}
		
		/// <summary>
		/// Reads only index 0, since GetControlSheetDelayAsync packs a single argument.
		/// </summary>
		private IAsyncResult OnBeginGetControlSheetDelay(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			RequestItem requestitem = ((RequestItem)(inValues[0]));
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetControlSheetDelay(requestitem, callback, asyncState);
		}
		
		/// <summary>
		/// Wraps the DelayControlSheetDto reply for the completion callback.
		/// </summary>
		private object[] OnEndGetControlSheetDelay(IAsyncResult result)
		{
			DelayControlSheetDto retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetControlSheetDelay(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetControlSheetDelayCompleted with the wrapped reply.
		/// </summary>
		private void OnGetControlSheetDelayCompleted(object state)
		{
			if ((this.GetControlSheetDelayCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.GetControlSheetDelayCompleted(this, new GetControlSheetDelayCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Calls the full overload with a null user state.
		/// </summary>
		public void GetControlSheetDelayAsync(RequestItem requestitem)
		{
			this.GetControlSheetDelayAsync(requestitem, null);
		}
		
		/// <summary>
		/// Sets up the delay-sheet delegates once and starts the call.
		/// </summary>
		public void GetControlSheetDelayAsync(RequestItem requestitem, object userState)
		{
			if ((this.onBeginGetControlSheetDelayDelegate == null))
			{
				this.onBeginGetControlSheetDelayDelegate = new BeginOperationDelegate(this.OnBeginGetControlSheetDelay);
			}
			if ((this.onEndGetControlSheetDelayDelegate == null))
			{
				this.onEndGetControlSheetDelayDelegate = new EndOperationDelegate(this.OnEndGetControlSheetDelay);
			}
			if ((this.onGetControlSheetDelayCompletedDelegate == null))
			{
				this.onGetControlSheetDelayCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetControlSheetDelayCompleted);
			}
			// A one-element array: only the request item is passed.
			base.InvokeAsync(this.onBeginGetControlSheetDelayDelegate, new object[] {
						requestitem}, this.onEndGetControlSheetDelayDelegate, this.onGetControlSheetDelayCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Requests the control sheet snapshots using only the request item.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetControlSheetSnapshots(RequestItem requestitem, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginGetControlSheetSnapshots(requestitem, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		List<ControlSheetSnapshot> LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetControlSheetSnapshots(IAsyncResult result)
		{
			return base.Channel.EndGetControlSheetSnapshots(result);
		}
		
		/// <summary>
		/// Unpacks the single request item from index 0.
		/// </summary>
		private IAsyncResult OnBeginGetControlSheetSnapshots(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			RequestItem requestitem = ((RequestItem)(inValues[0]));
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetControlSheetSnapshots(requestitem, callback, asyncState);
		}
		
		/// <summary>
		/// The snapshot list travels as one object in the results array.
		/// </summary>
		private object[] OnEndGetControlSheetSnapshots(IAsyncResult result)
		{
			List<ControlSheetSnapshot> retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetControlSheetSnapshots(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetControlSheetSnapshotsCompleted when subscribed.
		/// </summary>
		private void OnGetControlSheetSnapshotsCompleted(object state)
		{
			if ((this.GetControlSheetSnapshotsCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.GetControlSheetSnapshotsCompleted(this, new GetControlSheetSnapshotsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Convenience overload with no user state.
		/// </summary>
		public void GetControlSheetSnapshotsAsync(RequestItem requestitem)
		{
			this.GetControlSheetSnapshotsAsync(requestitem, null);
		}
		
		/// <summary>
		/// Caches the snapshot delegates on first call and starts the request.
		/// </summary>
		public void GetControlSheetSnapshotsAsync(RequestItem requestitem, object userState)
		{
			if ((this.onBeginGetControlSheetSnapshotsDelegate == null))
			{
				this.onBeginGetControlSheetSnapshotsDelegate = new BeginOperationDelegate(this.OnBeginGetControlSheetSnapshots);
			}
			if ((this.onEndGetControlSheetSnapshotsDelegate == null))
			{
				this.onEndGetControlSheetSnapshotsDelegate = new EndOperationDelegate(this.OnEndGetControlSheetSnapshots);
			}
			if ((this.onGetControlSheetSnapshotsCompletedDelegate == null))
			{
				this.onGetControlSheetSnapshotsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetControlSheetSnapshotsCompleted);
			}
			// Single-slot array holding the request item.
			base.InvokeAsync(this.onBeginGetControlSheetSnapshotsDelegate, new object[] {
						requestitem}, this.onEndGetControlSheetSnapshotsDelegate, this.onGetControlSheetSnapshotsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Requests the profit plan; as with the delay and snapshot calls, the request item is the
		/// only argument.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		IAsyncResult LORDAVIO.Client.Connector.CXApi.ICXApi.BeginGetProfitPlan(RequestItem requestitem, System.AsyncCallback callback, object asyncState)
		{
			return base.Channel.BeginGetProfitPlan(requestitem, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		LORDAVIO.Client.Connector.CXApi.ProfitPlanDto LORDAVIO.Client.Connector.CXApi.ICXApi.EndGetProfitPlan(IAsyncResult result)
		{
			return base.Channel.EndGetProfitPlan(result);
		}
		
		/// <summary>
		/// Reads the request item from index 0 and forwards it to the interface Begin method.
		/// </summary>
		private IAsyncResult OnBeginGetProfitPlan(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			RequestItem requestitem = ((RequestItem)(inValues[0]));
			return ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).BeginGetProfitPlan(requestitem, callback, asyncState);
		}
		
		/// <summary>
		/// Wraps the ProfitPlanDto reply in a one-element results array.
		/// </summary>
		private object[] OnEndGetProfitPlan(IAsyncResult result)
		{
			LORDAVIO.Client.Connector.CXApi.ProfitPlanDto retVal = ((LORDAVIO.Client.Connector.CXApi.ICXApi)(this)).EndGetProfitPlan(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetProfitPlanCompleted with the wrapped reply, error and user state.
		/// </summary>
		private void OnGetProfitPlanCompleted(object state)
		{
			if ((this.GetProfitPlanCompleted != null))
			{
				InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
				this.GetProfitPlanCompleted(this, new GetProfitPlanCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Passes a null user state to the overload that takes one; the profit plan result arrives
		/// only through GetProfitPlanCompleted.
		/// </summary>
		public void GetProfitPlanAsync(RequestItem requestitem)
		{
			this.GetProfitPlanAsync(requestitem, null);
		}
	}
}
