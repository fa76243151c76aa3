/*
 * Shows the documents of one document setting as a grouped, pageable list, with tab switching,
 * search, filters, favourites and a second view listing revision plans with pin counts and offline
 * download. OnCreate subscribes to repository and sync events and creates the presenter.
 * OnActivityCreated then builds the views, the two favourite dialogs and the initial favourite,
 * and hands them to the presenter. The presenter calls back through SetPrjDocSetting, UpdateUI and
 * ProcessFinishDownloadDocuments; UpdateUI regroups ListDocument on the UI thread into
 * ListGroupDocument and ListGroupDocumentTitle, which the search code reads. Sync events, upload
 * re-keying and plan-load results all update the shared ListDocument and revisionPlanModels, and
 * OnDestroy removes every subscription made in OnCreate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.ViewAdapter;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.Sync.SyncHelpers;
using CXIOS = LORDAVIO.IOS.Common;
using LORDAVIO.Mobile.Common.ViewModel;
using LORDAVIO.Mobile.Common.Helper;
using LORDAVIO.Client.Android.Activitys;
using DocumentListContract = LORDAVIO.Client.Android.Contract.DocumentListContract;
using DocumentContract = LORDAVIO.Client.Android.Contract.DocumentContract;

namespace LORDAVIO.Client.Android
{

    /// <summary>
    /// Fragment acting as the view side of the document-list contract; the presenter field is
    /// assigned only through SetPresenter, and most loading decisions are handed to it.
    /// </summary>
    public class DocumentListFragment : BaseFragment, DocumentListContract.IView, IBaseView<DocumentListContract.Presenter>
    {
        /// <summary>
        /// Tracks what the list is doing: Refreshing is set by a pull refresh, LoadMore by
        /// HandleLoadMore when online, and ProcessFinishDownloadDocuments puts it back to Default,
        /// which IsResetRefreshStat reports.
        /// </summary>
        enum DocumentListViewStatus

        {
            Default,
            Refreshing,
            LoadMore
        };
        private DocumentListViewStatus documentListViewStatus;
        /// <summary>
        /// Taken from the run-time factory in OnCreate; its SaveFavouriteCompleted and
        /// LoadDefectPlanCompleted events are subscribed there and removed again in OnDestroy.
        /// </summary>
        private DocumentListPageBindRepository docListRepository { get; set; }
        /// <summary>
        /// Set when an existing document is opened for editing; when IsLoadDocuments is false,
        /// HandlePropertyChanged reloads this document from the local service and swaps it into the
        /// list.
        /// </summary>
        private long selectedDocumentId { get; set; }

        public string StrTitle { get; set; }

        /// <summary>
        /// Returns StrTitle, or an empty string when StrTitle is null or empty, so callers never
        /// receive null.
        /// </summary>
        public override string TagTitle
        {
            get
            {
                if (!string.IsNullOrEmpty(StrTitle))
                {
                    return StrTitle;
                }
                return string.Empty;
            }
        }

        private Dialog _pinFavoriteAlertView;
        private Dialog _favoriteAlertView;
        private EditText _pinFavoriteEnterName;
        private EditText _favName;
        private ImageView _withoutAttImage;
        private ImageView _withAttImage;
        /// <summary>
        /// Chosen by the two checkbox rows of the favourite dialog and copied to
        /// Favourite.IsDownloadAttachments when that dialog is saved.
        /// </summary>
        private bool isDownloadAttachment;
        public EditSpinner Spinner;
        private AlertView _favoriteActionSheet;
        /// <summary>
        /// Index 1 is the second action-sheet button ("Pin Create as Favorite"); the sheet callback
        /// receives 0 for the first button and -1 for Cancel.
        /// </summary>
        private const int ACTIONSHEET_PIN_CREATE_FAVORITE_BUTTON_INDEX = 1;
        private const string ACTIONSHEET_PIN_FAVORITE_BUTTON_TITLE = "Pin as Favorite";
        private const string ACTIONSHEET_PIN_CREATE_FAVORITE_BUTTON_TITLE = "Pin Create as Favorite";

        public Favourite BussinessFavourite { get; set; }
        public int FavoriteId { get; set; }
        public IList<CxDocument> ListDocument { get; set; }
        public IList<IList<CxDocument>> ListGroupDocument { get; set; }
        public IList<string> ListGroupDocumentTitle { get; set; }
        public IList<IList<CxDocument>> FilterListGroupDocument { get; set; }
        public IList<string> FilterListGroupDocumentTitle { get; set; }
        public DocumentEditType DocumentEditType { get; set; }
        public DocumentTabType DocumentGroupType { get; set; }
        public string ForSearchString { get; set; }
        public int PrjDocSettingId { get; set; }
        private bool _mydocumentissave = false;
        private List<FavouriteCriterion> _mycriterions ;
        /// <summary>
        /// The setter raises PropertyChanged only when the new value is true, so setting false
        /// stores the value without triggering the reload in HandlePropertyChanged.
        /// </summary>
        public bool MyDocumentIsSave
        {
            get { return _mydocumentissave; }
            set
            {
                _mydocumentissave = value;
                if (_mydocumentissave)
                {
                    this.OnPropertyChanged("MyDocumentIsSave");
                }
            }
        }
        /// <summary>
        /// Every assignment raises PropertyChanged, including assigning null; HandlePropertyChanged
        /// then applies these criteria to the presenter's favourite and restarts loading.
        /// </summary>
        public List<FavouriteCriterion> MyCriterions
        {
            get { return _mycriterions; }
            set
            {
                _mycriterions = value;
                this.OnPropertyChanged("MyCriterions");
            }
        }

         
        public bool IsDisplayGrouping { get; set; }
        /// <summary>
        /// Starts true and is cleared only when a finished request with the description "Document
        /// List" reaches ProcessFinishDownloadDocuments; UpdateLoadingStatus keeps the indicator
        /// running while it is true and the list is empty.
        /// </summary>
        bool isSynchronizing = true;
        bool _isSearch;
        /// <summary>
        /// True when a search string is present or _isSearch was set by a criteria-based favourite;
        /// ProcessFinishDownloadDocuments uses it to reload the first page of the filtered
        /// favourite.
        /// </summary>
        public bool IsSearch
        {
            get
            {
                return !string.IsNullOrEmpty(this.ForSearchString) || this._isSearch;
            }
        }
        /// <summary>
        /// While true and the favourite is unsaved (Id 0), switching tabs rewrites
        /// BussinessFavourite for that tab; it is set to false once the user applies filter
        /// criteria.
        /// </summary>
        public bool IsUpdateBussinessFavourite = true;
        /// <summary>
        /// Holds server ids of documents re-keyed after upload; the DownloadDocument handler
        /// downloads each such document once and removes its id.
        /// </summary>
        public List<long> UpdateDocumentIds = new List<long>();
        /// <summary>
        /// When false the fragment only shows the ListDocument supplied by the caller: the bottom
        /// toolbar is hidden, the plans view is not offered, and sync handlers return early.
        /// </summary>
        public bool IsLoadDocuments = true;

        private RefreshListView documentListView;
        private View _tabView;
        private CXSearchBar _searchBar;
        private Microsoft.Maui.Controls.View _docListPageView;
        private View _menuView;
        public RelativeLayout maskContainer;

        private DocumentListHelper _docListHelper = new DocumentListHelper();
        private DocumentListAdapter adapter;
        private SideBar letterSideBar;
        private TextView listviewItemHeader;


        private ImageView FavTab;
        private ImageView FilterTab;
        private ImageView CreateNewDoc;
        private ImageView LocationTab;

        private ViewGroup bottomMenuLayout;
        private ShowUIType _showUIType = ShowUIType.List;
        private RefreshListView plansListView;
        private ModuleManager moduleManager;
        private IList<RevisionPlanModel> revisionPlanModels;
        private TreeListViewAdapter<RevisionPlanModel>.Node<RevisionPlanModel> selectedNode;
        private TextView emptyTextView;
        private PlanListAdapter planListAdapter;
        private RelativeLayout bottomToolsView = null;
        /// <summary>
        /// Static, so every instance of this fragment shares it; RenderPlansList holds it while
        /// building the plans view and queueing plan loads.
        /// </summary>
        private static object _lockObject = new object();
        private ImageView scanImage;
        private PopupWindow popupWindow;
        private TranslateAnimation upAnimation;
        private TranslateAnimation downAnimation;
        private View commonTitleBar;
        private bool isGroupImgClick = false;
        internal bool showDefectPlans = false;
        /// <summary>
        /// Index 0 is the document list's loading state and index 1 the plans view's; RefreshUI
        /// reads the entry of the view being shown to restart or stop the indicator when the user
        /// toggles views.
        /// </summary>
        private bool[] loadingIndicatorStatus = new[] { true, true };
        private StateListDrawable syncPlansDrawable;
        private bool isGroupingPlans = true;
        private const string DOCUMENT_OPEN_TIP = "Please wait,this document is still uploading to Zentrova CX";

        private ThrottleHelper throttleHelper;
        private DocumentListContract.Presenter presenter;
        /// <summary>
        /// Statuses of the document setting, loaded once on the first UpdateBussinessFavourite call
        /// and reused by tab filtering and the workflow status action.
        /// </summary>
        private List<PrjDocSettingDocStatus> _prjStatus;
        /// <summary>
        /// Counts completed plan loads; the plans indicator stops after plans arrive or after the
        /// third load even if none arrived.
        /// </summary>
        private int loadedTimes;

        /// <summary>
        /// Wires all event sources before the presenter exists, so handlers that touch the
        /// presenter must not fire until OnActivityCreated has run.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SyncManager.Current.Logger.PrintLog($"Document List Load :");
            SetStyle(StyleNormal, 16973837);
            this.docListRepository = RunTimeBindRepositoryFactory.Currnet.DocumentListPageBindRepository;
            docListRepository.SaveFavouriteCompleted += HandleSaveFavouriteCompleted;
            docListRepository.LoadDefectPlanCompleted += HandleLoadDefectPlanCompleted;
            // Removing before adding keeps this instance from being subscribed twice to
            // ConflictHappened.
            DocumentUploadSyncHelper.ConflictHappened -= HandleConflictHappened;
            DocumentUploadSyncHelper.ConflictHappened += HandleConflictHappened;
            SyncManager.Current.RequestProcessor.TasksGenerated += HandleTasksGenerated;
            moduleManager = new ModuleManager();
            PropertyChanged += HandlePropertyChanged;
            DocumentUploadSyncHelper.UploadDocumentHandler += HandleUploadDocument;
            // Used by HandleLoadDefectPlanCompleted to post plan-list refreshes through the UI
            // handler instead of redrawing on every load.
            throttleHelper = ThrottleHelper.CreateHelper(true, UIHandler, 500);
            // Lists are created before the presenter so that the lists exist when the presenter is
            // constructed.
            InitializeDocumentList();
            new DocumentListContract.Presenter(this);
        }

        /// <summary>
        /// When shown as a dialog, the window gets the dialog animation and can be cancelled; the
        /// layout is inflated without attaching it to the container.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            if (this.Dialog != null)
            {
                this.Dialog.Window.SetWindowAnimations(Resource.Style.CXWindowAnimationDialog);
                this.Cancelable = true;
            }
            View view = inflater.Inflate(Resource.Layout.document_list_page, container, false);
            return view;
        }

        bool hasInited = false;
        /// <summary>
        /// InitView needs the inflated view, the dialogs need the activity, and InitData runs last
        /// because it starts the presenter, whose callbacks use both.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            this.InitView();
            this.CreateOrUpdateAlertView();
            this.InitData();
        }

        /// <summary>
        /// Disables the toolbar buttons only on the first start; RefreshUiAction enables them again
        /// once data has been grouped.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            if (!hasInited)
            {
                this.SetToolBarItemEnable(false);
                hasInited = true;
            }
        }

        /// <summary>
        /// Reverses every subscription made in OnCreate; clearing updateSyncFileAction makes the
        /// sync handlers skip progress updates for a dialog that no longer exists.
        /// </summary>
        public override void OnDestroy()
        {
            DocumentUploadSyncHelper.UploadDocumentHandler -= HandleUploadDocument;
            SyncManager.Current.RequestProcessor.TasksGenerated -= HandleTasksGenerated;
            docListRepository.SaveFavouriteCompleted -= HandleSaveFavouriteCompleted;
            docListRepository.LoadDefectPlanCompleted -= HandleLoadDefectPlanCompleted;
            DocumentUploadSyncHelper.ConflictHappened -= HandleConflictHappened;
            PropertyChanged -= HandlePropertyChanged;
            if (this.syncFileDialog != null)
            {
                this.syncFileDialog.Dismiss();
            }
            this.updateSyncFileAction = null;
            throttleHelper.Dispose();
            base.OnDestroy();

        }

        /// <summary>
        /// Stops the indicator in three cases: documents are grouped, the list is empty and the
        /// device is offline, or the list is empty, online and the first sync has finished. The
        /// indicator keeps running only for an empty list while online and still synchronizing.
        /// </summary>
        private void UpdateLoadingStatus()
        {
            
            bool hasDataPresent = ListGroupDocumentTitle.Count > 0;
            if (hasDataPresent)
            {
                StopIndicatorAnimating();
            }
            if (!hasDataPresent & !SyncConnectionManager.NetworkConnected)
            {
                StopIndicatorAnimating();
            }
            if (SyncConnectionManager.NetworkConnected)
            {
                if (!hasDataPresent & !isSynchronizing)
                {
                    StopIndicatorAnimating();
                }
            }
        }

        /// <summary>
        /// Builds the shared tab view and menu from the helper, inserts them into the title bar's
        /// parent layout, and subscribes to every helper event that drives loading, opening and
        /// syncing.
        /// </summary>
        public void InitView()
        {
            
          
            this.commonTitleBar = this.View.FindViewById<View>(Resource.Id.common_title_bar);

            this.letterSideBar = this.View.FindViewById<SideBar>(Resource.Id.sidrbar);
            this.emptyTextView = this.View.FindViewById<TextView>(Resource.Id.docEmptyText);
            this.letterSideBar.Visibility = ViewStates.Gone;

            this.listviewItemHeader = this.View.FindViewById<TextView>(Resource.Id.frag_doclist_layout_item_head);
            this.listviewItemHeader.Visibility = ViewStates.Gone;

            this._docListHelper.OpenDodument += (sender, e) =>
            {
                var doc = sender as CxDocument;
                if (doc != null)
                {
                    // Opening from the list always uses Editor mode; GotoDocumentDetail reads this
                    // field to decide how to start the detail screen.
                    this.DocumentEditType = DocumentEditType.Editor;
                    GotoDocumentDetail(doc);
                }
            };

            // The helper's thumbnail mode follows the stored application setting;
            // SaveShowThumbSelection below writes changes back.
            _docListHelper.IsShowThumb = (CXApplication.Current.IsShowThumbnail == BoolEnum.Yes);
            _docListPageView = _docListHelper.InitTabView();
            var m = _docListHelper.InitMenuView();
            // The helper produces MAUI views; they are converted to Android views so they can be
            // added to the native layout.
            _menuView =  LORDAVIO.Client.Android.UIHelper.UIManagers.MauiControlToView.Current.MauiToView(m, this.Context);
            _tabView = LORDAVIO.Client.Android.UIHelper.UIManagers.MauiControlToView.Current.MauiToView(_docListPageView, this.Context);
            var tabParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            tabParams.AddRule(LayoutRules.Below, commonTitleBar.Id);
            // The bottom margin of 75 dp keeps the tab view clear of the bottom toolbar.
            tabParams.BottomMargin = UIHelper.Utility.dip2px(this.Context, 75);
            _tabView.Clickable = true;

            this._searchBar = this.View.FindViewById<CXSearchBar>(Resource.Id.ToolbarSearch);
            _searchBar.EnableSearch(true);
            // Cancelling the search bar searches for the empty string, which returns the helper to
            // the unfiltered list.
            _searchBar.OnCancleHandler += (s, ev) => { this._docListHelper.OnSearching(String.Empty); };
            _searchBar.OnSearchHandler += (s, ev) => {
                var forSearchString = ev;
                this._docListHelper.OnSearching(ev);
            };
            // Raised above all siblings so the tab view inserted later does not cover the search
            // bar.
            this._searchBar.SetZ(float.MaxValue);

            // The tab view and the menu mask are added to the title bar's parent so their Below
            // rules can place them under the title bar; if that parent is not a RelativeLayout
            // neither is added.
            var parnetView = this.commonTitleBar.Parent as RelativeLayout;
            if (parnetView != null)
            {
                parnetView.AddView(_tabView, tabParams);

                var menuParams = new RelativeLayout.LayoutParams(UIHelper.Utility.dip2px(this.Context, 250), UIHelper.Utility.dip2px(this.Context, 320));
                menuParams.RightMargin = UIHelper.Utility.dip2px(this.Context, 10);
                menuParams.AddRule(LayoutRules.AlignParentRight);
                menuParams.AlignWithParent = true;
                // Full-area overlay that holds the menu; tapping outside the menu asks the helper
                // to hide it, and the helper's HideMenuViewHandler then hides this overlay.
                this.maskContainer = new RelativeLayout(this.Context);
                this.maskContainer.AddView(_menuView, menuParams);
                var maskParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                maskParams.TopMargin = UIHelper.Utility.dip2px(this.Context, 10);
                maskParams.AddRule(LayoutRules.Below, commonTitleBar.Id);


                this.maskContainer.Visibility = ViewStates.Gone;
                this.maskContainer.Click += (s, e) =>
                {
                    this._docListHelper.HideMenuView();
                };

                parnetView.AddView(this.maskContainer, maskParams);
            }


            this._docListHelper.HideMenuViewHandler += (sender, e) => { this.maskContainer.Visibility = ViewStates.Gone; };
            this._docListHelper.IsDisplayDocListOnly = !IsLoadDocuments;
            // A tab change rebuilds the favourite for that tab, resets paging to offset 0 and page
            // 1, reloads from the first record and queues a download of the latest documents.
            this._docListHelper.TabViewSelectionChanged += (sender, e) =>
            {
                if (sender is DocListCurrentTab)
                {
                    DocListCurrentTab docListCurrentTab = (DocListCurrentTab)sender;
                    this.UpdateBussinessFavourite(docListCurrentTab);
                }
                this.StartIndicatorAnimating();
                this.presenter.UpdateTotalRecords();
                this.presenter.CurrentOffset = 0;
                this.presenter.DisplayPage = 1;
                this.presenter.LoadDocumenList(0, true ,true);
                this.CheckFavourite(false);
            };
            // A pull refresh only marks the state and queues the download; the list is reloaded
            // when the download finishes.
            this._docListHelper.RefreshListView += (sender, e) =>
            {
                this.StartIndicatorAnimating();
                documentListViewStatus = DocumentListViewStatus.Refreshing;
                this.CheckFavourite(false);
            };
            this._docListHelper.OpenAttachment += (sender, attId) =>
            {
                var doc = sender as CxDocument;
                if (doc != null)
                {
                    // Attachments opened from the list are marked as not allowing a reply before
                    // the attachment screen starts.
                    doc.IsCanNotReply = true;
                    DocAttachmentActivity.StartActivity(this.Activity, AttachmentDisplayMode.Normal, doc, doc.Attachments,
                        attId);
                }
            };
            this._docListHelper.SaveShowThumbSelection += (sender, e) =>
            {
                if (sender is bool)
                {
                    bool isShowThumb = (bool)sender;
                    CXApplication.Current.IsShowThumbnail = isShowThumb ? BoolEnum.Yes : BoolEnum.No;
                    // Stores the integer value of the enum as a string under the IsShowThumbnail
                    // key, so the choice survives restarts.
                    KeyChainManager.SetChainValueForKey(sharePreference,
                        ((int)CXApplication.Current.IsShowThumbnail).ToString(), "IsShowThumbnail");
                }
            };

            this._docListHelper.LoadNextPage += (sender, e) =>
            {
                // The count before paging is given to the presenter first, then CheckFavourite
                // queues an earlier-documents download (skipped for saved favourites), and the
                // next page is loaded from local data.
                this.presenter.LastDocCount = this.ListDocument.Count;
                CheckFavourite(true);
                this.presenter.LoadDocumenList(true);
            };

            this._docListHelper.TogglesPlanAndList += (sender, e) =>
            {
                if ((ShowUIType)sender == ShowUIType.List)
                {
                    _showUIType = ShowUIType.List;
                    // The plans view must be built by RenderPlansList before RefreshUI shows it,
                    // hence the extra call in the Plan branch.
                    RefreshUI();
                }
                else
                {
                    _showUIType = ShowUIType.Plan;
                    RenderPlansList();
                    RefreshUI();
                }
            };

            this._docListHelper.DownloadAttachmentThumb += (sender, e) =>
            {
                var attIds = new List<int>();
                // For each visible document id, the attachment with the highest Id whose name is
                // an image is chosen, and ids are deduplicated. For attachments 3 (pdf), 5 (jpg)
                // and 8 (png) the thumbnail of 8 is requested; no request is sent when nothing
                // qualifies.
                foreach (var docId in e)
                {
                    var doc = ListDocument.FirstOrDefault(x => x.Id == docId);
                    if (doc != null && doc.Attachments != null && doc.Attachments.Any())
                    {
                        var att = doc.Attachments.OrderByDescending(x => x.Id).FirstOrDefault(x => FileDownloadHelper.IsImageFile(x.Name));
                        if (att != null && !attIds.Contains(att.Id))
                        {
                            attIds.Add(att.Id);
                        }
                    }
                }
                if (attIds.Any())
                {
                    SyncFactory.DownloadAttachmentThumbs(this, attIds, SyncRequestSourceType.UIRequest, 7, null, new SyncRequestComparable());
                }
            };

            this._docListHelper.AddAttachment += (sender, e) =>
            {
                var doc = sender as CxDocument;
                if (doc != null)
                {
                    // The document and a document presenter are set up on this fragment so the
                    // shared attachment flow can save later; SaveDocumentAndAttachment is called
                    // when the attachment screen returns.
                    this.IsAutoSaveDocument = true;

                    this.document = doc;
                    var manager = new DocumentManager();
                    this.docPresenter = new DocumentContract.Presenter(null, this.document.Id,
                        this.document.PrjDocSettingId,
                        manager, this.DocumentEditType, null, 0, null, this.document, null);
                    this.document.PrjDocSetting = presenter.PrjDocSetting;
                    this.document.IsCanNotReply = this.document.CanNotReply();
                    // A document that no longer allows replies shows the CANNOT_REPLY message and
                    // the attachment picker is not opened.
                    if (document.IsCanNotReply)
                    {
                        this.PopUpMSG("", CANNOT_REPLY);
                        return;
                    }

                    TakeAttachment();
                }
            };
            this._docListHelper.WorkflowButton += (sender, e) =>
            {
                var doc = sender as CxDocument;
                if (doc != null)
                {
                    this.IsAutoSaveDocument = true;
                    this.document = doc;
                    this.document.PrjDocSetting = presenter.PrjDocSetting;
                    var manager = new DocumentManager();
                    this.docPresenter = new DocumentContract.Presenter(null, this.document.Id,
                        this.document.PrjDocSettingId,
                        manager, this.DocumentEditType, null, 0, null, this.document, _prjStatus);
                    // The workflow action sheet reads statusList, so the cached statuses are
                    // handed over before ShowStatusAction runs.
                    statusList = _prjStatus;
                    this.document.IsCanNotReply = this.document.CanNotReply();
                    if (document.IsCanNotReply)
                    {
                        this.PopUpMSG("", CANNOT_REPLY);
                        return;
                    }

                    this.ShowStatusAction();
                }
            };
            this._docListHelper.DownloadDocument += (sender, e) => {
                var doc = sender as CxDocument;
                // Only documents re-keyed by an upload are downloaded, and removing the id first
                // means a second tap does not queue another download.
                if (doc != null && UpdateDocumentIds.Contains(doc.Id))
                {
                    UpdateDocumentIds.Remove(doc.Id);
                    ItemSync[] idWithTimestamps = new ItemSync[]{
                        new ItemSync{
                            Id = doc.Id,
                            Timestamp = doc.Timestamp,
                        }
                    };
                    // The download request is queued from a worker thread rather than from the UI
                    // event.
                    Task.Run(() =>
                    {
                        SyncFactory.DownloadDoucmentByIds(this, idWithTimestamps, SyncRequestSourceType.UIRequest, 1, null, new SyncRequestListComparable());
                    });
                }
            };

            // The plan flag also marks the plans view as loading, so switching to plans later
            // shows the indicator until plans arrive.
            this.StartIndicatorAnimating(true);
            this.Indicator.SetZ(float.MaxValue);
            this.emptyTextView.TextAlignment = TextAlignment.Center;
            this.emptyTextView.Gravity = GravityFlags.Center;
            this.InitCommonTitle(this.commonTitleBar);
            this.bottomMenuLayout = this.View.FindViewById<ViewGroup>(Resource.Id.frag_doclist_layout_parent_toolbar);
            this.LocationTab = this.View.FindViewById<ImageView>(Resource.Id.toobar_button_location);
            this.FavTab = this.View.FindViewById<ImageView>(Resource.Id.toobar_button_favorite);
            this.FilterTab = this.View.FindViewById<ImageView>(Resource.Id.toobar_button_filter);
            this.CreateNewDoc = this.View.FindViewById<ImageView>(Resource.Id.toobar_button_new_document);

           
           

            // The action-sheet callback turns the chosen button into a favourite type: 0 makes a
            // list favourite whose type depends on whether criteria are set, 1 makes a create
            // favourite.
            this._favoriteActionSheet = new AlertView(null, null, "Cancel", new string[] {
            ACTIONSHEET_PIN_FAVORITE_BUTTON_TITLE,
            ACTIONSHEET_PIN_CREATE_FAVORITE_BUTTON_TITLE
        }, null, this.Activity, AlertViewStyle.ActionSheet, (s, e) =>
        {
            switch (e)
            {
                case -1://cancel
                    break;
                case 0://pin as favourite
                    // With no criteria the favourite is an unfiltered list; any criterion makes it
                    // a filtered list, which changes the default name CreateOrUpdateAlertView
                    // fills in.
                    if (this.presenter.Favourite.Criterions.Count == 0)
                    {
                        this.presenter.Favourite.Type = FavouriteType.UnfilteredList;
                    }
                    else
                    {
                        this.presenter.Favourite.Type = FavouriteType.FilteredList;
                    }
                    this.CreateOrUpdateAlertView();
                    _favoriteAlertView.Show();
                    break;
                case ACTIONSHEET_PIN_CREATE_FAVORITE_BUTTON_INDEX://pin as create
                    // The create option does nothing when the setting forbids creating documents;
                    // RefreshUiAction also disables that button in that case.
                    if (this.presenter.PrjDocSetting.IsAllowCreateNew)
                    {
                        this.presenter.Favourite.Type = FavouriteType.Create;
                        this.CreateOrUpdateAlertView();
                        _pinFavoriteAlertView.Show();
                    }

                    break;
            }
        });

           
            // Both animations move the content 40 dp with FillAfter, so the final offset stays
            // after the animation ends; downAnimation restores the layout when the search popup
            // closes.
            upAnimation = new TranslateAnimation(0, 0, 0, -UIHelper.Utility.dip2px(this.Activity, 40));
            upAnimation.Duration = 200;
            upAnimation.FillAfter = true;
            downAnimation = new TranslateAnimation(0, 0, -UIHelper.Utility.dip2px(this.Activity, 40), 0);
            downAnimation.Duration = 200;
            downAnimation.FillAfter = true;

            this.FavTab.Click += (s, e) =>
            {
                this._favoriteActionSheet.Show();
              
            };
            this.FilterTab.Click += (s, e) =>
            {
                var filterViewFragment = new DocumentListFilterViewFragment();
                // The filter screen receives the presenter's favourite through Clone() together
                // with the setting and this fragment as its source.
                filterViewFragment.BizFavourite = presenter.Favourite.Clone();
                filterViewFragment.SourceViewFragment = this;
                filterViewFragment.PrjDocSetting = presenter.PrjDocSetting;
                filterViewFragment.Show(this.FragmentManager, "DocumentListFilterView");
            };
            this.CreateNewDoc.Click += (s, e) =>
            {
                this.DocumentEditType = DocumentEditType.CreateNew;
                this.GotoDocumentDetail(null);
            };
            this.LocationTab.Click += (s, e) =>
            {
                // The map screen starts only if the hosting activity reports Google Play services
                // installed.
                if (((BaseActivity)this.Activity).IsGooglePlayServicesInstalled(true))
                {
                    MapActivity.StartActivity(this, this.presenter.PrjDocSetting,
                        this.ListDocument);
                }
            };

            // Lists handed in by a caller (IsLoadDocuments false) have no toolbar for favourites,
            // filters or creating documents.
            this.bottomMenuLayout.Visibility = IsLoadDocuments ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// With no saved favourite, a download of earlier (next page) or latest documents is queued
        /// unless the favourite is a temporary search: untitled, dummy, positive Id and with
        /// criteria. With a saved favourite, only a non-paging call queues a favourite download.
        /// </summary>
        private void CheckFavourite(bool isLoadNextPage = false)
        {
            if (FavoriteId == 0)
            {
                if (!string.IsNullOrEmpty(BussinessFavourite.Title) || !BussinessFavourite.IsDummy || BussinessFavourite.Id <= 0
                || BussinessFavourite.Criterions.Count <= 0)
                {
                    if (isLoadNextPage)
                    {
                        this.presenter.EnqueueDownloadEarlierDocsRequest();
                    }
                    else
                    {
                        this.presenter.EnqueueDownloadLatestDocsRequest();
                    }
                }
            }
            else
            {
                if (!isLoadNextPage)
                {
                    this.presenter.EnqueueDownloadFavouriteRequest();
                }
            }
        }

        /// <summary>
        /// Wires the right image to the menu and the right text to plan selection mode, then places
        /// a QR scan button to the left of the right image.
        /// </summary>
        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);

            this.RightImg.SetImageResource(Resource.Drawable.document_toolbar_group);
            this.RightImg.Visibility = ViewStates.Visible;
            this.RightImg.Click += this.MenuClick;
            this.CommonTitle.Text = this.StrTitle;

            this.RightText.Text = "Select";
            this.RightText.Click += HandleRightTopTextClick;

            var textParam = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            textParam.RightMargin = UIHelper.Utility.dip2px(this.Context, 65);
            textParam.AddRule(LayoutRules.CenterVertical);
            textParam.AddRule(LayoutRules.AlignParentRight);
            this.RightText.LayoutParameters = textParam;
           
            // The scan button's right margin is the menu image's margin plus 32 dp, e.g. a 10 px
            // margin and 32 dp at density 2 gives 74 px.
            var refreshWidth = UIHelper.Utility.dip2px(this.Context, 32);

            var imageWidth = UIHelper.Utility.dip2px(this.Context, 25);
            var rightMenuParams = this.RightImg.LayoutParameters as RelativeLayout.LayoutParams;
            var rightMenuRightMargin = rightMenuParams.RightMargin;
            var parentView = this.RightImg.Parent as ViewGroup;
            scanImage = new ImageView(this.Context);
            scanImage.SetImageResource(Resource.Drawable.qr_code_toolbar);
            var scanParam = new RelativeLayout.LayoutParams(imageWidth, imageWidth);
            scanParam.RightMargin = rightMenuRightMargin + refreshWidth;
            scanParam.AddRule(LayoutRules.CenterVertical);

            scanParam.AddRule(LayoutRules.AlignParentRight);
            parentView.AddView(scanImage, scanParam);
            scanImage.Click += (s, e) =>
            {
                ((BaseActivity)this.Activity).ScanQRCode();
            };
        }

        /// <summary>
        /// Builds a default unfiltered favourite when none was passed in, marks a temporary
        /// criteria favourite as a search, applies the Document tab and starts the presenter with
        /// the current list.
        /// </summary>
        void InitData()
        {
            if (this.BussinessFavourite == null)
            {
                this.BussinessFavourite = new Favourite
                {
                    Id = this.FavoriteId,
                    PrjUserId = CXApplication.Current.Session.PrjUserId,
                    PrjDocSettingId = this.PrjDocSettingId,
                    Type = FavouriteType.UnfilteredList,
                    Criterions = new List<FavouriteCriterion>()
                };
            }
            // An unsaved dummy favourite with criteria comes from a filter or search, so the
            // indicator shows "Search..." and IsSearch becomes true.
            if (this.BussinessFavourite.IsDummy && BussinessFavourite.Id == 0 && BussinessFavourite.Criterions.Any())
            {
                this._isSearch = true;
            }
            this.UpdateBussinessFavourite(DocListCurrentTab.Document);
            this.presenter.InitData(this.PrjDocSettingId, this.BussinessFavourite, this.ListDocument, this.IsLoadDocuments, false);
            
        }
        /// <summary>
        /// Loads the statuses once and rewrites the favourite for the given tab only while tab
        /// updates are allowed and the favourite has not been saved (Id 0).
        /// </summary>
        private void UpdateBussinessFavourite(DocListCurrentTab docListCurrentTab)
        {
            if (this._prjStatus == null)
            {
                var statusService = Ioc.Resolve<IPrjDocSettingDocStatusService>();
                this._prjStatus = statusService.GetStatuses(this.PrjDocSettingId, true).ToList();
            }
            if (this.IsUpdateBussinessFavourite && this.BussinessFavourite.Id == 0)
            {
                this.BussinessFavourite = CXIOS.ComFilterManager.UpdateBussinessFavouriteByTab(docListCurrentTab, this.BussinessFavourite, this._prjStatus);
            }
        }

        /// <summary>
        /// Records the list size, sets LoadMore only when online, queues a download of earlier
        /// documents and loads the next local page.
        /// </summary>
        private void HandleLoadMore(object sender, EventArgs e)
        {
            this.UpdateLoadingMessage();
            documentListViewStatus = SyncConnectionManager.NetworkConnected ? DocumentListViewStatus.LoadMore : DocumentListViewStatus.Default;
            this.presenter.LastDocCount = this.ListDocument.Count;
            this.presenter.EnqueueDownloadEarlierDocsRequest();
            this.presenter.LoadDocumenList(true);
            
        }

        /// <summary>
        /// The first call builds both favourite dialogs; later calls only prefill their name fields
        /// from the presenter's favourite type. The checkbox state is reset on every call.
        /// </summary>
        private void CreateOrUpdateAlertView()
        {
            if (this._pinFavoriteAlertView == null)
            {
                this._pinFavoriteAlertView = new Dialog(base.Activity, Resource.Style.Dialog);
                var windowManager = base.Activity.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
                var view = LayoutInflater.From(this.Activity).Inflate(Resource.Layout.favoriteLayout, null);
                // The dialog content is at least three quarters of the display width, e.g. 810 px
                // on a 1080 px wide display.
                view.SetMinimumWidth((int)(windowManager.DefaultDisplay.Width * 0.75));
                
                this._pinFavoriteEnterName = view.FindViewById<EditText>(Resource.Id.EnterNameText);
                view.FindViewById(Resource.Id.saveBtn).Click += (s, e) =>
                {
                    // An empty name just closes the dialog; a non-empty name resets the
                    // presenter's favourite, stamps title, count and date, marks it real (not
                    // dummy) and saves it, with the result handled in
                    // HandleSaveFavouriteCompleted.
                    if (this._pinFavoriteEnterName.Text.Length > 0)
                    {
                        this.FavoriteId = 0;
                        this.presenter.ResetFavourite();
                        this.presenter.Favourite.Title = this._pinFavoriteEnterName.Text;
                        // A null ListDocument is saved as a count of 0.
                        this.presenter.Favourite.LastSyncCount = ListDocument?.Count ?? 0;
                        this.presenter.Favourite.LastSyncDate = System.DateTime.Now;
                        this.presenter.Favourite.IsDummy = false;
                        this.docListRepository.SaveFavouriteAsync(this.presenter.Favourite);
                        this._pinFavoriteAlertView.Dismiss();
                    }
                    else
                    {
                        this._pinFavoriteAlertView.Dismiss();
                    }
                };
                view.FindViewById(Resource.Id.cancelBtn).Click += (s, e) =>
                {
                    this._pinFavoriteAlertView.Dismiss();
                };

                this._pinFavoriteAlertView.SetContentView(view);    
            
            }
            else
            {
                // Default name for the pin dialog, built from the setting's code, e.g. "Create - [
                // ABC ]".
                switch (this.presenter.Favourite.Type)
                {
                    case FavouriteType.Create:
                        this._pinFavoriteEnterName.Text =
                            string.Format("Create - [ {0} ]", this.presenter.PrjDocSetting.DocumentSetting.Code);
                        break;
                    case FavouriteType.UnfilteredList:
                        this._pinFavoriteEnterName.Text = string.Format("Unfiltered List - [ {0} ]", this.presenter.PrjDocSetting.DocumentSetting.Code);
                        break;
                    case FavouriteType.FilteredList:
                        this._pinFavoriteEnterName.Text = string.Format("Filtered List - [ {0} ]", this.presenter.PrjDocSetting.DocumentSetting.Code);
                        break;

                }
            }
            // Places the cursor after the prefilled name so typing appends to it.
            if (!string.IsNullOrWhiteSpace(this._pinFavoriteEnterName.Text))
            {
                this._pinFavoriteEnterName.SetSelection(this._pinFavoriteEnterName.Text.Length);
            }



            // This field is read by the dialog's click handlers and is reset here together with
            // the checkbox images.
            this.isDownloadAttachment = false;
            // The list-favourite dialog adds a with/without attachments choice; only one row is
            // checked at a time.
            if (this._favoriteAlertView == null)
            {
                this._favoriteAlertView = new Dialog(base.Activity, Resource.Style.Dialog);
                var windowManager = base.Activity.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
                var view = LayoutInflater.From(this.Activity).Inflate(Resource.Layout.favoriteditlayout, null);
                view.SetMinimumWidth((int)(windowManager.DefaultDisplay.Width * 0.75));
                this._favName = view.FindViewById<EditText>(Resource.Id.EnterNameText);
                this._withoutAttImage = view.FindViewById<ImageView>(Resource.Id.without_att_image);
                this._withAttImage = view.FindViewById<ImageView>(Resource.Id.with_att_image);
                view.FindViewById(Resource.Id.without_att_layout).Click += (s, e) => {
                    isDownloadAttachment = false;
                    this._withoutAttImage.SetImageResource(Resource.Drawable.check_boxed_yellow_toolbar);
                    this._withAttImage.SetImageResource(Resource.Drawable.check_box_black_toolbar);
                };
                view.FindViewById(Resource.Id.with_att_layout).Click += (s, e) => {
                    isDownloadAttachment = true;
                    this._withoutAttImage.SetImageResource(Resource.Drawable.check_box_black_toolbar);
                    this._withAttImage.SetImageResource(Resource.Drawable.check_boxed_yellow_toolbar);
                };

                // Same save path as the pin dialog, plus the attachment choice.
                view.FindViewById(Resource.Id.saveBtn).Click += (s, e) =>
                {
                    if (this._favName.Text.Length > 0)
                    {
                        this.FavoriteId = 0;
                        this.presenter.ResetFavourite();
                        this.presenter.Favourite.Title = this._favName.Text;
                        this.presenter.Favourite.LastSyncCount = ListDocument?.Count ?? 0;
                        this.presenter.Favourite.LastSyncDate = System.DateTime.Now;
                        this.presenter.Favourite.IsDummy = false;
                        this.presenter.Favourite.IsDownloadAttachments = isDownloadAttachment;
                        this.docListRepository.SaveFavouriteAsync(this.presenter.Favourite);
                        this._favoriteAlertView.Dismiss();
                    }
                    else
                    {
                        this._favoriteAlertView.Dismiss();
                    }
                };
                view.FindViewById(Resource.Id.cancelBtn).Click += (s, e) =>
                {
                    this._favoriteAlertView.Dismiss();
                };


                this._favoriteAlertView.SetContentView(view);
               
            }
            else
            {
                // Unfiltered lists default to the page title; filtered lists get a generated name
                // that starts with the title and " - ".
                switch (this.presenter.Favourite.Type)
                {
                    case FavouriteType.UnfilteredList:
                        this._favName.Text = this.StrTitle ?? "";
                        break;
                    case FavouriteType.FilteredList:
                        this._favName.Text = CXIOS.ComFilterManager.GeneraFilterName(this.presenter.Favourite, this.StrTitle + " - ");
                        break;
                }
            }
            //initial attachment state
            this._withoutAttImage.SetImageResource(Resource.Drawable.check_boxed_yellow_toolbar);
            this._withAttImage.SetImageResource(Resource.Drawable.check_box_black_toolbar);
            if (!string.IsNullOrWhiteSpace(this._favName.Text))
            {
                this._favName.SetSelection(this._favName.Text.Length);
            }

        }

        /// <summary>
        /// Create mode opens the detail screen with id 0. Edit mode opens only when offline or when
        /// the id resolves to a real id; CheckDocumentIdIsRealId may replace data.Id before it is
        /// stored and used.
        /// </summary>
        private void GotoDocumentDetail(CxDocument data)
        {
            switch (this.DocumentEditType)
            {
                case DocumentEditType.CreateNew:
                    DocumentDetailActivity.StartActivity(this, 0, this.presenter.PrjDocSetting.Id, this);
                    break;
                case DocumentEditType.Editor:
                    if (!SyncConnectionManager.NetworkConnected || CheckDocumentIdIsRealId(data))
                    {
                        this.selectedDocumentId = data.Id;
                        DocumentDetailActivity.StartActivity(this, data.Id, this.presenter.PrjDocSetting.Id, this);
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows the menu and its overlay above all other views; the overlay is hidden again
        /// through the helper's HideMenuViewHandler.
        /// </summary>
        private void MenuClick(object sender, EventArgs e)
        {
            this._docListHelper.ShowMenuView(false);
            this.maskContainer.Visibility = ViewStates.Visible;
            this.maskContainer.SetZ(float.MaxValue);
        }

        private void UpdateGroupArrowState()
        {
            this.RightImg.SetImageResource(Resource.Drawable.right_indicator_arrow);

            this.isGroupImgClick = false;
        }

        /// <summary>
        /// Restores the footer for the view being shown: with the search popup open, in plan
        /// selection mode (margin grows by the tools bar height), or in plain plan mode.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            if (this.popupWindow != null && this.popupWindow.IsShowing)
            {
                ((BaseActivity)this.Activity).ManageFooterView(true, true, true);
            }
            else
            {

                if (this._showUIType == ShowUIType.Plan)
                {
                    if (this.RightText.Visibility == ViewStates.Visible && this.RightText.Text == "Done")
                    {
                        ((BaseActivity)this.Activity).UpdateFooterBanner(this.bottomToolsView.Height, false);
                        var planListParams = this.plansListView.LayoutParameters as RelativeLayout.LayoutParams;
                        planListParams.BottomMargin = this.Resources.GetDimensionPixelSize(Resource.Dimension.sync_check_cancel_height) + this.bottomToolsView.Height;
                        this.plansListView.LayoutParameters = planListParams;
                    }
                    else
                    {
                        ((BaseActivity)this.Activity).ManageFooterView(true, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Back goes to the base handling in the main activity, closes the list activity, or
        /// dismisses the fragment when it is shown as a dialog.
        /// </summary>
        protected override void HandleBackPress(object sender, EventArgs e)
        {
            if (this.Activity is MainActivity)
            {
                base.HandleBackPress(sender, e);
            }
            else if (this.Activity is LORDAVIO.Client.Android.Activitys.DocumentListActivity)
            {
                this.Activity.OnBackPressed();
            }else if(this.Dialog != null)
            {
                this.Dismiss();
            }
        }

        /// <summary>
        /// Snapshots the grouped lists into the filter lists on a worker thread, ignoring any
        /// error, then builds the full-screen search popup that shares the list adapter.
        /// </summary>
        private void HandleAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            ThreadPool.QueueUserWorkItem((object async) =>
            {
                try
                {
                    FilterListGroupDocument = ListGroupDocument.Clone();
                    FilterListGroupDocumentTitle = ListGroupDocumentTitle.Clone();
                }
                catch { }

            });
            var searchLayout =
                LayoutInflater.From(this.Activity).Inflate(Resource.Layout.ListSearchLayout, null);

            var searchResultListView = (ListView)searchLayout.FindViewById(Resource.Id.SearchResultListView);
            var searchBadge = searchLayout.FindViewById(Resource.Id.Mask);
            var searchNoResultText = (TextView)searchLayout.FindViewById(Resource.Id.item34);

            var searchBar = (CXSearchBar)searchLayout.FindViewById(Resource.Id.ToolbarSearch);
            searchBar.EnableSearch(true);
            searchResultListView.Divider = null;
            searchResultListView.Adapter = this.adapter;
            var ListToolsView = (LinearLayout)searchLayout.FindViewById(Resource.Id.ListTools);
            this.Spinner = ListToolsView.FindViewById<EditSpinner>(Resource.Id.Spinner);
            ListToolsView.Visibility = ViewStates.Visible;
            // Spinner position 0 searches titles only and position 1 searches the whole form;
            // GetSearchResult checks lastSelectIndex == 1.
            this.Spinner.ItemMap = new Dictionary<string, string>
            {
                { "Title only (Default)", "Title only (Default)" },
                { "Anywhere on the form", "Anywhere on the form" }
            };
            this.Spinner.TextEnabled(false);
            this.Spinner.SetSelection(0, string.Empty);
            // Changing the search mode reruns the current query and switches between the no-result
            // text and the result list.
            this.Spinner.HandleItemSelect += (s, ev) =>
            {
                if (!string.IsNullOrEmpty(this.ForSearchString))
                {
                    this.GetSearchResult(this.ForSearchString.ToLower());

                    if (this.FilterListGroupDocument == null || this.FilterListGroupDocument.Count == 0)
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
            };


            this.popupWindow = new PopupWindow(searchLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, true);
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
                this.ForSearchString = ev;
                // An empty query shows only the mask, which closes the popup when tapped.
                if (string.IsNullOrEmpty(ev))
                {
                    searchBadge.Visibility = ViewStates.Visible;
                    searchNoResultText.Visibility = ViewStates.Gone;
                    searchResultListView.Visibility = ViewStates.Gone;
                }
                else
                {
                    var forSearchString = ev.ToLower();
                    this.GetSearchResult(forSearchString);

                    if (this.FilterListGroupDocument == null || this.FilterListGroupDocument.Count == 0)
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
            };

            // Closing the popup animates the layout back down, drops the search string and
            // adapter, empties the filter lists and clears the search flag.
            this.popupWindow.DismissEvent += (s, o) =>
            {
                var viewGroup = this.commonTitleBar.Parent as ViewGroup;
                viewGroup.StartAnimation(this.downAnimation);
                this.ForSearchString = string.Empty;
                searchResultListView.Adapter = null;
                searchResultListView = null;
                popupWindow = null;
                FilterListGroupDocument.Clear();
                FilterListGroupDocumentTitle.Clear();
                this._isSearch = false;
                ((BaseActivity)this.Activity).ManageFooterView(true, true, false);
            };
            this.popupWindow.Touchable = true;
            this.popupWindow.SetBackgroundDrawable(null);
            this.popupWindow.ShowAsDropDown(this.commonTitleBar, 0, -UIHelper.Utility.dip2px(this.Activity, 40));
            searchBar.ShowInputMethond();
        }

        /// <summary>
        /// Filters ListGroupDocument into FilterListGroupDocument and FilterListGroupDocumentTitle,
        /// keeping group order and dropping groups with no match.
        /// </summary>
        private void GetSearchResult(string forSearchString)
        {
            // These locals shadow the fields of the same names; the fields are read through this.
            // and assigned only at the end.
            List<string> ListGroupDocumentTitle = new List<string>();
            List<IList<CxDocument>> ListGroupDocument = new List<IList<CxDocument>>();
            List<String> ForSearchStringArray = new List<string>();
            var isForm = false;
            if (!string.IsNullOrEmpty(forSearchString))
            {
                // Asterisks are removed and the query is split on spaces, so each word is matched
                // separately and any word is enough.
                forSearchString = forSearchString.Replace("*", "");
                ForSearchStringArray = forSearchString.Split(" ").ToList();
                isForm = Spinner.lastSelectIndex == 1;
            }
            for (int j = 0; j < this.ListGroupDocument.Count; j++)
            {
                var ListItem = new List<CxDocument>();
                for (int k = 0; k < this.ListGroupDocument[j].Count; k++)
                {
                    var doc = new CxDocument();
                    doc = this.ListGroupDocument[j][k];
                    // Padding with spaces turns Contains into a whole-word test: title "Fire Door
                    // Check" becomes " fire door check ", which matches " door " but not " doo ".
                    var Title = " " + doc.Title.ToLower() + " ";

                    foreach (var forSearchStr in ForSearchStringArray)
                    {
                        if (!string.IsNullOrEmpty(forSearchStr))
                        {
                            var matchContent = " " + forSearchStr + " ";

                            // In form mode the reference and the search content are also checked
                            // for the space-padded word; the break adds a document at most once
                            // even when several words match.
                            if (Title.Contains(matchContent) || (isForm && (doc.Reference.ToLower().Contains(matchContent) || doc.DocumentSearch.SearchContent.ToLower().Contains(matchContent))))
                            {
                                ListItem.Add(doc);
                                break;
                            }
                        }
                    }
                }

                if (ListItem.Count > 0)
                {
                    ListGroupDocument.Add(ListItem);
                    // The title comes from the same group index j, so filtered titles stay aligned
                    // with filtered groups.
                    ListGroupDocumentTitle.Add(this.ListGroupDocumentTitle[j]);
                }
            }
            this.FilterListGroupDocument = ListGroupDocument;
            this.FilterListGroupDocumentTitle = ListGroupDocumentTitle;
        }

        /// <summary>
        /// When an upload request starts, UpdateUI(true) stops the indicator and redraws the
        /// helper's list.
        /// </summary>
        protected override void HandleSyncTaskBegin(object sender, SyncTaskEventArgs e)
        {
            base.HandleSyncTaskBegin(sender, e);
            if (!this.IsLoadDocuments)
            {
                return;
            }

            if (e.SyncRequest.SplitterObjectType == typeof(UploadDocumentsRequest).AssemblyQualifiedName)
            {
                this.UpdateUI(true);
            }
        }


        /// <summary>
        /// Dispatches on the assembly-qualified type name of the finished request: thumbnails
        /// refresh their rows, a finished favourite request deletes a dummy favourite, plan-related
        /// requests reload plans, and revision file thumbnails update the download dialog.
        /// </summary>
        protected override void HandleSyncTaskCompleted(object sender, SyncRequest e)
        {
            base.HandleSyncTaskCompleted(sender, e);

            if (e == null || !IsLoadDocuments)
            {
                return;
            }

            if (e.SplitterObjectType == typeof(DownloadAttachmentThumbsRequest).AssemblyQualifiedName)
            {
                foreach (SyncTaskObjectId item in e.SyncTaskObjectIds)
                {
                    _docListHelper.UpdateThumbnail((int)item.ObjectId);
                }
            }
            if (e.SplitterObjectType == typeof(FavouriteRequest).AssemblyQualifiedName)
            {
                if (this.presenter.Favourite.IsDummy)
                {
                    this.presenter.DeleteDummyFavourite();
                }
            }
            if (e.SplitterObjectType == typeof(DownloadDoucmentRequestByIds).AssemblyQualifiedName)
            {
                // Requests by ids that carry 1024 as their UI object reload plans here; the same
                // request type also matches the next check, so LoadDefectPlan can be asked twice.
                var resquestObjct = RequestHelper.GetUiObjectByRequestId(e.Id);
                if (this.showDefectPlans && resquestObjct != null && resquestObjct.Equals(1024))
                {
                    LoadDefectPlan();
                }
            }

            if (e.SplitterObjectType == typeof(DownloadAllPinRevisionsRequest).AssemblyQualifiedName ||
                e.SplitterObjectType == typeof(DownloadDefectPlanRequest).AssemblyQualifiedName ||
                e.SplitterObjectType == typeof(DownloadDoucmentRequestByIds).AssemblyQualifiedName)
            {
                LoadDefectPlan();
            }

            if (e.SplitterObjectType == typeof(DownloadRevisionFileThumbRequest).AssemblyQualifiedName
                && this.updateSyncFileAction != null)
            {
                // Progress is applied on the UI thread and only while the activity is alive,
                // because the action writes to dialog views.
                if (this.Activity != null && !this.Activity.IsDestroyed)
                {
                    this.Activity.RunOnUiThread(() =>
                    {
                        var total = e.TodoTotal;
                        var done = e.DoneTotal;
                        this.updateSyncFileAction(false, e.Id, total, done);
                    });
                }
            }
        }

        /// <summary>
        /// Reports progress as soon as revision thumbnail tasks are generated, so the dialog shows
        /// totals before any task finishes.
        /// </summary>
        private void HandleTasksGenerated(object sender, SyncRequestEventArgs e)
        {
            if (e.SyncRequest.SplitterObjectType == typeof(DownloadRevisionFileThumbRequest).AssemblyQualifiedName
                && this.updateSyncFileAction != null)
            {
                if (this.Activity != null && !this.Activity.IsDestroyed)
                {
                    this.Activity.RunOnUiThread(() =>
                    {
                        var total = e.SyncRequest.TodoTotal;
                        var done = e.SyncRequest.DoneTotal;
                        this.updateSyncFileAction(false, e.SyncRequest.Id, total, done);
                    });
                }
            }
        }

        /// <summary>
        /// Computes the 1-based range of the next page, clamped to TotalCount. Offset 40, page size
        /// 20, total 50 gives 41 to 50 and "Loading Documents..."; offset 60 clamps both ends to 50
        /// and gives "Downloading Documents...".
        /// </summary>
        private void UpdateLoadingMessage()
        {
            var pageTo = this.presenter.CurrentOffset + this.presenter.PageSize;
            var pageFrom = this.presenter.CurrentOffset + 1;
            if (pageTo > this.presenter.TotalCount)
            {
                pageTo = this.presenter.TotalCount;
            }
            if (pageFrom > this.presenter.TotalCount)
            {
                pageFrom = this.presenter.TotalCount;
            }


            var message = pageFrom < this.presenter.TotalCount
                          ? "Loading Documents..."
                          : "Downloading Documents...";
        }

        /// <summary>
        /// ListDocument is created only when this fragment loads its own documents; otherwise the
        /// caller must set it before the view is used.
        /// </summary>
        private void InitializeDocumentList()
        {
            this.ListGroupDocument = new List<IList<CxDocument>>();

            this.ListGroupDocumentTitle = new List<string>();

            this.FilterListGroupDocument = new List<IList<CxDocument>>();
            this.FilterListGroupDocumentTitle = new List<string>();

            if (IsLoadDocuments)
            {
                this.ListDocument = new List<CxDocument>();
            }
        }

        /// <summary>
        /// Reacts to any PropertyChanged event on this fragment: MyDocumentIsSave forces a reload
        /// from the first record and MyCriterions applies a new filter. Every event then starts the
        /// indicator and reloads.
        /// </summary>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MyDocumentIsSave")
            {
                this.presenter.LoadLatestFlag = true;

                if (this.ListDocument.Count() == 0)
                {
                    // A short pause when the list is still empty before the reload below.
                    Thread.Sleep(100);
                }
            }
            if (e.PropertyName == "MyCriterions")
            {
                // New criteria are saved as a dummy favourite, totals are recounted, tab rewriting
                // is stopped so the filter sticks, and both lists are cleared before reloading.
                this.presenter.Favourite.Criterions = MyCriterions;
                this.presenter.IsUpdatedTotalRecords = false;
                this._isSearch=presenter.Favourite.Criterions!=null&&presenter.Favourite.Criterions.Any();
                CXIOS.ComFilterManager.ResetFavourite(this.presenter.Favourite);
                this.presenter.Favourite.IsDummy = true;
                this.docListRepository.SaveFavouriteAsync(this.presenter.Favourite);
                this.IsUpdateBussinessFavourite = false;
                this.presenter.UpdateTotalRecords();
                this.ClearDocument();
                this._docListHelper.ClearDocument();
                this.indicatorText.Text = "Loading...";
            }

            this.StartIndicatorAnimating();
            // In display-only mode the edited document is reloaded from local data on a worker
            // thread and replaces the list entry whose Id equals its OriginalDocumentId.
            if (!IsLoadDocuments)
            {
                Task.Run(() =>
                {
                    var doc = Ioc.Resolve<IDocumentService>().GetDocument(this.selectedDocumentId, false);
                    if (doc != null)
                    {
                        UIHandler.Post(() =>
                        {
                            var tempDoc = this.ListDocument.FirstOrDefault(x => x.Id == doc.OriginalDocumentId);
                            this.ListDocument.Remove(tempDoc);
                            this.ListDocument.Add(doc);
                            this._docListHelper.UpdateDocument(doc, 0);
                        });
                    }
                });
            }
            else
            {
                // LoadLatestFlag reloads from offset 0; otherwise the next page is appended.
                if (this.presenter.LoadLatestFlag)
                {
                    this.presenter.LoadDocumenList(0, true, false);
                }
                else
                {
                    this.presenter.LoadDocumenList(true);
                }
            }
        }
        /// <summary>
        /// Negative ids belong to documents created offline. While such a document is still
        /// uploading the open is refused with an alert; otherwise the id is mapped to its server
        /// id, e.g. -5 becomes 123, and written back into the document.
        /// </summary>
        public bool CheckDocumentIdIsRealId(CxDocument document)
        {
            var tempId = document.Id;
            if (tempId < 0)
            {
                if (this.CheckdocumentIsUploading(tempId))
                {
                    return false;
                }
                // negative pseudo id, retrieve it's real positive id from db because it may be updated under uploading.
                tempId = DocumentIdItemManager.Current.GetPositiveId(tempId);
            }

            // change id to latest.
            document.Id = tempId;
            return true;
        }

        /// <summary>
        /// Shows the "Cannot open document" alert and returns true only for a negative id that is
        /// still uploading.
        /// </summary>
        private bool CheckdocumentIsUploading(long documentId)
        {
           
           
            if (documentId < 0 && DocumentIdItemManager.Current.ExistsUploadingDocument(documentId))
            {
                var alert = new AlertView("Cannot open document", DOCUMENT_OPEN_TIP, null,
                    new[] { "OK" }, null, this.Activity, AlertViewStyle.Alert, null);
                alert.Show();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Explicit interface implementations, so the unqualified StartLoading and StopLoading
        /// calls in the indicator methods go to inherited members, not to these empty bodies.
        /// </summary>
        void IBaseView<DocumentListContract.Presenter>.StartLoading()
        {

        }
        void IBaseView<DocumentListContract.Presenter>.StopLoading()
        {

        }
        /// <summary>
        /// The presenter's parameterless UpdateUI maps to UpdateUI(false), which redraws without
        /// stopping the indicator.
        /// </summary>
        void IBaseView<DocumentListContract.Presenter>.UpdateUI()
        {
            UpdateUI(false);
        }
        public void SetPresenter(DocumentListContract.Presenter presenter)
        {
            this.presenter = presenter;
        }
        /// <summary>
        /// Runs on the UI thread. The plans view always restarts its indicator. The list returns
        /// early when the indicator is already visible, when "Search..." is already shown, or when
        /// documents are already present (a refresh over existing rows shows no overlay).
        /// </summary>
        public void StartIndicatorAnimating(bool isPlanTab = false)
        {
            UIHandler.Post(() =>
            {

                if (isPlanTab)
                {
                    indicatorText.Text = "Loading...";
                    loadingIndicatorStatus[1] = true;
                }
                else
                {
                    if (Indicator.Visibility == ViewStates.Visible)
                    {
                        return;
                    }
                    if (_isSearch)
                    {
                        if(indicatorText.Text=="Search...")
                            return;
                        indicatorText.Text = "Search...";
                    }
                    else
                    {
                        indicatorText.Text = "Loading...";
                        var hasDataPresent = this.ListDocument != null && this.ListDocument.Any();
                        if (hasDataPresent)
                        {
                            return;
                        }
                    }
                    loadingIndicatorStatus[0] = true;

                }
                this.emptyTextView.Visibility = ViewStates.Gone;

                StartLoading();
            });
        }
        /// <summary>
        /// Clears the loading flag of the chosen view; for plans it also shows the empty text when
        /// no plan models exist. showLabel is always true here, so StopLoading always runs.
        /// </summary>
        public void StopIndicatorAnimating(bool isPlanTab = false)
        {
            var showLabel = true;
            if (isPlanTab)
            {
                this.loadingIndicatorStatus[1] = false;
                if (showLabel)
                {
                    this.emptyTextView.Text = "No Plans Available\nPlease Configure this on the browser version of Zentrova CX";
                    this.emptyTextView.Visibility = this.revisionPlanModels == null || !this.revisionPlanModels.Any()
                      ? ViewStates.Visible : ViewStates.Gone;
                }

            }
            else
            {
                this.loadingIndicatorStatus[0] = false;
            }

            if (showLabel)
            {
                StopLoading();
            }
        }

        public void ClearDocument()
        {
            this.presenter.ClearDocument();
        }

        /// <summary>
        /// Called with the loaded setting: sets the title, enables plans only for self-loaded
        /// lists, and either shows the supplied list with its count or loads documents from offset
        /// 0 (LoadLatestFlag) or the next page.
        /// </summary>
        public void SetPrjDocSetting(PrjDocSetting prjDocSetting)
        {
            this.StrTitle = this.presenter.PrjDocSetting.DocumentSetting.Title;
            this.showDefectPlans = IsLoadDocuments;
          
            // The toolbar is disabled again when the setting has a mobile-enabled GPS field;
            // SetToolBarItemEnable also decides whether the location button is shown.
            if (this.presenter.PrjDocSetting != null && this.presenter.PrjDocSetting.PrjDocSettingUserFieldList.Any())
            {
                if (this.presenter.PrjDocSetting.PrjDocSettingUserFieldList.Exists(
                    x => !x.IsDisabledOnMobile && x.UserField.Type == UserFieldType.GPSLocation))
                {
                    UIHandler.Post(() => SetToolBarItemEnable(false));
                }
            }

            if (!IsLoadDocuments)
            {
                this.UpdateUI();
                this.presenter.TotalCount = ListDocument.Count();
                this.UpdateBottomLabel();
                return;
            }

            if (this.presenter.LoadLatestFlag)
            {
                this.presenter.LoadDocumenList(0, false, false);
            }
            else
            {
                this.presenter.LoadDocumenList(false);
            }

            UIHandler.Post(() =>
            {
                if (this.CommonTitle != null)
                {
                    this.CommonTitle.Text = string.IsNullOrEmpty(this.StrTitle) ? string.Empty : this.StrTitle;
                }
            });
        }
        /// <summary>
        /// Chooses how to reload after a download finishes: a search reloads the favourite's first
        /// page, LoadLatestFlag reloads from 0, earlier-documents downloads reload from the start
        /// of the last full page, and anything else loads the next page.
        /// </summary>
        public void ProcessFinishDownloadDocuments(SyncRequest e)
        {
            documentListViewStatus = DocumentListViewStatus.Default;
            if (this.IsSearch)
            {
                ListDocument.Clear();
                this.presenter.LoadDocumentList(presenter.Favourite, 0, presenter.PageSize);
                this._isSearch = false;
            }
            else if (this.presenter.LoadLatestFlag)
            {
                this.presenter.LoadDocumenList(0, false, false);
            }
            else if (e.SplitterObjectType == typeof(DownloadEarlierDocumentsRequest).AssemblyQualifiedName)
            {
                if(ListDocument.Count>0){
                    // Integer division rounds down to a page boundary: 45 documents with page size
                    // 20 gives page 2 and offset 40.
                    var page = ListDocument.Count / presenter.PageSize;
                    page = presenter.PageSize * page;
                    this.presenter.LoadDocumenList(page, false, false);
                }else{
                    this.presenter.LoadDocumenList(0, false, false);
                }
            }
            else
            {
                this.presenter.LoadDocumenList(false);
            }
            // The "Document List" request marks the first sync as finished, which lets
            // UpdateLoadingStatus stop the indicator on an empty list.
            if (e.Description == "Document List")
            {
                this.isSynchronizing = false;
                this.UpdateUI();
            }
        }

        /// <summary>
        /// After a favourite is saved: list favourites queue a document download; a newly titled
        /// favourite also queues the favourite download and returns to the favourites screen, and
        /// an untitled search queues the search result download. Create favourites go straight to
        /// the favourites screen.
        /// </summary>
        private void HandleSaveFavouriteCompleted(object sender, ParameterEventArgs<Favourite> e)
        {
            // pin as create list do not need to download doc list.
            if (this.presenter.Favourite.Type != FavouriteType.Create)
            {
                this.presenter.EnqueueDownloadDocumentRequest();
                if (this.FavoriteId == 0 && !string.IsNullOrEmpty(this.presenter.Favourite.Title))
                {
                    this.presenter.EnqueueDownloadFavouriteRequest();
                    this.PopToFavoritesViewFragment();
                }
                else
                {
                    if (this._isSearch)
                    {
                        this.presenter.EnqueueDownloadSearchResultRequest();
                    }
                }
            }
            else
            {
                this.PopToFavoritesViewFragment();
            }
        }
        /// <summary>
        /// Closes every activity and restarts MainActivity with isToFav set, so it opens on the
        /// favourites screen.
        /// </summary>
        private void PopToFavoritesViewFragment()
        {
            MyApplication.Current.KillAllActivity();
            var intent = new Intent(this.Activity, typeof(MainActivity));
            intent.PutExtra("isToFav", true);
            this.StartActivity(intent);
        }
        /// <summary>
        /// After an upload conflict the list reloads from the first record.
        /// </summary>
        private void HandleConflictHappened(object sender, System.EventArgs e)
        {
            this.presenter.LoadDocumenList(0, false, false);
        }
        /// <summary>
        /// The location button is hidden unless a mobile-enabled GPS field uses map display mode.
        /// Disabled buttons get their icons tinted with toolbar_white; enabled ones get the plain
        /// icons back.
        /// </summary>
        private void SetToolBarItemEnable(bool flat)
        {
            this.FavTab.Enabled = flat;
            this.FilterTab.Enabled = flat;
            this.CreateNewDoc.Enabled = flat;
            this.LocationTab.Enabled = flat;
            this.LocationTab.Visibility = ViewStates.Gone;
            if (this.presenter.PrjDocSetting != null && this.presenter.PrjDocSetting.PrjDocSettingUserFieldList.Any())
            {
                var gpsTypes = this.presenter.PrjDocSetting.PrjDocSettingUserFieldList.Where(x => !x.IsDisabledOnMobile && x.UserField.Type == UserFieldType.GPSLocation);
                foreach (var gpsType in gpsTypes)
                {
                    var gps = Ioc.Resolve<IUserfieldService>().GetGpsUserfieldById(gpsType.UserFieldBaseId);
                    if (gps != null && gps.DisplayMode == GPSFieldMode.Map)
                    {
                        this.LocationTab.Visibility = ViewStates.Visible;
                    }
                }
            }
            if (flat)
            {
                this.CreateNewDoc.SetImageResource(Resource.Drawable.create_new_doc);
                this.FavTab.SetImageResource(Resource.Drawable.add_as_favourite);
                this.FilterTab.SetImageResource(Resource.Drawable.filter_toolbar);
            }
            else
            {
                this.CreateNewDoc.SetImageDrawable(
                    Common.TintDrawable(this.Resources.GetDrawable(Resource.Drawable.create_new_doc), this.Resources.GetColor(Resource.Color.toolbar_white)));
                this.FavTab.SetImageDrawable(
                    Common.TintDrawable(this.Resources.GetDrawable(Resource.Drawable.add_as_favourite), this.Resources.GetColor(Resource.Color.toolbar_white)));
                this.FilterTab.SetImageDrawable(
                    Common.TintDrawable(this.Resources.GetDrawable(Resource.Drawable.filter_toolbar), this.Resources.GetColor(Resource.Color.toolbar_white)));
            }
        }

        /// <summary>
        /// Shows the first letter of each group title in the index bar when grouping is on, e.g.
        /// "Apple" and "Bridge" give A and B; otherwise the bar is hidden.
        /// </summary>
        private void UpdateLetterSideBar()
        {
            if (this.IsDisplayGrouping && this.ListGroupDocumentTitle != null && this.ListGroupDocumentTitle.Count > 0)
            {
                var result = from r in this.ListGroupDocumentTitle select r.Substring(0, 1);

                var indexLetters = result.ToArray<string>();

                this.letterSideBar.IndexLetters = indexLetters;

                this.letterSideBar.Invalidate();
            }
            else
            {
                this.letterSideBar.Visibility = ViewStates.Gone;
            }
        }

        public bool IsResetRefreshStat()
        {
            return this.documentListViewStatus == DocumentListViewStatus.Default;
        }

        public void ResetDisplayStatus()
        {
            this.IsDisplayGrouping = false;
        }

        /// <summary>
        /// Does nothing before the fragment is attached or before the setting is known. With
        /// restRefreshStatus the indicator is stopped and the helper redraws from a snapshot of
        /// ListDocument; the grouping and bottom label are always refreshed.
        /// </summary>
        public void UpdateUI(bool restRefreshStatus = false)
        {
            if (!this.IsAdded || this.presenter.PrjDocSetting == null)
            {
                return;
            }
            if (restRefreshStatus)
            {
                UIHandler.Post(() =>
                {
                    this.StopIndicatorAnimating(this._showUIType == ShowUIType.Plan);

                    this._docListHelper.RefreshUI(ListDocument.ToList<CxDocument>());
                });
            }
            UIHandler.Post(RefreshUiAction);

            UpdateBottomLabel();
            
            SyncManager.Current.Logger.PrintLog(
                $"Document List UpdateUI done :{ListDocument.Count()} documents");
        }

        public void UpdateBottomLabel()
        {
            UIHandler.Post(() =>
            {

                this._docListHelper.UpdateBottomLabel(this.presenter.TotalCount);
            });
        }

        /// <summary>
        /// Runs on the UI thread: enables the toolbar, regroups a copy of ListDocument by the
        /// current tab type and grouping flag, and keeps the create button and the action sheet in
        /// line with IsAllowCreateNew.
        /// </summary>
        void RefreshUiAction()
        {
            this.SetToolBarItemEnable(true);

            var tempResult = this.presenter.ConvertListToGroupItem(ListDocument.ToList<CxDocument>(), this.DocumentGroupType,
                this.IsDisplayGrouping);

            this.ListGroupDocument = tempResult.Item1;
            this.ListGroupDocumentTitle = tempResult.Item2;

            if (this.CreateNewDoc.Enabled != this.presenter.PrjDocSetting.IsAllowCreateNew)
            {
                this.CreateNewDoc.Enabled = this.presenter.PrjDocSetting.IsAllowCreateNew;
                if (this.CreateNewDoc.Enabled)
                {
                    this.CreateNewDoc.SetImageResource(Resource.Drawable.create_new_doc);
                }
                else
                {
                    this.CreateNewDoc.SetImageDrawable(
                        Common.TintDrawable(this.Resources.GetDrawable(Resource.Drawable.create_new_doc), this.Resources.GetColor(Resource.Color.toolbar_white)));
                }
            }

            // Index 1 (the create option) is disabled when creating is not allowed; otherwise -1
            // is passed.
            this._favoriteActionSheet.SetDisableButton(new[] { this.presenter.PrjDocSetting.IsAllowCreateNew ? -1 : 1 });
        }

        /// <summary>
        /// Only for lists that may show plans and while the activity is alive and the fragment
        /// attached: builds the plans view on the UI thread, queues a server download and loads
        /// local plans.
        /// </summary>
        private void RenderPlansList()
        {
            if (this.showDefectPlans)
            {
                lock (_lockObject)
                {
                    if (this.Activity != null && !this.Activity.IsDestroyed && !this.IsDetached)
                    {
                        this.Activity.RunOnUiThread(this.RenderPlansView);
                        EnqueueDownloadPlan();
                        LoadDefectPlan();
                    }
                }
            }
        }

        /// <summary>
        /// Switches every view between the plan and list layouts, adjusts the footer and right-top
        /// controls, and restarts or stops the indicator from the stored state of the view being
        /// shown.
        /// </summary>
        private void RefreshUI()
        {
            if (_showUIType == ShowUIType.Plan)
            {
                _tabView.Visibility = ViewStates.Gone;
                this._searchBar.Visibility = ViewStates.Gone;
                this.bottomMenuLayout.Visibility = ViewStates.Gone;
                this.plansListView.Visibility = ViewStates.Visible;
                this.bottomToolsView.Visibility = this.RightText.Text == "Done"
                    ? ViewStates.Visible
                    : ViewStates.Invisible;
                this.scanImage.Visibility = ViewStates.Gone;
                if (this.RightText.Text == "Done")
                {
                    ((BaseActivity)this.Activity).UpdateFooterBanner(this.bottomToolsView.Height, false);
                    var planListParams = this.plansListView.LayoutParameters as RelativeLayout.LayoutParams;
                    planListParams.BottomMargin = this.Resources.GetDimensionPixelSize(Resource.Dimension.sync_check_cancel_height) + this.bottomToolsView.Height;
                    this.plansListView.LayoutParameters = planListParams;
                }
                else
                {
                    ((BaseActivity)this.Activity).ManageFooterView(true, false, false);
                }
                UpdateRightTopStatus(true);
                if (this.loadingIndicatorStatus[1])
                {
                    this.StartIndicatorAnimating(true);
                }
                else
                {
                    StopIndicatorAnimating(true);
                }
            }
            else
            {
                _tabView.Visibility = ViewStates.Visible;
                this._searchBar.Visibility = ViewStates.Visible;
                this.bottomMenuLayout.Visibility = ViewStates.Visible;
                this.plansListView.Visibility = ViewStates.Gone;
                this.bottomToolsView.Visibility = ViewStates.Invisible;
                this.scanImage.Visibility = ViewStates.Visible;
                ((BaseActivity)this.Activity).ManageFooterView(true, true, false);
                UpdateRightTopStatus(false);
                this.emptyTextView.Visibility = ViewStates.Gone;
                if (this.loadingIndicatorStatus[0])
                {
                    this.StartIndicatorAnimating();
                }
                else
                {
                    StopIndicatorAnimating();
                }
            }
        }

        /// <summary>
        /// Builds the plans list, the bottom tools bar and the adapter once, when plansListView is
        /// still null. The tools bar's children are added in order, cancel at 0 and sync at 1, and
        /// GetChildAt(1) elsewhere depends on that order.
        /// </summary>
        private void RenderPlansView()
        {
            if (this.commonTitleBar != null)
            {
                var parent = this.commonTitleBar.Parent as RelativeLayout;
                if (parent != null && this.plansListView == null)
                {
                    var drawableId = Resource.Drawable.files_icon_listtools;

                    // The sync icon is tinted light blue when selected and toolbar_white
                    // otherwise; selection is set whenever any plan or category is ticked.
                    this.syncPlansDrawable = new StateListDrawable();
                    syncPlansDrawable.AddState(new[] { global::Android.Resource.Attribute.StateSelected },
                        Common.TintDrawable(this.Resources.GetDrawable(drawableId), this.Resources.GetColor(Resource.Color.light_blue)));
                    syncPlansDrawable.AddState(new int[] { },
                        Common.TintDrawable(this.Resources.GetDrawable(drawableId), this.Resources.GetColor(Resource.Color.toolbar_white)));

                    this.plansListView = new RefreshListView(this.Activity);
                    this.plansListView.SetPullLoadEnable(this.IsLoadDocuments);
                    this.plansListView.SetPullLoadEnable(false);
                    this.plansListView.OnRefreshHandler += RefreshRevisionPlans;
                    this.plansListView.DividerHeight = 0;
                    this.plansListView.SetSelector(Resource.Drawable.listview_not);
                    this.plansListView.Id = 1002;

                    this.plansListView.Visibility = ViewStates.Gone;
                    var plansListViewParams =
                        new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    plansListViewParams.AddRule(LayoutRules.Below, this.commonTitleBar.Id);
                    plansListViewParams.BottomMargin = this.Resources.GetDimensionPixelSize(Resource.Dimension.sync_check_cancel_height);
                    parent.AddView(this.plansListView, plansListViewParams);

                    this.bottomToolsView = new RelativeLayout(this.Activity);
                    var bottomToolsViewParams =
                        new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    bottomToolsViewParams.AddRule(LayoutRules.AlignParentBottom);
                    var bottomToolsViewPV = UIHelper.Utility.dip2px(this.Activity, 5);
                    this.bottomToolsView.SetPadding(bottomToolsViewPV, bottomToolsViewPV, bottomToolsViewPV, bottomToolsViewPV);
                    this.bottomToolsView.SetGravity(GravityFlags.CenterVertical);
                    this.bottomToolsView.Id = 1003;

                    var cancelBtn = new TextView(this.Activity);
                    var cancelBtnParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                        ViewGroup.LayoutParams.WrapContent);
                    cancelBtn.Text = "Cancel";
                    cancelBtn.Id = 10031;
                    cancelBtn.Click += (s, e) =>
                    {
                        // Cancel drops all ticks and toggles the right text back from "Done" to
                        // "Select".
                        this.planListAdapter.SyncItems.Clear();
                        this.HandleRightTopTextClick(null, null);
                    };
                    cancelBtn.SetTextColor(this.Resources.GetColor(Resource.Color.light_blue));
                    this.bottomToolsView.AddView(cancelBtn, cancelBtnParams);

                    var syncBtn = new ImageView(this.Activity);
                    syncBtn.SetImageDrawable(this.syncPlansDrawable);
                    syncBtn.Id = 10032;
                    syncBtn.Click += this.HandleSyncPlansFile;
                    cancelBtnParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    cancelBtnParams.Height = UIHelper.Utility.dip2px(this.Activity, 25);
                    cancelBtnParams.Width = UIHelper.Utility.dip2px(this.Activity, 25);
                    cancelBtnParams.AddRule(LayoutRules.AlignParentRight);
                    cancelBtnParams.RightMargin = UIHelper.Utility.dip2px(this.Activity, 5);

                    this.bottomToolsView.AddView(syncBtn, cancelBtnParams);

                    parent.AddView(this.bottomToolsView, bottomToolsViewParams);

                    var listAdapter = new PlanListAdapter(plansListView, this.Activity, new List<RevisionPlanModel>(), 0);
                    listAdapter.OnTreeNodeClick += this.HandleTreeNodeClick;
                    this.plansListView.Adapter = listAdapter;
                    this.planListAdapter = listAdapter;

                    this.bottomToolsView.Visibility = ViewStates.Invisible;
                    // A null view holder means the status icon was tapped, which opens the
                    // download prompt; otherwise a tick changed and only the sync icon's selection
                    // is updated.
                    listAdapter.OnSyncIconClick += (vh, node) =>
                    {
                        if (vh == null)
                        {
                            HandleSyncResultIconClick(node);
                            return;
                        }
                        this.bottomToolsView.GetChildAt(1).Selected = listAdapter.SyncItems.Any();
                    };
                }
            }
        }

        /// <summary>
        /// The list adapter is wrapped in a HeaderViewListAdapter, so the plan adapter is taken
        /// from WrappedAdapter; grouping passes level 0, flat lists pass -1.
        /// </summary>
        [AndroidX.Annotations.UiThread]
        private void UpdatePlansList(bool grouping = true)
        {
            if (this.plansListView != null)
            {
                this.plansListView.StopRefresh();
                var adapter = this.plansListView.Adapter as HeaderViewListAdapter;
                if (adapter != null)
                {
                    (adapter.WrappedAdapter as PlanListAdapter).UpdateDataSource(this.revisionPlanModels.ToList<RevisionPlanModel>(), grouping ? 0 : -1);
                }
            }
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // The map screen returns an address, and ListDocument is narrowed to documents at that
            // address before redrawing.
            if (requestCode == (int)IntentRequestCode.RequestCode_DisplayDocuments_For_Filter && data != null)
            {
                var filterAddress = data.GetStringExtra("grid_address");
                this.ListDocument = this.ListDocument.Where(x => x.LocationAddress == filterAddress).ToList();
                this.UpdateUI(false);
            }else if(requestCode == (int)IntentRequestCode.RequestCode_VIEW_REVISION && data != null)
            {
                // New defects created from a revision increase the selected node's count at once
                // and queue a plan download; document or file changes reload plans from local
                // data.
                var createdDefectCount = data.GetIntExtra("createdDefectCount", 0);
                if (createdDefectCount > 0)
                {
                    EnqueueDownloadPlan();
                    if (this.plansListView != null && this.selectedNode != null)
                    {
                        var adapter = this.plansListView.Adapter as HeaderViewListAdapter;
                        if (adapter != null)
                        {
                            this.selectedNode.Data.SubCount = this.selectedNode.Data.SubCount + createdDefectCount;
                            (adapter.WrappedAdapter as PlanListAdapter).NotifyDataSetChanged();
                        }
                    }

                }else if(data.GetBooleanExtra("hasDocumentUpdated", false) || data.GetBooleanExtra("hasRevisionFileSyncUpdated", false))
                {
                    LoadDefectPlan();
                }
            }else if(requestCode == (int) IntentRequestCode.RequestCode_VIEW_ATTACHMENT)
            {
                this.SaveDocumentAndAttachment();
            }
        }

        /// <summary>
        /// Attachments with negative ids are new; they are marked as issuing only for existing
        /// documents that are neither drafts nor quick-cancelled. After saving, the list entry
        /// whose Id equals OriginalDocumentId is replaced.
        /// </summary>
        protected override void SaveDocumentAndAttachment()
        {
            var manager = new DocumentManager();
            if (this.document.Attachments.Any(x=>x.Id<0))
            {
                var isIssuing = !this.document.IsNewDocument
                               && !manager.IsDraftDoc(this.document) && !manager.IsQuickCancelDoc(this.document);
                this.document.Attachments.ForEach(x => x.IsIssuing = isIssuing);
            }
            manager.SaveDocument(this.document);
            var removerdDoc = this.ListDocument.FirstOrDefault(x=>x.Id == document.OriginalDocumentId);
            if(removerdDoc != null)
            {
                this.ListDocument.Remove(removerdDoc);
            }
            this.ListDocument.Add(this.document);
            this._docListHelper?.UpdateDocument(this.document, 0);
        }

        /// <summary>
        /// Plans are grouped unless the first plan's setting allows pinning on any plan. New models
        /// are merged into the existing ones, and the list redraw goes through the throttle helper.
        /// </summary>
        private void HandleLoadDefectPlanCompleted(object sender, ParameterEventArgs<IList<RevisionPlan>> e)
        {

            if (e.Parameter1 == null)
            {
                return;
            }

            var defectPlans = e.Parameter1.ToList();
            if (defectPlans.Any())
            {
                isGroupingPlans = !defectPlans.First().planSetting.IsAllowPinAnyPlan;
            }
            revisionPlanModels = moduleManager.ConvertToRevisionPlanModel(defectPlans, revisionPlanModels,
                PrjDocSettingId);
            throttleHelper.PostAction(() => UpdatePlansList(isGroupingPlans));
            loadedTimes++;
            // Stops the plans indicator once plans arrive, or after three loads even when none
            // came back.
            if (defectPlans.Any() || loadedTimes >= 3)
            {
                UIHandler.Post(() => StopIndicatorAnimating(true));
            }
            
        }

        private long loadDefectPlanTimestemp;
        /// <summary>
        /// Loads plans on a pool thread. If the last load began at most 3 s ago (ticks are 100 ns,
        /// so dividing by 1e7 gives seconds), it waits 2 s first and other calls return while it
        /// waits: a load at t=0 and a call at t=1 gives the next load at about t=3.
        /// </summary>
        internal void LoadDefectPlan()
        {
            if (isWaittingLoadDefectPlan)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem((object state) =>
            {
                if ((DateTime.Now.Ticks - loadDefectPlanTimestemp) / 1e7 <= 3)
                {
                    isWaittingLoadDefectPlan = true;
                    Thread.Sleep(2000);
                }
                isWaittingLoadDefectPlan = false;
                loadDefectPlanTimestemp = DateTime.Now.Ticks;
                docListRepository.LoadDefectPlanAsync();
            });
        }

        private bool isWaittingLoadDefectPlan = false;

        /// <summary>
        /// Queues a plan settings download only when online; passing a weak reference keeps the
        /// queued request from holding the fragment strongly.
        /// </summary>
        private void EnqueueDownloadPlan()
        {
            Task.Run(() =>
            {
                if (!SyncConnectionManager.NetworkConnected)
                {
                    return;
                }
                var reference = new WeakReference<DocumentListFragment>(this);
                SyncFactory.DownloadDefectSetting(reference, 1, SyncRequestSourceType.BackgroundRequest, 3, typeof(DownloadDefectPlanUiResponse),
                    new SyncRequestComparable());
            });
        }

        private void RefreshRevisionPlans(object sender, EventArgs e)
        {
            EnqueueDownloadPlan();
        }

        /// <summary>
        /// In grouped mode only child nodes (revisions) open; in flat mode any node opens. The
        /// folder path is trimmed at the last occurrence of the folder's own name, e.g.
        /// "/P/Plans/L1" with name "L1" gives "/P/Plans/", then prefixed with the sandbox path.
        /// </summary>
        private void HandleTreeNodeClick(object sender, TreeListViewAdapter<RevisionPlanModel>.TreeNodeClickEventArgs<RevisionPlanModel> e)
        {
            if (isGroupingPlans ? e.Node.Parent != null : e.Node != null)
            {
                var revision = e.Node.Data.Revision;
                selectedNode = e.Node;
                var filePath = revision.RegisterDoc.Folder.FullPath;

                if (filePath.LastIndexOf(revision.RegisterDoc.Folder.Name) != -1)
                {
                    filePath = filePath.Substring(0, filePath.LastIndexOf(revision.RegisterDoc.Folder.Name));
                }
                var fileService = CXApplication.Current.FileService as FileServiceAndroid;

                var parentFolder = string .Format("{0}{1}", fileService.SandBoxPath, filePath);

                PublicationSpaceRevisionFileActivity.StartActivity(this, e.Node.Data.Revision, parentFolder, true, isGroupingPlans ? 0 : this.PrjDocSettingId);
            }
        }
        private Dialog syncFileDialog;
        /// <summary>
        /// Set once the download dialog is built; its arguments are reset flag, request id, total
        /// and done, and it must run on the UI thread.
        /// </summary>
        private Action<bool, int, int, int> updateSyncFileAction;

        /// <summary>
        /// Handles uploads that replaced local ids with server ids (Key old, Value new). A reloaded
        /// document is added only if it belongs to this setting and is not listed yet, and the new
        /// id is remembered for a later download when opened.
        /// </summary>
        private void HandleUploadDocument(object sender, ParameterEventArgs<Dictionary<long, long>> e)
        {
            var docIds = e.Parameter1;
            // Documents are loaded on a worker thread after a 1 s delay. For each mapping from
            // old id to new id, the old entry is removed on the UI thread and the document is
            // reloaded under its new id.
            Task.Run(() =>
            {
                Thread.Sleep(1000);
                var service = Ioc.Resolve<IDocumentService>();
                foreach (var docId in docIds)
                {
                    var newDoc = service.GetDocument(docId.Value, true);
                    UIHandler.Post(() =>
                    {
                        var tempDoc = this.ListDocument.FirstOrDefault(x => x.Id == docId.Key);
                        if (tempDoc != null)
                        {
                            this.ListDocument.Remove(tempDoc);
                        }
                        if (!UpdateDocumentIds.Contains(docId.Value))
                        {
                            UpdateDocumentIds.Add(docId.Value);
                        }
                        if (newDoc != null && this.ListDocument.FirstOrDefault(x => x.Id == newDoc.Id) == null && newDoc.PrjDocSettingId == this.PrjDocSettingId)
                        {
                            
                            this.ListDocument.Add(newDoc);
                            this._docListHelper.UpdateDocument(newDoc, docId.Key);
                        }
                        SyncManager.Current.Logger.PrintLog($"Save Document done: {docId.Key} => {docId.Value} ");
                    });
                }
            });
        }


        /// <summary>
        /// Only the plans view shows the Select/Done text; both views keep the right image.
        /// </summary>
        private void UpdateRightTopStatus(bool isPlanList)
        {
            if (isPlanList)
            {
                this.RightImg.Visibility = ViewStates.Visible;
                this.RightText.Visibility = ViewStates.Visible;
            }
            else
            {
                this.RightImg.Visibility = ViewStates.Visible;
                this.RightText.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Toggles plan selection mode: "Done" shows the tools bar and raises the list's bottom
        /// margin by its height, "Select" hides it and restores the margin.
        /// </summary>
        private void HandleRightTopTextClick(object sender, EventArgs e)
        {
            if (this.RightText.Text == "Select")
            {
                this.RightText.Text = "Done";
                this.planListAdapter.SetListStatus(true);
                this.bottomToolsView.Visibility = ViewStates.Visible;
                ((BaseActivity)this.Activity).UpdateFooterBanner(this.bottomToolsView.Height, false);
                var planListParams = this.plansListView.LayoutParameters as RelativeLayout.LayoutParams;
                planListParams.BottomMargin = this.Resources.GetDimensionPixelSize(Resource.Dimension.sync_check_cancel_height) + this.bottomToolsView.Height;
                this.plansListView.LayoutParameters = planListParams;

                this.bottomToolsView.GetChildAt(1).Selected = planListAdapter.SyncItems.Any();
            }
            else
            {
                this.RightText.Text = "Select";
                this.planListAdapter.SetListStatus(false);
                this.bottomToolsView.Visibility = ViewStates.Invisible;
                ((BaseActivity)this.Activity).ManageFooterView(true, false, false);
                var planListParams = this.plansListView.LayoutParameters as RelativeLayout.LayoutParams;
                planListParams.BottomMargin = this.Resources.GetDimensionPixelSize(Resource.Dimension.sync_check_cancel_height);
                this.plansListView.LayoutParameters = planListParams;
            }
        }

        /// <summary>
        /// Needs a connection and selection mode with at least one tick. Ticks with value true are
        /// plan ids and false are category ids; revisions of ticked plans and of plans under ticked
        /// categories are downloaded once each.
        /// </summary>
        private void HandleSyncPlansFile(object sender, EventArgs e)
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                var alert = new AlertView("No Internet connection",
                    "Please connect to the Internet to download this documents", null,
                    new[] { "Ok" }, null, this.Context, AlertViewStyle.Alert, null);
                alert.Show();
                return;
            }

            if (this.RightText.Text == "Done" && this.planListAdapter != null && this.planListAdapter.SyncItems.Any())
            {
                var plansIds = this.planListAdapter.SyncItems.Where(x => x.Value).Select(x => x.Key);
                var categoryIds = this.planListAdapter.SyncItems.Where(x => !x.Value).Select(x => x.Key);
                var revIds = this.revisionPlanModels.Where(x => (x.Revision != null && plansIds.Contains(x.Id)) || (x.ParentId != 0 && categoryIds.Contains(x.ParentId))).Select(x => x.Revision.Id).Distinct();
                EnqueueDownloadRevisionWithFileAndThumb(revIds);
            }
        }

        /// <summary>
        /// The connection is checked inside the task, and the progress dialog is shown only after
        /// the request was queued while online.
        /// </summary>
        private void EnqueueDownloadRevisionWithFileAndThumb(IEnumerable<int> revisionIds = null)
        {
            if (revisionIds != null && revisionIds.Any())
            {
                SyncManager.Current.Logger.PrintLog($"Download Plan & File ,Count = {revisionIds.Count()}");
            }
            Task.Run(() =>
            {
                if (SyncConnectionManager.NetworkConnected)
                {
                    var reference = new WeakReference<DocumentListFragment>(this);
                    SyncFactory.SyncRevisionWithFileAndThumb(reference, null, revisionIds, 1, SyncRequestSourceType.BackgroundRequest, 6, typeof(DownloadDefectPlanUiResponse),
                        new SyncRequestListComparable(), CXApplication.Current.Session.PrjUser.Id);
                    this.Activity.RunOnUiThread(this.PopupSyncFileDialog);
                }
            });
        }



        /// <summary>
        /// The first call builds the dialog and the progress action; later calls reshow it and
        /// reset the progress. The action latches onto the first request reporting done 0 and
        /// ignores other request ids afterwards.
        /// </summary>
        private void PopupSyncFileDialog()
        {
            if (this.syncFileDialog == null)
            {
                this.syncFileDialog = new Dialog(this.Activity, Resource.Style.Dialog);
                var alertLayout = View.Inflate(this.Activity, Resource.Layout.sync_progress_bar, null);
                var titleView = alertLayout.FindViewById<TextView>(Resource.Id.alertTitle);
                var msgView = alertLayout.FindViewById<TextView>(Resource.Id.message);
                var progressNumber = alertLayout.FindViewById<TextView>(Resource.Id.ProgressNumber);
                var progress = alertLayout.FindViewById<ProgressBar>(Resource.Id.ProgressBar);
                var cancel = alertLayout.FindViewById<TextView>(Resource.Id.btn_cancel);
                titleView.Text = "Download";
                msgView.Text = "Downloading selected items";
                progressNumber.Text = "Waiting...";
                Java.Lang.Integer requestObjct = Java.Lang.Integer.ValueOf(0);
                var alertLayoutParent = titleView.Parent as RelativeLayout;
                var param = alertLayoutParent.LayoutParameters;
                cancel.Click += (s, e) =>
                {
                    this.syncFileDialog.Dismiss();
                };
                this.syncFileDialog.SetCancelable(false);
                progress.Progress = 0;
                progress.Max = 100;
                this.syncFileDialog.Window.SetGravity(GravityFlags.Center);
                param.Width = (int)(this.Resources.DisplayMetrics.WidthPixels * .65);
                alertLayoutParent.LayoutParameters = param;
                this.syncFileDialog.SetContentView(alertLayout);
                this.updateSyncFileAction = (reset, requestId,total, done) =>
                {
                    if (reset)
                    {
                        titleView.Text = "Download";
                        msgView.Text = "Downloading selected items";
                        progressNumber.Text = "Pending...";
                        progress.Progress = 0;
                        requestObjct = Java.Lang.Integer.ValueOf(0);
                    }
                    else
                    {
                        if ((requestObjct.IntValue() == 0 && done == 0) || (requestObjct.IntValue() == requestId))
                        {
                            if(requestObjct.IntValue() == 0 && done == 0)
                            {
                                requestObjct = Java.Lang.Integer.ValueOf(requestId);
                            }
                            progressNumber.Text = $"{done}/{total}";
                            if (total == 0 || done == 0)
                            {
                                progress.Progress = 0;
                            }
                            else
                            {
                                // The percentage is rounded up, e.g. 1 of 3 gives 0.333 and 34; at
                                // 100% the dialog closes after a short delay.
                                var progressValue = done * 1.0f / total;
                                progress.Progress = (int)Math.Ceiling(progressValue * 100);
                                if (progressValue == 1)
                                {
                                    this.UIHandler.PostDelayed(syncFileDialog.Dismiss, 500);
                                }
                            }
                        }
                        
                    }
                   
                };
                this.syncFileDialog.Show();
            }
            else
            {
                this.syncFileDialog.Show();
                updateSyncFileAction(true, 0, 0, 0);
            }
        }

        /// <summary>
        /// A category counts as complete when it has revisions and all are available offline; a
        /// revision counts as complete when its file download is Completed or Ignored. Otherwise
        /// the prompt offers to download the missing revisions.
        /// </summary>
        private void HandleSyncResultIconClick(TreeListViewAdapter<RevisionPlanModel>.Node<RevisionPlanModel> node)
        {
            bool finished = false;
            var revIds = new List<int>();
            if (node.Parent == null)
            {
                finished = node.Data.SubCount > 0 && node.Data.SubCount == node.Data.OfflineAvaliableRevCount;
                if (!finished)
                {
                    revIds.AddRange(node.Children.Select(x => x.Data.Revision.Id));
                }
            }
            else
            {
                finished = node.Data.Revision.DownloadFileType == DownloadFileType.Completed || node.Data.Revision.DownloadFileType == DownloadFileType.Ignored;
                if (!finished)
                {
                    revIds.Add(node.Data.Revision.Id);
                }
            }
            if (finished)
            {
                var alert = new AlertView("Information",
                    "All revisions downloaded to device", null,
                    new[] { "Ok" }, null, this.Context, AlertViewStyle.Alert, null);
                alert.Show();
            }
            else
            {
                var alert = new AlertView("Information",
                    "Outdated revision on device. New revisions exist", null,
                    new[] { "Download Latest", "Cancel" }, null, this.Context, AlertViewStyle.Alert, (s, e) =>
                    {
                        if (e == 0)
                        {
                            this.EnqueueDownloadRevisionWithFileAndThumb(revIds);
                        }
                    });
                alert.Show();
            }
        }

        public void SetDocumentList(IList<CxDocument> documents)
        {
            this.ListDocument = documents;
        }

        /// <summary>
        /// Returns only the form-type criteria of MyCriterions, or null when no criteria were ever
        /// set.
        /// </summary>
        public IList<FavouriteCriterion> GetFavouriteCriterion()
        {
            if (MyCriterions == null)
            {
                return null;
            }
           return MyCriterions.Where(x => x.FilterType == FilterType.Form).ToList();
        }
    }
}
