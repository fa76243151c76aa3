/*
 * Exposes the ICXApi service contract through the event-based asynchronous pattern of ClientBase,
 * for operations that return revision id lists, single revisions, revision lists and revision file
 * chunks. Each public ...Async method caches three delegates and passes them, with a positional
 * object[] of arguments, to ClientBase.InvokeAsync. ClientBase calls the OnBegin delegate, which
 * unpacks the array and calls the explicit ICXApi Begin member, which forwards to the WCF Channel.
 * When the call finishes, the OnEnd delegate wraps the End result in a one-element array and the
 * OnCompleted delegate raises the matching ...Completed event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;

namespace LORDAVIO.Client.Connector.CXApi;

public partial class CXApiClient : ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi
{
    /// <summary>
    /// Starts the accessible-revision-ids call without blocking. The request item is the only
    /// argument, so the argument array has one element. The result arrives later through the
    /// completion delegate, never as a return value.
    /// </summary>
    public void GetAccessibleRevisionIdsAsync(RequestItem requestItem, object userState)
    {
        // Each delegate field is filled on the first call and reused by later calls on the same
        // client instance, so repeated calls do not allocate a new delegate each time.
        if (onBeginGetAccessibleRevisionIdsDelegate == null)
        {
            onBeginGetAccessibleRevisionIdsDelegate = OnBeginGetAccessibleRevisionIds;
        }
        if (onEndGetAccessibleRevisionIdsDelegate == null)
        {
            onEndGetAccessibleRevisionIdsDelegate = OnEndGetAccessibleRevisionIds;
        }
        if (onGetAccessibleRevisionIdsCompletedDelegate == null)
        {
            onGetAccessibleRevisionIdsCompletedDelegate = OnGetAccessibleRevisionIdsCompleted;
        }
        // InvokeAsync returns at once. It calls the begin delegate with the array, calls the end
        // delegate when the channel finishes, and then posts the completed delegate with an
        // InvokeAsyncCompletedEventArgs that carries the results, any error, the cancelled flag
        // and userState.
        InvokeAsync(onBeginGetAccessibleRevisionIdsDelegate, new object[1]
        {
            requestItem
        }, onEndGetAccessibleRevisionIdsDelegate, onGetAccessibleRevisionIdsCompletedDelegate, userState);
    }

    /// <summary>
    /// This is an explicit interface implementation, so it can be reached only through an ICXApi
    /// reference. EditorBrowsable Advanced hides it from default IntelliSense lists. Callers are
    /// expected to use the ...Async method instead.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    IAsyncResult ICXApi.BeginGetAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId, AsyncCallback callback, object asyncState)
    {
        // Channel is the proxy that ClientBase creates for ICXApi. The callback and asyncState
        // pass through unchanged, so ClientBase's own completion logic receives them back from the
        // channel.
        return Channel.BeginGetAccessibleRevisionIdsByFolderId(requestItem, folderId, callback, asyncState);
    }

    /// <summary>
    /// The IAsyncResult must be the one returned by the matching Begin call. Any service fault or
    /// communication exception surfaces here rather than in Begin.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    List<ItemSync> ICXApi.EndGetAccessibleRevisionIdsByFolderId(IAsyncResult result)
    {
        return Channel.EndGetAccessibleRevisionIdsByFolderId(result);
    }

    /// <summary>
    /// Adapter between ClientBase's untyped begin-delegate signature and the typed contract method.
    /// The indices read here must match the order in which GetAccessibleRevisionIdsByFolderIdAsync
    /// fills the array.
    /// </summary>
    private IAsyncResult OnBeginGetAccessibleRevisionIdsByFolderId(object[] inValues, AsyncCallback callback, object asyncState)
    {
        var requestItem = (RequestItem)inValues[0];
        // The int was boxed when it was put into the object[]. Unboxing must name the exact type:
        // a boxed 7 read back as (long) would throw InvalidCastException instead of converting.
        var folderId = (int)inValues[1];
        // The cast to ICXApi is required because explicit interface members are not visible on the
        // class type itself.
        return ((ICXApi)this).BeginGetAccessibleRevisionIdsByFolderId(requestItem, folderId, callback, asyncState);
    }

    /// <summary>
    /// ClientBase expects results as an object array. The List&lt;ItemSync&gt; becomes Results[0]
    /// of the completed event arguments.
    /// </summary>
    private object[] OnEndGetAccessibleRevisionIdsByFolderId(IAsyncResult result)
    {
        var item = ((ICXApi)this).EndGetAccessibleRevisionIdsByFolderId(result);
        return new object[1] { item };
    }

    /// <summary>
    /// Runs on the synchronization context that was current when the ...Async method was called,
    /// because ClientBase posts it through an AsyncOperation. Without such a context it runs on a
    /// pool thread.
    /// </summary>
    private void OnGetAccessibleRevisionIdsByFolderIdCompleted(object state)
    {
        // With no subscriber, the result and any error are dropped silently. A caller must attach
        // the handler before starting the call, or the outcome is lost.
        if (this.GetAccessibleRevisionIdsByFolderIdCompleted != null)
        {
            // The state object is always the InvokeAsyncCompletedEventArgs built by ClientBase. If
            // End threw, Error holds that exception and Results is null.
            var invokeAsyncCompletedEventArgs = (InvokeAsyncCompletedEventArgs)state;
            this.GetAccessibleRevisionIdsByFolderIdCompleted(this, new GetAccessibleRevisionIdsByFolderIdCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
        }
    }

    /// <summary>
    /// Convenience overload that passes a null userState, so the completed event cannot tell
    /// overlapping calls apart by their state.
    /// </summary>
    public void GetAccessibleRevisionIdsByFolderIdAsync(RequestItem requestItem, int folderId)
    {
        GetAccessibleRevisionIdsByFolderIdAsync(requestItem, folderId, null);
    }

    /// <summary>
    /// userState is returned unchanged in the event arguments. It lets a handler match each
    /// completion to its request when several folder ids are queried at the same time.
    /// </summary>
    public void GetAccessibleRevisionIdsByFolderIdAsync(RequestItem requestItem, int folderId, object userState)
    {
        if (onBeginGetAccessibleRevisionIdsByFolderIdDelegate == null)
        {
            onBeginGetAccessibleRevisionIdsByFolderIdDelegate = OnBeginGetAccessibleRevisionIdsByFolderId;
        }
        if (onEndGetAccessibleRevisionIdsByFolderIdDelegate == null)
        {
            onEndGetAccessibleRevisionIdsByFolderIdDelegate = OnEndGetAccessibleRevisionIdsByFolderId;
        }
        if (onGetAccessibleRevisionIdsByFolderIdCompletedDelegate == null)
        {
            onGetAccessibleRevisionIdsByFolderIdCompletedDelegate = OnGetAccessibleRevisionIdsByFolderIdCompleted;
        }
        // Element order is the contract with OnBeginGetAccessibleRevisionIdsByFolderId:
        // requestItem goes at index 0 and the boxed folderId at index 1.
        InvokeAsync(onBeginGetAccessibleRevisionIdsByFolderIdDelegate, new object[2] { requestItem, folderId }, onEndGetAccessibleRevisionIdsByFolderIdDelegate, onGetAccessibleRevisionIdsByFolderIdCompletedDelegate, userState);
    }

    /// <summary>
    /// Same forwarding as the single-folder variant, but it takes a list of folder ids in one
    /// request instead of one id.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    IAsyncResult ICXApi.BeginGetAccessibleRevisionIdsByFolderIds(RequestItem requestItem, List<int> folderIds, AsyncCallback callback, object asyncState)
    {
        return Channel.BeginGetAccessibleRevisionIdsByFolderIds(requestItem, folderIds, callback, asyncState);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    List<ItemSync> ICXApi.EndGetAccessibleRevisionIdsByFolderIds(IAsyncResult result)
    {
        return Channel.EndGetAccessibleRevisionIdsByFolderIds(result);
    }

    /// <summary>
    /// The list is a reference type, so index 1 is cast rather than unboxed. A null list passes
    /// through to the channel unchanged.
    /// </summary>
    private IAsyncResult OnBeginGetAccessibleRevisionIdsByFolderIds(object[] inValues, AsyncCallback callback, object asyncState)
    {
        var requestItem = (RequestItem)inValues[0];
        var folderIds = (List<int>)inValues[1];
        return ((ICXApi)this).BeginGetAccessibleRevisionIdsByFolderIds(requestItem, folderIds, callback, asyncState);
    }

    /// <summary>
    /// The wrapped list becomes Results[0] for
    /// GetAccessibleRevisionIdsByFolderIdsCompletedEventArgs.
    /// </summary>
    private object[] OnEndGetAccessibleRevisionIdsByFolderIds(IAsyncResult result)
    {
        var item = ((ICXApi)this).EndGetAccessibleRevisionIdsByFolderIds(result);
        return new object[1] { item };
    }

    /// <summary>
    /// Raises the event only when a handler is attached. Errors are reported through the event
    /// arguments, not thrown on this thread.
    /// </summary>
    private void OnGetAccessibleRevisionIdsByFolderIdsCompleted(object state)
    {
        if (this.GetAccessibleRevisionIdsByFolderIdsCompleted != null)
        {
            var invokeAsyncCompletedEventArgs = (InvokeAsyncCompletedEventArgs)state;
            this.GetAccessibleRevisionIdsByFolderIdsCompleted(this, new GetAccessibleRevisionIdsByFolderIdsCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
        }
    }

    public void GetAccessibleRevisionIdsByFolderIdsAsync(RequestItem requestItem, List<int> folderIds)
    {
        GetAccessibleRevisionIdsByFolderIdsAsync(requestItem, folderIds, null);
    }

    /// <summary>
    /// The three delegates for this operation have their own fields, separate from the
    /// single-folder operation, even though the signatures match.
    /// </summary>
    public void GetAccessibleRevisionIdsByFolderIdsAsync(RequestItem requestItem, List<int> folderIds, object userState)
    {
        if (onBeginGetAccessibleRevisionIdsByFolderIdsDelegate == null)
        {
            onBeginGetAccessibleRevisionIdsByFolderIdsDelegate = OnBeginGetAccessibleRevisionIdsByFolderIds;
        }
        if (onEndGetAccessibleRevisionIdsByFolderIdsDelegate == null)
        {
            onEndGetAccessibleRevisionIdsByFolderIdsDelegate = OnEndGetAccessibleRevisionIdsByFolderIds;
        }
        if (onGetAccessibleRevisionIdsByFolderIdsCompletedDelegate == null)
        {
            onGetAccessibleRevisionIdsByFolderIdsCompletedDelegate = OnGetAccessibleRevisionIdsByFolderIdsCompleted;
        }
        // Element order requestItem then folderIds must match the casts at indices 0 and 1 in
        // OnBeginGetAccessibleRevisionIdsByFolderIds.
        InvokeAsync(onBeginGetAccessibleRevisionIdsByFolderIdsDelegate, new object[2] { requestItem, folderIds }, onEndGetAccessibleRevisionIdsByFolderIdsDelegate, onGetAccessibleRevisionIdsByFolderIdsCompletedDelegate, userState);
    }

    /// <summary>
    /// Forwards the not-accessible query for one folder. It has the same shape as the accessible
    /// query and the same List&lt;ItemSync&gt; result type.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    IAsyncResult ICXApi.BeginGetNotAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId, AsyncCallback callback, object asyncState)
    {
        return Channel.BeginGetNotAccessibleRevisionIdsByFolderId(requestItem, folderId, callback, asyncState);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    List<ItemSync> ICXApi.EndGetNotAccessibleRevisionIdsByFolderId(IAsyncResult result)
    {
        return Channel.EndGetNotAccessibleRevisionIdsByFolderId(result);
    }

    /// <summary>
    /// Index 1 holds a boxed int, so it is read back as int. Any other numeric type in that slot
    /// would fail the unbox.
    /// </summary>
    private IAsyncResult OnBeginGetNotAccessibleRevisionIdsByFolderId(object[] inValues, AsyncCallback callback, object asyncState)
    {
        var requestItem = (RequestItem)inValues[0];
        var folderId = (int)inValues[1];
        return ((ICXApi)this).BeginGetNotAccessibleRevisionIdsByFolderId(requestItem, folderId, callback, asyncState);
    }

    private object[] OnEndGetNotAccessibleRevisionIdsByFolderId(IAsyncResult result)
    {
        var item = ((ICXApi)this).EndGetNotAccessibleRevisionIdsByFolderId(result);
        return new object[1] { item };
    }

    /// <summary>
    /// Converts ClientBase's completion state into the operation-specific event arguments for
    /// subscribers.
    /// </summary>
    private void OnGetNotAccessibleRevisionIdsByFolderIdCompleted(object state)
    {
        if (this.GetNotAccessibleRevisionIdsByFolderIdCompleted != null)
        {
            var invokeAsyncCompletedEventArgs = (InvokeAsyncCompletedEventArgs)state;
            this.GetNotAccessibleRevisionIdsByFolderIdCompleted(this, new GetNotAccessibleRevisionIdsByFolderIdCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
        }
    }

    public void GetNotAccessibleRevisionIdsByFolderIdAsync(RequestItem requestItem, int folderId)
    {
        GetNotAccessibleRevisionIdsByFolderIdAsync(requestItem, folderId, null);
    }

    /// <summary>
    /// Follows the same lazy-cache-then-InvokeAsync sequence as the other operations, using this
    /// operation's own delegate fields.
    /// </summary>
    public void GetNotAccessibleRevisionIdsByFolderIdAsync(RequestItem requestItem, int folderId, object userState)
    {
        if (onBeginGetNotAccessibleRevisionIdsByFolderIdDelegate == null)
        {
            onBeginGetNotAccessibleRevisionIdsByFolderIdDelegate = OnBeginGetNotAccessibleRevisionIdsByFolderId;
        }
        if (onEndGetNotAccessibleRevisionIdsByFolderIdDelegate == null)
        {
            onEndGetNotAccessibleRevisionIdsByFolderIdDelegate = OnEndGetNotAccessibleRevisionIdsByFolderId;
        }
        if (onGetNotAccessibleRevisionIdsByFolderIdCompletedDelegate == null)
        {
            onGetNotAccessibleRevisionIdsByFolderIdCompletedDelegate = OnGetNotAccessibleRevisionIdsByFolderIdCompleted;
        }
        InvokeAsync(onBeginGetNotAccessibleRevisionIdsByFolderIdDelegate, new object[2] { requestItem, folderId }, onEndGetNotAccessibleRevisionIdsByFolderIdDelegate, onGetNotAccessibleRevisionIdsByFolderIdCompletedDelegate, userState);
    }

    /// <summary>
    /// Unlike the folder queries, this operation takes no folder id. Its argument array therefore
    /// holds only the request item.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    IAsyncResult ICXApi.BeginGetLatestUploadedAccessibleRevisionIds(RequestItem requestItem, AsyncCallback callback, object asyncState)
    {
        return Channel.BeginGetLatestUploadedAccessibleRevisionIds(requestItem, callback, asyncState);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    List<ItemSync> ICXApi.EndGetLatestUploadedAccessibleRevisionIds(IAsyncResult result)
    {
        return Channel.EndGetLatestUploadedAccessibleRevisionIds(result);
    }

    /// <summary>
    /// Only index 0 is read here. Adding a parameter would require updating both this adapter and
    /// the array built in GetLatestUploadedAccessibleRevisionIdsAsync.
    /// </summary>
    private IAsyncResult OnBeginGetLatestUploadedAccessibleRevisionIds(object[] inValues, AsyncCallback callback, object asyncState)
    {
        var requestItem = (RequestItem)inValues[0];
        return ((ICXApi)this).BeginGetLatestUploadedAccessibleRevisionIds(requestItem, callback, asyncState);
    }

    private object[] OnEndGetLatestUploadedAccessibleRevisionIds(IAsyncResult result)
    {
        var item = ((ICXApi)this).EndGetLatestUploadedAccessibleRevisionIds(result);
        return new object[1] { item };
    }

    /// <summary>
    /// Same guarded raise as the other completion handlers. Without a subscriber nothing happens.
    /// </summary>
    private void OnGetLatestUploadedAccessibleRevisionIdsCompleted(object state)
    {
        if (this.GetLatestUploadedAccessibleRevisionIdsCompleted != null)
        {
            var invokeAsyncCompletedEventArgs = (InvokeAsyncCompletedEventArgs)state;
            this.GetLatestUploadedAccessibleRevisionIdsCompleted(this, new GetLatestUploadedAccessibleRevisionIdsCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
        }
    }

    public void GetLatestUploadedAccessibleRevisionIdsAsync(RequestItem requestItem)
    {
        GetLatestUploadedAccessibleRevisionIdsAsync(requestItem, null);
    }

    public void GetLatestUploadedAccessibleRevisionIdsAsync(RequestItem requestItem, object userState)
    {
        if (onBeginGetLatestUploadedAccessibleRevisionIdsDelegate == null)
        {
            onBeginGetLatestUploadedAccessibleRevisionIdsDelegate = OnBeginGetLatestUploadedAccessibleRevisionIds;
        }
        if (onEndGetLatestUploadedAccessibleRevisionIdsDelegate == null)
        {
            onEndGetLatestUploadedAccessibleRevisionIdsDelegate = OnEndGetLatestUploadedAccessibleRevisionIds;
        }
        if (onGetLatestUploadedAccessibleRevisionIdsCompletedDelegate == null)
        {
            onGetLatestUploadedAccessibleRevisionIdsCompletedDelegate = OnGetLatestUploadedAccessibleRevisionIdsCompleted;
        }
        // A single-element array, matching the single read in
        // OnBeginGetLatestUploadedAccessibleRevisionIds.
        InvokeAsync(onBeginGetLatestUploadedAccessibleRevisionIdsDelegate, new object[1]
        {
            requestItem
        }, onEndGetLatestUploadedAccessibleRevisionIdsDelegate, onGetLatestUploadedAccessibleRevisionIdsCompletedDelegate, userState);
    }

    /// <summary>
    /// Forwards the latest-accessible query for one folder. The result type is List&lt;ItemSync&gt;
    /// like the other id queries.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    IAsyncResult ICXApi.BeginGetLatestAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId, AsyncCallback callback, object asyncState)
    {
        return Channel.BeginGetLatestAccessibleRevisionIdsByFolderId(requestItem, folderId, callback, asyncState);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    List<ItemSync> ICXApi.EndGetLatestAccessibleRevisionIdsByFolderId(IAsyncResult result)
    {
        return Channel.EndGetLatestAccessibleRevisionIdsByFolderId(result);
    }

    /// <summary>
    /// Reads requestItem from index 0 and the boxed int folderId from index 1, in the order
    /// GetLatestAccessibleRevisionIdsByFolderIdAsync stores them.
    /// </summary>
    private IAsyncResult OnBeginGetLatestAccessibleRevisionIdsByFolderId(object[] inValues, AsyncCallback callback, object asyncState)
    {
        var requestItem = (RequestItem)inValues[0];
        var folderId = (int)inValues[1];
        return ((ICXApi)this).BeginGetLatestAccessibleRevisionIdsByFolderId(requestItem, folderId, callback, asyncState);
    }

    private object[] OnEndGetLatestAccessibleRevisionIdsByFolderId(IAsyncResult result)
    {
        var item = ((ICXApi)this).EndGetLatestAccessibleRevisionIdsByFolderId(result);
        return new object[1] { item };
    }

    /// <summary>
    /// Wraps ClientBase's state in GetLatestAccessibleRevisionIdsByFolderIdCompletedEventArgs
    /// before raising the event.
    /// </summary>
    private void OnGetLatestAccessibleRevisionIdsByFolderIdCompleted(object state)
    {
        if (this.GetLatestAccessibleRevisionIdsByFolderIdCompleted != null)
        {
            var invokeAsyncCompletedEventArgs = (InvokeAsyncCompletedEventArgs)state;
            this.GetLatestAccessibleRevisionIdsByFolderIdCompleted(this, new GetLatestAccessibleRevisionIdsByFolderIdCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
        }
    }

    public void GetLatestAccessibleRevisionIdsByFolderIdAsync(RequestItem requestItem, int folderId)
    {
        GetLatestAccessibleRevisionIdsByFolderIdAsync(requestItem, folderId, null);
    }

    public void GetLatestAccessibleRevisionIdsByFolderIdAsync(RequestItem requestItem, int folderId, object userState)
    {
        if (onBeginGetLatestAccessibleRevisionIdsByFolderIdDelegate == null)
        {
            onBeginGetLatestAccessibleRevisionIdsByFolderIdDelegate = OnBeginGetLatestAccessibleRevisionIdsByFolderId;
        }
        if (onEndGetLatestAccessibleRevisionIdsByFolderIdDelegate == null)
        {
            onEndGetLatestAccessibleRevisionIdsByFolderIdDelegate = OnEndGetLatestAccessibleRevisionIdsByFolderId;
        }
        if (onGetLatestAccessibleRevisionIdsByFolderIdCompletedDelegate == null)
        {
            onGetLatestAccessibleRevisionIdsByFolderIdCompletedDelegate = OnGetLatestAccessibleRevisionIdsByFolderIdCompleted;
        }
        InvokeAsync(onBeginGetLatestAccessibleRevisionIdsByFolderIdDelegate, new object[2] { requestItem, folderId }, onEndGetLatestAccessibleRevisionIdsByFolderIdDelegate, onGetLatestAccessibleRevisionIdsByFolderIdCompletedDelegate, userState);
    }

    /// <summary>
    /// Forwards the query for all revision ids in one folder, with no accessibility filter in the
    /// method name. It uses the same argument layout as the other single-folder calls.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    IAsyncResult ICXApi.BeginGetAllRevisionIdsByFolderId(RequestItem requestItem, int folderId, AsyncCallback callback, object asyncState)
    {
        return Channel.BeginGetAllRevisionIdsByFolderId(requestItem, folderId, callback, asyncState);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    List<ItemSync> ICXApi.EndGetAllRevisionIdsByFolderId(IAsyncResult result)
    {
        return Channel.EndGetAllRevisionIdsByFolderId(result);
    }

    /// <summary>
    /// The same positional unpacking as the other single-folder adapters. Index 1 must hold a boxed
    /// int.
    /// </summary>
    private IAsyncResult OnBeginGetAllRevisionIdsByFolderId(object[] inValues, AsyncCallback callback, object asyncState)
    {
        var requestItem = (RequestItem)inValues[0];
        var folderId = (int)inValues[1];
        return ((ICXApi)this).BeginGetAllRevisionIdsByFolderId(requestItem, folderId, callback, asyncState);
    }

    private object[] OnEndGetAllRevisionIdsByFolderId(IAsyncResult result)
    {
        var item = ((ICXApi)this).EndGetAllRevisionIdsByFolderId(result);
        return new object[1] { item };
    }

    private void OnGetAllRevisionIdsByFolderIdCompleted(object state)
    {
        if (this.GetAllRevisionIdsByFolderIdCompleted != null)
        {
            var invokeAsyncCompletedEventArgs = (InvokeAsyncCompletedEventArgs)state;
            this.GetAllRevisionIdsByFolderIdCompleted(this, new GetAllRevisionIdsByFolderIdCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
        }
    }

    public void GetAllRevisionIdsByFolderIdAsync(RequestItem requestItem, int folderId)
    {
        GetAllRevisionIdsByFolderIdAsync(requestItem, folderId, null);
    }

    /// <summary>
    /// The lazy delegate setup and InvokeAsync call mirror the other operations. Only the field and
    /// method names differ.
    /// </summary>
    public void GetAllRevisionIdsByFolderIdAsync(RequestItem requestItem, int folderId, object userState)
    {
        if (onBeginGetAllRevisionIdsByFolderIdDelegate == null)
        {
            onBeginGetAllRevisionIdsByFolderIdDelegate = OnBeginGetAllRevisionIdsByFolderId;
        }
        if (onEndGetAllRevisionIdsByFolderIdDelegate == null)
        {
            onEndGetAllRevisionIdsByFolderIdDelegate = OnEndGetAllRevisionIdsByFolderId;
        }
        if (onGetAllRevisionIdsByFolderIdCompletedDelegate == null)
        {
            onGetAllRevisionIdsByFolderIdCompletedDelegate = OnGetAllRevisionIdsByFolderIdCompleted;
        }
        InvokeAsync(onBeginGetAllRevisionIdsByFolderIdDelegate, new object[2] { requestItem, folderId }, onEndGetAllRevisionIdsByFolderIdDelegate, onGetAllRevisionIdsByFolderIdCompletedDelegate, userState);
    }

    /// <summary>
    /// This operation is keyed by a long document id rather than an int folder id, and it returns a
    /// single Revision instead of a list.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    IAsyncResult ICXApi.BeginGetLatestAccessibleRevision(RequestItem requestItem, long registerDocId, AsyncCallback callback, object asyncState)
    {
        return Channel.BeginGetLatestAccessibleRevision(requestItem, registerDocId, callback, asyncState);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Revision ICXApi.EndGetLatestAccessibleRevision(IAsyncResult result)
    {
        return Channel.EndGetLatestAccessibleRevision(result);
    }

    private IAsyncResult OnBeginGetLatestAccessibleRevision(object[] inValues, AsyncCallback callback, object asyncState)
    {
        var requestItem = (RequestItem)inValues[0];
        // registerDocId was boxed as long in GetLatestAccessibleRevisionAsync, so it must be
        // unboxed as long. For example, a boxed int 42 read as (long) here would throw
        // InvalidCastException.
        var registerDocId = (long)inValues[1];
        return ((ICXApi)this).BeginGetLatestAccessibleRevision(requestItem, registerDocId, callback, asyncState);
    }

    private object[] OnEndGetLatestAccessibleRevision(IAsyncResult result)
    {
        var latestAccessibleRevision = ((ICXApi)this).EndGetLatestAccessibleRevision(result);
        return new object[1] { latestAccessibleRevision };
    }

    /// <summary>
    /// Raises GetLatestAccessibleRevisionCompleted with the single-revision result, or with the
    /// error captured by ClientBase.
    /// </summary>
    private void OnGetLatestAccessibleRevisionCompleted(object state)
    {
        if (this.GetLatestAccessibleRevisionCompleted != null)
        {
            var invokeAsyncCompletedEventArgs = (InvokeAsyncCompletedEventArgs)state;
            this.GetLatestAccessibleRevisionCompleted(this, new GetLatestAccessibleRevisionCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
        }
    }

    public void GetLatestAccessibleRevisionAsync(RequestItem requestItem, long registerDocId)
    {
        GetLatestAccessibleRevisionAsync(requestItem, registerDocId, null);
    }

    public void GetLatestAccessibleRevisionAsync(RequestItem requestItem, long registerDocId, object userState)
    {
        if (onBeginGetLatestAccessibleRevisionDelegate == null)
        {
            onBeginGetLatestAccessibleRevisionDelegate = OnBeginGetLatestAccessibleRevision;
        }
        if (onEndGetLatestAccessibleRevisionDelegate == null)
        {
            onEndGetLatestAccessibleRevisionDelegate = OnEndGetLatestAccessibleRevision;
        }
        if (onGetLatestAccessibleRevisionCompletedDelegate == null)
        {
            onGetLatestAccessibleRevisionCompletedDelegate = OnGetLatestAccessibleRevisionCompleted;
        }
        // The boxed long at index 1 pairs with the (long) unbox in
        // OnBeginGetLatestAccessibleRevision.
        InvokeAsync(onBeginGetLatestAccessibleRevisionDelegate, new object[2] { requestItem, registerDocId }, onEndGetLatestAccessibleRevisionDelegate, onGetLatestAccessibleRevisionCompletedDelegate, userState);
    }

    /// <summary>
    /// Requests full Revision objects for a list of revision ids and returns them as a
    /// List&lt;Revision&gt;.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    IAsyncResult ICXApi.BeginGetRevisions(RequestItem requestItem, List<int> revisionIds, AsyncCallback callback, object asyncState)
    {
        return Channel.BeginGetRevisions(requestItem, revisionIds, callback, asyncState);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    List<Revision> ICXApi.EndGetRevisions(IAsyncResult result)
    {
        return Channel.EndGetRevisions(result);
    }

    /// <summary>
    /// Index 1 is cast to List&lt;int&gt;. Only two elements are read from the array.
    /// </summary>
    private IAsyncResult OnBeginGetRevisions(object[] inValues, AsyncCallback callback, object asyncState)
    {
        var requestItem = (RequestItem)inValues[0];
        var revisionIds = (List<int>)inValues[1];
        return ((ICXApi)this).BeginGetRevisions(requestItem, revisionIds, callback, asyncState);
    }

    private object[] OnEndGetRevisions(IAsyncResult result)
    {
        var item = ((ICXApi)this).EndGetRevisions(result);
        return new object[1] { item };
    }

    private void OnGetRevisionsCompleted(object state)
    {
        if (this.GetRevisionsCompleted != null)
        {
            var invokeAsyncCompletedEventArgs = (InvokeAsyncCompletedEventArgs)state;
            this.GetRevisionsCompleted(this, new GetRevisionsCompletedEventArgs(invokeAsyncCompletedEventArgs.Results, invokeAsyncCompletedEventArgs.Error, invokeAsyncCompletedEventArgs.Cancelled, invokeAsyncCompletedEventArgs.UserState));
        }
    }

    /// <summary>
    /// Forwards to the four-argument overload with a null userState.
    /// </summary>
    public void GetRevisionsAsync(RequestItem requestItem, List<int> revisionIds, bool includeRetired = false)
    {
        GetRevisionsAsync(requestItem, revisionIds, includeRetired, null);
    }

    public void GetRevisionsAsync(RequestItem requestItem, List<int> revisionIds, bool includeRetired, object userState)
    {
        if (onBeginGetRevisionsDelegate == null)
        {
            onBeginGetRevisionsDelegate = OnBeginGetRevisions;
        }
        if (onEndGetRevisionsDelegate == null)
        {
            onEndGetRevisionsDelegate = OnEndGetRevisions;
        }
        if (onGetRevisionsCompletedDelegate == null)
        {
            onGetRevisionsCompletedDelegate = OnGetRevisionsCompleted;
        }
        // The array carries requestItem and revisionIds only, in the two slots that
        // OnBeginGetRevisions reads.
        InvokeAsync(onBeginGetRevisionsDelegate, new object[2] { requestItem, revisionIds }, onEndGetRevisionsDelegate, onGetRevisionsCompletedDelegate, userState);
    }

    /// <summary>
    /// Fetches file content for one revision, addressed by a revision id and a chunk id, and
    /// returns a FileResponse.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    IAsyncResult ICXApi.BeginGetRevisionFile(RequestItem requestItem, int revisionId, int chunkId, AsyncCallback callback, object asyncState)
    {
        return Channel.BeginGetRevisionFile(requestItem, revisionId, chunkId, callback, asyncState);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    FileResponse ICXApi.EndGetRevisionFile(IAsyncResult result)
    {
        return Channel.EndGetRevisionFile(result);
    }

    /// <summary>
    /// Three positional arguments: requestItem at index 0, revisionId at index 1 and chunkId at
    /// index 2, each unboxed as int.
    /// </summary>
    private IAsyncResult OnBeginGetRevisionFile(object[] inValues, AsyncCallback callback, object asyncState)
    {
        var requestItem = (RequestItem)inValues[0];
        var revisionId = (int)inValues[1];
        var chunkId = (int)inValues[2];
        return ((ICXApi)this).BeginGetRevisionFile(requestItem, revisionId, chunkId, callback, asyncState);
    }

    /// <summary>
    /// Wraps the FileResponse in a one-element array, the result shape that ClientBase's completion
    /// path expects.
    /// </summary>
    private object[] OnEndGetRevisionFile(IAsyncResult result)
    {
        var item = ((ICXApi)this).EndGetRevisionFile(result);
        return new object[1] { item };
    }
}
