/*
 * Reloads the main page's folder list each time a sync request completes, whatever the request or
 * result. The repository is taken once, at construction, from the runtime factory.
 */
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Android.UIHelper.PageReloaders
{
    public class FoldersReloader : UiResponseBase
    {
        private MainPageBindRepository _mainPageBindRepository;

        public FoldersReloader()
        {
            _mainPageBindRepository = RunTimeBindRepositoryFactory.Currnet.MainPageBindRepository;
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            _mainPageBindRepository.LoadFoldersAsync();
        }
    }
}
