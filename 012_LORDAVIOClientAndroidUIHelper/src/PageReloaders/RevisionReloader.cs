/*
 * Reloads the register revision list after a sync request completes. It uses the request's
 * ObjectId, cast to int, and its PrjUserId. The repository is taken once, at construction.
 */
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Android.UIHelper.PageReloaders
{
    public class RevisionReloader : UiResponseBase
    {
        private RegisterRevisionBindRepository _registerRevisionBindRepository;

        public RevisionReloader()
        {
            _registerRevisionBindRepository = RunTimeBindRepositoryFactory.Currnet.RegisterRevisionBindRepository;
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            _registerRevisionBindRepository.LoadRevisionAsync((int)request.SyncRequest.ObjectId, request.SyncRequest.PrjUserId);
        }

        /// <summary>
        /// The body is empty, so nothing in this class runs when a task completes.
        /// </summary>
        public override void OnTaskCompleted(SyncTaskExecuter task)
        {
        }
    }
}
