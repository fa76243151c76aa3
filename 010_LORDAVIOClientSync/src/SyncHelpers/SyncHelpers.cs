/*
 * Declares a progress-kind enum and the delegate shapes the sync code uses: a task factory that
 * takes a splitter and a group of ids, and invokers that fetch ids or objects for a request item.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public enum ProgressType
    {
        Nornal = 1,
        RevisionFile = 2,
        RevisionThumb = 3,
        UploadAttachment = 4
    }
}

namespace LORDAVIO.Client.Sync
{
    public delegate SyncTaskExecuter CreateSyncTask(SyncRequestSplitter syncRequest, IEnumerable<ItemSync> ids);

    public delegate IEnumerable<ItemSync> GetServiceObjectsIdsInvoker(RequestItem requestItem);

    /// <summary>
    /// The out modifier makes TObject covariant, so an invoker of a derived type can be used where
    /// one of a base type is expected.
    /// </summary>
    public delegate IEnumerable<TObject> GetServiceObjectsInvoker<out TObject>(RequestItem requestItem);
}
