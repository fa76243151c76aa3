/*
 * Shows one publication-space folder as a sectioned, paged list of subfolders and document
 * revisions, with local text search, server search, saved-filter (criteria) search and bulk
 * download selection. LoadViewModel reloads the folder record on a worker thread and asks the bind
 * repository for a view model; LoadRegisterFolderListViewModelCompleted prepares it and passes it
 * to UpdateUI, which assigns Model on the UI thread and redraws the nested adapter. Sync requests
 * queued through SyncFactory report back to HandleRequestComplete, which starts the same reload
 * again. The fragment and its adapter share Model, the search flags and the row limits
 * dispalyCount and dispalySearchingCount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using AndroidX.Fragment.App;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using Square.OkHttp3;
using View = Android.Views.View;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Mobile.Common.Helper;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using Color = Android.Graphics.Color;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Expects to be hosted by PublicationSpaceActivity: OnAttach keeps a typed reference to it,
    /// and OnCreate reads its CurrentItem and clears its saved-filter criteria before anything
    /// loads.
    /// </summary>
    public class PublicationSpaceFolderListFragment : BaseFragment
    {
        /// <summary>
        /// Builds view models off the UI thread. Its completed event is wired to
        /// LoadRegisterFolderListViewModelCompleted in OnCreate, and the page gets every list
        /// refresh through that event.
        /// </summary>
        private RegisterFolderListPageBindRepository _registerFolderListRepository;

        /// <summary>
        /// The folder item being listed, read from the activity in OnCreate. Each LoadViewModel
        /// replaces its Folder with a fresh copy from the folder service, so counts such as
        /// SubFolderCount reflect the latest stored sync.
        /// </summary>
        public ModuleItem CurrentItem { get; set; }

        public Revision SelectedRevision { get; set; }

        /// <summary>
        /// Saved filter used only while IsSearchByCriterions is true. Its Id goes into the
        /// favourite search requests, and it is passed to the repository in place of null.
        /// </summary>
        public Favourite BussinessFavourite { get; set; }

        /// <summary>
        /// View model shared with the adapter, which reads Groups or SearchGroups from it during
        /// every redraw. UpdateUI assigns it inside a UI-thread post, so the adapter never sees a
        /// half-swapped model.
        /// </summary>
        public RegisterFolderListViewModel Model { get; set; }

        public RegisterFolderListViewModel ModelFilter { get; set; }

        /// <summary>
        /// Folders and revisions already on screen. HandleLoadMoreFiles recomputes them from
        /// dispalyCount, and pull-to-refresh resets both to zero.
        /// </summary>
        public int folderOffset;
        public int revOffset;

        public string ForSearchString { get; set; }

        public DocListManager DocListManager { get; set; }

        /// <summary>
        /// When true, the adapter shows selection icons, and taps on those icons add or remove ids
        /// in folderIds and revisionIds.
        /// </summary>
        internal bool IsBulkSyncMode { get; set; }

        /// <summary>
        /// Set in OnAttach with an "as" cast, so it holds null when the host is a different
        /// activity type. The title-bar toggle and the bulk download code call it.
        /// </summary>
        internal PublicationSpaceActivity _Activity { get; set; }

        private TextView groupHeaderText;
        private RefreshListView folderListView;
        private TextView bottomText;

        private PublicationSpaceFolderAdapter adapter;
        private View titleBar;

        private PopupWindow popupWindow;
        private CXSearchBar HeaderSearchBar;
        /// <summary>
        /// True while the search popup lists local matches. It switches the adapter, HandleSelected
        /// and HandleSelectedDownloadEvent from Groups to SearchGroups.
        /// </summary>
        public bool IsSearch = false;
        private TextView searchOnServerBtn;

        /// <summary>
        /// Total match count from the last server search (SyncRequest.filterTotal).
        /// UpdateBottomLabel uses it in place of the local count only after
        /// IsSearchInServerFinished becomes true.
        /// </summary>
        private int filterCount = 0;
        private bool IsSearchInServerFinished = false;

        private ProgressBar loadDocumentBar;

        private const int MAX_FILTER_COUNT = 500;
        private TextView noResultPage;

        /// <summary>
        /// Guards UpdateUI so only one folder-count batch is queued at a time. It is cleared when
        /// the "Downloading Folders" request completes or when EnqueueDownloadFoldersWithCount
        /// returns without queuing.
        /// </summary>
        public bool isSyncingFolderCount = false;
        /// <summary>
        /// IsSearchOnServer marks that results come from a server request rather than local
        /// filtering. IsSearchByCriterions marks that the saved filter BussinessFavourite drives
        /// the list.
        /// </summary>
        public bool IsSearchOnServer = false;
        public bool IsSearchByCriterions = false;

        /// <summary>
        /// Started only while this field is still null, so the folder update check runs at most
        /// once per fragment instance.
        /// </summary>
        private Thread CheckFolderUpdateThread;

        /// <summary>
        /// Ids picked in bulk mode. HandleSelectedDownloadEvent toggles them, the adapter reads
        /// them to draw selection icons, and the activity's bulk download event sends them to
        /// EnqueueDownloadRevisionWithFileAndThumb.
        /// </summary>
        private List<int> folderIds = new List<int>();
        private List<int> revisionIds = new List<int>();
        
        /// <summary>
        /// Folders that CheckFolderUpdate found to have server revisions missing from the local
        /// store. The adapter shows a partial-download icon for them. Downloading a folder through
        /// EnqueueDownloadRevisionWithFileAndThumb removes it from this list.
        /// </summary>
        private List<int> GetUpdateFolderIds = new List<int>();

        /// <summary>
        /// The callback that sync requests call when they finish. Requests receive it only through
        /// the weak reference in UiResponseAction, so this field is the one strong reference.
        /// OnDestroy nulls it, after which later results are not delivered to this page.
        /// </summary>
        private System.Action<object, SyncRequestSplitter, SyncResultItem> _uiResponseAction;


        /// <summary>
        /// Each read wraps the delegate current at that moment. After OnDestroy the new reference
        /// wraps null.
        /// </summary>
        internal WeakReference<System.Action<object, SyncRequestSplitter, SyncResultItem>> UiResponseAction
        {
            get { return new WeakReference<System.Action<object, SyncRequestSplitter, SyncResultItem>>(_uiResponseAction); }
        }

        /// <summary>
        /// Uses the item's Title, falls back to Code when the title is null or empty, and returns
        /// an empty string when no item is set.
        /// </summary>
        public override string TagTitle
        {
            get { return CurrentItem == null ? string.Empty : string.IsNullOrEmpty(CurrentItem.Title) ? CurrentItem.Code : CurrentItem.Title; }
        }

        private RefreshListView searchResultListView;
        private View searchBadge;
        private TextView searchNoResultText;

        private TextView searchBottomText;
        private View searchLoading;
        private CXSearchBar searchBarControl;

        /// <summary>
        /// Raised with true while a search string is active and with false when search mode ends,
        /// including on popup dismissal.
        /// </summary>
        public event EventHandler<bool> OnSearchCallBack;
        /// <summary>
        /// Progress dialog for bulk file downloads. PopupSyncFileDialog builds it once and then
        /// reuses it, and OnDestroy dismisses it.
        /// </summary>
        private Dialog syncFileDialog;
        /// <summary>
        /// Revision id whose download progress is currently shown; -1 means no progress bar is
        /// tracked.
        /// </summary>
        private int currentShowProgressId = -1;
        /// <summary>
        /// Number of list rows the adapter exposes in normal mode. Folders are counted before
        /// revisions. Load-more raises it to the next multiple of 25 above what is shown, and
        /// refresh or back-navigation resets it to 25.
        /// </summary>
        public int dispalyCount = 25;
        /// <summary>
        /// Maximum rows per search-result section in the popup. It grows by 25 on each load-more in
        /// the popup and resets to 25 on a new search or server search.
        /// </summary>
        public int dispalySearchingCount = 25;
        /// <summary>
        /// Progress percent per revision id for downloads started by
        /// EnqueueDownloadCheckAndDownloadUpdateRevision's listener. Having a key means that
        /// download is still running, which IsExistsRevisionFile treats as "not yet on device".
        /// </summary>
        private Dictionary<int, float> downloadItemProgress = new Dictionary<int, float>();
        /// <summary>
        /// Dialog updater created by PopupSyncFileDialog with arguments (reset, requestId, total,
        /// done). Progress is forwarded only while it is non-null, so nothing is forwarded before
        /// the first bulk download or after OnDestroy.
        /// </summary>
        private Action<bool, int, int, int> updateSyncFileAction;

        /// <summary>
        /// Both start true, so an empty list does not show the "No documents" message until the
        /// first folder and revision downloads have reported back in HandleRequestComplete.
        /// </summary>
        public bool isSyncingFolder = true;
        public bool isSyncingRevision = true;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            _Activity = context as PublicationSpaceActivity;
        }

        /// <summary>
        /// Wires the repository's completed event before any load can start. Takes CurrentItem from
        /// the activity and clears its filter criteria so the page opens in normal mode. Subscribes
        /// to the global task generator, which OnDestroy unsubscribes again.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


            _registerFolderListRepository = new RegisterFolderListPageRunTimeBindRepository();
            _registerFolderListRepository.LoadRegisterFolderListViewModelCompleted += LoadRegisterFolderListViewModelCompleted;

            DocListManager = new DocListManager();
            CurrentItem = ((PublicationSpaceActivity)Activity).CurrentItem;
            ((PublicationSpaceActivity)Activity).ClearBizFavouriteCriterions();

            SyncManager.Current.RequestProcessor.TasksGenerated += HandleTasksGenerated;

            // Must be set before InitData queues sync requests, because UiResponseAction wraps
            // whatever this field holds at the time a request is created.
            _uiResponseAction = HandleRequestComplete;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.registerfolderlist_frg, container, false);


            return view;
        }

        /// <summary>
        /// InitView must run before InitData, because InitData's load ends in UpdateUI, which uses
        /// the views and the adapter created by InitView.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            InitView();
            InitData();
        }

        /// <summary>
        /// In normal mode, Back leaves the activity. After SearchDisplay has switched into criteria
        /// mode, Back instead clears the search flags, shows the header search bar again, resets
        /// paging and reloads the plain folder list.
        /// </summary>
        protected override void HandleBackPress(object sender, EventArgs e)
        {
            if (IsNoramlPageModel)
            {
                ((Activity)Activity).OnBackPressed();
            }
            else
            {
                IsNoramlPageModel = true;
                IsSearchByCriterions = false;
                IsSearchOnServer = false;
                searchOnServerBtn.Visibility = ViewStates.Gone;
                HeaderSearchBar.Visibility = ViewStates.Visible;
                // Restarts paging from the first page so the reloaded normal list is not shown at
                // the page size left over from the filtered view.
                dispalyCount = 25;

                LoadViewModel();
                ((PublicationSpaceActivity)Activity).ClearBizFavouriteCriterions();
            }

        }

        /// <summary>
        /// The popup exists only after the search bar has been tapped once. When it exists and a
        /// search is still active, listeners are told again that search mode is on.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            if (popupWindow != null)
            {
                if (IsSearch || !string.IsNullOrEmpty(ForSearchString))
                {
                    OnSearchCallBack?.Invoke(this, true);
                }
            }
        }

        /// <summary>
        /// Detaches from the singleton SyncManager event and drops both callbacks. Requests still
        /// running then find no UI to update: HandleTasksGenerated and HandleSyncTaskCompleted
        /// check updateSyncFileAction, and UiResponseAction wraps null.
        /// </summary>
        public override void OnDestroy()
        {
            SyncManager.Current.RequestProcessor.TasksGenerated -= HandleTasksGenerated;
            if(syncFileDialog!=null)
            {
                syncFileDialog.Dismiss();
            }
            updateSyncFileAction = null;
            _uiResponseAction = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Finds the page views, wires pull-to-refresh, scrolling, item taps and auto load-more,
        /// and installs the shared adapter with a search bar as the list header.
        /// </summary>
        private void InitView()
        {
            groupHeaderText = View.FindViewById<TextView>(Resource.Id.registerdocfolderlistpage_pinnedActivityExList_groupHeaderText);
            noResultPage = View.FindViewById<TextView>(Resource.Id.registerdocfolderlistpage_noresult);
            noResultPage.Text = string.Empty;
            bottomText = View.FindViewById<TextView>(Resource.Id.floatingheadercell_count);

            folderListView = View.FindViewById<RefreshListView>(Resource.Id.registerdocfolderlistpage_pinnedActivityExList);
            titleBar = View.FindViewById(Resource.Id.titlebar);
            searchOnServerBtn = View.FindViewById<TextView>(Resource.Id.registerdocfolderlistpage_searchonserver);
            loadDocumentBar = View.FindViewById<ProgressBar>(Resource.Id.registerdocfolderlistpage_loading);

            InitializeDragRefreshControl(folderListView);

            // Pull-to-refresh restarts paging for both lists. With a server criteria search it
            // re-runs only the favourite request; otherwise it re-downloads subfolders and the
            // first revision page.
            RefreshControlValueChange += (sender, e) =>
            {
                dispalyCount = 25;
                dispalySearchingCount = 25;
                folderOffset = 0;
                revOffset = 0;

                if (IsSearchOnServer && IsSearchByCriterions)
                {
                    EnqueueDownloadFavouriteRequest();
                    return;
                }

                SyncManager.Current.Logger.PrintLog("Publication Space Check update: "+CurrentItem.Title); 
                EnqueueDownloadFolders();
                EnqueueDownloadRevisions();
            };

            // Pull-to-refresh stays enabled while pull-to-load is off. Paging instead comes from
            // the auto load-more hook wired below to HandleLoadMoreFiles.
            folderListView.SetPullRefreshEnable(true);
            folderListView.HideDefaultFooterView = false;
            

            // The adapter reads the fragment's fields directly, so any change to Model, IsSearch
            // or the row limits shows after NotifyDataSetChanged.
            adapter = new PublicationSpaceFolderAdapter(this);
            adapter.SelectedDownloadEvent += HandleSelectedDownloadEvent;
            folderListView.Adapter = adapter;

            folderListView.OnScrollChangeHandler += HandleScroll;
            folderListView.ItemClick += HandleSelected;
            // Added as a header before the data rows, so HandleSelected treats position 1 as the
            // search bar and HandleScroll subtracts 2 from the first visible position.
            HeaderSearchBar = new CXSearchBar(Activity);
            HeaderSearchBar.SearchHinText = "Search";
            folderListView.AddHeaderView(HeaderSearchBar);

            InitCommonTitle(View);
            CommonTitle.Text = CurrentItem == null ? "" : string.IsNullOrEmpty(CurrentItem.Title) ? CurrentItem.Code : CurrentItem.Title;

            folderListView.SetPullLoadEnable(false);
            folderListView.EnableAutoLoadMore = true;
            folderListView.OnLoadMoreHandler += HandleLoadMoreFiles;
            searchOnServerBtn.Click += SearchOnServer;
        }

        /// <summary>
        /// Turns the title's right text into a Select/Done toggle for bulk mode and subscribes to
        /// the activity's bulk event.
        /// </summary>
        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            RightImg.Visibility = ViewStates.Invisible;
            RightText.Text = "Select";
            RightText.Visibility = ViewStates.Visible;
            RightText.Clickable = true;
            // Toggling through the title keeps the current selections. Only the activity's cancel
            // code (-1) clears folderIds and revisionIds.
            RightText.Click += (s, e) =>
            {
                IsBulkSyncMode = !IsBulkSyncMode;
                RightText.Text = IsBulkSyncMode ? "Done" : "Select";
                adapter.NotifyDataSetChanged();
                
                // The bottom menu is shown while bulk mode is on. HandleSelectedDownloadEvent
                // later updates its style depending on whether anything is selected.
                _Activity.ToggleBottomMenu(IsBulkSyncMode);
            };
            _Activity.BulkSyncEvent += (int e) =>
            {
                // -1 is the cancel code: it flips bulk mode, clears both selection lists and
                // redraws. Any other value starts the download of the current selections.
                if (e == -1)
                {
                    IsBulkSyncMode = !IsBulkSyncMode;
                    RightText.Text = IsBulkSyncMode ? "Done" : "Select";
                    folderIds.Clear();
                    revisionIds.Clear();
                    adapter.NotifyDataSetChanged();
                    return;
                }

                // When offline, an alert is shown and the selections are kept, so the user can
                // retry once connected.
                if(!SyncConnectionManager.NetworkConnected)
                {
                    new AlertView("No Internet connection", "Please connect to the Internet to download this documents", null, new string[] { "Ok" }, null
                    , Context, AlertViewStyle.Alert, null).Show();
                    return;
                }

                EnqueueDownloadRevisionWithFileAndThumb(folderIds, revisionIds);
            };
        }


        /// <summary>
        /// The update check runs on a worker task and may queue folder and revision downloads.
        /// LoadViewModel runs at once from local data, so the list appears without waiting for the
        /// network.
        /// </summary>
        private void InitData()
        {
            Task.Run(() =>
            {
                if (CheckForUpdateManager.Current.IsCheckUpdate(CheckType.Folder, CurrentItem.Id))
                {
                    EnqueueDownloadFolders();
                    EnqueueDownloadRevisions();
                }
            });
            LoadViewModel();
        }

        /// <summary>
        /// Sends completed sync requests to the right reload by comparing their description text.
        /// Every match reloads without the loading animation. Folder completions clear
        /// isSyncingFolder, revision completions clear isSyncingRevision, and server searches also
        /// record their total for the bottom label.
        /// </summary>
        private void HandleRequestComplete(object sender, SyncRequestSplitter e, SyncResultItem syncResult)
        {
            if (e.SyncRequest.Description == "Download Folders" || e.SyncRequest.Description == "Downloading Modules and Folders")
            {
                isSyncingFolder = false;
                LoadViewModel(false);
            }
            if (e.SyncRequest.Description == "Download Revisions Request" || e.SyncRequest.Description == "Downloading Document Revisions" 
                || e.SyncRequest.Description == "Searching Document Revisions" || e.SyncRequest.Description == "Searching Revisions"
                || e.SyncRequest.Description == "Downloading RegisterDoc Revisions")
            {
                isSyncingRevision = false;
                LoadViewModel(false);

                if(e.SyncRequest.Description == "Searching Revisions" || e.SyncRequest.Description == "Searching Document Revisions")
                {
                    // Keeps the server's total so the bottom label can show, for example, "25/140
                    // Documents" instead of the local count once the search is done.
                    filterCount = e.SyncRequest.filterTotal;
                    IsSearchInServerFinished = true;
                    SyncManager.Current.Logger.PrintLog("Publication Space Save Search UpdateUI done");  
                }
            }
            if (e.SyncRequest.Description == "Downloading Revision File")
            {
                LoadViewModel(false);
            }
            // This description differs from "Download Folders" above. Clearing
            // isSyncingFolderCount here lets the next UpdateUI queue another folder-count batch.
            if(e.SyncRequest.Description == "Downloading Folders")
            {
                isSyncingFolderCount = false;
                LoadViewModel(false);
            }

            // Thumbnail requests are matched by their splitter type name rather than by
            // description text.
            if(e.SyncRequest.SplitterObjectType==typeof(DownloadRevisionFileThumbRequest).AssemblyQualifiedName)
            {
                LoadViewModel(false);
            }


        }

        /// <summary>
        /// Starts a server search. Any previous server total is cleared and the button is hidden.
        /// In criteria mode the saved-filter request runs from the first page; otherwise a text
        /// search for ForSearchString starts from offset 0.
        /// </summary>
        private void SearchOnServer(object sender, EventArgs e)
        {
            IsSearchOnServer = true;
            IsSearchInServerFinished = false;
            filterCount = 0;
            searchOnServerBtn.Visibility = ViewStates.Gone;
            if (IsSearchByCriterions)
            {
                // Swaps a visible "no results" message for the Searching indicator while the
                // request runs.
                if(noResultPage.Visibility == ViewStates.Visible)
                {
                    noResultPage.Visibility = ViewStates.Gone;
                    DisplaySearchText();
                }

                dispalyCount = 25;
                // The label stays empty until the first server results call UpdateBottomLabel.
                bottomText.Text = string.Empty;

                EnqueueDownloadFavouriteRequest();
            }
            else
            {
                dispalySearchingCount = 25;
              
                EnqueueDownloadRevisionsBySearching();
            }
        }

        /// <summary>
        /// Posts to the UI thread and does nothing when the indicator is already visible, so an
        /// indicator that is already running keeps its current text.
        /// </summary>
        private void DisplaySearchText()
        {
            UIHandler.Post(new Action(() =>
            {
                if (Indicator.Visibility == ViewStates.Visible)
                {
                    return;
                }

                indicatorText.Text = "Searching...";
                StartLoading();
            }));
        }

        /// <summary>
        /// Switches the page into criteria mode. Model must already be loaded, because its lists
        /// are cleared in place. IsNoramlPageModel becomes false, which makes Back return to the
        /// normal list. The local filtered list is then reloaded, and a button offers the server
        /// search.
        /// </summary>
        public void SearchDisplay()
        {
            if (((RegisterFolderListViewModel)Model).Groups != null)
                ((RegisterFolderListViewModel)Model).Groups.Clear();
            if (((RegisterFolderListViewModel)Model).Folders != null)
                ((RegisterFolderListViewModel)Model).Folders.Clear();
            if (((RegisterFolderListViewModel)Model).Revisions != null)
                ((RegisterFolderListViewModel)Model).Revisions.Clear();
            if (((RegisterFolderListViewModel)Model).Indexs != null)
                ((RegisterFolderListViewModel)Model).Indexs.Clear();
            bottomText.Text = string.Empty;
            if (Indicator.Visibility == ViewStates.Visible)
                Indicator.Visibility = ViewStates.Gone;
            if (noResultPage.Visibility == ViewStates.Visible)
                noResultPage.Visibility = ViewStates.Gone;

            // A new criteria search starts as a local search. SearchOnServer sets this flag again
            // when the button is tapped.
            IsSearchOnServer = false;
            HeaderSearchBar.Visibility = ViewStates.Gone;
            IsNoramlPageModel = false;
            // Redraws after clearing so the old rows disappear before the reload arrives.
            adapter.NotifyDataSetChanged();

       
            DisplaySearchText();
            dispalyCount = 25;
            LoadViewModel(false);
            
            searchOnServerBtn.Text = string.Format("Searching... \r\n Tap to continue Searching Server");
            searchOnServerBtn.Visibility = ViewStates.Visible;
        }


        /// <summary>
        /// Computes how many folder and revision rows are on screen, then raises dispalyCount to
        /// the next multiple of 25 above that.
        /// </summary>
        private void HandleLoadMoreFiles(object sender, EventArgs e)
        {
            int folder_num = Model == null || Model.Folders==null ? 0 : Model.Folders.Count;
            int rev_num = Model == null || Model.Revisions==null ? 0 : Model.Revisions.Count;

            // Folders fill the page first. Example: 10 folders, 100 revisions and dispalyCount 25
            // give folderOffset 10 and revOffset 15. With 30 folders, folderOffset is 25 and
            // revOffset 0.
            folderOffset = folder_num >= dispalyCount ? dispalyCount : folder_num;
            revOffset = folder_num >= dispalyCount ? 0 : (dispalyCount - folder_num > rev_num ? rev_num : dispalyCount - folder_num);

            // Rounds the shown rows up to whole pages of 25 and adds one page. Example: 10 + 15 =
            // 25 shown gives (ceil(25/25) + 1) * 25 = 50; 10 + 5 = 15 shown also gives 50.
            float fourPage = (int)(Math.Ceiling(((double)folderOffset + revOffset) / 25d) + 1) * 25f;
            dispalyCount = (int)fourPage;

            // Criteria mode pages through the server favourite request when searching online;
            // otherwise it only redraws the local results with the larger limit.
            if (IsSearchByCriterions)
            {
                if (IsSearchOnServer)
                {
                    EnqueueDownloadFavouriteRequest();
                }
                else
                {
                    UpdateUI(Model, !SyncConnectionManager.NetworkConnected);
                }
            }
            else
            {
                // fromDB becomes UpdateUI's resetListViewState. When offline, or when subfolders
                // alone fill the enlarged page, no revision download follows, so the load-more
                // spinner stops at once. Otherwise it keeps spinning until the download's reload
                // reaches UpdateUI.
                bool fromDB = !SyncConnectionManager.NetworkConnected || CurrentItem.Folder.SubFolderCount >= dispalyCount;
                UpdateUI(Model, fromDB);
                EnqueueDownloadRevisions();
            }


        }

        /// <summary>
        /// Maps a tap to a module item through the IndexTag that GetView stores in the row's
        /// holder, so no position arithmetic is needed for data rows.
        /// </summary>
        private void HandleSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            ModuleItem item;
            if (IsSearch)
            {
                var holder = e.View.Tag as RegisterFolderListFileItemHolder;
                item = (Model as RegisterFolderListViewModel).SearchGroups[holder.Index.Section].Items[holder.Index.Row];
                GoToRegisterDocTabOrSelft(item);
            }
            else
            {
                // Position 1 is the header search bar. Tapping it hides the title bar and opens
                // the search popup.
                if(e.Position==1)
                {
                    titleBar.Visibility = ViewStates.Gone;
                    StartSerach();
                }
                if (e.Position >= 2)
                {
                    if (e.View.Tag is RegisterFolderListFileItemHolder)
                    {
                        var holder = e.View.Tag as RegisterFolderListFileItemHolder;
                        item = (Model as RegisterFolderListViewModel).Groups[holder.Index.Section].Items[holder.Index.Row];
                    }
                    else
                    {
                        var holder = e.View.Tag as RegisterFolderListItemHolder;
                        item = (Model as RegisterFolderListViewModel).Groups[holder.Index.Section].Items[holder.Index.Row];
                    }
                    GoToRegisterDocTabOrSelft(item);
                }
            }
        }


        /// <summary>
        /// Toggles the tapped row's id in folderIds or revisionIds depending on whether it is a
        /// folder or a revision. Updates that row's icon directly instead of redrawing the list,
        /// then tells the activity whether anything is selected.
        /// </summary>
        private void HandleSelectedDownloadEvent(RegisterFolderListHolder holder)
        {
            // Uses the same group list that the adapter drew from, so the holder's section and row
            // indices stay valid in search mode too.
            var item = (IsSearch ? (Model as RegisterFolderListViewModel).SearchGroups : (Model as RegisterFolderListViewModel).Groups)[holder.Index.Section].Items[holder.Index.Row];

            if(item.IsRegisterFolder)
            {
                var isSelected = true;

                if (folderIds.Contains(item.Id))
                {
                    folderIds.Remove(item.Id);
                    isSelected = false;
                }
                else
                {
                    folderIds.Add(item.Id);
                }

                ((RegisterFolderListItemHolder)holder).SelectedIcon.SetImageDrawable(isSelected ? Context.Resources.GetDrawable(Resource.Drawable.download, null) : Context.Resources.GetDrawable(Resource.Drawable.ic_item_download, null));
            }
            else
            {
                var isSelected = true;

                if (revisionIds.Contains(item.Revision.Id))
                {
                    revisionIds.Remove(item.Revision.Id);
                    isSelected = false;
                }
                else
                {
                    revisionIds.Add(item.Revision.Id);
                }
                ((RegisterFolderListFileItemHolder)holder).RegisterFolderListFileItem_icon.SetImageDrawable(isSelected ? Context.Resources.GetDrawable(Resource.Drawable.download, null) : Context.Resources.GetDrawable(Resource.Drawable.ic_item_download, null));
            }
            _Activity.UpdateBulkSyncMenuStyle(revisionIds.Any() || folderIds.Any());
        }

        /// <summary>
        /// Builds the search popup and its handlers on the first call only; later calls reuse it.
        /// Each call attaches the shared adapter, shows the popup over the header search bar and
        /// opens the keyboard after 100 ms.
        /// </summary>
        private void StartSerach()
        {
            if (popupWindow == null)
            {
                var view = global::Android.Views.LayoutInflater.From(Activity).Inflate(Resource.Layout.registerfolderlist_search_frg, null);
                searchResultListView = (RefreshListView)view.FindViewById(Resource.Id.registerdocsearchpage_search_result);
                searchResultListView.OverscrollFooter = new ColorDrawable(Color.Transparent);

                searchBadge = view.FindViewById(Resource.Id.registerdocsearchpage_searchBadge);
                searchLoading = view.FindViewById(Resource.Id.loading);
                searchLoading.FindViewById<TextView>(Resource.Id.loadingtitle).Text = "Searching";
                searchLoading.Visibility = ViewStates.Gone;
                searchNoResultText = (TextView)view.FindViewById(Resource.Id.registerdocsearchpage_searchBadge_resultText);
                searchBottomText = view.FindViewById<TextView>(Resource.Id.registerdocsearchpage_searchBadge_searchBottom_result);
                var searchBottom = view.FindViewById(Resource.Id.registerdocsearchpage_searchBadge_searchBottom);
                searchBarControl = (CXSearchBar)view.FindViewById(Resource.Id.registerdocsearchpage_searchBadge_searchBottom_searchbar);
                var searchOnServer = view.FindViewById<TextView>(Resource.Id.registerdocsearchpage_searchBadge_searchOnServer);
                searchBarControl.EnableSearch(true);

                searchResultListView.SetPullRefreshEnable(false);
                searchResultListView.SetPullLoadEnable(true);
                // Closes the keyboard and then reuses HandleSelected, which reads SearchGroups
                // because IsSearch is true while results are listed.
                searchResultListView.ItemClick += (s, e) =>
                {
                    searchBarControl.CloseInputMethod();
                    HandleSelected(s, e);
                };

                // In server text search, the next batch of 25 is requested. In every case the
                // visible limit grows by 25 and the spinner stops at once; newly arriving server
                // rows show when the reload reaches UpdateUI.
                searchResultListView.OnLoadMoreHandler += (s, e) =>
                {
                    if (IsSearchOnServer && !IsSearchByCriterions)
                    {
                        EnqueueDownloadRevisionsBySearching();
                    }

                    dispalySearchingCount += 25;
                    adapter.NotifyDataSetChanged();
                    searchResultListView.StopLoadMore();
                };

                // Starts the server search through the same path as the main page button, then
                // switches the popup to its loading state with an empty bottom label.
                searchOnServer.Click += (s, e) =>
                {
                    SearchOnServer(s, e);
                    searchOnServer.Visibility = ViewStates.Gone;
                    searchLoading.Visibility = ViewStates.Visible;
                    searchBarControl.CloseInputMethod();
                    searchBottom.Visibility = ViewStates.Visible;
                    searchBottomText.Visibility = ViewStates.Visible;
                    searchBottomText.Text = string.Empty;
                    searchNoResultText.Text = string.Empty;
                };

                // -1 for width and height is Android's MATCH_PARENT, so the popup fills the
                // window. The final true makes it focusable so the search field can take input.
                popupWindow = new PopupWindow(view, -1, -1, true);
                popupWindow.SoftInputMode = SoftInput.AdjustNothing;
                searchBadge.Click += (s, ev) => {
                    searchBarControl.CloseInputMethod();
                    popupWindow.Dismiss();
                };

                searchBarControl.OnCancleHandler += (s, ev) =>
                {
                    popupWindow.Dismiss();
                };
                // Each submitted string is filtered locally by ModuleManager.RefreshModel, which
                // fills Model.SearchGroups. An empty string leaves search mode and shows the
                // placeholder badge again.
                searchBarControl.OnSearchHandler += (s, ev) =>
                {
                    ForSearchString = ev;
                    searchOnServer.Visibility = ViewStates.Visible;

                    searchBottom.Visibility = ViewStates.Gone;
                    searchBottomText.Visibility = ViewStates.Gone;

                    if (string.IsNullOrEmpty(ev))
                    {
                        searchBadge.Visibility = ViewStates.Visible;
                        searchNoResultText.Visibility = ViewStates.Gone;
                        searchResultListView.Visibility = ViewStates.Gone;
                        searchOnServer.Visibility = ViewStates.Gone;
                        IsSearch = false;
                        OnSearchCallBack?.Invoke(this, false);
                    }
                    else
                    {
                        var modelManger = new ModuleManager();
                        modelManger.RefreshModel(Model, ForSearchString);

                        // Treated as no results when there are no groups or the first group is
                        // empty. Only the first group's count is reported to the user.
                        if (Model.SearchGroups == null || Model.SearchGroups.Count == 0 || Model.SearchGroups[0].Items.Count == 0)
                        {
                            searchBadge.Visibility = ViewStates.Gone;
                            searchNoResultText.Text = "No results found";
                            searchNoResultText.Visibility = ViewStates.Visible;
                            searchResultListView.Visibility = ViewStates.Gone;
                            searchOnServer.Text = $"{0} results found on device \r\n Tap to continue Searching Server";
                        }
                        else
                        {
                            searchBadge.Visibility = ViewStates.Gone;
                            searchNoResultText.Visibility = ViewStates.Gone;
                            searchResultListView.Visibility = ViewStates.Visible;
                            searchOnServer.Text = $"{((Model as RegisterFolderListViewModel).SearchGroups.FirstOrDefault()).Items.Count} results found on device \r\n Tap to continue Searching Server";
                            
                        }
                        IsSearch = true;
                        searchBottomText.Visibility = ViewStates.Visible;
                        searchBottom.Visibility = ViewStates.Visible;
                        OnSearchCallBack?.Invoke(this, true);
                    }

                    // Every new local search restarts result paging and leaves server mode, so a
                    // later server search starts from offset 0.
                    dispalySearchingCount = 25;
                    IsSearchOnServer = false;
                    UpdateUI(Model);
                };

                // Closing the popup resets all search state. ForSearchString becomes empty, so
                // later loads and labels return to the normal folder listing.
                popupWindow.DismissEvent += (s, o) => {
                    ForSearchString = string.Empty;
                    searchResultListView.Adapter = null;
                    searchBadge.Visibility = ViewStates.Visible;
                    searchNoResultText.Visibility = ViewStates.Gone;
                    searchResultListView.Visibility = ViewStates.Gone;
                    searchOnServer.Visibility = ViewStates.Gone;
                    searchBottom.Visibility = ViewStates.Gone;
                    searchBottomText.Visibility = ViewStates.Gone;
                    searchBarControl?.InitSearchText(ForSearchString);
                    IsSearch = false;
                    titleBar.Visibility = ViewStates.Visible;

                    IsSearchOnServer = false;
                    UpdateUI(Model);
                    OnSearchCallBack?.Invoke(this, false);
                };
                if (!string.IsNullOrEmpty(ForSearchString))
                {
                    searchBarControl?.InitSearchText(ForSearchString);
                }
                popupWindow.Touchable = true;
                popupWindow.SetBackgroundDrawable(null);

            }

            // The popup list and the main list share one adapter, and IsSearch decides which
            // groups it reads.
            searchResultListView.Adapter = adapter;

            // The negative vertical offset places the popup over the header search bar itself
            // rather than below it.
            popupWindow.ShowAsDropDown(HeaderSearchBar, 0, -HeaderSearchBar.Height);

            UIHandler.PostDelayed(new Action(() =>{
                searchBarControl?.ShowInputMethond();
            }),100);
        }

        /// <summary>
        /// A folder opens another PublicationSpaceActivity for that folder (request code 1006). A
        /// document opens PublicationSpaceDocActivity with its revision (request code 1005).
        /// </summary>
        private void GoToRegisterDocTabOrSelft(ModuleItem item)
        {
            if (item.IsRegisterFolder)
            {
                PublicationSpaceActivity.StartActivity(Activity, item, 1006);
            }
            else
            {
                PublicationSpaceDocActivity.StartActivity(Activity, item.Revision, 1005);
            }
        }

        protected override void HandleSyncTaskCompleted(object sender, SyncRequest e)
        {
            base.HandleSyncTaskCompleted(sender, e);
            if (e == null)
                return;
            if ((e.SplitterObjectType == typeof(DownloadRevisionsRequest).AssemblyQualifiedName) || e.SplitterObjectType == typeof(DownloadLatestAccessibleRevisionRequest).AssemblyQualifiedName)
            {
                LoadViewModel(false);
            }
            if (e.SplitterObjectType == typeof(DownloadRevisionFileThumbRequest).AssemblyQualifiedName && updateSyncFileAction != null)
                if (this.Activity != null && !Activity.IsDestroyed)
                {
                    Activity.RunOnUiThread(() =>{
                        var total = e.TodoTotal;
                        var done = e.DoneTotal;
                        updateSyncFileAction(false, e.Id, total, done);
                    });

                }
        }

        private void HandleTasksGenerated(object sender, SyncRequestEventArgs e)
        {

            if (updateSyncFileAction != null)
            {
                if (this.Activity != null && !Activity.IsDestroyed)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        var total = e.SyncRequest.TodoTotal;
                        var done = e.SyncRequest.DoneTotal;
                        updateSyncFileAction(false, e.SyncRequest.Id, total, done);
                    });
                }
            }

        }

        /// <summary>
        /// Runs on its own thread. For every folder row whose counts are loaded and whose documents
        /// are all available offline, it asks the server for the latest accessible revision ids and
        /// compares them with the local store. Folders that have newer revisions are flagged for
        /// the partial-download icon, and folders no longer behind lose the flag. The list redraws
        /// only when some flag changed.
        /// </summary>
        private void CheckFolderUpdate()
        {
            var getUpdate = false;
            // A single request with timestamp 0 is reused for every folder query.
            Connector.CXApi.RequestItem request = new Connector.CXApi.RequestItem()
            {
                Session = CXApplication.Current.Session,
                LastSyncTimestamp = 0
            };

            if (Model.Groups == null) return;
            foreach (var group in Model.Groups)
            {
                foreach (ModuleItem m in group.Items)
                {
                    // Only fully downloaded folders are checked. Example: SubDocCount 12 with
                    // OfflineAvaliableRevCount 12 qualifies; 11 of 12 does not.
                    if (m.Identifier == "FolderCell" && m.Folder.IsGetCount && m.Folder.SubDocCount > 0 && m.OfflineAvaliableRevCount == m.Folder.SubDocCount)
                    {
                        var innerFolderIds = new List<int> { m.Folder.Id };

                            // One blocking server call per qualifying folder, so the thread's run
                            // time grows with the number of such folders.
                            var allAccessibleRevs = CXApplication.ServiceManager.GetLatestAccessibleRevisionIds(request, innerFolderIds, new List<int>());
                            // An empty server answer also marks the folder as needing an update.
                            if (!allAccessibleRevs.Any())
                            {
                            m.IsGetUpdate = true;
                            GetUpdateFolderIds.Add(m.Folder.Id);
                            getUpdate = true;
                                continue;
                            }

                            // Looks up which of the server's revision ids exist locally for this
                            // project and user.
                            var existRevs = Ioc.Resolve<IRevisionService>().GetSimpleRevisions(allAccessibleRevs.Select(x => (int)x.Id).ToList(), request.Session.ProjectId, request.Session.PrjUser.Id);

                            // The folder is flagged when at least one local match exists and some
                            // server revision id is missing locally. If no local match exists,
                            // only an earlier flag can be cleared.
                            if (existRevs.Any() && allAccessibleRevs.Any(x => existRevs.All(y => y.Id != x.Id)))
                            {
                            m.IsGetUpdate = true;
                            GetUpdateFolderIds.Add(m.Folder.Id);
                            getUpdate = true;
                            }else if(m.IsGetUpdate || GetUpdateFolderIds.Contains(m.Folder.Id))
                            {
                            m.IsGetUpdate = false;
                            GetUpdateFolderIds.Remove(m.Folder.Id);
                            getUpdate = true;
                            }
                    }
                }
            }

            // The redraw is skipped when no folder's flag changed.
            if (getUpdate)
            {
                UpdateUI(Model);
            }
        }


        /// <summary>
        /// Returns silently when there is no folder to show. The view model is loaded on a worker
        /// task and is not awaited here; the page gets the result through
        /// LoadRegisterFolderListViewModelCompleted, which OnCreate subscribed. The saved filter is
        /// passed only in criteria mode.
        /// </summary>
        public void LoadViewModel(bool IsStartAnimating = true)
        {
            if (CurrentItem == null || CurrentItem.Folder == null )
                return;

            if (IsStartAnimating)
            {
                StartIndicatorAnimating();
            }



            Task.Run(() =>
            {
                // The folder is reloaded first, so the repository and the bottom label see current
                // SubFolderCount, IsGetCount and RegisterDocCount values.
                CurrentItem.Folder = Ioc.Resolve<IFolderService>().GetFolder(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, CurrentItem.Folder.Id);

                if (IsSearchByCriterions)
                {
                    _registerFolderListRepository.LoadRegisterFolderListViewModelAsync(CurrentItem, BussinessFavourite);
                }
                else
                {
                    _registerFolderListRepository.LoadRegisterFolderListViewModelAsync(CurrentItem, null);
                }

            });
        }

        /// <summary>
        /// Keeps a floating section header in sync with scrolling. The header is hidden while the
        /// refresh header or the search bar is the first visible row.
        /// </summary>
        private void HandleScroll(object sender, OnScrollEventArg e)
        {
            if (e.FirstVisibleItem < 2)
            {
                groupHeaderText.Visibility = ViewStates.Gone;
                return;
            }
            groupHeaderText.Visibility = ViewStates.Visible;


            // Subtracts the two rows before the data. Example: first visible position 5 is adapter
            // row 3. A result of -1 means no section and leaves the old title.
            var section = adapter.GetSectionForPosition(e.FirstVisibleItem - 2);

            if (section!=-1)
                groupHeaderText.Text = adapter.TitleForHeader(section);
        }

        /// <summary>
        /// Does nothing when offline. Otherwise it queues the subfolder download for the current
        /// folder on the thread pool at priority 6, with this page's weak callback.
        /// </summary>
        private void EnqueueDownloadFolders()
        {
            if (!SyncConnectionManager.NetworkConnected) return;

            ThreadPool.QueueUserWorkItem(async => 
                    {
                        SyncFactory.DownloadFolders(UiResponseAction,
                                                    currentFolderId: CurrentItem.Id,
                                                    syncRequestSourceType: SyncRequestSourceType.AppSettings,
                                                    priority: 6,
                                                    uiResponseType: typeof(PublicationSpaceFolderListPageReloader),
                                                    syncRequestComparable: new SyncRequestComparable());
                    }
            );
        }

        /// <summary>
        /// Skipped when offline, when no folder is loaded, or when subfolders alone fill the
        /// visible rows. Paging counts folders first, so in that case no revision row would be
        /// shown. The request passes folderOffset 0 and the current dispalyCount as revOffset.
        /// </summary>
        private void EnqueueDownloadRevisions()
        {
            if (!SyncConnectionManager.NetworkConnected || CurrentItem == null || CurrentItem.Folder == null)
            {
                return;
            }
            if (CurrentItem.Folder.SubFolderCount >= dispalyCount)
                return;
            ThreadPool.QueueUserWorkItem(async =>
                    {
                        SyncFactory.DownloadRevisionsInBatch(UiResponseAction,
                                                             folderId: CurrentItem.Id,
                                                              folderOffset: 0,
                                                              revOffset: dispalyCount,
                                                              syncRequestSourceType: SyncRequestSourceType.Transient,
                                                              priority: 12,
                                                              uiResponseType: typeof(PublicationSpaceFolderListPageReloader),
                                                              syncRequestComparable: new SyncRequestComparable());
                    }
            );
        }

        /// <summary>
        /// Queues one request that fetches counts for the given folders, each sent with timestamp 0
        /// and marked accessible. Both early exits clear isSyncingFolderCount so a later UpdateUI
        /// can try again.
        /// </summary>
        private void EnqueueDownloadFoldersWithCount(List<int> folderIdsList)
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                isSyncingFolderCount = false;
                return;
            }

            if (folderIdsList == null || !folderIdsList.Any())
            {
                isSyncingFolderCount = false;
                return;
            }

            var itemSync = new List<ItemSync>();
            foreach (var id in folderIdsList)
            {
                itemSync.Add(new ItemSync
                {
                    Id = id,
                    Timestamp = 0,
                    IsAccessible = true
                });
            }

            ThreadPool.QueueUserWorkItem(async =>
                {
                    SyncFactory.DownloadFoldersWithCount(UiResponseAction,
                                                          folderIds: itemSync.ToArray(),
                                                          syncRequestSourceType: SyncRequestSourceType.AppSettings,
                                                          priority: 9,
                                                          uiResponseType: typeof(PublicationSpaceFolderListPageReloader),
                                                          syncRequestComparable: new SyncRequestComparable());
                }
            );
        }

        /// <summary>
        /// Requests the next page of saved-filter results from the server. BussinessFavourite must
        /// be set.
        /// </summary>
        private void EnqueueDownloadFavouriteRequest()
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                return;
            }

            SyncManager.Current.Logger.PrintLog("Publication Space Save Search ");
            ThreadPool.QueueUserWorkItem(async =>
                {
                    // Offset is the start of the newest page, capped by what is already loaded.
                    // Example: dispalyCount 50 with 40 revisions loaded gives min(40, 25) = 25;
                    // after a refresh, dispalyCount 25 gives 0.
                    SyncFactory.DownloadSearchRevisionByFilterResult(UiResponseAction,
                                                           favId: BussinessFavourite.Id,
                                                           revOffset: ((Model as RegisterFolderListViewModel).Revisions == null ? 0 : Math.Min((Model as RegisterFolderListViewModel).Revisions.Count, dispalyCount - 25)),
                                                           syncRequestSourceType: SyncRequestSourceType.Transient,
                                                           priority: 9,
                                                           uiResponseType: typeof(PublicationSpaceFolderListPageReloader),
                                                           syncRequestComparable: new SyncRequestComparable());
                }
            );
        }

        /// <summary>
        /// Same saved-filter request as above, but always from offset 0.
        /// </summary>
        public void EnqueueDownloadAllFavouriteRequest()
        {
            if(!SyncConnectionManager.NetworkConnected)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(async =>
                    {
                        SyncFactory.DownloadSearchRevisionByFilterResult(UiResponseAction,
                                                        favId: BussinessFavourite.Id,
                                                        revOffset: 0,
                                                        syncRequestSourceType: SyncRequestSourceType.Transient,
                                                        priority: 9,
                                                        uiResponseType: typeof(PublicationSpaceFolderListPageReloader),
                                                        syncRequestComparable: new SyncRequestComparable());
                    }
            );
        }

        /// <summary>
        /// Queues a server text search for ForSearchString in batches of 25.
        /// </summary>
        private void EnqueueDownloadRevisionsBySearching()
        {
            if(!SyncConnectionManager.NetworkConnected)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(async =>
                    {
                        // Offset is min(rows in the first search group, dispalySearchingCount -
                        // 25). Example: the first server search runs with dispalySearchingCount 25
                        // and gets offset 0; after one popup load-more (50) with 30 local rows,
                        // the offset is 25.
                        SyncFactory.DownloadRevisionsBySearching(UiResponseAction,
                                                           folderId: CurrentItem.Id,
                                                           batchNum: 25,
                                                           offset: ((Model as RegisterFolderListViewModel).SearchGroups == null || !(Model as RegisterFolderListViewModel).SearchGroups.Any() ? 0 : Math.Min((Model as RegisterFolderListViewModel).SearchGroups.FirstOrDefault().Items.Count, dispalySearchingCount - 25)),
                                                           searchString: ForSearchString,
                                                           syncRequestSourceType: SyncRequestSourceType.Transient,
                                                           priority: 12,
                                                           uiResponseType: typeof(PublicationSpaceFolderListPageReloader),
                                                           syncRequestComparable: new SyncRequestComparable());
                    }
            );
        }

        /// <summary>
        /// Downloads revisions with files and thumbnails for the given folders, revisions or both;
        /// either argument may be null. The whole call runs on a worker task and does nothing when
        /// offline.
        /// </summary>
        private void EnqueueDownloadRevisionWithFileAndThumb(IEnumerable<int> folderIds = null, IEnumerable<int> revisionIds = null)
        {
            Task.Run(() =>
            {
                if (SyncConnectionManager.NetworkConnected)
                {
                    var folderCount = folderIds != null ? folderIds.Count() : 0;
                    var revCount = revisionIds != null ? revisionIds.Count() : 0;
                    SyncManager.Current.Logger.PrintLog($"Publication Space Download Rev file: folder count = {folderCount} ; rev count={revCount}");

                    SyncFactory.SyncRevisionWithFileAndThumb(UiResponseAction,
                                                                    FolderIds: folderIds,
                                                                    RevisionIds: revisionIds,
                                                                    syncRequestSourceType: SyncRequestSourceType.AppSettings,
                                                                    priority: 6,
                                                                    uiResponseType: typeof(PublicationSpaceFolderListPageReloader),
                                                                    syncRequestComparable: new SyncRequestListComparable(),
                                                                    prjUserId: CXApplication.Current.Session.PrjUser.Id);

                    // Requested folders no longer count as behind, so their partial-download icon
                    // clears on the next redraw. Except also drops duplicate ids.
                    if (folderIds != null)
                        GetUpdateFolderIds = GetUpdateFolderIds.Except(folderIds).ToList();

                    // Tells the activity that revision files changed, then opens or resets the
                    // progress dialog on the UI thread.
                    _Activity.HasRevisionFileSyncUpdated = true;
                    Activity.RunOnUiThread(PopupSyncFileDialog);
                }
            });
        }

        /// <summary>
        /// Shows "Loading..." only when the indicator is not already visible, so an indicator that
        /// is already running keeps its current text.
        /// </summary>
        private void StartIndicatorAnimating()
        {
            UIHandler.Post(new Action(() =>{
                if (Indicator.Visibility == ViewStates.Visible)
                {
                    return;
                }

                indicatorText.Text = "Loading...";
                StartLoading();
            }));
        }

        /// <summary>
        /// Prepares the new view model with the current search string, starts the folder update
        /// check once, and hands the model to UpdateUI with the refresh state reset.
        /// </summary>
        private void LoadRegisterFolderListViewModelCompleted(object sender, ParameterEventArgs<RegisterFolderListViewModel> e)
        {
            var registerDocViewModel = e.Parameter1;
            try
            {
                ModuleManager manager = new ModuleManager();
                manager.RefreshModel(registerDocViewModel, ForSearchString);
            }
            catch (Exception exception)
            {
                throw exception;
            }

            // Model here is still the previously shown model, because UpdateUI assigns the new one
            // later. The check therefore starts only once the page already shows groups and is
            // online, and only if it has not run before.
            if (CheckFolderUpdateThread == null && SyncConnectionManager.NetworkConnected && Model != null && Model.Groups != null && Model.Groups.Any())
            {
                CheckFolderUpdateThread = new Thread(CheckFolderUpdate);
                CheckFolderUpdateThread.Start();
            }

            // true stops the pull-to-refresh and load-more spinners, because this is the end of a
            // load cycle.
            UpdateUI(registerDocViewModel, true);
        }

        /// <summary>
        /// Posts a UI-thread update that assigns Model, refreshes labels, updates the search popup
        /// state and redraws. Then, on the caller's thread, it queues at most one batch of
        /// folder-count downloads for visible folders that still lack counts.
        /// </summary>
        private void UpdateUI(RegisterFolderListViewModel model, bool resetListViewState = false)
        {
            UIHandler.Post(new Action(() =>
            {
                loadDocumentBar.Visibility = ViewStates.Gone;

                Model = model;
                if (model != null)
                {
                    UpdateBottomLabel();
                }

                if (searchResultListView != null)
                {
                    searchResultListView.StopLoadMore();

                    // A server text search shows its result list, or the "No results found"
                    // message when the first result group is missing or empty.
                    if (!string.IsNullOrEmpty(ForSearchString) && IsSearchOnServer && !IsSearchByCriterions)
                    {
                        if (model != null && model.SearchGroups!=null && model.SearchGroups.Count > 0 && model.SearchGroups[0].Items.Count>0)
                        {
                            searchNoResultText.Visibility = ViewStates.Gone;
                            searchResultListView.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            searchNoResultText.Text = "No results found";
                            searchNoResultText.Visibility = ViewStates.Visible;
                            searchResultListView.Visibility = ViewStates.Gone;
                        }
                    }
                    // The popup's spinner stays up until HandleRequestComplete reports that the
                    // server search finished.
                    if(!string.IsNullOrEmpty(ForSearchString) && IsSearchOnServer && IsSearchInServerFinished && searchLoading!=null)
                    {
                        searchLoading.Visibility= ViewStates.Gone;
                    }
                }

                // Spinners stop only when the caller marks the end of a load. Intermediate redraws
                // keep them running.
                if (resetListViewState)
                {
                    EndDragRefreshing(folderListView);
                    folderListView.StopLoadMore();
                }

                UpdateLoadingStatus();
                adapter.NotifyDataSetChanged();
            }));

            ///批量获取folder
            if (model != null && !isSyncingFolderCount)
            {
                // The flag is set before the task starts and is cleared by the "Downloading
                // Folders" completion or by an early return, so overlapping UpdateUI calls do not
                // queue duplicate batches.
                isSyncingFolderCount = true;
                Task.Run(() =>
                {
                    try
                    {
                        int count = model.Folders == null ? 0 : model.Folders.Count;
                        // Only folders within the visible rows that still lack counts are
                        // requested. Example: 40 folders with dispalyCount 25 means at most the
                        // first 25.
                        List<int> folderIds = model.Folders==null ? new List<int>() : model.Folders.Take(Math.Min(dispalyCount, count)).Where(x => !x.IsGetCount).Select(x => x.Id).ToList();


                        // When the current folder's own count is missing, it is added together
                        // with every ancestor, found by walking ParentId until the folder service
                        // returns null.
                        if (CurrentItem.Folder != null && !CurrentItem.Folder.IsGetCount)
                        {
                            folderIds.Add(CurrentItem.Folder.Id);
                            Folder m = Ioc.Resolve<IFolderService>().GetFolder(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, CurrentItem.Folder.ParentId);
                            while (m != null)
                            {
                                folderIds.Add(m.Id);
                                m = Ioc.Resolve<IFolderService>().GetFolder(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, m.ParentId);
                            }
                        }
                        EnqueueDownloadFoldersWithCount(folderIds);
                    }
                    catch(Exception e)
                    {
                        throw e;
                    }
                });
            }

        }

        /// <summary>
        /// Decides between the loading indicator and the empty-list message. Items present hide the
        /// message. No items offline shows it. No items online shows it only after both initial
        /// syncs have reported; until then the indicator keeps running.
        /// </summary>
        private void UpdateLoadingStatus()
        {
            var hasSubItems = Model != null && Model.HasSubItems;
            var isFavouriteRequest = IsSearchByCriterions;
            var isWaitingToBeSync = isSyncingFolder || isSyncingRevision;

            // Criteria results do not wait on the folder and revision syncs, so an empty filtered
            // list shows "No results found" at once.
            if (isFavouriteRequest)
                isWaitingToBeSync = false;
            string noResultTips = isFavouriteRequest ? "No results found" : "No documents to display";
            if (hasSubItems)
            {
                StopLoading();
                noResultPage.Visibility = ViewStates.Gone;
                noResultPage.Text = string.Empty;
            }

            if (!hasSubItems && !SyncConnectionManager.NetworkConnected)
            {
                StopLoading();
                noResultPage.Visibility = ViewStates.Visible;
                noResultPage.Text = noResultTips;
            }
            if (SyncConnectionManager.NetworkConnected)
            {
                if (!hasSubItems && isWaitingToBeSync)
                {
                    noResultPage.Visibility = ViewStates.Gone;
                    noResultPage.Text = string.Empty;
                }
                if (!hasSubItems && !isWaitingToBeSync)
                {
                    noResultPage.Visibility = ViewStates.Visible;
                    noResultPage.Text = noResultTips;
                    StopLoading();
                }
            }
        }

        /// <summary>
        /// Writes the count line under the list; Model must be non-null. It shows "shown/total"
        /// pairs and turns on the documents loading bar while document totals are not yet known.
        /// </summary>
        private void UpdateBottomLabel()
        {
            int folder_num = Model.Folders == null ? 0 : Model.Folders.Count;
            int revision_num = Model.Revisions == null ? 0 : Model.Revisions.Count;



            // Document totals appear once the folder's counts are known, or for the folder whose
            // path is "/PUBDIR/". Example: 30 folders, dispalyCount 50, 40 revisions and
            // RegisterDocCount 60 give "30/30 Folders   20/60 Documents".
            if (CurrentItem.Folder != null && (CurrentItem.Folder.IsGetCount || CurrentItem.Folder.FullPath == "/PUBDIR/"))
            {
                // Above 25 folders the folder total is shown as well, because paging may hide some
                // folders.
                if (folder_num > 25)
                {
                    bottomText.Text = string.Format("{0}/{3} Folders   {1}/{2} Documents", folder_num >= dispalyCount ? dispalyCount.ToString() : folder_num.ToString(),
                                               folder_num >= dispalyCount ? "0" : (dispalyCount - folder_num > revision_num ? revision_num.ToString() : (dispalyCount - folder_num).ToString()),
                                                         Math.Max(CurrentItem.Folder.RegisterDocCount, revision_num), folder_num);
                }
                else
                {
                    bottomText.Text = string.Format("{0} Folders   {1}/{2} Documents", folder_num >= dispalyCount ? dispalyCount.ToString() : folder_num.ToString(),
                                               folder_num >= dispalyCount ? "0" : (dispalyCount - folder_num > revision_num ? revision_num.ToString() : (dispalyCount - folder_num).ToString()),
                                                         Math.Max(CurrentItem.Folder.RegisterDocCount, revision_num));
                }
                

                loadDocumentBar.Visibility = ViewStates.Gone;
            }
            else
            {
                // Without known counts only folders are counted, and the loading bar stays visible
                // until the counts arrive.
                if (folder_num > 25)
                {
                    bottomText.Text = string.Format("{0}/{1} Folders           Documents", folder_num >= dispalyCount ? dispalyCount.ToString() : folder_num.ToString(), folder_num);
                }
                else
                {
                    bottomText.Text = string.Format("{0} Folders                 Documents", folder_num >= dispalyCount ? dispalyCount.ToString() : folder_num.ToString());
                }
                
                loadDocumentBar.Visibility = ViewStates.Visible;
            }



            // Criteria mode replaces the label. Example: dispalyCount 25 with 40 local revisions
            // gives "25/40 Documents". After a finished server search, the total becomes the
            // server's filterCount.
            if (IsSearchByCriterions)//如果是收藏请求，不管是不是在线收藏
            {
                bottomText.Text = string.Format("{0}/{1} Documents", dispalyCount > revision_num ? revision_num.ToString() : dispalyCount.ToString(), IsSearchOnServer && IsSearchInServerFinished ? filterCount.ToString() : revision_num.ToString());
                searchOnServerBtn.Text = $"{revision_num} Documents found on device \r\n Tap to continue Searching Server";
                loadDocumentBar.Visibility = ViewStates.Gone;
            }
            else if (!string.IsNullOrEmpty(ForSearchString)) //直接搜索（不是服务器搜索）
            {
                // Local search counts only the first search group. Shown rows are capped by
                // dispalySearchingCount, and the server total replaces the local total once the
                // server search is done.
                int searchCount = Model.SearchGroups == null || Model.SearchGroups.Count == 0 ? 0 : Model.SearchGroups[0].Items.Count;
                bottomText.Text = string.Format("{0}/{1} Documents", Math.Min(dispalySearchingCount, searchCount), IsSearchOnServer && IsSearchInServerFinished ? filterCount : searchCount);
                loadDocumentBar.Visibility = ViewStates.Gone;
            }
            // The popup's bottom label mirrors the main one once the popup exists.
            if(searchBottomText!=null)
            {
                searchBottomText.Text = bottomText.Text;
            }
        }

        /// <summary>
        /// Reports whether a revision's file is on the device. A download that is still in progress
        /// counts as absent. Otherwise it checks the source file path, then the local rendition
        /// path, both under the sandbox.
        /// </summary>
        public bool IsExistsRevisionFile(Revision revision)
        {
            //正在下载
            if (downloadItemProgress.Any(x => x.Key == revision.Id))
            {
                return false;
            }

            IFileService fileService = CXApplication.Current.FileService;
            // Drops the last character of the folder path; FullPath must not be empty. Example:
            // "/A/B/" becomes "/A/B".
            var folderPath = revision.RegisterDoc.Folder.FullPath.Substring(0, revision.RegisterDoc.Folder.FullPath.Length - 1);
            var lastIndex = folderPath.LastIndexOf("/");
            // Keeps everything up to the last slash, which is the parent path. Example: "/A/B"
            // becomes "/A/". For "/A" the slash is at index 0, so the path stays "/A".
            if (lastIndex > 0 && folderPath.Length >= lastIndex + 1)
                folderPath = folderPath.Substring(0, lastIndex + 1);
            var filePath = $"{((FileServiceAndroid)fileService).SandBoxPath}{folderPath}";

            var sourceFilePath = RevisionHelper.GetSourceRevisionFilePath(filePath, revision);
            var sourceFileExists = fileService.FileExists(sourceFilePath);
            if (sourceFileExists)
                return true;

            //生成或者检查是不是有本地版本
            var filepath = UIManagers.RegisterDocManager.GetRevisionFilePath(filePath, revision);
            var localRevisionExist = fileService.FileExists(filepath);
            return localRevisionExist;
        }

        /// <summary>
        /// Shows an alert when offline and returns when the file already exists. A download that is
        /// already running only brings its progress bar back. Otherwise it queues the latest
        /// revision, its file and its comments at priority 4, shows a bar at 0 % and starts
        /// listening for progress.
        /// </summary>
        public void EnqueueCheckAndDownloadUpdateRevision(Revision revision)
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                UIHandler.Post(new Action(() =>
                {
                    var alert = new AlertView("No InterNet Connection", "Please connect to the Internet to download this document",
                    null, new[] { "Ok" }, null, Activity, AlertViewStyle.Alert, null);
                    alert.Show();
                }));
                return;
            }
            if (IsExistsRevisionFile(revision))
            {
                return;
            }

            //正在下载
            if (downloadItemProgress.Any(x => x.Key == revision.Id))
            {
                // Returns after showing the stored percent, so a second tap does not queue the
                // same download again.
                currentShowProgressId = revision.Id;
                ShowDownLoadProgressBar(revision.FileInfo.Name, downloadItemProgress[revision.Id]);
                return;
            }

            // Comments are requested from the document's highest comment id as timestamp. They use
            // no UI callback, so their completion does not reload the list.
            ThreadPool.QueueUserWorkItem(async =>
                {
                    //获取最新的版本
                    SyncFactory.DownloadLatestAccessibleRevision(UiResponseAction,
                                                           documentId: revision.RegisterDocId,
                                                           syncRequestSourceType: SyncRequestSourceType.AppSettings,
                                                           priority: 4,
                                                           uiresponseType: typeof(PublicationSpaceFolderListPageReloader),
                                                           syncRequestComparable: new SyncRequestComparable());
                    //下载文件
                    SyncFactory.DownloadRevisionFile(UiResponseAction,
                                                     revisionId: revision.Id,
                                                     syncRequestSourceType: SyncRequestSourceType.Transient,
                                                     priority: 4,
                                                     uiResponseType: typeof(PublicationSpaceFolderListPageReloader),
                                                     syncRequestComparable: new SyncRequestComparable());

                    //获取马克线
                    SyncFactory.DownloadComments(null, new[]{new ItemSync { Id = revision.RegisterDoc.DocumentId, Timestamp = (long)revision.RegisterDoc.Document.GetMaxCommentId() }}, priority: 4, syncRequestSourceType: SyncRequestSourceType.AppSettings, syncRequestComparable: new SyncRequestListComparable());
                }
            );

            //显示进度条
            currentShowProgressId = revision.Id;
            ShowDownLoadProgressBar(revision.FileInfo.Name, 0);
            // The in-progress check above ensures the id is not tracked yet, which matters because
            // Dictionary.Add throws on a duplicate key.
            CreateDwonloadTaskListener(revision.Id);
        }

        /// <summary>
        /// Registers a progress listener for one id and starts tracking it at 0 %. Calling it for
        /// an id that is already tracked throws from Dictionary.Add.
        /// </summary>
        public void CreateDwonloadTaskListener(int fileID)
        {
            DownloadTaskListener task = new DownloadTaskListener();
            FileDownloadMonitor.AddTaskListener(task);
            task.ListeningID = fileID;
            //监听回调
            task.DownloadEvent += UpdateDownloadProgressBar;
            downloadItemProgress.Add(fileID, 0);
        }

        /// <summary>
        /// Stores the new percent or stops tracking a finished download. It moves the visible bar
        /// only for the download currently on screen and clears that id once nothing is left in
        /// progress.
        /// </summary>
        private void UpdateDownloadProgressBar(FileDownloadInfo e)
        {
            // First throws when the id is not tracked, so events must come only for ids registered
            // through CreateDwonloadTaskListener.
            var item = downloadItemProgress.First(x => x.Key == e.ID);
            if (e.IsFinshed)
            {
                downloadItemProgress.Remove(e.ID);
            }
            else
            {
                downloadItemProgress[e.ID] = e.Precnet;
            }

            if (e.ID == currentShowProgressId)
            {
                UpdateDownloadProgressBar(e.Precnet, e.IsFinshed);
                if (!downloadItemProgress.Any())
                {
                    currentShowProgressId = -1;
                }
            }
        }

        /// <summary>
        /// Builds the bulk download dialog on first use and keeps its updater in
        /// updateSyncFileAction. Later calls show it again and reset its texts and progress through
        /// the same updater.
        /// </summary>
        private void PopupSyncFileDialog()
        {
            if (syncFileDialog == null)
            {
                syncFileDialog = new Dialog(Activity, Resource.Style.AlertDialog_AppCompat_Light);
                var view = View.Inflate(Activity, Resource.Layout.myprogressdialog_frg, null);

                var titleView = view.FindViewById<TextView>(Resource.Id.myprogressdialog_title);
                var msgView = view.FindViewById<TextView>(Resource.Id.myprogressdialog_message);
                var progressNumber = view.FindViewById<TextView>(Resource.Id.folderdescriptionframework_progresslabel);
                var progress = view.FindViewById<ProgressBar>(Resource.Id.myprogressdialog_progress);
                var cancle = view.FindViewById<TextView>(Resource.Id.myprogressdialog_cancel);
                titleView.Text = "Download";
                msgView.Text = "Downloading selected items";
                progressNumber.Text = "Waiting...";
                // Holds the request id the dialog follows; 0 means it is not yet following any
                // request.
                Java.Lang.Integer requestObjct=new Java.Lang.Integer(0);
                var layoutParams = ((RelativeLayout)titleView.Parent).LayoutParameters;



                cancle.Click += (s, e) =>
                {
                    syncFileDialog.Dismiss();
                };

                syncFileDialog.SetCancelable(false);
                progress.Progress = 0;
                progress.Max = 100;
                syncFileDialog.Window.SetGravity(GravityFlags.Center);
                // Dialog width is 65 % of the screen width. Example: 1080 px gives 702 px.
                layoutParams.Width = (int)(Resources.DisplayMetrics.WidthPixels * .65);
                ((RelativeLayout)titleView.Parent).LayoutParameters = layoutParams;
                syncFileDialog.SetContentView(view);
                updateSyncFileAction = (reset, requestId, total, done) =>
                {
                    // A reset shows "Pending..." at 0 % and stops following the previous request.
                    if (reset)
                    {
                        titleView.Text = "Download";
                        msgView.Text = "Downloading selected items";
                        progressNumber.Text = "Pending...";
                        progress.Progress = 0;
                        requestObjct = new Java.Lang.Integer(0);
                    }
                    else
                    {
                        // The dialog takes the first update with done == 0 while it follows no
                        // request, and from then on only updates from that same request id. Counts
                        // from other requests are ignored.
                        if (((Java.Lang.Number)requestObjct).IntValue() == 0 && done == 0 || ((Java.Lang.Number)requestObjct).IntValue() == requestId)
                        {

                            if (((Java.Lang.Number)requestObjct).IntValue() == 0 && done == 0)
                            {
                                requestObjct = new Java.Lang.Integer(requestId);
                            }

                            progressNumber.Text = $"{done}/{total}";

                            // A zero total or zero done keeps the bar at 0 and avoids dividing by
                            // zero.
                            if (total == 0 || done == 0)
                            {
                                progress.Progress = 0;
                            }
                            else
                            {
                                // Rounded up to a whole percent. Example: 3 of 7 gives 42.86,
                                // shown as 43.
                                float p1 = (float)done / total;
                                progress.Progress = (int)Math.Ceiling(p1 * 100);
                                // p1 is exactly 1 only when done equals total; the dialog then
                                // closes after 500 ms.
                                if (p1 == 1)
                                {
                                    UIHandler.PostDelayed(new Action(syncFileDialog.Dismiss), 500);
                                    SyncManager.Current.Logger.PrintLog($"Download Plan & Rev File ,done Count = {done} , total ={total}");
                                }
                            }
                        }
                    }
                };
                syncFileDialog.Show();
            }
            else
            {
                syncFileDialog.Show();
                updateSyncFileAction(true, 0, 0, 0);
            }
        }

        /// <summary>
        /// False in criteria mode after SearchDisplay. HandleBackPress uses it to decide between
        /// leaving the page and restoring the normal list.
        /// </summary>
        private bool IsNoramlPageModel = true;

        /// <summary>
        /// Turns the groups into one flat list: each section adds a header row plus its item rows.
        /// In normal mode the sections are cut off after dispalyCount item rows in total. In search
        /// mode each section is capped at dispalySearchingCount rows.
        /// </summary>
        private class PublicationSpaceFolderAdapter : IndexAdapter
        {
            PublicationSpaceFolderListFragment fragment = null;
            public Action<RegisterFolderListHolder> SelectedDownloadEvent;

            public PublicationSpaceFolderAdapter(PublicationSpaceFolderListFragment fragment)
            {
                this.fragment = fragment;
            }

            /// <summary>
            /// Scratch values written by GetSections and read by GetRowsInSection. rowsCount is how
            /// many rows the last visible section may show (0 means no cut), and sectionCount is
            /// how many sections are visible.
            /// </summary>
            int rowsCount = 0;
            int sectionCount = 0;
            /// <summary>
            /// Resets the scratch values and then calls GetSections, so they are current before any
            /// row count is read. Example: groups of 10 and 30 with dispalyCount 25 give sections
            /// of 10 and 15 rows, so the total is 11 + 16 = 27.
            /// </summary>
            public override int Count {
                get
                {
                    rowsCount = 0;
                    sectionCount = 0;
                    var count = 0;
                    int sectionCoun = GetSections().Length;
                    for (int i = 0; i < sectionCoun; i++)
                    {
                        count += GetRowsInSection(i) + 1;
                    }
                    return count;
                }
            }

            /// <summary>
            /// Search sections are capped at dispalySearchingCount. In normal mode only the last
            /// visible section is shortened to rowsCount; earlier sections show all their items.
            /// </summary>
            public override int GetRowsInSection(int sectionIndex)
            {
                var revisionModel = fragment.Model as RegisterFolderListViewModel;
                var items = fragment.IsSearch ? revisionModel.SearchGroups[sectionIndex].Items : revisionModel.Groups[sectionIndex].Items;

                if (items == null)
                {
                    return 0;
                }
                else if (fragment.IsSearch)
                {
                    if (items.Count > fragment.dispalySearchingCount)
                        return fragment.dispalySearchingCount;
                    else
                        return items.Count;
                }

                else if (!fragment.IsSearch && sectionIndex == sectionCount - 1 && rowsCount > 0)
                {
                    return (int)rowsCount;
                }
                else
                {
                    return items.Count;
                }
            }

            /// <summary>
            /// Returns an array whose length is the number of visible sections; only its length is
            /// used. In normal mode it also records where the cut falls.
            /// </summary>
            public override Java.Lang.Object[] GetSections()
            {
                var itemMatrixCount = 0;
                var revisionModel = fragment.Model as RegisterFolderListViewModel;
                if (revisionModel != null)
                {
                    var groups = fragment.IsSearch ? revisionModel.SearchGroups : revisionModel.Groups;
                    if (groups != null)
                    {
                        if (fragment.IsSearch)
                        {
                            itemMatrixCount = groups.Count;
                        }
                        else
                        {
                            int groupNumber = 0;
                            foreach (var item in groups)
                            {
                                itemMatrixCount++;
                                // Stops at the group that reaches the limit. Example: groups of 10
                                // and 30 with limit 25: 0 + 10 < 25, then 10 + 30 ≥ 25, so
                                // rowsCount = 15 and two sections are visible.
                                if (groupNumber + item.Items.Count >= fragment.dispalyCount)
                                {
                                    rowsCount = (int)(fragment.dispalyCount - groupNumber);
                                    break;
                                }
                                groupNumber += item.Items.Count;
                            }
                            sectionCount = itemMatrixCount;
                        }
                    }
                }
                return new Java.Lang.Object[itemMatrixCount];
            }

            /// <summary>
            /// Three reusable row layouts: the section header, the folder row and the file row.
            /// </summary>
            public override int ViewTypeCount {
                get {
                    return 3;
                }
            }

            /// <summary>
            /// Section title for headers and the floating group header, in upper case.
            /// </summary>
            public string TitleForHeader(int section)
            {
                var revisionModel = fragment.Model as RegisterFolderListViewModel;
                var groups = fragment.IsSearch ? revisionModel.SearchGroups : revisionModel.Groups;
                return groups[section].Name.ToUpper();
            }

            /// <summary>
            /// In normal mode it returns only the first sectionCount titles so they match the
            /// visible sections; Indexs must have at least that many entries.
            /// </summary>
            public string[] SectionIndexTitles()
            {
                var revisionModel = fragment.Model as RegisterFolderListViewModel;
                if (revisionModel == null)
                {
                    return null;
                }
                var indexs = fragment.IsSearch ? revisionModel.SearchIndexs : revisionModel.Indexs;
                if (indexs == null)
                {
                    return null;
                }
                if (!fragment.IsSearch)
                {
                    var last = new string[sectionCount];
                    for(int i = 0; i < sectionCount; i++)
                    {
                        last[i] = indexs[i];
                    }
                    return last;
                }
                else
                {
                    return indexs.ToArray();
                }
            }

            /// <summary>
            /// Builds one row. Header rows reuse a TextView. Item rows are chosen by the item's
            /// Identifier and reuse convertView only when its holder type matches. An unknown
            /// identifier returns null.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var viewType = getViewType(position);
                var sectionIndex = GetSectionForPosition(position);
                if (viewType == ViewType.HeaderType)
                {
                    if (!(convertView is TextView))
                    {        // Only create a new View if, we can't reuse it
                        convertView = View.Inflate(fragment.Activity, Resource.Layout.picker_item_sectionheader, null);
                    }
                    ((TextView)convertView).Text = TitleForHeader(sectionIndex);
                    return convertView;
                }
                else
                {
                    var itemIndex = GetItemForPosition(position);

                    var revisionModel = fragment.Model as RegisterFolderListViewModel;
                    var groups = fragment.IsSearch ? revisionModel.SearchGroups : revisionModel.Groups;
                    var item = groups[sectionIndex].Items[itemIndex];

                    View v;
                    RegisterFolderListItemHolder folderItemHolder;
                    RegisterFolderListFileItemHolder fileItemHolder;

                    switch (item.Identifier)
                    {
                        case "FolderCell":
                            // A recycled row is reused only when it is a RelativeLayout tagged
                            // with a folder holder; otherwise a fresh folder layout is inflated.
                            if (convertView == null || convertView.GetType() != typeof(RelativeLayout) || convertView.Tag.GetType() != typeof(RegisterFolderListItemHolder))
                            {
                                v = View.Inflate(fragment.Activity, Resource.Layout.registerfolderlist_folder_item, null);
                                folderItemHolder = new RegisterFolderListItemHolder();
                                folderItemHolder.RegisterFolderListItem_title = v.FindViewById<TextView>(Resource.Id.registerdocfolderlist_item_title);
                                folderItemHolder.RegisterFolderListItem_desc = v.FindViewById<TextView>(Resource.Id.registerdocfolderlist_item_description);
                                folderItemHolder.RegisterFolderListItem_count = v.FindViewById<TextView>(Resource.Id.registerdocfolderlist_item_count);
                                folderItemHolder.UnderLine = v.FindViewById(Resource.Id.registerdocfolderlist_item_underline);
                                folderItemHolder.SelectedIcon = v.FindViewById<ImageView>(Resource.Id.registerdocfolderlist_item_selected_download_image);
                                folderItemHolder.DownloadedIcon = v.FindViewById<ImageView>(Resource.Id.registerdocfolderlist_item_downloadicon);
                                folderItemHolder.RegisterFolderListItem_desc.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.mediumgrey));
                                folderItemHolder.RegisterFolderListItem_load = v.FindViewById<ProgressBar>(Resource.Id.registerdocfolderlistpage_loading);
                                folderItemHolder.DownloadedIcon.SetImageResource(Resource.Drawable.cx_icon_revision_downloaded);
                            }
                            else
                            {
                                v = convertView;
                                folderItemHolder = (RegisterFolderListItemHolder)convertView.Tag;
                            }
                            folderItemHolder.RegisterFolderListItem_title.Text = item.Title;

                            // Once counts are loaded, the row shows the document count and the
                            // download state. A folder flagged in CheckFolderUpdate gets the
                            // partial icon even if it was fully downloaded before.
                            if (item.Folder.IsGetCount)
                            {
                                folderItemHolder.RegisterFolderListItem_load.Visibility = ViewStates.Gone;

                                folderItemHolder.RegisterFolderListItem_desc.Text = item.Folder.SubDocCount.ToString() + " Documents";

                                var isShowDownloadIcon = false;
                                bool isDownloadAll = false;

                                if(item.IsGetUpdate || fragment.GetUpdateFolderIds.Contains(item.Folder.Id))
                                {
                                    folderItemHolder.DownloadedIcon.SetImageResource(Resource.Drawable.cx_icon_revision_downloadpartial);
                                    isShowDownloadIcon = true;
                                }else if (item.Folder.SubDocCount>0 && item.OfflineAvaliableRevCount == item.Folder.SubDocCount)
                                {
                                    folderItemHolder.DownloadedIcon.SetImageResource(Resource.Drawable.cx_icon_revision_downloaded);
                                    isShowDownloadIcon = true;
                                    isDownloadAll = true;
                                }

                                folderItemHolder.DownloadedIcon.Visibility = isShowDownloadIcon ? ViewStates.Visible : ViewStates.Gone;
                                if (isShowDownloadIcon)
                                {
                                    // Each bind installs a new listener that captures this row's
                                    // item and state, so a recycled view never keeps the previous
                                    // item's action.
                                    folderItemHolder.DownloadedIcon.SetOnClickListener(new ClickListenerWrapper(()=> {
                                        if (isDownloadAll)
                                        {
                                            var alert = new AlertView("Information", "All revisions downloaded to device", null, new[] { "Ok" }, null
                                                , parent.Context, AlertViewStyle.Alert, null);
                                            alert.Show();
                                        }
                                        else
                                        {
                                            var alert = new AlertView("Information", "Outdated revision on device. New revisions exist", null, new[] { "Download Latest", "Cancel" }, null
                                                    , parent.Context, AlertViewStyle.Alert, (s, e) => {
                                                        if (e == 0)
                                                        {
                                                            // "Download Latest" downloads every revision in this
                                                            // folder together with files and thumbnails.
                                                            fragment.EnqueueDownloadRevisionWithFileAndThumb(new List<int> { item.Folder.Id },null);
                                                        }
                                                    });
                                            alert.Show();
                                        }
                                    }));
                                }

                            }
                            else
                            {
                                // Counts not yet loaded show a spinner and a blank count. UpdateUI
                                // queues a count request for such folders when they are among the
                                // visible rows.
                                folderItemHolder.RegisterFolderListItem_load.Visibility = ViewStates.Visible;
                                folderItemHolder.RegisterFolderListItem_desc.Text = "    Documents";
                                folderItemHolder.DownloadedIcon.Visibility = ViewStates.Gone;
                            }
                            folderItemHolder.RegisterFolderListItem_count.Visibility = ViewStates.Invisible;
                            folderItemHolder.UnderLine.Visibility = ViewStates.Visible;

                            // The last item of a group hides its separator line.
                            if (itemIndex == groups[sectionIndex].Items.Count - 1)
                            {
                                folderItemHolder.UnderLine.Visibility = ViewStates.Gone;
                            }

                            // The section and row indices let HandleSelected and
                            // HandleSelectedDownloadEvent find this item again.
                            folderItemHolder.Index = new IndexTag { Section = sectionIndex, Row = itemIndex };


                            // Bulk mode shows a selectable download icon that reflects the current
                            // folderIds. Otherwise the same view shows an arrow with no click
                            // handler.
                            if (fragment.IsBulkSyncMode)
                            {
                                folderItemHolder.SelectedIcon.SetImageResource(Resource.Drawable.ic_item_download);
                                folderItemHolder.SelectedIcon.SetOnClickListener(new ClickListenerWrapper(() => SelectedDownloadEvent?.Invoke(folderItemHolder)));
                                var isSelected = fragment.folderIds.Contains(item.Id);
                                folderItemHolder.SelectedIcon.SetImageDrawable(isSelected ? parent.Context.Resources.GetDrawable(Resource.Drawable.download, null) : parent.Context.Resources.GetDrawable(Resource.Drawable.ic_item_download, null));
                            }
                            else
                            {
                                folderItemHolder.SelectedIcon.SetImageResource(Resource.Drawable.cx_chooseigg_arrow);
                                folderItemHolder.SelectedIcon.SetOnClickListener(null);
                            }
                            v.Tag = folderItemHolder;
                            break;
                        case "FileCell":
                            // A recycled row is reused only when it carries a file holder;
                            // otherwise a fresh file layout is inflated.
                            if (convertView == null || convertView.GetType() != typeof(RelativeLayout) || convertView.Tag.GetType() != typeof(RegisterFolderListFileItemHolder))
                            {
                                v = View.Inflate(fragment.Activity, Resource.Layout.registerfolderlist_file_item, null);
                                fileItemHolder = new RegisterFolderListFileItemHolder();
                                fileItemHolder.RegisterFolderListFileItem_desc = v.FindViewById<TextView>(Resource.Id.registerdocfolderlist_fileitem_description);

                                fileItemHolder.RegisterFolderListFileItem_title = v.FindViewById<TextView>(Resource.Id.registerdocfolderlist_fileitem_title);
                                fileItemHolder.RegisterFolderListFileItem_rev = v.FindViewById<TextView>(Resource.Id.registerdocfolderlist_fileitem_rev);
                                fileItemHolder.RegisterFolderListFileItem_date = v.FindViewById<TextView>(Resource.Id.registerdocfolderlist_fileitem_date);
                                fileItemHolder.UnderLine = v.FindViewById(Resource.Id.registerdocfolderlist_item_underline);

                                fileItemHolder.RegisterFolderListFileItem_icon = v.FindViewById<ImageView>(Resource.Id.registerdocfolderlist_item_selected_download_image);
                                fileItemHolder.DownloadedIcon = v.FindViewById<ImageView>(Resource.Id.registerdocfolderlist_item_downloadicon);

                                fileItemHolder.DownloadIcon = v.FindViewById<ImageView>(Resource.Id.registerdocfolderlist_fileitem_downloadediocn);
                            }
                            else
                            {
                                v = convertView;
                                fileItemHolder = (RegisterFolderListFileItemHolder)convertView.Tag;
                            }
                            // The single-download button queues just this revision with its file
                            // and thumbnail.
                            fileItemHolder.DownloadIcon.SetOnClickListener(new ClickListenerWrapper(() =>
                            {
                                fragment.EnqueueDownloadRevisionWithFileAndThumb(null, new List<int> { item.Revision.Id });
                            }));

                            // In search mode, matches of the lower-cased search string are
                            // highlighted in the title and the description.
                            if (fragment.IsSearch)
                            {
                                fileItemHolder.RegisterFolderListFileItem_desc.SetText(Utility.HightLightTheKeyword(item.Description, fragment.ForSearchString.ToLower()), TextView.BufferType.Spannable);
                                fileItemHolder.RegisterFolderListFileItem_title.SetText(Utility.HightLightTheKeyword(item.Title, fragment.ForSearchString.ToLower()), TextView.BufferType.Spannable);
                            }
                            else
                            {
                                fileItemHolder.RegisterFolderListFileItem_title.Text = item.Title;
                                fileItemHolder.RegisterFolderListFileItem_desc.Text = item.Description;
                            }
                            // Hidden revisions show "-" for revision and date; protected ones only
                            // for the revision. These values are written into the item, so the
                            // dash stays in the model.
                            if (item.Revision.RevPermission == RevPremission.Hidden)
                            {
                                item.Rev = "-";
                                item.Date = "-";
                            }
                            else if (item.Revision.RevPermission == RevPremission.Protected)
                            {
                                item.Rev = "-";
                            }
                            fileItemHolder.RegisterFolderListFileItem_rev.Text = item.Rev;
                            fileItemHolder.RegisterFolderListFileItem_date.Text = item.Date;
                            fileItemHolder.UnderLine.Visibility = ViewStates.Visible;

                            if (itemIndex == groups[sectionIndex].Items.Count - 1)
                            {
                                fileItemHolder.UnderLine.Visibility = ViewStates.Gone;
                            }

                            fileItemHolder.Index = new IndexTag { Section = sectionIndex, Row = itemIndex };


                            // The selection listener is always attached, but the icon is visible
                            // only in bulk mode.
                            fileItemHolder.RegisterFolderListFileItem_icon.SetOnClickListener(new ClickListenerWrapper(() => SelectedDownloadEvent?.Invoke(fileItemHolder)));
                            var isSelectedF = fragment.revisionIds.Contains(item.Revision.Id);
                            fileItemHolder.RegisterFolderListFileItem_icon.SetImageDrawable(isSelectedF ? parent.Context.Resources.GetDrawable(Resource.Drawable.download, null) : parent.Context.Resources.GetDrawable(Resource.Drawable.ic_item_download, null));
                            fileItemHolder.RegisterFolderListFileItem_icon.Visibility = fragment.IsBulkSyncMode ? ViewStates.Visible : ViewStates.Gone;

                            // Both or Offline_Thumbnail counts as fully downloaded. Any other type
                            // with an offline file gets the partial icon and a "Download Latest"
                            // offer. With no offline file, the download button is shown.
                            if (item.Revision.DownloadFileType == DownloadFileType.Both || item.Revision.DownloadFileType == DownloadFileType.Offline_Thumbnail)
                            {
                                fileItemHolder.DownloadedIcon.SetImageResource(Resource.Drawable.cx_icon_revision_downloaded);
                                fileItemHolder.DownloadedIcon.Visibility = ViewStates.Visible;
                                fileItemHolder.DownloadIcon.Visibility = ViewStates.Gone;
                                fileItemHolder.DownloadedIcon.SetOnClickListener(new ClickListenerWrapper(() =>
                                {
                                    var alert = new AlertView("Information", "All revisions downloaded to device", null, new[] { "Ok" }, null
                                                , parent.Context, AlertViewStyle.Alert, null);
                                    alert.Show();
                                }));
                            }
                            else if (item.OfflineAvaliableRevCount > 0)
                            {
                                fileItemHolder.DownloadedIcon.SetImageResource(Resource.Drawable.cx_icon_revision_downloadpartial);
                                fileItemHolder.DownloadedIcon.Visibility = ViewStates.Visible;
                                fileItemHolder.DownloadedIcon.SetOnClickListener(new ClickListenerWrapper(() =>
                                {
                                    var alert = new AlertView("Information", "Outdated revision on device. New revisions exist", null, new[] { "Download Latest", "Cancel" }, null
                                                , parent.Context, AlertViewStyle.Alert, (s, e) => {
                                                    if (e == 0)
                                                    {
                                                        fragment.EnqueueDownloadRevisionWithFileAndThumb(null, new List<int> { item.Revision.Id });
                                                    }
                                                });
                                    alert.Show();
                                }));
                            }
                            else
                            {
                                fileItemHolder.DownloadedIcon.Visibility = ViewStates.Gone;
                                fileItemHolder.DownloadIcon.Visibility = ViewStates.Visible;
                            }

                            v.Tag = fileItemHolder;
                            break;
                        default:
                            v = null;
                            break;
                    }
                    return v;
                }
            }

        }
    }
}
