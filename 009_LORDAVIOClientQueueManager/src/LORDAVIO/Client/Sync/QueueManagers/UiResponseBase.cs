/*
 * Supplies empty virtual hooks for the start and completion of requests and tasks, plus an empty
 * Dispose, so a subclass overrides only what it needs. SyncRequestSplitter.OnRequestCompleted
 * calls OnRequestCompleted after a successful request has been stored.
 */
using System;

namespace LORDAVIO.Client.Sync.QueueManagers
{
    using QueueManager;

    public class UiResponseBase : IDisposable
    {
        #region Public Methods
		public virtual void OnRequestBegin(SyncRequestSplitter request)
        {
        }

		public virtual void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
        }

		public virtual void OnTaskBegin(SyncTaskExecuter task)
        {
        }

		public virtual void OnTaskCompleted(SyncTaskExecuter task)
        {
        }
        
        public virtual void Dispose()
        {
        }
        #endregion
    }
}
