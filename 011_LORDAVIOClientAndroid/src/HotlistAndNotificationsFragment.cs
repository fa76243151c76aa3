/*
 * Drives a three-tab home screen: a Hotlist of document groups, a MyDocs subset of those groups
 * authored by the current user, and a Notifications list with filtering and multi-select tick-off.
 * The order of setup matters. OnCreateView builds the views and registers an idle handler.
 * OnActivityCreated wires the notification repository before the hotlist, which subscribes to that
 * same repository, and queues background loads. QueueIdle later builds the filter sheet, the
 * search animations and the click events. Data comes back through repository completion events: a
 * finished server download sets a flag and triggers a local reload, whose handler rebuilds the
 * lists and posts adapter refreshes to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Views.Animations;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.PageReloaders;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector.ClientObjects;
using static Android.Views.ViewGroup;
using AndroidX.Fragment.App;
using System.Collections;
using System.Runtime.ExceptionServices;
namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Implements MessageQueue.IIdleHandler so that QueueIdle runs once on the main looper after
    /// the view is created. State shared by the three tabs lives in segmentBar.SelectSegment and in
    /// the flags IsShowHotList, IsShowMyDocs, IsSearch and IsNotificationSearch.
    /// </summary>
    public class HotlistAndNotificationsFragment
        : BaseFragment,
            MessageQueue.IIdleHandler
    {
        /// <summary>
        /// Repository taken from the factory in OnCreate. It performs the local notification
        /// tick-off and raises TickoffNotificationCompleted, which reloads notifications.
        /// </summary>
        MainPageBindRepository _mainPageRepository;
        /// <summary>
        /// Created fresh in InitNotifications. It serves notification loads and downloads and is
        /// also passed to the hotlist download, whose completion event is subscribed on it, so it
        /// must exist before InitHotlist runs.
        /// </summary>
        NotificationListBindRepository bindRepository;
        /// <summary>
        /// Shared document-list repository whose LoadDocumentListCompleted event delivers locally
        /// loaded hotlist documents. The handler is detached in OnDestroy because the repository
        /// comes from a shared factory.
        /// </summary>
        DocumentListPageBindRepository bindDocumentRepository;
        /// <summary>
        /// 记录从服务器上拉取回来的 hotlist document ids
        /// </summary>
        public IList<long> HotlistVaildIDs = new List<long>();

        public override string TagTitle
        {
            get { return "HotlistAndNotification"; }
        }

        /// <summary>
        /// Full groups built by the last local load; the public properties below return these
        /// unless a search filter is active.
        /// </summary>
        IList<ModuleGroup<CxDocument>> _HotlistDoucments = new List<ModuleGroup<CxDocument>>();
        IList<ModuleGroup<CxDocument>> _MyDocsDoucments = new List<ModuleGroup<CxDocument>>();
        /// <summary>
        /// Filtered groups for whichever document tab is being searched. Both the Hotlist and
        /// MyDocs searches write here, so the MyDocsDoucments getter also returns this list.
        /// </summary>
        IList<ModuleGroup<CxDocument>> searchHotlistDoucments;

        IList<ModuleGroup<CxDocument>> searchMyDocsDoucments;
        /// <summary>
        /// Merged notification list kept by HandleLoadNotificationsCompleted. DisplayItems is
        /// either this same instance or a filtered copy made by the filter sheet, and SearchResults
        /// is the popup's filtered subset.
        /// </summary>
        public IList<NotificationItem> NotificationItems { get; set; }
        /// <summary>
        /// NotificationId values of the rows ticked in edit mode; BtnDelete_HandleClicked maps them
        /// back to items and sends those items' DocumentId values.
        /// </summary>
        public IList<int> TickOfNotificationItemList = new List<int>();
        public IList<NotificationItem> DisplayItems { get; set; }
        public IList<NotificationItem> SearchResults { get; set; }

        /// <summary>
        /// Hotlist query built lazily on the first load and then reused, so every later load passes
        /// the same criteria object.
        /// </summary>
        Favourite hotlistFavourite;

        /// <summary>
        /// Set when a group is opened from a list or a search result. While it is set, the popup's
        /// dismiss handler does not reset the search state, so OnCreateView, OnHiddenChanged and
        /// OnResume can restore or clear the search view on return.
        /// </summary>
        public bool IsItemSelected;
        /// <summary>
        /// Tab flags: Hotlist when IsShowHotList is set, MyDocs when IsShowMyDocs is set, otherwise
        /// Notifications; StatusSegmentValueChanged keeps them in step with segmentBar.
        /// </summary>
        public bool IsShowHotList = true;

        public IList<ModuleGroup<CxDocument>> HotlistDoucments
        {
            get { 
                // Example: with ForSearchString "site" and IsSearch true this returns
                // searchHotlistDoucments; with an empty string it returns the full list even while
                // IsSearch is true, so an empty query shows everything.
                if(string.IsNullOrEmpty(this.ForSearchString))
                    return this._HotlistDoucments;
                else if (this.IsSearch)
                    return searchHotlistDoucments;
                return this._HotlistDoucments;
            }
            set { this._HotlistDoucments = value; }
        }
        public IList<ModuleGroup<CxDocument>> MyDocsDoucments
        {
            get {
                // Returns searchHotlistDoucments while searching because the MyDocs search in
                // HandleAnimationEnd stores its results in that same field.
                if (string.IsNullOrEmpty(this.ForSearchString))
                    return this._MyDocsDoucments;
                else if (this.IsSearch)
                    return searchHotlistDoucments;
                return this._MyDocsDoucments;
            }
            set { this._MyDocsDoucments = value; }
        }
        /// <summary>
        /// Group to open next; it must be set before GoToHolistView, which reads its ID and Items.
        /// </summary>
        public ModuleGroup<CxDocument> SelectedDoucmentsGoups { get; set; }
        public string ForSearchString { get; set; }
        public long SelectedDocumentId { get; set; }
        public CxDocument SelectedDocument { get; set; }

        /// <summary>
        /// Raises PropertyChanged only when set to true, and HandlePropertyChanged answers by
        /// reloading notifications; setting false changes the value silently.
        /// </summary>
        public bool MyDocumentIsSave
        {
            get { return _mydocumentissave; }
            set
            {
                _mydocumentissave = value;
                if (_mydocumentissave)
                {
                    OnPropertyChanged("MyDocumentIsSave");
                }
            }
        }

        /// <summary>
        /// Resets the static conflict flag so the conflict overlay can appear once for this
        /// instance, reads the stored settings, and subscribes to tick-off completion, which
        /// OnDestroy removes again.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HotlistAndNotificationsFragment.alertConflict = false;
            GetCheckForUpdateInfoToKeyChain();
            this.PropertyChanged += HandlePropertyChanged;

            _mainPageRepository = Android.UIHelper.BindRepositories.RunTimeBindRepositoryFactory.Currnet.MainPageBindRepository;
            _mainPageRepository.TickoffNotificationCompleted += HandleTickoffNotificationCompleted;
        }

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState
        )
        {
            var rootView = inflater.Inflate(Resource.Layout.frag_hotlist_Notification_view, container, false);
            this.InitView(rootView);

            // When returning from the group view with the search popup kept, the root is hidden
            // and the header is shifted up at once by a zero-duration animation, so the restored
            // popup sits over an already-moved header; OnResume sets the duration back to 200 ms.
            if (IsItemSelected && popupWindow != null)
            {
                rootView.Alpha = 0;
                upAnimation.Duration = 0;
                ((ViewGroup)headTitleBar.Parent).StartAnimation(upAnimation);

            }
            // QueueIdle builds the remaining UI pieces once the main thread is idle; upAnimation
            // stays null until then, which is why OnResume checks it.
            Looper.MainLooper.Queue.AddIdleHandler(this);
            return rootView;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if(!IsHidden && CurrentUser != null)
            {
                this.headProjectText.Text = CurrentUser.GlobalUser.DisplayName;
                this.headUserText.Text = this.CurrentProjectTitle;
            }
            // InitNotifications must run first because it creates bindRepository, which
            // InitHotlist subscribes to; InitHotlist and InitMyDocs each queue a background
            // hotlist load.
            InitNotifications();
            InitHotlist();
            InitMyDocs();
        }

        public override void OnResume()
        {
            base.OnResume();
            // A search popup still showing on resume keeps the footer managed for it.
            // IsItemSelected is cleared here so that a later dismiss performs the normal search
            // cleanup.
            if (this.popupWindow != null && popupWindow.IsShowing)
            {
                ((BaseActivity)this.Activity).ManageFooterView(false, true, true);
            }
            this.IsItemSelected = false;

            if (upAnimation != null)
                upAnimation.Duration = 200;
        }

        public override void OnDestroy()
        {
            // Removes the handlers attached to shared repositories and dismisses any popup, so no
            // window stays attached to a destroyed fragment.
            this.PropertyChanged -= HandlePropertyChanged;
            _mainPageRepository.TickoffNotificationCompleted -= HandleTickoffNotificationCompleted;
            if (bindDocumentRepository != null)
                bindDocumentRepository.LoadDocumentListCompleted -= HandleLoadDocumentListCompleted;
            if (this.popupWindow != null)
                this.popupWindow.Dismiss();
            base.OnDestroy();

        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MyDocumentIsSave")
            {
                this.LoadNotifications();
            }
        }
        /// <summary>
        /// Reads the per-user, per-project settings plus three global ones, parsing each stored
        /// string as an enum's integer value. The per-project keys are PrjUserCode followed by
        /// CurrentProjectID, with suffixes for the two resolutions.
        /// </summary>
        private void GetCheckForUpdateInfoToKeyChain()
        {
            try
            {
                var value = string.Empty;

                // "0" is the value used when the key is missing; a stored value that is not an
                // integer makes int.Parse throw, which lands in the catch.
                value = KeyChainManager.GetChainValueForKey(sharePreference, $"{LORDAVIO.Client.Core.CXApplication.Current.Session.PrjUser.PrjUserCode}{this.CurrentProjectID}",
                                                            "0");
                CXApplication.Current.CheckForUpdate = (CheckForUpdateType)int.Parse(value);

                value = KeyChainManager.GetChainValueForKey(sharePreference, $"{LORDAVIO.Client.Core.CXApplication.Current.Session.PrjUser.PrjUserCode}{this.CurrentProjectID}_DownloadResolution",
                                                            "0");
                CXApplication.Current.DownloadResolution = (AttachmentImageResolution)int.Parse(value);

                value = KeyChainManager.GetChainValueForKey(sharePreference, $"{LORDAVIO.Client.Core.CXApplication.Current.Session.PrjUser.PrjUserCode}{this.CurrentProjectID}_UploadResolution",
                                                            "0");
                CXApplication.Current.UploadResolution = (AttachmentImageResolution)int.Parse(value);


                value = KeyChainManager.GetChainValueForKey(sharePreference, "FormLayoutVersion",
                                                            "0");
                CXApplication.Current.FormLayoutVersion = (FormLayoutVersion)int.Parse(value);

                // This setting alone defaults to "1" when absent.
                value = KeyChainManager.GetChainValueForKey(sharePreference, "ShowTimestampOnPhoto",
                                                            "1");
                CXApplication.Current.ShowTimestampOnPhoto = (ShowTimestampOnPhoto)int.Parse(value);

                value = KeyChainManager.GetChainValueForKey(sharePreference, "IsShowThumbnail",
                                                            "0");
                CXApplication.Current.IsShowThumbnail = (BoolEnum)int.Parse(value);
            }
            catch (Exception e)
            {
                // Any failure, even one midway, overwrites the five settings listed here with
                // fixed defaults, including those already parsed. ShowTimestampOnPhoto is not
                // reset and keeps whatever it held.
                CXApplication.Current.CheckForUpdate = CheckForUpdateType.Auto;
                CXApplication.Current.DownloadResolution = AttachmentImageResolution.Low;
                CXApplication.Current.UploadResolution = AttachmentImageResolution.Low;
                CXApplication.Current.FormLayoutVersion = FormLayoutVersion.Phone;
                CXApplication.Current.IsShowThumbnail = BoolEnum.False;
            }
            
        }

        #region Init
        View headTitleBar;
        public TextView headEditText;
        TextView headUserText;
        TextView headProjectText;
        ImageView headRightArrow;

        SegmentHeaderView segmentBar;
        private AlertView groupActionSheet;
        /// <summary>
        /// True after the filter icon switched to its up state when the sheet was opened; the
        /// header icon's click handler and the sheet's dismiss listener clear it.
        /// </summary>
        private bool isGroup;

        RefreshListView hotListView;
        RefreshListView myDocsView;
        HotListDocumentListViewAdapter hotListAdapter;
        MyDocsDocumentListViewAdapter myDocsAdapter;

        CXSearchBar SearchBar;
        public bool IsSearch;
        /// <summary>
        /// Notification counterpart of IsSearch; while it is set, HandleNotificationListItemSelect
        /// indexes SearchResults instead of DisplayItems.
        /// </summary>
        public bool IsNotificationSearch;
        public bool IsShowMyDocs;

        SlideListView notificationListView;
        NotificationsListViewAdapter notificationAdapter;

        /// <summary>
        /// True while in tick-off mode: notification taps toggle ticks instead of opening
        /// documents.
        /// </summary>
        public bool EditNotificationItem;
        SlideItemLayout currentSlideItem;
        public TextView NotificationTickOffTip;
        /// <summary>
        /// Static, so it is shared by every instance of this fragment. OnCreate clears it and
        /// HandleLoadDocumentListCompleted sets it when showing the conflict overlay, which limits
        /// the overlay to once per creation.
        /// </summary>
        private static bool alertConflict;
        private RelativeLayout conflictAlertDialog;
        private RelativeLayout alertMask;
        private Button conflictCancelBtn;
        private Button conflictShowBtn;
        /// <summary>
        /// Search popup created in HandleAnimationEnd. Its dismiss handler sets it back to null
        /// unless an item was selected, in which case it is kept so it can be shown again.
        /// </summary>
        private PopupWindow popupWindow;
        /// <summary>
        /// Built in QueueIdle. upAnimation slides the header container up by 45 + 36 = 81 dp and
        /// its end opens the search popup; downAnimation slides it back on dismiss.
        /// </summary>
        private TranslateAnimation upAnimation;
        private TranslateAnimation downAnimation;
        private bool _mydocumentissave;

        /// <summary>
        /// isFinishedDownload* become true when a server download completes. isLoadDownloaded*
        /// become true only when a local load completes after that, so empty views appear only once
        /// server data has actually been loaded.
        /// </summary>
        private bool isLoadDownloadedHotlist = false;
        private bool isFinishedDownloadHotlist = false;
        private bool isFinishedDownloadNotifications = false;
        private bool isLoadDownloadedNotification = false;
        /// <summary>
        /// The header right-button text doubles as edit-mode state; BtnEdit_HandleClicked and
        /// StatusSegmentValueChanged compare against these values.
        /// </summary>
        private const string EDIT_RIGHT_BUTTON_TEXT = "Edit";
        private const string CANCEL_RIGHT_BUTTON_TEXT = "Cancel";
        private const string DONE_RIGHT_BUTTON_TEXT = "Done";

        /// <summary>
        /// Arguments to CheckAndshowLoadingMessage that choose which tab status to recompute; an
        /// empty string recomputes both.
        /// </summary>
        const string FROM_HOTLIST = "FROM_HOTLIST";
        const string FROM_NOTIFICStION = "FROM_NOTIFICStION";

        /// <summary>
        /// Segment indices used throughout are 0 for Hotlist (left), 1 for Notifications (right)
        /// and 2 for MyDocs (middle). The notification list and the edit button start hidden, and
        /// when IsShowMyDocs is already set MyDocs is selected directly.
        /// </summary>
        void InitView(View view)
        {
            
            this.headEditText = view.FindViewById<TextView>(Resource.Id.ProHead_rightText);
            this.headUserText = view.FindViewById<TextView>(Resource.Id.ProHead_midLeftText);
            this.headProjectText = view.FindViewById<TextView>(Resource.Id.ProHead_midRightText);
            this.headRightArrow = view.FindViewById<ImageView>(Resource.Id.ProHead_rightArrow);

            this.hotListView = view.FindViewById<RefreshListView>(Resource.Id.hotList_listView);
            this.myDocsView = view.FindViewById<RefreshListView>(Resource.Id.myDocsListView);

            this.headTitleBar = view.FindViewById(Resource.Id.ProHead_title);

            this.NotificationTickOffTip = view.FindViewById<TextView>(Resource.Id.frm_foot_view2);

            notificationListView = view.FindViewById<SlideListView>(Resource.Id.notificationList_listView);

            notificationListView.Visibility = ViewStates.Gone;

            conflictAlertDialog = view.FindViewById<RelativeLayout>(Resource.Id.home_alertView);
            alertMask = view.FindViewById<RelativeLayout>(Resource.Id.home_mask);
            conflictCancelBtn = view.FindViewById<Button>(Resource.Id.conflict_alerCancel_btn);
            conflictShowBtn = view.FindViewById<Button>(Resource.Id.conflict_showBtn);

            this.headEditText.Visibility = ViewStates.Invisible;

            NotificationTickOffTip.Visibility = ViewStates.Gone;
            NotificationTickOffTip.Enabled = false;

            this.segmentBar = view.FindViewById<SegmentHeaderView>(Resource.Id.ProHead_segmentBar);
            this.segmentBar.EnableMidButton = true;
            this.segmentBar.ShowUnderLine = false;
            this.segmentBar.RightButtonText = "Notifications";
            this.segmentBar.MidButtonText = "MyDocs";
            this.segmentBar.LeftButtonText = "Hotlist";
            this.segmentBar.Visibility = ViewStates.Visible;

            headRightArrow.SetImageResource(Resource.Drawable.normal_qrscan);                                         
            if (IsShowMyDocs == true)
            {
                segmentBar.SelectSegment = 2;
                myDocsView.Visibility = ViewStates.Visible;
                hotListView.Visibility = ViewStates.Gone;

            }
        }



        /// <summary>
        /// Opens the detail activity with the document's own Id and PrjDocSettingId; a null
        /// document opens nothing.
        /// </summary>
        private void GoToDocumentDetailView(CxDocument document, long docId)
        {
            if (document != null)
            {
                DocumentDetailActivity.StartActivity(this, document.Id, document.PrjDocSettingId, this, 0, null);

            }
        }

        /// <summary>
        /// Converts the selected group's items to module items and replaces the container with
        /// HotlistListViewFragment on the back stack, so going back recreates this fragment's view.
        /// A group ID of 0 sets IsForApproval, and transition animations are skipped when the group
        /// was opened from search results.
        /// </summary>
        private void GoToHolistView()
        {
            var hotlistViewFragment = new HotlistListViewFragment();
            var doucmentsGoups = ModuleManager.Current.ConvertDocumentsToModuleItem((IList<CxDocument>)this.SelectedDoucmentsGoups.Items);
            hotlistViewFragment.DoucmentsGoups = doucmentsGoups;
            hotlistViewFragment.hotlistAndNotificationFragment = this;
            if (this.SelectedDoucmentsGoups.ID == 0)
                hotlistViewFragment.IsForApproval = true;
            else
                hotlistViewFragment.IsForApproval = false;

            var transaction = this.FragmentManager.BeginTransaction();
            if (!this.IsSearch)
                transaction.SetCustomAnimations(2130772030, 2130772032, 2130772029, 2130772033);
            transaction.AddToBackStack(null);
            transaction.Replace(2131296386, hotlistViewFragment).Commit();
        }

        private void InitMyDocs()
        {
            // Sets up the MyDocs list with its own search header. Pull-to-refresh triggers the
            // hotlist download, because MyDocs groups are derived from hotlist documents, and
            // another local hotlist load is queued.
            SearchBar = new CXSearchBar(this.Activity);
            SearchBar.SearchHinText = "Search";
            this.myDocsView.AddHeaderView(SearchBar);
            this.myDocsView.SetPullRefreshEnable(true);
            this.myDocsView.Divider = null;
            this.myDocsView.OnRefreshHandler += (s, e) =>
            {
                //Validate Hotlist network
                this.EnqueueDownloadHotlistDocuments();
            };
            myDocsAdapter = new MyDocsDocumentListViewAdapter(this);
            this.myDocsView.Adapter = myDocsAdapter;
            this.myDocsView.ItemClick += HandleMyDocsItemSelect;
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (object async)
            {
                this.LoadHotlistDoucment();
            }));
        }

        /// <summary>
        /// Initialises the hot list.
        /// </summary>
        private void InitHotlist()
        {
            bindDocumentRepository =
                RunTimeBindRepositoryFactory.Currnet.DocumentListPageBindRepository;

            // Detaching before attaching leaves exactly one subscription if this runs again on the
            // same repository instances.
            bindDocumentRepository.LoadDocumentListCompleted -= HandleLoadDocumentListCompleted;
            bindDocumentRepository.LoadDocumentListCompleted += HandleLoadDocumentListCompleted;

            // bindRepository must already have been created by InitNotifications at this point.
            bindRepository.DownloadHotlistDoucmentsCompleted -= HandleDownloadHotlistDoucmentsCompleted;
            bindRepository.DownloadHotlistDoucmentsCompleted += HandleDownloadHotlistDoucmentsCompleted;

            this.SearchBar = new CXSearchBar(this.Activity);
            this.SearchBar.SearchHinText = "Search";
            this.hotListView.AddHeaderView(this.SearchBar);
            this.hotListView.SetPullRefreshEnable(true);
            this.hotListView.Divider = null;

            this.hotListView.OnRefreshHandler += (s, e) =>
            {
                //Validate Hotlist network
                this.EnqueueDownloadHotlistDocuments();
            };
            this.hotListAdapter = new HotListDocumentListViewAdapter(this);
            this.hotListView.Adapter = hotListAdapter;
            this.hotListView.ItemClick += HandleHotListItemSelect;
            // In the background, cached hotlist documents load first; the server is asked only
            // when HasUpdateFromServer is set, and cached notifications are loaded last.
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (object async)
            {
                this.LoadHotlistDoucment();
                //Because we have alloc hostlist view, but may be not download hotlist  
                if (this.HasUpdateFromServer == true)
                {
                    this.EnqueueDownloadHotlistDocuments();
                    this.EnqueueDownloadNotification();
                }

                this.LoadNotifications();
            }));
        }

        private void InitNotifications()
        {
            // A new repository is created each time, and paging starts with Direction "Latest";
            // the list allows both pull-down refresh and pull-up load-more.
            bindRepository = new NotificationListBindRepository();
            bindRepository.DownloadNotificationsCompleted -= HandleDownloadNotificationsCompleted;
            bindRepository.DownloadNotificationsCompleted += HandleDownloadNotificationsCompleted;
            bindRepository.LoadNotificationListCompleted -= HandleLoadNotificationsCompleted;
            bindRepository.LoadNotificationListCompleted += HandleLoadNotificationsCompleted;

            if (this.NotificationItems == null)
                this.NotificationItems = new List<NotificationItem>();
            if (this.DisplayItems == null)
                this.DisplayItems = new List<NotificationItem>();

            bindRepository.Direction = "Latest";

            notificationListView.SetPullRefreshEnable(true);
            notificationListView.SetPullLoadEnable(true);
            // Slide menus are disabled while tick-off edit mode is on.
            notificationListView.EnableSlideMenu = !this.EditNotificationItem;

            var searchBar = new CXSearchBar(this.Activity);
            searchBar.SearchHinText = "Search";

            notificationListView.CacheColorHint = Color.Transparent;
            notificationListView.AddHeaderView(searchBar);
            notificationListView.Divider = null;
            notificationListView.ItemClick += HandleNotificationListItemSelect;
            // OnItemSlide reports the item whose menu moved, or null. The header button reads Done
            // while a menu is open so that BtnEdit_HandleClicked can close it.
            notificationListView.OnItemSlide += (s, e) =>
            {
                currentSlideItem = e;
                if (e != null)
                {
                    if (e.IsMenuOpen)
                        headEditText.Text = DONE_RIGHT_BUTTON_TEXT;
                    else
                        headEditText.Text = EDIT_RIGHT_BUTTON_TEXT;
                }
                else
                {
                    headEditText.Text = EDIT_RIGHT_BUTTON_TEXT;
                }
            };
            
            this.InitializeDragRefreshControl(notificationListView);
            // A drag refresh restarts paging with Offset 0 and Direction Latest, which makes
            // HandleLoadNotificationsCompleted replace the list rather than append to it.
            this.RefreshControlValueChange += (s, e) =>
            {
                bindRepository.Offset = 0;
                bindRepository.Direction = "Latest";
                EnqueueDownloadNotification();
            };
            // Load-more enqueues the earlier-notifications request, then sets Direction to Earlier
            // and Offset to the number of displayed items; for example, 20 shown rows give Offset
            // 20. An Earlier result is appended instead of replacing the list.
            notificationListView.OnLoadMoreHandler += (s, e) =>
            {
                EnqueueDownloadEarlierNotifications();
                bindRepository.Direction = "Earlier";
                //Consider filter notification events
                bindRepository.Offset = this.DisplayItems.Count;
            };

            notificationAdapter = new NotificationsListViewAdapter(this);
            this.notificationListView.Adapter = notificationAdapter;
            // StartLoading is overridden below so that the loading state shows only when
            // HasUpdateFromServer is set.
            this.StartLoading();
        }

        /// <summary>
        /// Runs once on the main thread when its queue goes idle. It builds the notification filter
        /// sheet, the header slide animations and the click events, then unregisters itself;
        /// returning false also tells the looper to drop the handler.
        /// </summary>
        public bool QueueIdle()
        {
            groupActionSheet = new AlertView("Show only", null,
                                             CANCEL_RIGHT_BUTTON_TEXT,
                                             new string[]
            {
                    "For my Action",
                    "For my Info",
                    "Late",
                    "All"
            }, null, this.Activity, AlertViewStyle.ActionSheet, (s, e) =>
            {
                // An index of -1 leaves the list unchanged. Indices 0 to 2 keep the items flagged
                // for action, for info or late, each as a new list. Index 3 points DisplayItems
                // back to the same NotificationItems instance, so later removals from DisplayItems
                // also change NotificationItems.
                if (e == -1)
                    return;
                switch (e)
                {
                    case 0:
                        {
                            this.DisplayItems =
                                this.NotificationItems.Where(x => x.IsForMyAction).ToList();
                            break;
                        }
                    case 1:
                        {
                            this.DisplayItems =
                                this.NotificationItems.Where(x => x.IsForMyInfo).ToList();
                            break;
                        }
                    case 2:
                        {
                            this.DisplayItems =
                                this.NotificationItems.Where(x => x.IsLate).ToList();
                            break;
                        }
                    case 3:
                        {
                            this.DisplayItems = this.NotificationItems;
                            break;
                        }
                }
                // Ticks refer to the previous display list, so they are dropped and the toolbar is
                // reset. The adapter refresh comes from UpdateUI in the sheet's dismiss listener
                // set in InitEvent.
                TickOfNotificationItemList.Clear();
                SetEditToolbar();
            }, false);
            upAnimation =
                new TranslateAnimation(0, 0, 0, -(Utility.dip2px(this.Activity, 45 + 36)));
            upAnimation.Duration = 200;
            // FillAfter keeps the header at the shifted position after the animation ends, until
            // downAnimation moves it back.
            upAnimation.FillAfter = true;
            downAnimation =
                new TranslateAnimation(0, 0, -(Utility.dip2px(this.Activity, 45 + 36)), 0);
            downAnimation.Duration = 200;
            downAnimation.FillAfter = true;
            upAnimation.AnimationEnd += this.HandleAnimationEnd;
            InitEvent();
            Looper.MainLooper.Queue.RemoveIdleHandler(this);
            return false;
        }

        /// <summary>
        /// Suppresses the loading indicator unless HasUpdateFromServer is set; StopLoading calls
        /// pass through unchanged.
        /// </summary>
        protected override void StartLoading()
        {
            if (this.HasUpdateFromServer)
                base.StartLoading();
        }

        private void HandleMyDocsItemSelect(object sender, ListView.ItemClickEventArgs e)
        {
            // Outside search, position 1 is the search header: it sets IsSearch and starts the
            // header slide whose end opens the popup. Rows from position 2 map to group index
            // position - 2, so position 4 opens MyDocsDoucments[2].
            if (this.IsSearch == false)
            {
                if (e.Position == 1)
                {
                    this.IsSearch = true;
                    ((ViewGroup)headTitleBar.Parent).StartAnimation(upAnimation);
                    return;
                }
                if (e.Position >= 2)
                {
                    var docGroup = MyDocsDoucments[(int)e.Position - 2];
                    this.SelectedDoucmentsGoups = docGroup;
                    this.IsItemSelected = true;
                    this.GoToHolistView();
                }
            }
            else
            {
                // The popup list has no header rows, so position indexes the filtered list
                // directly. IsItemSelected is set before the popup is dismissed, so the dismiss
                // handler keeps the search state.
                var docGroup = MyDocsDoucments[(int)e.Position];
                this.SelectedDoucmentsGoups = docGroup;
                this.IsItemSelected = true;

                this.popupWindow.Dismiss();
                this.GoToHolistView();
            }

            // Every click except one on the search row clears HasUpdateFromServer, so later
            // InitHotlist and StartLoading calls skip the server refresh and the loading
            // indicator.
            this.HasUpdateFromServer = false;
        }

        /// <summary>
        /// Same position mapping and search handling as HandleMyDocsItemSelect, applied to
        /// HotlistDoucments.
        /// </summary>
        private void HandleHotListItemSelect(object sender, ListView.ItemClickEventArgs e)
        {
            if (this.IsSearch == false)
            {
                if (e.Position == 1)
                {
                    this.IsSearch = true;
                    ((ViewGroup)headTitleBar.Parent).StartAnimation(upAnimation);
                    return;
                }
                if (e.Position >= 2)
                {
                    var docGroup = HotlistDoucments[(int)e.Position - 2];
                    this.SelectedDoucmentsGoups = docGroup;
                    this.IsItemSelected = true;
                    this.GoToHolistView();
                }
            }
            else
            {
                var docGroup = HotlistDoucments[(int)e.Position];
                this.SelectedDoucmentsGoups = docGroup;
                this.IsItemSelected = true;

                this.popupWindow.Dismiss();
                this.GoToHolistView();
            }

            this.HasUpdateFromServer = false;

        }

        private void HandleNotificationListItemSelect(object sender, AdapterView.ItemClickEventArgs e)
        {

            // Position 1 starts a notification search seeded with a clone of DisplayItems. Rows
            // from position 2 index DisplayItems at position - 2: in edit mode they toggle a tick,
            // otherwise they open the document.
            if (this.IsNotificationSearch == false)
            {
                if (e.Position == 1)
                {
                    this.IsNotificationSearch = true;
                    this.SearchResults = Connector.Utilities.Clone(this.DisplayItems);
                    ((ViewGroup)headTitleBar.Parent).StartAnimation(upAnimation);
                    return;
                }
                if (e.Position >= 2)
                {
                    if (EditNotificationItem)
                    {
                        var holder = (NotificationsViewHolder)e.View.Tag;
                        var item = this.DisplayItems[e.Position - 2];
                        // Ticks are keyed by NotificationId. The holder's icon is switched
                        // directly, so the row changes without a full adapter refresh.
                        if (!TickOfNotificationItemList.Contains(
                            item.NotificationId))
                        {
                            holder.NotifyTickIcon.SetImageResource(Resource.Drawable.Normal_TickOff_h);
                            TickOfNotificationItemList.Add(
                                item.NotificationId);
                        }
                        else
                        {
                            holder.NotifyTickIcon.SetImageResource(Resource.Drawable.Normal_TickOff);
                            TickOfNotificationItemList.Remove(
                                item.NotificationId);
                        }

                        // With at least one tick the tip turns Blue01 and shows the count, so
                        // three ticks give "Tick off(3)"; the color is set only when it differs.
                        // At zero ticks SetEditToolbar restores the idle Tick Off label.
                        if (this.TickOfNotificationItemList.Count > 0)
                        {
                            if(this.NotificationTickOffTip.TextColors.DefaultColor != this.Resources.GetColor(Resource.Color.Blue01).ToArgb())
                                this.NotificationTickOffTip.SetTextColor(this.Resources.GetColor(Resource.Color.Blue01));
                            NotificationTickOffTip.Text =
                            string.Format("Tick off({0})", TickOfNotificationItemList.Count);
                        }
                        else
                        {
                            this.SetEditToolbar();
                        }
                    }
                    else
                    {
                        var item = DisplayItems[e.Position - 2];

                        var document = item.Document;
                        var docId = item.DocumentId;

                        Connector.CXApi.CxDocument needToOpenDoc;
                        if (item.Document != null)
                        {
                            // An attached document's Id is preferred only when it is above -1;
                            // otherwise the item's DocumentId is used. Without an attached
                            // document, the document is fetched through IDocumentService by
                            // DocumentId.
                            docId = item.Document.Id > -1 ? item.Document.Id : item.DocumentId;
                            needToOpenDoc = item.Document;
                        }
                        else
                        {
                            needToOpenDoc = Ioc.Resolve<IDocumentService>().GetDocument(item.DocumentId, false);

                        }
                        GoToDocumentDetailView(needToOpenDoc, docId);
                    }
                }
            }
            else
            {
                // Search results have no header rows, so position indexes SearchResults directly;
                // here the attached document's Id is used whenever a document exists.
                var item = SearchResults[e.Position];
                var docId = item.Document != null ? item.Document.Id : item.DocumentId;


                Connector.CXApi.CxDocument needToOpenDoc;
                if (item.Document != null)
                {
                    needToOpenDoc = item.Document;
                }
                else
                {
                    needToOpenDoc = Ioc.Resolve<IDocumentService>().GetDocument(docId, false);

                }
                GoToDocumentDetailView(needToOpenDoc, docId);
            }
        }

        #endregion

        private void HandleAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            // Runs when the header has finished sliding up. It inflates a full-screen popup whose
            // list reuses the current tab's adapter and item click handler, so clicks go into
            // those handlers' search branches. Typing filters into searchHotlistDoucments or
            // SearchResults and toggles between the badge, the no-result text and the list.
            var contentView = LayoutInflater.From(this.Activity).Inflate(Resource.Layout.hotlist_notification_searchbar_list_view, null);
            var searchResultListView = (ListView)contentView.FindViewById(Resource.Id.searchResultPopView_listView);
            var searchBadge = contentView.FindViewById(Resource.Id.frag_badgeView);
            var searchNoResultText = (TextView)contentView.FindViewById(Resource.Id.searchNoResultTextView);
            var searchBar = (CXSearchBar)contentView.FindViewById(Resource.Id.searchBar_searchPopView);
            searchBar.EnableSearch(true);
            if (this.IsShowHotList)
                searchResultListView.ItemClick += HandleHotListItemSelect;
            else if (this.IsShowMyDocs)
                searchResultListView.ItemClick += HandleMyDocsItemSelect;
            else
                searchResultListView.ItemClick += HandleNotificationListItemSelect;

            searchResultListView.Divider = null;
            if (this.IsShowHotList)
                searchResultListView.Adapter = this.hotListAdapter;
            else if (this.IsShowMyDocs)
                searchResultListView.Adapter = this.myDocsAdapter;
            else
                searchResultListView.Adapter = this.notificationAdapter;

            popupWindow = new PopupWindow(contentView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, true);

            // Clicking searchBadge and cancelling the search bar both dismiss the popup, which
            // runs the cleanup in DismissEvent.
            searchBadge.Click += (s, ev) =>
            {
                this.popupWindow.Dismiss();
            };
            searchBar.OnCancleHandler += (s, ev) =>
            {
                this.popupWindow.Dismiss();
            };
            searchBar.OnSearchHandler += (s, ev) =>
            {
                // The root may have been hidden with Alpha 0 by OnCreateView, so the first search
                // event makes it visible again.
                this.View.Alpha = 1.0f;
                // ForSearchString is stored lower-case and group names are lowered before
                // matching, so the query "Site" matches a group named "SITE diary". An empty query
                // clears both search flags, which makes the list properties return the full lists
                // again.
                this.ForSearchString = ev.ToLower();
                if (string.IsNullOrEmpty(ev))
                {
                    searchBadge.Visibility = ViewStates.Visible;
                    searchNoResultText.Visibility = ViewStates.Gone;
                    searchResultListView.Visibility = ViewStates.Gone;
                    this.IsSearch = false;
                    this.IsNotificationSearch = false;
                }
                else
                {
                    if (this.IsShowHotList)
                    {
                        this.IsSearch = true;
                        if (this.searchHotlistDoucments == null)
                            this.searchHotlistDoucments = new List<ModuleGroup<CxDocument>>();
                        this.searchHotlistDoucments.Clear();
                        // The filter replaces the field with a new list, so the Clear just before
                        // it only empties the old instance.
                        this.searchHotlistDoucments = this._HotlistDoucments.Where(
                            x => x.Name.ToLower().Contains(this.ForSearchString.ToLower()))
                                                        .ToList();

                        if (this.searchHotlistDoucments == null || this.searchHotlistDoucments.Count == 0)
                        {
                            searchBadge.Visibility = ViewStates.Gone;
                            searchNoResultText.Visibility = ViewStates.Visible;
                            searchResultListView.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            searchBadge.Visibility = ViewStates.Gone;
                            searchNoResultText.Visibility = ViewStates.Gone;
                            searchResultListView.Visibility = ViewStates.Visible;
                        }
                    }
                    else if (this.IsShowMyDocs)
                    {
                        // MyDocs results also go into searchHotlistDoucments, the field that
                        // MyDocsDoucments returns while searching.
                        this.IsSearch = true;
                        if (this.searchHotlistDoucments == null)
                            this.searchHotlistDoucments = new List<ModuleGroup<CxDocument>>();
                        this.searchHotlistDoucments.Clear();
                        this.searchHotlistDoucments = this._MyDocsDoucments.Where(
                            x => x.Name.ToLower().Contains(this.ForSearchString.ToLower()))
                                                        .ToList();

                        if (this.searchHotlistDoucments == null || this.searchHotlistDoucments.Count == 0)
                        {
                            searchBadge.Visibility = ViewStates.Gone;
                            searchNoResultText.Visibility = ViewStates.Visible;
                            searchResultListView.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            searchBadge.Visibility = ViewStates.Gone;
                            searchNoResultText.Visibility = ViewStates.Gone;
                            searchResultListView.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        this.IsNotificationSearch = true;
                        // Notifications match when Title or Reference contains the lowered query.
                        // The search runs over DisplayItems, so a filter chosen in the sheet
                        // narrows it further.
                        this.SearchResults = this.DisplayItems.Where(
                            x => x.Title.ToLower().Contains(this.ForSearchString) || x.Reference.ToLower().Contains(this.ForSearchString))
                                                            .ToList();

                        if (this.SearchResults == null || this.SearchResults.Count == 0)
                        {
                            searchBadge.Visibility = ViewStates.Gone;
                            searchNoResultText.Visibility = ViewStates.Visible;
                            searchResultListView.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            searchBadge.Visibility = ViewStates.Gone;
                            searchNoResultText.Visibility = ViewStates.Gone;
                            searchResultListView.Visibility = ViewStates.Visible;
                        }
                    }
                }
                // The current tab's adapter is also the popup list's adapter, so one notify
                // refreshes both lists.
                if (this.IsShowHotList)
                    this.hotListAdapter.NotifyDataSetChanged();
                else if (IsShowMyDocs)
                    this.myDocsAdapter.NotifyDataSetChanged();
                else
                    this.notificationAdapter.NotifyDataSetChanged();
            };
            // When the dismissal comes from selecting an item, IsItemSelected is already true and
            // nothing is reset, so the popup object and the query survive for OnCreateView and
            // OnHiddenChanged to restore. Otherwise the header slides back, the query and the
            // popup are cleared, the tab's search flag is reset and the footer is restored; with
            // notification edit mode still on, the taller banner stays for the tick-off toolbar.
            popupWindow.DismissEvent += (s, o) =>
            {
                this.View.Alpha = 1.0f;
                if (!this.IsItemSelected)
                {
                    this.Activity.RunOnUiThread(() =>
                    {
                        if (this.IsItemSelected == false)
                            ((ViewGroup)headTitleBar.Parent).StartAnimation(downAnimation);
                        this.ForSearchString = string.Empty;
                        searchResultListView.Adapter = null;
                        searchResultListView = null;
                        this.popupWindow = null;
                        if (this.IsShowHotList)
                        {
                            this.IsSearch = false;
                            this.hotListAdapter.NotifyDataSetChanged();
                        }
                        else if (this.IsShowMyDocs)
                        {
                            this.IsSearch = false;
                            this.myDocsAdapter.NotifyDataSetChanged();
                        }
                        else
                        {
                            this.IsNotificationSearch = false;
                            this.notificationAdapter.NotifyDataSetChanged();
                            if (this.SearchResults != null)
                                this.SearchResults.Clear();
                        }

                        if (EditNotificationItem && !IsShowHotList)
                        {
                            
                            this.SetOffllineFootBannerFrame(false);
                        }
                        else
                        {
                            ((BaseActivity)this.Activity).ManageFooterView(false, true, false);

                        }


                    });
                }
            };
            // When the popup is reopened after a return, the earlier query is put back into the
            // search box.
            if (!string.IsNullOrEmpty(this.ForSearchString))
                searchBar.InitSearchText(this.ForSearchString);
            popupWindow.Touchable = true;
            //设置一个非null的背景，以便setOutsideTouchable()起作用，这一步必须在showAsDropDown()之前
            popupWindow.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            // Anchored to the title bar and raised by 45 dp so that it covers the header area; the
            // keyboard is then opened on the search bar.
            popupWindow.ShowAsDropDown(headTitleBar, 0, -Utility.dip2px(this.Activity, 45));



            searchBar.ShowInputMethond();
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);          
            // When the fragment is shown again after an item was opened from search, the kept
            // popup is shown at the same offset; the flag is then cleared either way. In edit mode
            // the banner uses the short height while hidden and the tall one while visible.
            if (!hidden && this.IsItemSelected)
            {
                popupWindow.ShowAsDropDown(headTitleBar, 0, -Utility.dip2px(this.Activity, 45));
            }
            this.IsItemSelected = false;

            if (EditNotificationItem && hidden)
            {               
                this.SetOffllineFootBannerFrame(true);
            }
            else if(EditNotificationItem && !hidden)
            {
                this.SetOffllineFootBannerFrame(false);
            }
        }

        private void UpdateHeader(bool isHotListShow)
        {
            // The argument selects the Hotlist; otherwise IsShowMyDocs decides between MyDocs and
            // Notifications, so callers must set IsShowMyDocs first. Only the notification tab
            // shows the edit button and uses the filter icon; the other two show the QR scanner
            // icon.
            if (isHotListShow)
            {
                this.headEditText.Visibility = ViewStates.Invisible;
                headRightArrow.SetImageResource(Resource.Drawable.normal_qrscan);
                hotListView.Visibility = ViewStates.Visible;
                myDocsView.Visibility = ViewStates.Gone;
                notificationListView.Visibility = ViewStates.Gone;
            }
            else if (this.IsShowMyDocs)
            {
                this.headEditText.Visibility = ViewStates.Invisible;
                headRightArrow.SetImageResource(Resource.Drawable.normal_qrscan);
                myDocsView.Visibility = ViewStates.Visible;
                hotListView.Visibility = ViewStates.Gone;
                notificationListView.Visibility = ViewStates.Gone;
            }
            else
            {
                this.headEditText.Visibility = ViewStates.Visible;
                headRightArrow.SetImageResource(Resource.Drawable.blue_filter_default);
                hotListView.Visibility = ViewStates.Gone;
                myDocsView.Visibility = ViewStates.Gone;
                notificationListView.Visibility = ViewStates.Visible;
            }

        }

        private void InitEvent()
        {
            // Called only from QueueIdle, after groupActionSheet exists.
            this.headEditText.Click += BtnEdit_HandleClicked;
            // Closing the filter sheet resets the icon and isGroup and posts UpdateUI, which
            // refreshes the notification adapter after a filter choice.
            groupActionSheet.onDismissListener += (s, e) =>
            {
                headRightArrow.SetImageResource(Resource.Drawable.blue_filter_default);
                isGroup = false;
                UpdateUI();
            };
            groupActionSheet.ShowEvent += (s, e) =>
            {
            };
            this.headRightArrow.Click += (s, e) =>
            {
                // On segments 0 and 2 the right icon is the QR scanner. On the notification segment
                // it toggles the notification filter sheet.
                if (this.segmentBar.SelectSegment == 0 || this.segmentBar.SelectSegment == 2)
                {
                    ((BaseActivity)this.Activity).ScanQRCode();
                    return;
                }
                // A tap while isGroup is set only resets the icon and the flag; the sheet is shown
                // only by a tap while isGroup is clear.
                if (isGroup)
                {
                    headRightArrow.SetImageResource(Resource.Drawable.blue_filter_default);
                    isGroup = false;
                    return;
                }
                headRightArrow.SetImageResource(Resource.Drawable.blue_filter_up);
                isGroup = true;

                this.groupActionSheet.Show();
            };
            NotificationTickOffTip.Click += this.BtnDelete_HandleClicked;
            this.segmentBar.SegmentValueChange += StatusSegmentValueChanged;
        }

        private void StatusSegmentValueChanged(object sender, int e)
        {
            // Any text other than Edit means edit mode (Cancel) or an open slide menu (Done). In
            // that case, leaving for Hotlist or MyDocs hides the tick-off tip and uses the short
            // banner, and going to Notifications shows the tip with the tall banner. After the
            // flags are set, the view is switched and the loading and empty state is recomputed
            // for both data sets.
            switch (this.segmentBar.SelectSegment)
            {
                case 0:
                    if (this.headEditText.Text != EDIT_RIGHT_BUTTON_TEXT)
                    {
                        NotificationTickOffTip.Visibility = ViewStates.Gone;
                        this.SetOffllineFootBannerFrame(true);
                    }


                    this.IsShowHotList = true;
                    this.IsShowMyDocs = false;
                    UpdateHeader(true);
                    this.hotListAdapter.NotifyDataSetChanged();
                    break;
                case 1:
                    if (this.headEditText.Text != EDIT_RIGHT_BUTTON_TEXT)
                    {
                        NotificationTickOffTip.Visibility = ViewStates.Visible;
                        this.SetOffllineFootBannerFrame(false);
                    }
                    this.IsShowHotList = false;
                    this.IsShowMyDocs = false;
                    this.IsNotificationSearch = false;
                    UpdateHeader(false);
                    notificationAdapter.NotifyDataSetChanged();
                    break;
                case 2:
                    if (this.headEditText.Text != EDIT_RIGHT_BUTTON_TEXT)
                    {
                        NotificationTickOffTip.Visibility = ViewStates.Gone;
                        this.SetOffllineFootBannerFrame(true);
                    }


                    this.IsShowMyDocs = true;
                    this.IsShowHotList = false;
                    UpdateHeader(false);
                    this.myDocsAdapter.NotifyDataSetChanged();
                    break;
                default:
                    break;
            }
            CheckAndshowLoadingMessage();
        }

        /// <summary>
        /// Sets the hotlist status.
        /// </summary>
        private void SetHotlistStatus()
        {
            // Hotlist and MyDocs share one data set, so both adapters' empty views follow
            // HotlistDoucments. The four checks run in order. A finished download whose follow-up
            // local load returned 0 groups stops loading and shows the empty views. Zero groups
            // with the download or follow-up load pending starts loading. Cached groups before the
            // download finishes stop loading without touching the empty views.
            if (this.segmentBar.SelectSegment == 2 || this.segmentBar.SelectSegment == 0)
            {
                if (this.isFinishedDownloadHotlist && this.HotlistDoucments.Count == 0 && isLoadDownloadedHotlist)
                {
                    this.StopLoading();
                    this.hotListAdapter.showEmptyView = true;
                    this.myDocsAdapter.showEmptyView = true;

                }
            }

            //if empty shown list
            if (this.segmentBar.SelectSegment == 2 || this.segmentBar.SelectSegment == 0)
            {
                if (this.isFinishedDownloadHotlist && this.HotlistDoucments.Count > 0)
                {
                    this.StopLoading();
                    this.hotListAdapter.showEmptyView = false;
                    this.myDocsAdapter.showEmptyView = false;
                }
            }

            if (this.segmentBar.SelectSegment == 2 || this.segmentBar.SelectSegment == 0)
            {
                if (!this.isFinishedDownloadHotlist || !isLoadDownloadedHotlist)
                {
                    if (this.HotlistDoucments.Count == 0)
                    {
                        this.StartLoading();
                    }
                }
            }

            if (this.segmentBar.SelectSegment == 2 || this.segmentBar.SelectSegment == 0)
            {
                if (!this.isFinishedDownloadHotlist && this.HotlistDoucments.Count > 0)
                {
                    this.StopLoading();
                }
            }
        }

        /// <summary>
        /// Sets the notifications status.
        /// </summary>
        private void SetNotificationsStatus()
        {
            //if empty show empty view
            if (this.segmentBar.SelectSegment == 1 && this.isFinishedDownloadNotifications && this.NotificationItems.Count == 0 && this.isLoadDownloadedNotification)
            {
                this.StopLoading();
                this.notificationAdapter.showEmptyView = true;
            }
            //if empty shown list
            else if (this.segmentBar.SelectSegment == 1 && this.isFinishedDownloadNotifications && this.NotificationItems.Count > 0)
            {
                this.StopLoading();
                this.notificationAdapter.showEmptyView = false;
            }

            else if (this.segmentBar.SelectSegment == 1)
            {
                // Loading starts only when there are no items and either the download or the local
                // load after it is still pending.
                if (!this.isFinishedDownloadNotifications || !this.isLoadDownloadedNotification)
                {
                    if (this.NotificationItems.Count == 0)
                    {
                        this.StartLoading();
                    }

                }
            }

            // Cached items shown before the download finishes end the loading indicator, mirroring
            // the last check in SetHotlistStatus.
            if (this.segmentBar.SelectSegment == 1 && !this.isFinishedDownloadNotifications && this.NotificationItems.Count > 0)
            {
                this.StopLoading();
            }
        }

        private void CheckAndshowLoadingMessage()
        {
            CheckAndshowLoadingMessage(String.Empty);
        }

        private void CheckAndshowLoadingMessage(string cmd)
        {
            // FROM_HOTLIST and FROM_NOTIFICStION restrict the update to one data set; any other
            // non-empty value does nothing.
            if (string.IsNullOrEmpty(cmd))
            {
                SetHotlistStatus();
                SetNotificationsStatus();
            }
            else if (cmd == FROM_HOTLIST)
            {
                SetHotlistStatus();
            }
            else if (cmd == FROM_NOTIFICStION)
            {
                SetNotificationsStatus();
            }
        }

        #region Hotlist

        /// <summary>
        /// Loads the hotlist doucment.
        /// </summary>
        public void LoadHotlistDoucment()
        {

            // Runs off the UI thread, and its results come back through LoadDocumentListCompleted;
            // the current HotlistVaildIDs list is passed along with the user.
            Task.Run(() =>
            {
                if (this.hotlistFavourite == null)
                {
                    // A Hotlist-type favourite with PrjDocSettingId -1 and an empty criterion list
                    // forms the hotlist query; PrjUserId falls back to 0 without a session.
                    this.hotlistFavourite = new Favourite()
                    {
                        PrjUserId =
                            CXApplication.Current.Session != null
                                ? CXApplication.Current.Session.PrjUserId
                                : 0,
                        PrjDocSettingId = -1,
                        Type = FavouriteType.Hotlist,
                        Criterions = new List<FavouriteCriterion>()
                    };
                }
                PrjUser prjuser = CXApplication.Current.Session.PrjUser;
                this.bindDocumentRepository.LoadHotlistDocumentListAsync(this.hotlistFavourite, prjuser, HotlistVaildIDs);
                
            });
        }
        /// <summary>
        /// Handles the load document list completed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        void HandleLoadDocumentListCompleted(object sender, ParameterEventArgs<IList<CxDocument>> e)
        {
            // Marks a local load that follows a finished download before the null check, so even a
            // null result counts for SetHotlistStatus.
            if (this.isFinishedDownloadHotlist)
            {
                isLoadDownloadedHotlist = true;
            }

            if (e.Parameter1 == null) return;
            IList<CxDocument> tempHotlistDoucments = e.Parameter1;

            #region Filter method
            // With server IDs known, only listed documents and conflicted ones are kept: IDs {10,
            // 12} and documents 10, 11 (conflicted) and 13 leave 10 and 11. An empty ID list keeps
            // everything.
            if (this.HotlistVaildIDs.Count > 0)
            {
                tempHotlistDoucments =
                    tempHotlistDoucments.Where(x =>this.HotlistVaildIDs.Contains(x.Id) || x.IsConflict)
                                        .ToList();
                
            }
            #endregion
            // The first conflicted document seen since OnCreate shows the conflict overlay. Its
            // show button opens the group whose ID is -2, if present, just like a normal hotlist
            // selection.
            if (tempHotlistDoucments.FirstOrDefault(x => x.IsConflict == true) != null && !HotlistAndNotificationsFragment.alertConflict)
            {
                HotlistAndNotificationsFragment.alertConflict = true;
                UIHandler.Post(() =>
                {
                    conflictAlertDialog.Visibility = ViewStates.Visible;
                    alertMask.Visibility = ViewStates.Visible;
                    conflictCancelBtn.Click += (s, b) =>
                    {
                        conflictAlertDialog.Visibility = ViewStates.Invisible;
                        alertMask.Visibility = ViewStates.Invisible;
                    };

                    conflictShowBtn.Click += (s, c) =>
                    {
                        foreach (var docGroup in this.HotlistDoucments)
                        {
                            if (docGroup.ID == -2)
                            {
                                this.SelectedDoucmentsGoups = docGroup;
                                this.IsItemSelected = true;
                                this.GoToHolistView();
                                this.HasUpdateFromServer = false;
                                break;
                            }
                        }
                        conflictAlertDialog.Visibility = ViewStates.Invisible;
                        alertMask.Visibility = ViewStates.Invisible;
                    };
                });

            }
            // Hotlist groups use the repository's HotPrjUserCodeList. MyDocs keeps the documents
            // authored by the current user's PrjUserCode whose status is open or draft, grouped
            // with an empty code string.
            this.HotlistDoucments = ModuleManager.Current.ConvertDocumentsToHotlistModuleItem(tempHotlistDoucments, true, bindDocumentRepository.HotPrjUserCodeList);
            this.MyDocsDoucments = ModuleManager.Current.ConvertDocumentsToHotlistModuleItem(tempHotlistDoucments.Where(x => x.AuthorPrjUserCode == CXApplication.Current.Session.PrjUser.PrjUserCode && (x.PrjDocSettingDocStatus.DocumentStatus.IsOpen || x.PrjDocSettingDocStatus.DocumentStatus.IsDraft)).ToArray(), false, "");
            this.UpdateHotlistUI();
            SyncManager.Current.Logger.PrintLog($"Hot List UpdateUI done : {tempHotlistDoucments.Count()} documents ");

        }
        /// <summary>
        /// Handles the download hotlist doucments completed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        void HandleDownloadHotlistDoucmentsCompleted(object sender, ParameterEventArgs<IList<long>> e)
        {

            // The new ID list must be stored before reloading, because LoadHotlistDoucment passes
            // HotlistVaildIDs to the repository and the completion handler filters with it.
            HotlistVaildIDs = e.Parameter1;
            isFinishedDownloadHotlist = true;
            this.LoadHotlistDoucment();
        }

        public void UpdateHotlistUI()
        {

            // Posted to the UI thread: ends the pull refresh on both document lists, recomputes
            // hotlist status and refreshes both adapters. When Notifications is the current tab,
            // the document lists stay hidden.
            UIHandler.Post(() =>
            {
                this.hotListView.StopRefresh();
                this.myDocsView.StopRefresh();
                this.CheckAndshowLoadingMessage(FROM_HOTLIST);
                this.hotListAdapter.NotifyDataSetChanged();
                this.myDocsAdapter.NotifyDataSetChanged();
                if (segmentBar.SelectSegment == 1)
                {
                    hotListView.Visibility = ViewStates.Gone;
                    myDocsView.Visibility = ViewStates.Gone;
                }
            });
        }
        #endregion

        #region Notificaitons

        private void LoadNotifications()
        {
            // Results arrive through LoadNotificationListCompleted in
            // HandleLoadNotificationsCompleted.
            this.bindRepository.LoadNotificationsAsync(true);
        }

        private void EnqueueDownloadHotlistDocuments()
        {
            // Offline, nothing is queued and the pull-down refresh of both lists is ended.
            if (!SyncConnectionManager.NetworkConnected)
            {
                EndDragRefreshing(this.hotListView);
                EndDragRefreshing(this.myDocsView);
                return;
            }

            SyncManager.Current.Logger.PrintLog("Hot List check update ");
            // Queued at High priority, while notification downloads use Normal.
            SyncFactory.DownloadHotlistDoucments(this.bindRepository, SyncRequestSourceType.User, (int)CXSyncRequestPriority.High, typeof(HotListDocumentReloader), new SyncRequestComparable(), 0);
        }

        private void EnqueueDownloadNotification()
        {
            // Offline, only the pull-refresh indicator is ended. The load-more and tick-off
            // requests below return silently without stopping any indicator.
            if (!SyncConnectionManager.NetworkConnected)
            {
                EndDragRefreshing(this.notificationListView);
                return;
            }

            SyncManager.Current.Logger.PrintLog("Notifications check update ");
            SyncFactory.SyncNotifications(this.bindRepository, SyncRequestSourceType.User, (int)CXSyncRequestPriority.Normal, typeof(NotificationListReloader), new SyncRequestComparable());
        }

        private void EnqueueDownloadEarlierNotifications()
        {
            if (!SyncConnectionManager.NetworkConnected)
                return;

            SyncManager.Current.Logger.PrintLog("Notifications check Earlier ");
            SyncFactory.DownloadEarlierNotifications(this.bindRepository, SyncRequestSourceType.User, (int)CXSyncRequestPriority.Normal, typeof(NotificationListReloader), new SyncRequestComparable());
        }

        void EnqueueTickOffNotifications()
        {
            if (!SyncConnectionManager.NetworkConnected)
                return;
            SyncFactory.TickOffNotifications(null, SyncRequestSourceType.User, (int)CXSyncRequestPriority.High, typeof(NotificationsTickOffReloader), new SyncRequestComparable());
        }

        internal void DeleteNotifications(long[] documentIds)
        {
            // Ticks off locally through the main page repository, whose completion reloads
            // notifications, then queues the server tick-off when online.
            this._mainPageRepository.TickoffNotificationAsync(documentIds);
            this.EnqueueTickOffNotifications();
        }

        

        private void BtnDelete_HandleClicked(object sender, EventArgs e)
        {
            //Delete selected notificaitons
            var toDeleteList =
                this.DisplayItems.Where(x => TickOfNotificationItemList.Any(y => y == x.NotificationId))
                             .ToList();

            this.DeleteNotifications(toDeleteList.Select(x => x.DocumentId).ToArray());
            foreach (var item in toDeleteList)
            {
                this.DisplayItems.Remove(item);
            }

            this.headEditText.Text = EDIT_RIGHT_BUTTON_TEXT;
            this.EditNotificationItem = false;
            this.notificationListView.EnableSlideMenu = true;
            NotificationTickOffTip.Visibility = ViewStates.Gone;
            this.SetOffllineFootBannerFrame(true);
            this.SetEditToolbar();
            TickOfNotificationItemList.Clear();
            this.notificationAdapter.NotifyDataSetChanged();
        }

        private void BtnEdit_HandleClicked(object sender, EventArgs e)
        {
            // The button's text is the state. Edit enters multi-select tick mode with the tall
            // banner; Cancel leaves it and drops the ticks; Done, set by OnItemSlide, closes the
            // open slide menu.
            var item = sender as TextView;
            if (item.Text == EDIT_RIGHT_BUTTON_TEXT)
            {
                this.EditNotificationItem = true;
                this.notificationListView.EnableSlideMenu = false;
                item.Text = CANCEL_RIGHT_BUTTON_TEXT;
                this.notificationListView.ChoiceMode = ChoiceMode.Multiple;
                NotificationTickOffTip.Visibility = ViewStates.Visible;
                NotificationTickOffTip.Enabled = true;
                this.SetOffllineFootBannerFrame(false);
            }
            else if (item.Text == CANCEL_RIGHT_BUTTON_TEXT)
            {
                this.notificationListView.EnableSlideMenu = true;
                this.EditNotificationItem = false;
                item.Text = EDIT_RIGHT_BUTTON_TEXT;
                this.notificationListView.ChoiceMode = ChoiceMode.Single;
                NotificationTickOffTip.Visibility = ViewStates.Gone;

                TickOfNotificationItemList.Clear();
                SetEditToolbar();
                this.SetOffllineFootBannerFrame(true);
                this.notificationAdapter.NotifyDataSetChanged();
            }
            else if (item.Text == DONE_RIGHT_BUTTON_TEXT)
            {
                if (this.currentSlideItem != null)
                {
                    currentSlideItem.SmoothCloseMenu();
                }

                this.EditNotificationItem = false;
                item.Text = EDIT_RIGHT_BUTTON_TEXT;
                SetEditToolbar();
                this.notificationAdapter.NotifyDataSetChanged();
            }

        }

        private void SetOffllineFootBannerFrame(bool isToolBarHiden)
        {
            // The footer banner is 50 dp high while the tick-off toolbar is hidden and 80 dp while
            // it shows.
            if (isToolBarHiden)
            {
                //let bannerView with no margin-bottom
                var bannerHeight = Utility.dip2px(this.Activity, 50);//no margin
                ((BaseActivity)this.Activity).UpdateFooterBanner(bannerHeight);
            }
            else
            {
                var bannerHeight = Utility.dip2px(this.Activity, 80);
                ((BaseActivity)this.Activity).UpdateFooterBanner(bannerHeight);
            }
        }
        /// <summary>
        /// Handles the download notifications completed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        void HandleDownloadNotificationsCompleted(object sender, ParameterEventArgs<int> e)
        {
            // The flag is set before the cached reload so that the reload's completion marks
            // isLoadDownloadedNotification.
            isFinishedDownloadNotifications = true;
            this.LoadNotifications();//Load data from local cache
        }

        #endregion

        /// <summary>
        /// Handles the load notifications completed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        void HandleLoadNotificationsCompleted(object sender, ParameterEventArgs<IList<NotificationItem>> e)
        {
            // A null result resets the display to the full list, and an empty one changes no list.
            // For Latest the list is cleared first so the result replaces it; for Earlier the
            // result is appended. Items are matched by DocumentId: a match only refreshes the
            // stored Document and other items are added. For example, existing {1, 2} with an
            // Earlier result {2, 3, 3} update 2 and add a single 3.
            if (e.Parameter1 == null)
                this.DisplayItems = this.NotificationItems;
            else if (e.Parameter1.Count != 0)
            {
                if (bindRepository.Direction == "Latest")
                    NotificationItems.Clear();

                var tempNotificationItems = this.NotificationItems.ToList();

                foreach (var item in e.Parameter1)
                {
                    var oldItem = tempNotificationItems.FirstOrDefault(x => x.DocumentId == item.DocumentId);
                    if (oldItem != null)
                        oldItem.Document = item.Document;
                }

                var newItems = e.Parameter1.Where(x => tempNotificationItems.All(y => y.DocumentId != x.DocumentId)).ToList();

                foreach (var item in newItems)
                {
                    // newItems is computed before anything is added, so duplicates inside one
                    // result both pass the filter; this check adds only the first.
                    if (!tempNotificationItems.Any(x => x.DocumentId == item.DocumentId))
                    {
                        tempNotificationItems.Add(item);
                    }
                }

                NotificationItems = tempNotificationItems;

                // Any filter chosen in the sheet is replaced by the full list.
                this.DisplayItems = NotificationItems;
            }
            if (this.isFinishedDownloadNotifications)
            {
                this.isLoadDownloadedNotification = true;
            }
            this.UpdateUI();
            SyncManager.Current.Logger.PrintLog($"Notifications UpdateUI done: {this.DisplayItems.Count()} documents");

        }

        /// <summary>
        /// Handles the tickoff notification completed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void HandleTickoffNotificationCompleted(object sender, EventArgs e)
        {
            this.LoadNotifications();
        }

        protected override void HandleSyncTaskBegin(object sender, SyncTaskEventArgs e)
        {
            base.HandleSyncTaskBegin(sender, e);

            // Request types are compared by their assembly-qualified name string; an upload
            // starting reloads notifications.
            if (e.SyncRequest.SplitterObjectType == typeof(LORDAVIO.Client.Sync.QueueManagers.SyncRequests.UploadDocumentsRequest).AssemblyQualifiedName)
            {
                this.LoadNotifications();
            }
        }

        protected override void HandleSyncTaskCompleted(object sender, SyncRequest e)
        {
            base.HandleSyncTaskCompleted(sender, e);

            if (e == null) return;

            // A finished upload reloads both the hotlist and notifications, and a finished
            // download by IDs reloads notifications, each through the throttle helper.
            if (e.SplitterObjectType == typeof(LORDAVIO.Client.Sync.QueueManagers.SyncRequests.UploadDocumentsRequest).AssemblyQualifiedName)
            {
                MyApplication.Current.ThrottleHelper.PostAction(() => this.LoadHotlistDoucment());
                MyApplication.Current.ThrottleHelper.PostAction(() => this.LoadNotifications());
            }
            else if (e.SplitterObjectType == typeof(LORDAVIO.Client.Sync.QueueManagers.SyncRequests.DownloadDoucmentRequestByIds).AssemblyQualifiedName ||
                     e.SplitterObjectType == typeof(LORDAVIO.Client.Sync.QueueManagers.SyncRequests.DownloadDoucmentAndRelatedDocRequestByIds).AssemblyQualifiedName)
            {
                MyApplication.Current.ThrottleHelper.PostAction(() => this.LoadNotifications());
            }

        }

        private void SetEditToolbar()
        {
            // Returns the tick-off tip to its idle state: plain label, disabled, Blue03 color. The
            // count display in HandleNotificationListItemSelect switches it back to Blue01.
            NotificationTickOffTip.Text = string.Format("Tick Off");
            NotificationTickOffTip.Enabled = false;
            NotificationTickOffTip.SetTextColor(this.Resources.GetColor(Resource.Color.Blue03));
        }

        public void UpdateUI()
        {
            // Posted to the UI thread: recomputes notification status, refreshes the adapter and
            // ends both pull refresh and load-more. On the Hotlist tab the notification list stays
            // hidden.
            UIHandler.Post(() =>
            {
                this.CheckAndshowLoadingMessage(FROM_NOTIFICStION);
                this.notificationAdapter.NotifyDataSetChanged();
                this.EndDragRefreshing(this.notificationListView);
                this.notificationListView.StopLoadMore();
                if (this.segmentBar.SelectSegment == 0)
                {
                    notificationListView.Visibility = ViewStates.Gone;
                }

            });
        }
    }
}
