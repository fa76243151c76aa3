/*
 * Exposes the service's folder, revision-search, revision-lookup, upload, Tx-creation, budget-item
 * and first-view operations to callers in the event-based asynchronous style, built on the
 * channel's Begin/End method pairs. The operations share one chain: a public ...Async method packs
 * its arguments into an object array and hands three delegates to base.InvokeAsync. The OnBegin...
 * delegate unpacks that array by position and starts the call through the explicit ICXApi Begin
 * method, which forwards to base.Channel. The OnEnd... delegate collects the result through the
 * matching End method and wraps it in a one-element array, and the On...Completed callback turns
 * the completion state into typed event args and raises the ...Completed event. The delegate
 * fields used along this chain are created on an operation's first call and reused after that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace LORDAVIO.Client.Connector.CXApi
{
    public partial class CXApiClient
    {
        /// <summary>
        /// Reverses the packing done in GetSubFolderIdsAsync, so positions 0 to 3 must stay in the
        /// order requestItem, currentFolderId, batchNum, offset. For example,
        /// GetSubFolderIdsAsync(item, 42, 2, 100) yields inValues [item, 42, 2, 100], which gives
        /// currentFolderId 42, batchNum 2 and offset 100. The ints arrive boxed, so any reordering
        /// that puts the RequestItem at an int position makes the unboxing cast throw
        /// InvalidCastException.
        /// </summary>
        private IAsyncResult OnBeginGetSubFolderIds(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            int currentFolderId = (int)inValues[1];
            int batchNum = (int)inValues[2];
            int offset = (int)inValues[3];
            // The cast to ICXApi is needed because explicitly implemented interface members can
            // only be called through an interface reference. callback and asyncState come from
            // InvokeAsync and are passed through untouched, so the base class can detect
            // completion and call the end delegate.
            return ((ICXApi)this).BeginGetSubFolderIds(requestItem, currentFolderId, batchNum, offset, callback, asyncState);
        }

        /// <summary>
        /// Runs once the channel reports completion. An exception thrown by End here, such as a
        /// fault from the service, is captured by InvokeAsync and reaches subscribers as e.Error
        /// instead of propagating to the caller.
        /// </summary>
        private object[] OnEndGetSubFolderIds(IAsyncResult result)
        {
            List<ItemSync> retVal = ((ICXApi)this).EndGetSubFolderIds(result);
            // EndOperationDelegate must return object[], so the list is wrapped as the single
            // element; this array is what later arrives as e.Results.
            return new object[] { retVal };
        }

        /// <summary>
        /// The parameter is typed object because SendOrPostCallback requires it. With no subscriber
        /// attached, the result of the call is simply dropped.
        /// </summary>
        private void OnGetSubFolderIdsCompleted(object state)
        {
            if (GetSubFolderIdsCompleted != null)
            {
                // The cast holds because InvokeAsync posts this callback with an
                // InvokeAsyncCompletedEventArgs as its state.
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                // Results, Error, Cancelled and UserState are handed on unchanged, so a failed
                // call still raises the event, with Error set.
                GetSubFolderIdsCompleted(this, new GetSubFolderIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null user state, so handlers of calls made through this overload cannot tell
        /// overlapping requests apart by UserState.
        /// </summary>
        public void GetSubFolderIdsAsync(RequestItem requestItem, int currentFolderId, int batchNum, int offset)
        {
            GetSubFolderIdsAsync(requestItem, currentFolderId, batchNum, offset, null);
        }

        /// <summary>
        /// userState is not sent to the service. It comes back as e.UserState on
        /// GetSubFolderIdsCompleted, which lets a caller match a completion to the request that
        /// started it.
        /// </summary>
        public void GetSubFolderIdsAsync(RequestItem requestItem, int currentFolderId, int batchNum, int offset, object userState)
        {
            // The three delegates are stored in fields on first use, so later calls on the same
            // client reuse them instead of allocating new ones.
            if (onBeginGetSubFolderIdsDelegate == null)
            {
                onBeginGetSubFolderIdsDelegate = new BeginOperationDelegate(OnBeginGetSubFolderIds);
            }
            if (onEndGetSubFolderIdsDelegate == null)
            {
                onEndGetSubFolderIdsDelegate = new EndOperationDelegate(OnEndGetSubFolderIds);
            }
            if (onGetSubFolderIdsCompletedDelegate == null)
            {
                onGetSubFolderIdsCompletedDelegate = new SendOrPostCallback(OnGetSubFolderIdsCompleted);
            }
            // InvokeAsync posts the completed delegate through the asynchronous operation captured
            // at the time of this call, so GetSubFolderIdsCompleted runs on the caller's
            // synchronization context when one exists, such as a UI thread. The order of this
            // array sets the positions that OnBeginGetSubFolderIds reads.
            base.InvokeAsync(onBeginGetSubFolderIdsDelegate, new object[] { requestItem, currentFolderId, batchNum, offset }, onEndGetSubFolderIdsDelegate, onGetSubFolderIdsCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards directly to the channel. EditorBrowsable Advanced hides this member from
        /// default IntelliSense listings, which steers callers toward GetSearchRevisionsAsync.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginGetSearchRevisions(RequestItem requestItem, int folderId, string searchString, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetSearchRevisions(requestItem, folderId, searchString, callback, asyncState);
        }

        /// <summary>
        /// The IAsyncResult passed here must be the one returned by the matching
        /// BeginGetSearchRevisions, because the channel uses it to find the pending call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        List<ItemSync> ICXApi.EndGetSearchRevisions(IAsyncResult result)
        {
            return base.Channel.EndGetSearchRevisions(result);
        }

        /// <summary>
        /// Layout is [requestItem, folderId, searchString]. Casting a null element to string yields
        /// null without an error, so a null searchString reaches the channel as null.
        /// </summary>
        private IAsyncResult OnBeginGetSearchRevisions(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            int folderId = (int)inValues[1];
            string searchString = (string)inValues[2];
            return ((ICXApi)this).BeginGetSearchRevisions(requestItem, folderId, searchString, callback, asyncState);
        }

        /// <summary>
        /// Wraps the list in a one-element array, in the same form the completed callback receives
        /// as e.Results.
        /// </summary>
        private object[] OnEndGetSearchRevisions(IAsyncResult result)
        {
            List<ItemSync> retVal = ((ICXApi)this).EndGetSearchRevisions(result);
            return new object[] { retVal };
        }

        /// <summary>
        /// Raises GetSearchRevisionsCompleted only when a handler is attached. Otherwise the
        /// returned list is discarded.
        /// </summary>
        private void OnGetSearchRevisionsCompleted(object state)
        {
            if (GetSearchRevisionsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetSearchRevisionsCompleted(this, new GetSearchRevisionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload that uses a null user state.
        /// </summary>
        public void GetSearchRevisionsAsync(RequestItem requestItem, int folderId, string searchString)
        {
            GetSearchRevisionsAsync(requestItem, folderId, searchString, null);
        }

        /// <summary>
        /// Delegates are built on the first call and cached, and the three-element array below must
        /// match the positions read in OnBeginGetSearchRevisions.
        /// </summary>
        public void GetSearchRevisionsAsync(RequestItem requestItem, int folderId, string searchString, object userState)
        {
            if (onBeginGetSearchRevisionsDelegate == null)
            {
                onBeginGetSearchRevisionsDelegate = new BeginOperationDelegate(OnBeginGetSearchRevisions);
            }
            if (onEndGetSearchRevisionsDelegate == null)
            {
                onEndGetSearchRevisionsDelegate = new EndOperationDelegate(OnEndGetSearchRevisions);
            }
            if (onGetSearchRevisionsCompletedDelegate == null)
            {
                onGetSearchRevisionsCompletedDelegate = new SendOrPostCallback(OnGetSearchRevisionsCompleted);
            }
            base.InvokeAsync(onBeginGetSearchRevisionsDelegate, new object[] { requestItem, folderId, searchString }, onEndGetSearchRevisionsDelegate, onGetSearchRevisionsCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards the filter-based search straight to the channel. Any filter handling happens on
        /// the far side of the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginGetSearchRevisionIdsByFilter(RequestItem requestItem, Filter filter, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetSearchRevisionIdsByFilter(requestItem, filter, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        List<ItemSync> ICXApi.EndGetSearchRevisionIdsByFilter(IAsyncResult result)
        {
            return base.Channel.EndGetSearchRevisionIdsByFilter(result);
        }

        /// <summary>
        /// Layout is [requestItem, filter]. The cast to Filter fails if the two elements are ever
        /// swapped when the array is built.
        /// </summary>
        private IAsyncResult OnBeginGetSearchRevisionIdsByFilter(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            Filter filter = (Filter)inValues[1];
            return ((ICXApi)this).BeginGetSearchRevisionIdsByFilter(requestItem, filter, callback, asyncState);
        }

        /// <summary>
        /// The List&lt;ItemSync&gt; from the service becomes the single element of the results
        /// array.
        /// </summary>
        private object[] OnEndGetSearchRevisionIdsByFilter(IAsyncResult result)
        {
            List<ItemSync> retVal = ((ICXApi)this).EndGetSearchRevisionIdsByFilter(result);
            return new object[] { retVal };
        }

        /// <summary>
        /// Converts the posted completion state into GetSearchRevisionIdsByFilterCompletedEventArgs
        /// and raises the event, but only when there are subscribers.
        /// </summary>
        private void OnGetSearchRevisionIdsByFilterCompleted(object state)
        {
            if (GetSearchRevisionIdsByFilterCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetSearchRevisionIdsByFilterCompleted(this, new GetSearchRevisionIdsByFilterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetSearchRevisionIdsByFilterAsync(RequestItem requestItem, Filter filter)
        {
            GetSearchRevisionIdsByFilterAsync(requestItem, filter, null);
        }

        /// <summary>
        /// The array built here has two elements, [requestItem, filter], which is the order
        /// OnBeginGetSearchRevisionIdsByFilter expects.
        /// </summary>
        public void GetSearchRevisionIdsByFilterAsync(RequestItem requestItem, Filter filter, object userState)
        {
            if (onBeginGetSearchRevisionIdsByFilterDelegate == null)
            {
                onBeginGetSearchRevisionIdsByFilterDelegate = new BeginOperationDelegate(OnBeginGetSearchRevisionIdsByFilter);
            }
            if (onEndGetSearchRevisionIdsByFilterDelegate == null)
            {
                onEndGetSearchRevisionIdsByFilterDelegate = new EndOperationDelegate(OnEndGetSearchRevisionIdsByFilter);
            }
            if (onGetSearchRevisionIdsByFilterCompletedDelegate == null)
            {
                onGetSearchRevisionIdsByFilterCompletedDelegate = new SendOrPostCallback(OnGetSearchRevisionIdsByFilterCompleted);
            }
            base.InvokeAsync(onBeginGetSearchRevisionIdsByFilterDelegate, new object[] { requestItem, filter }, onEndGetSearchRevisionIdsByFilterDelegate, onGetSearchRevisionIdsByFilterCompletedDelegate, userState);
        }

        /// <summary>
        /// Only the RequestItem is sent, and the result comes back as a List&lt;RevisionStatus&gt;
        /// from EndGetRevsionStatus.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginGetRevsionStatus(RequestItem requestItem, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetRevsionStatus(requestItem, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        List<RevisionStatus> ICXApi.EndGetRevsionStatus(IAsyncResult result)
        {
            return base.Channel.EndGetRevsionStatus(result);
        }

        /// <summary>
        /// A one-element array is expected, and the RequestItem is always at index 0.
        /// </summary>
        private IAsyncResult OnBeginGetRevsionStatus(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            return ((ICXApi)this).BeginGetRevsionStatus(requestItem, callback, asyncState);
        }

        /// <summary>
        /// The RevisionStatus list is wrapped for InvokeAsync in the same one-element form the
        /// other operations use.
        /// </summary>
        private object[] OnEndGetRevsionStatus(IAsyncResult result)
        {
            List<RevisionStatus> retVal = ((ICXApi)this).EndGetRevsionStatus(result);
            return new object[] { retVal };
        }

        /// <summary>
        /// Raises GetRevsionStatusCompleted with the wrapped list, or with the captured error if
        /// the call failed.
        /// </summary>
        private void OnGetRevsionStatusCompleted(object state)
        {
            if (GetRevsionStatusCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetRevsionStatusCompleted(this, new GetRevsionStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRevsionStatusAsync(RequestItem requestItem)
        {
            GetRevsionStatusAsync(requestItem, null);
        }

        /// <summary>
        /// Follows the same lazy-delegate and InvokeAsync pattern, passing a single-element
        /// argument array.
        /// </summary>
        public void GetRevsionStatusAsync(RequestItem requestItem, object userState)
        {
            if (onBeginGetRevsionStatusDelegate == null)
            {
                onBeginGetRevsionStatusDelegate = new BeginOperationDelegate(OnBeginGetRevsionStatus);
            }
            if (onEndGetRevsionStatusDelegate == null)
            {
                onEndGetRevsionStatusDelegate = new EndOperationDelegate(OnEndGetRevsionStatus);
            }
            if (onGetRevsionStatusCompletedDelegate == null)
            {
                onGetRevsionStatusCompletedDelegate = new SendOrPostCallback(OnGetRevsionStatusCompleted);
            }
            base.InvokeAsync(onBeginGetRevsionStatusDelegate, new object[] { requestItem }, onEndGetRevsionStatusDelegate, onGetRevsionStatusCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards the RequestItem unchanged. The matching End method returns a
        /// List&lt;DocRevisionType&gt;.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginGetRevsionType(RequestItem requestItem, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetRevsionType(requestItem, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        List<DocRevisionType> ICXApi.EndGetRevsionType(IAsyncResult result)
        {
            return base.Channel.EndGetRevsionType(result);
        }

        /// <summary>
        /// Reads index 0 only, in line with the one-element array built in GetRevsionTypeAsync.
        /// </summary>
        private IAsyncResult OnBeginGetRevsionType(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            return ((ICXApi)this).BeginGetRevsionType(requestItem, callback, asyncState);
        }

        /// <summary>
        /// Wraps the DocRevisionType list as the single result element.
        /// </summary>
        private object[] OnEndGetRevsionType(IAsyncResult result)
        {
            List<DocRevisionType> retVal = ((ICXApi)this).EndGetRevsionType(result);
            return new object[] { retVal };
        }

        /// <summary>
        /// Raises GetRevsionTypeCompleted only when handlers are attached.
        /// </summary>
        private void OnGetRevsionTypeCompleted(object state)
        {
            if (GetRevsionTypeCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetRevsionTypeCompleted(this, new GetRevsionTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRevsionTypeAsync(RequestItem requestItem)
        {
            GetRevsionTypeAsync(requestItem, null);
        }

        /// <summary>
        /// Builds the three delegates on the first call, then starts the call with [requestItem].
        /// </summary>
        public void GetRevsionTypeAsync(RequestItem requestItem, object userState)
        {
            if (onBeginGetRevsionTypeDelegate == null)
            {
                onBeginGetRevsionTypeDelegate = new BeginOperationDelegate(OnBeginGetRevsionType);
            }
            if (onEndGetRevsionTypeDelegate == null)
            {
                onEndGetRevsionTypeDelegate = new EndOperationDelegate(OnEndGetRevsionType);
            }
            if (onGetRevsionTypeCompletedDelegate == null)
            {
                onGetRevsionTypeCompletedDelegate = new SendOrPostCallback(OnGetRevsionTypeCompleted);
            }
            base.InvokeAsync(onBeginGetRevsionTypeDelegate, new object[] { requestItem }, onEndGetRevsionTypeDelegate, onGetRevsionTypeCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards to the channel. The End counterpart yields a List&lt;RevisionDiscipline&gt;.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginGetRevsionDiscipline(RequestItem requestItem, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetRevsionDiscipline(requestItem, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        List<RevisionDiscipline> ICXApi.EndGetRevsionDiscipline(IAsyncResult result)
        {
            return base.Channel.EndGetRevsionDiscipline(result);
        }

        /// <summary>
        /// Reads the single RequestItem that GetRevsionDisciplineAsync packed at index 0.
        /// </summary>
        private IAsyncResult OnBeginGetRevsionDiscipline(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            return ((ICXApi)this).BeginGetRevsionDiscipline(requestItem, callback, asyncState);
        }

        /// <summary>
        /// The RevisionDiscipline list becomes the one element of e.Results.
        /// </summary>
        private object[] OnEndGetRevsionDiscipline(IAsyncResult result)
        {
            List<RevisionDiscipline> retVal = ((ICXApi)this).EndGetRevsionDiscipline(result);
            return new object[] { retVal };
        }

        /// <summary>
        /// Raises GetRevsionDisciplineCompleted with typed args built from the posted state.
        /// </summary>
        private void OnGetRevsionDisciplineCompleted(object state)
        {
            if (GetRevsionDisciplineCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetRevsionDisciplineCompleted(this, new GetRevsionDisciplineCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRevsionDisciplineAsync(RequestItem requestItem)
        {
            GetRevsionDisciplineAsync(requestItem, null);
        }

        /// <summary>
        /// Follows the same pattern as the other operations, with a one-element argument array.
        /// </summary>
        public void GetRevsionDisciplineAsync(RequestItem requestItem, object userState)
        {
            if (onBeginGetRevsionDisciplineDelegate == null)
            {
                onBeginGetRevsionDisciplineDelegate = new BeginOperationDelegate(OnBeginGetRevsionDiscipline);
            }
            if (onEndGetRevsionDisciplineDelegate == null)
            {
                onEndGetRevsionDisciplineDelegate = new EndOperationDelegate(OnEndGetRevsionDiscipline);
            }
            if (onGetRevsionDisciplineCompletedDelegate == null)
            {
                onGetRevsionDisciplineCompletedDelegate = new SendOrPostCallback(OnGetRevsionDisciplineCompleted);
            }
            base.InvokeAsync(onBeginGetRevsionDisciplineDelegate, new object[] { requestItem }, onEndGetRevsionDisciplineDelegate, onGetRevsionDisciplineCompletedDelegate, userState);
        }

        /// <summary>
        /// Passes the list of folder ids to the channel, and the End counterpart returns a
        /// List&lt;Folder&gt;.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginGetFoldersWithCount(RequestItem requestItem, List<int> folderIds, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetFoldersWithCount(requestItem, folderIds, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        List<Folder> ICXApi.EndGetFoldersWithCount(IAsyncResult result)
        {
            return base.Channel.EndGetFoldersWithCount(result);
        }

        /// <summary>
        /// Layout is [requestItem, folderIds]. The list object is stored in the array and cast back
        /// as List&lt;int&gt;, so the element must be a List&lt;int&gt; and not some other
        /// collection type.
        /// </summary>
        private IAsyncResult OnBeginGetFoldersWithCount(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            List<int> folderIds = (List<int>)inValues[1];
            return ((ICXApi)this).BeginGetFoldersWithCount(requestItem, folderIds, callback, asyncState);
        }

        /// <summary>
        /// Wraps the returned Folder list as the single result element.
        /// </summary>
        private object[] OnEndGetFoldersWithCount(IAsyncResult result)
        {
            List<Folder> retVal = ((ICXApi)this).EndGetFoldersWithCount(result);
            return new object[] { retVal };
        }

        /// <summary>
        /// Raises GetFoldersWithCountCompleted only when subscribers exist.
        /// </summary>
        private void OnGetFoldersWithCountCompleted(object state)
        {
            if (GetFoldersWithCountCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetFoldersWithCountCompleted(this, new GetFoldersWithCountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetFoldersWithCountAsync(RequestItem requestItem, List<int> folderIds)
        {
            GetFoldersWithCountAsync(requestItem, folderIds, null);
        }

        /// <summary>
        /// The two-element array here defines the positions OnBeginGetFoldersWithCount unpacks.
        /// </summary>
        public void GetFoldersWithCountAsync(RequestItem requestItem, List<int> folderIds, object userState)
        {
            if (onBeginGetFoldersWithCountDelegate == null)
            {
                onBeginGetFoldersWithCountDelegate = new BeginOperationDelegate(OnBeginGetFoldersWithCount);
            }
            if (onEndGetFoldersWithCountDelegate == null)
            {
                onEndGetFoldersWithCountDelegate = new EndOperationDelegate(OnEndGetFoldersWithCount);
            }
            if (onGetFoldersWithCountCompletedDelegate == null)
            {
                onGetFoldersWithCountCompletedDelegate = new SendOrPostCallback(OnGetFoldersWithCountCompleted);
            }
            base.InvokeAsync(onBeginGetFoldersWithCountDelegate, new object[] { requestItem, folderIds }, onEndGetFoldersWithCountDelegate, onGetFoldersWithCountCompletedDelegate, userState);
        }

        /// <summary>
        /// Starts the upload through the channel with the target folder id and the file
        /// description. The End counterpart reports the outcome as a bool.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginUploadRevisionFile(RequestItem requestItem, int folderId, UploadFileInfo fileInfo, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUploadRevisionFile(requestItem, folderId, fileInfo, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        bool ICXApi.EndUploadRevisionFile(IAsyncResult result)
        {
            return base.Channel.EndUploadRevisionFile(result);
        }

        /// <summary>
        /// Layout is [requestItem, folderId, fileInfo], with folderId boxed as an int at index 1
        /// and the UploadFileInfo at index 2.
        /// </summary>
        private IAsyncResult OnBeginUploadRevisionFile(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            int folderId = (int)inValues[1];
            UploadFileInfo fileInfo = (UploadFileInfo)inValues[2];
            return ((ICXApi)this).BeginUploadRevisionFile(requestItem, folderId, fileInfo, callback, asyncState);
        }

        /// <summary>
        /// The bool is boxed into the one-element results array, so subscribers receive it through
        /// the typed args built from that array.
        /// </summary>
        private object[] OnEndUploadRevisionFile(IAsyncResult result)
        {
            bool retVal = ((ICXApi)this).EndUploadRevisionFile(result);
            return new object[] { retVal };
        }

        /// <summary>
        /// Raises UploadRevisionFileCompleted. A failed upload surfaces as e.Error rather than as
        /// an exception on the caller's thread.
        /// </summary>
        private void OnUploadRevisionFileCompleted(object state)
        {
            if (UploadRevisionFileCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                UploadRevisionFileCompleted(this, new UploadRevisionFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UploadRevisionFileAsync(RequestItem requestItem, int folderId, UploadFileInfo fileInfo)
        {
            UploadRevisionFileAsync(requestItem, folderId, fileInfo, null);
        }

        /// <summary>
        /// Packs the three upload arguments in the order OnBeginUploadRevisionFile reads them.
        /// </summary>
        public void UploadRevisionFileAsync(RequestItem requestItem, int folderId, UploadFileInfo fileInfo, object userState)
        {
            if (onBeginUploadRevisionFileDelegate == null)
            {
                onBeginUploadRevisionFileDelegate = new BeginOperationDelegate(OnBeginUploadRevisionFile);
            }
            if (onEndUploadRevisionFileDelegate == null)
            {
                onEndUploadRevisionFileDelegate = new EndOperationDelegate(OnEndUploadRevisionFile);
            }
            if (onUploadRevisionFileCompletedDelegate == null)
            {
                onUploadRevisionFileCompletedDelegate = new SendOrPostCallback(OnUploadRevisionFileCompleted);
            }
            base.InvokeAsync(onBeginUploadRevisionFileDelegate, new object[] { requestItem, folderId, fileInfo }, onEndUploadRevisionFileDelegate, onUploadRevisionFileCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards the TXInfo to the channel. The End counterpart returns a CreateTxResponse.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginCreateTx(RequestItem requestItem, TXInfo txInfo, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateTx(requestItem, txInfo, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        CreateTxResponse ICXApi.EndCreateTx(IAsyncResult result)
        {
            return base.Channel.EndCreateTx(result);
        }

        /// <summary>
        /// Layout is [requestItem, txInfo], and the TXInfo is read from index 1.
        /// </summary>
        private IAsyncResult OnBeginCreateTx(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            TXInfo txInfo = (TXInfo)inValues[1];
            return ((ICXApi)this).BeginCreateTx(requestItem, txInfo, callback, asyncState);
        }

        /// <summary>
        /// Wraps the CreateTxResponse as the single result element.
        /// </summary>
        private object[] OnEndCreateTx(IAsyncResult result)
        {
            CreateTxResponse retVal = ((ICXApi)this).EndCreateTx(result);
            return new object[] { retVal };
        }

        /// <summary>
        /// Raises CreateTxCompleted when handlers are attached, and otherwise drops the response.
        /// </summary>
        private void OnCreateTxCompleted(object state)
        {
            if (CreateTxCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                CreateTxCompleted(this, new CreateTxCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CreateTxAsync(RequestItem requestItem, TXInfo txInfo)
        {
            CreateTxAsync(requestItem, txInfo, null);
        }

        /// <summary>
        /// Caches the delegates on the first call and starts the call with the two-element array
        /// [requestItem, txInfo].
        /// </summary>
        public void CreateTxAsync(RequestItem requestItem, TXInfo txInfo, object userState)
        {
            if (onBeginCreateTxDelegate == null)
            {
                onBeginCreateTxDelegate = new BeginOperationDelegate(OnBeginCreateTx);
            }
            if (onEndCreateTxDelegate == null)
            {
                onEndCreateTxDelegate = new EndOperationDelegate(OnEndCreateTx);
            }
            if (onCreateTxCompletedDelegate == null)
            {
                onCreateTxCompletedDelegate = new SendOrPostCallback(OnCreateTxCompleted);
            }
            base.InvokeAsync(onBeginCreateTxDelegate, new object[] { requestItem, txInfo }, onEndCreateTxDelegate, onCreateTxCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the list of budget document ids as long values. The End counterpart returns a
        /// List&lt;ItemSync&gt;.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginGetBudgetItemIds(RequestItem requestItem, List<long> budgetDocIds, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetBudgetItemIds(requestItem, budgetDocIds, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        List<ItemSync> ICXApi.EndGetBudgetItemIds(IAsyncResult result)
        {
            return base.Channel.EndGetBudgetItemIds(result);
        }

        /// <summary>
        /// Index 1 must hold a List&lt;long&gt;. A List&lt;int&gt; placed there would make this
        /// cast throw, because generic lists with different element types are unrelated types.
        /// </summary>
        private IAsyncResult OnBeginGetBudgetItemIds(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            List<long> budgetDocIds = (List<long>)inValues[1];
            return ((ICXApi)this).BeginGetBudgetItemIds(requestItem, budgetDocIds, callback, asyncState);
        }

        /// <summary>
        /// The ItemSync list becomes the single element of the results array.
        /// </summary>
        private object[] OnEndGetBudgetItemIds(IAsyncResult result)
        {
            List<ItemSync> retVal = ((ICXApi)this).EndGetBudgetItemIds(result);
            return new object[] { retVal };
        }

        /// <summary>
        /// Raises GetBudgetItemIdsCompleted only when there are subscribers.
        /// </summary>
        private void OnGetBudgetItemIdsCompleted(object state)
        {
            if (GetBudgetItemIdsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetBudgetItemIdsCompleted(this, new GetBudgetItemIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetBudgetItemIdsAsync(RequestItem requestItem, List<long> budgetDocIds)
        {
            GetBudgetItemIdsAsync(requestItem, budgetDocIds, null);
        }

        /// <summary>
        /// Builds [requestItem, budgetDocIds] in the order OnBeginGetBudgetItemIds expects.
        /// </summary>
        public void GetBudgetItemIdsAsync(RequestItem requestItem, List<long> budgetDocIds, object userState)
        {
            if (onBeginGetBudgetItemIdsDelegate == null)
            {
                onBeginGetBudgetItemIdsDelegate = new BeginOperationDelegate(OnBeginGetBudgetItemIds);
            }
            if (onEndGetBudgetItemIdsDelegate == null)
            {
                onEndGetBudgetItemIdsDelegate = new EndOperationDelegate(OnEndGetBudgetItemIds);
            }
            if (onGetBudgetItemIdsCompletedDelegate == null)
            {
                onGetBudgetItemIdsCompletedDelegate = new SendOrPostCallback(OnGetBudgetItemIdsCompleted);
            }
            base.InvokeAsync(onBeginGetBudgetItemIdsDelegate, new object[] { requestItem, budgetDocIds }, onEndGetBudgetItemIdsDelegate, onGetBudgetItemIdsCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards the document id as a long to the channel. The End counterpart returns a bool.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ICXApi.BeginCheckIsFirstViewDoc(RequestItem requestItem, long docId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCheckIsFirstViewDoc(requestItem, docId, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        bool ICXApi.EndCheckIsFirstViewDoc(IAsyncResult result)
        {
            return base.Channel.EndCheckIsFirstViewDoc(result);
        }

        /// <summary>
        /// Layout is [requestItem, docId]. The unboxing cast to long needs a boxed long at index 1;
        /// a boxed int such as 5 stored there would throw InvalidCastException even though the
        /// value fits in a long.
        /// </summary>
        private IAsyncResult OnBeginCheckIsFirstViewDoc(object[] inValues, AsyncCallback callback, object asyncState)
        {
            RequestItem requestItem = (RequestItem)inValues[0];
            long docId = (long)inValues[1];
            return ((ICXApi)this).BeginCheckIsFirstViewDoc(requestItem, docId, callback, asyncState);
        }

        /// <summary>
        /// Boxes the bool into a one-element array so it fits the EndOperationDelegate shape used
        /// by InvokeAsync.
        /// </summary>
        private object[] OnEndCheckIsFirstViewDoc(IAsyncResult result)
        {
            bool retVal = ((ICXApi)this).EndCheckIsFirstViewDoc(result);
            return new object[] { retVal };
        }
    }
}
