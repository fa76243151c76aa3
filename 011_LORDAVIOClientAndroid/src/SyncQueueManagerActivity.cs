/*
 * Shows the sync queue and toggles between the list and an offline message as network reachability
 * changes. OnCreate builds the views and hands the adapter a list it keeps for the activity's
 * life. It then subscribes to several events and starts an asynchronous load. When the load
 * completes, the handler filters the results, merges in failed requests and sorts them. It works
 * out which requests are still pending, then refills the adapter's list on the UI thread. The Sync
 * button starts a full sync on a worker thread, and OnDestroy detaches every handler that was
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

namespace LORDAVIO.Client.Android
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SyncQueueManagerActivity : BaseActivity
    {
        /// <summary>
        /// Assigned in GetSyncProgressData, which OnCreate calls; OnDestroy detaches from it, so it
        /// must be set before destruction.
        /// </summary>
        private QueueManagerPageBindRepository _queueManagerBindRepository;

        const string ALERT_VIEW_TITLE = "Progress";
        const string ALERT_VIEW_SUB_TITLE = "Current uploads/downloads";
        const string OFFLIEN_MESSAGE_TITLE = "No Internet connection";
        const string OFFLINE_MESSAGE = "Please connect to a Wi-fi or cellular data network to begin " +
                                       "Synchronising your phone with Example Suite";

        const string FAILED_REQUEST_MESSAGE = "Some items failed to synchronise succesfully. Click Synchronise to try again";
        const string SYNCBUTTON_TITLE = "Synchronise";
        const string INDICATOR_TEXT = "Loading...";

        TextView _backText;
        TextView _syncText;
        TextView _offlineTitle;
        TextView _offlineMessage;
        ListView _syncQueueManagerList;
        SyncItemAdapter syncAdapter;
        View _indicator;
        /// <summary>
        /// The adapter keeps this exact list, so UpdateUI clears and refills it instead of
        /// replacing it.
        /// </summary>
        private List<SyncRequest> syncAdapterDataList;

        /// <summary>
        /// These three lists are replaced wholesale on each load. SyncNormalRequestList holds only
        /// waiting or in-progress requests and decides whether Sync can be enabled.
        /// </summary>
        public IList<SyncRequest> SyncRequestList { get; set; }
        public IList<SyncRequest> SyncNormalRequestList { get; set; }
        public IList<SyncRequest> SyncFailedRequestList { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetTheme(global::Android.Resource.Style.ThemeLightNoTitleBar);
            SetContentView(Resource.Layout.screen_sync_queue_manager);

            SyncRequestList = new List<SyncRequest>();
            SyncNormalRequestList = new List<SyncRequest>();
            SyncFailedRequestList = new List<SyncRequest>();
            this.syncAdapterDataList = new List<SyncRequest>();
            InitView();
            GetSyncProgressData();
            SyncManager.Current.NetworkDetector.ReachabilityUpdated += HandleReachabilityUpdated;
            SyncManager.Current.RequestProcessor.RequestCompleted += HandleRequestCompleted;
        }

        private void HandleRequestCompleted(object sender, EventArgs e)
        {
            // The completion event is handled on the UI thread before touching the button. Sync is
            // enabled only when the last loaded list was empty.
            RunOnUiThread(() =>
            {
                if (SyncRequestList.Count == 0)
                {
                    UpdateSyncText(true);
                }
            });
        }

        void syncButton_Clicked(object sender, EventArgs e)
        {
            // Runs off the UI thread. It performs a full sync, then syncs notifications, then
            // retries failed tasks as a user-sourced request.
            ThreadPool.QueueUserWorkItem(async => {
                FullSyncHelper.FullSync();
                FullSyncHelper.SyncNotifications();
                SyncFactory.RetryFailedTasks(null, SyncRequestSourceType.User, 5, null, new SyncRequestComparable(), 0);
            });
        }

        void InitView()
        {
            _backText = FindViewById<TextView>(Resource.Id.sync_queue_back);
            _syncText = FindViewById<TextView>(Resource.Id.sync_queue_sync);
            _offlineTitle = FindViewById<TextView>(Resource.Id.sync_queue_offline_title);
            _offlineMessage = FindViewById<TextView>(Resource.Id.sync_queue_offline_info);
            _syncQueueManagerList = FindViewById<ListView>(Resource.Id.sync_queue_manager_list);

            _indicator = this.FindViewById(Resource.Id.indicatorPopupView);

            _syncText.Click += syncButton_Clicked;
            // The button starts disabled until loaded data and network state decide otherwise.
            UpdateSyncText(false);
            _backText.Click += (s,e) => { OnBackPressed(); };
            syncAdapter = new SyncItemAdapter(this.syncAdapterDataList);
            _syncQueueManagerList.Adapter = syncAdapter;
            // The loading indicator stays visible until the first completed load reaches UpdateUI.
            _indicator.Visibility = ViewStates.Visible;
        }

        private void UpdateSyncText(bool enable)
        {
            _syncText.Enabled = enable;
            // Selected is always the inverse of Enabled, so a disabled button is in the selected
            // state.
            _syncText.Selected = !enable;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // When online, nothing changes here; when offline, the offline message is shown and
            // the button is disabled right away.
            if (SyncConnectionManager.NetworkConnected)
            {
                return;
            }

            UpdateUIWhenNetworkChanged();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // After a one-second delay on a background task, SettingFragment.IsClickedFullSyn is
            // reset to false.
            System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(() => {
                    System.Threading.Thread.Sleep(1000);
                    SettingFragment.IsClickedFullSyn = false;
                });
                task.Start();
        }

        public override void Finish()
        {
            base.Finish();
            OverridePendingTransition(Resource.Animation.Left_In, Resource.Animation.Right_Out);
        }

        protected override void OnDestroy()
        {
            // Detaches the handlers attached in OnCreate and GetSyncProgressData so they do not call
            // into a destroyed activity.
            SyncSpinnerManager.Instance.UpdateQueueManagerHandler -= QueueManagerBindRepository_SyncRequestUpdated;
            SyncManager.Current.NetworkDetector.ReachabilityUpdated -= HandleReachabilityUpdated;
            SyncManager.Current.RequestProcessor.RequestCompleted -= HandleRequestCompleted;
            _queueManagerBindRepository.LoadQueueManagerListCompleted -=
                QueueManagerBindRepository_LoadQueueManagerListCompleted;
            base.OnDestroy();
        }

        void HandleReachabilityUpdated(object sender, ReachabilityEventArgs e)
        {
            UpdateUIWhenNetworkChanged();
        }

        public void UpdateUIWhenNetworkChanged()
        {
            SetUIElementVisiable(SyncConnectionManager.NetworkConnected);
        }

        /// <summary>
        /// Offline: the message is visible, the list is gone and Sync is disabled. Online with no
        /// sync running and at least one failed task: Sync is enabled. Otherwise Sync is enabled
        /// only if no sync is running and no request is waiting or in progress. For example, online
        /// and idle with two waiting requests leaves Sync disabled.
        /// </summary>
        private void SetUIElementVisiable(bool networkConnected)
        {
            _offlineTitle.Visibility = networkConnected ? ViewStates.Gone : ViewStates.Visible;
            _offlineMessage.Visibility = _offlineTitle.Visibility;
            _syncQueueManagerList.Visibility = !networkConnected ? ViewStates.Gone : ViewStates.Visible;

            if (networkConnected)
            {
                if (!SyncSpinnerManager.Instance.SyncIsRunning && SyncSpinnerManager.Instance.SyncFailedTaskList.Count > 0)
                {
                    UpdateSyncText(true);
                }
                else
                {
                    var syncEnable = !SyncSpinnerManager.Instance.SyncIsRunning && SyncNormalRequestList.Count == 0;
                
                    UpdateSyncText(syncEnable);
                }
            }
            else
            {
                UpdateSyncText(false);
            }
        }

        private void GetFailedRequests()
        {
            // Failed requests whose Id is not already in the list are appended, so a duplicate Id
            // is added once.
            SyncFailedRequestList = SyncManager.Current.SyncService.GetFailedRequests();
            foreach (var failRequest in SyncFailedRequestList)
            {
                var exist = SyncRequestList.Select(x => x.Id).Contains(failRequest.Id);
                if (!exist)
                {
                    SyncRequestList.Add(failRequest);
                }
            }

            // Builds a new list sorted by Priority, highest first, then by Id ascending.
            // Priorities 5 and 1 put the 5 first, and equal priorities put the lower Id first.
            SyncRequestList = SyncRequestList.OrderByDescending(x => x.Priority).ThenBy(x => x.Id).ToList();
        }

        private void GetSyncProgressData()
        {
            _queueManagerBindRepository = RunTimeBindRepositoryFactory.Currnet.QueueManagerPageBindRepository;
            // Both handlers are attached before the load starts, so an early completion is not
            // missed.
            SyncSpinnerManager.Instance.UpdateQueueManagerHandler += QueueManagerBindRepository_SyncRequestUpdated;
            _queueManagerBindRepository.LoadQueueManagerListCompleted +=
                QueueManagerBindRepository_LoadQueueManagerListCompleted;
            LoadQueueManagerList();
        }

        void QueueManagerBindRepository_SyncRequestUpdated(object sender, EventArgs e)
        {
            // Any update reported by the spinner manager triggers a full reload rather than a
            // partial change.
            LoadQueueManagerList();
        }

        void QueueManagerBindRepository_LoadQueueManagerListCompleted(object sender, ParameterEventArgs<IList<SyncRequest>> e)
        {
            // Null event args or a null list leave the current lists, the rows and the indicator
            // unchanged.
            var requestList = e?.Parameter1;
            if (requestList == null)
            {
                return;
            }

            // Requests whose SplitterObjectType is SendClientErrorRequest's assembly-qualified
            // name are left out of the loaded list.
            SyncRequestList = requestList.Where(x => x.SplitterObjectType !=
                                                     typeof(SendClientErrorRequest).AssemblyQualifiedName).ToList();
            // Runs after the filter because it appends to and reorders SyncRequestList.
            GetFailedRequests();

            // Computed after the merge so it reflects the final list used for display.
            SyncNormalRequestList = SyncRequestList.Where(x => x.Status == SyncRequestStatusType.InProgress ||
                                                         x.Status == SyncRequestStatusType.Waiting).ToList();


            UpdateUI();
        }

        private void LoadQueueManagerList()
        {
            // Returns without waiting; results arrive through LoadQueueManagerListCompleted.
            _queueManagerBindRepository.LoadQueueManagerListAsync();
        }

        private void UpdateUI()
        {
            // The shared list is changed and NotifyDataSetChanged is called in the same UI-thread
            // step, so the list view never sees new contents without the notification.
            RunOnUiThread(() =>
            {
                this.syncAdapterDataList.Clear();
                this.syncAdapterDataList.AddRange(this.SyncRequestList);
                syncAdapter.NotifyDataSetChanged();
                _indicator.Visibility = ViewStates.Gone;
                SetUIElementVisiable(SyncConnectionManager.NetworkConnected);
            });
        }
    }
}
