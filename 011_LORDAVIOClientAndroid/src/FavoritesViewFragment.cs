/*
 * Shows the user's favourites in a list that can be filtered by kind, reordered, pulled to refresh
 * and opened. Favourites come from the shared MainPageBindRepository. LoadFavorites asks for them,
 * and HandleLoadFavouritesCompleted stores the full list, rebuilds the filtered copy for the
 * current segment and refreshes through UIHandler. Tapping a list-type favourite opens a
 * DocumentListFragment. Tapping a Favorite or Create one chains two DocumentListPageBindRepository
 * loads, statuses then document type, whose completion opens the document detail screen. The
 * adapter built in InitView reads and edits FavoriteList, FilteredFavoriteList, IsEdited,
 * favoriteViewList and editText directly.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Sync;
using Fragment = AndroidX.Fragment.App.Fragment;
using System.Linq;
using LORDAVIO.Client.Connector;
using System;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using SystemTask = System.Threading.Tasks.Task;
using System.Threading.Tasks;
using Android.Graphics;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper.PageReloaders;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Mobile.Common.Helper;

namespace LORDAVIO.Client.Android
{
    public class FavoritesViewFragment : BaseFragment
    {
        /// <summary>
        /// Segment filters: All shows every favourite, Create shows Favorite and Create types, and
        /// List shows the five list types.
        /// </summary>
        public enum FavoriteListType
        {
            All,
            Create,
            List
        }
       
        private FavoriteListType _favoriteListType;
        private MainPageBindRepository _mainPageRepository;
        /// <summary>
        /// Holds the full list from the last load. FilteredFavoriteList is a separate list built
        /// from it, so removals and moves must be made in both.
        /// </summary>
        private IList<Favourite> _favoriteList;
        private IList<Favourite> _filteredFavoriteList;
        /// <summary>
        /// Set from outside; when true, the next resume or unhide switches back to the All segment
        /// and reloads.
        /// </summary>
        private bool _newFavoriteAdded = false;
        public DragListView favoriteViewList;
        public TextView editText;
        private SegmentHeaderView segmentBar;
        /// <summary>
        /// In edit mode, rows are not clickable, the delete icon shows, and drag replaces the slide
        /// menu.
        /// </summary>
        public bool IsEdited = false;
        private FavoritesViewAdatper mAdapter;
        private CXSearchBar _searchBar;
        private Microsoft.Maui.Controls.View _saveSearchPageView;

        private DocumentListPageBindRepository _docListRepository;
        private PrjDocSetting _favoriteDocType;
        /// <summary>
        /// Set by a row tap or by the adapter's View Results action, and read by
        /// GoToDocumnetListView and the document-type loads.
        /// </summary>
        public Favourite _selectedFavourite;
        private SaveSearchHelper _saveSearchHelper = new SaveSearchHelper();

        /// <summary>
        /// Statuses from the last status load; a null result leaves the previous value.
        /// </summary>
        IList<PrjDocSettingDocStatus> _listDocStatus;

        public override string TagTitle
        {
            get
            {
                return Utility.GetFavoritesTableViewTitle();
            }
        }

        public MainPageBindRepository MainPageBindRepository
        {
            get { return _mainPageRepository; }
        }

        public bool NewFavoriteAdded
        {
            get
            {
                return _newFavoriteAdded;
            }
            set
            {
                _newFavoriteAdded = value;
            }
        }

        public IList<Favourite> FavoriteList
        {
            get
            {
                return _favoriteList;
            }
            set
            {
                _favoriteList = value;
            }
        }

        public IList<Favourite> FilteredFavoriteList
        {
            get { return _filteredFavoriteList; }
            set { _filteredFavoriteList = value; }
        }

        /// <summary>
        /// The repository handlers are attached once here, before the view exists; attaching them
        /// again elsewhere would make each result be handled twice.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this._mainPageRepository = RunTimeBindRepositoryFactory.Currnet.MainPageBindRepository;
            this._mainPageRepository.LoadFavouritesCompleted += new EventHandler<ParameterEventArgs<IList<Favourite>>>(HandleLoadFavouritesCompleted);

            this._docListRepository = RunTimeBindRepositoryFactory.Currnet.DocumentListPageBindRepository;
            this._docListRepository.LoadDocumentTypeStatusesCompleted += new EventHandler<ParameterEventArgs<IList<PrjDocSettingDocStatus>>>(HandleLoadDocumentTypeStatusesCompleted);
             this._docListRepository.LoadDocumentTypeCompleted += new EventHandler<ParameterEventArgs<PrjDocSetting>>(this.HandleLoadDocumentTypeCompleted);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.FavoritesViewFragment, container, false);
        }

        /// <summary>
        /// InitView needs the layout inflated by OnCreateView, so it runs here and not in OnCreate.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            InitView();
        }

        /// <summary>
        /// Reloads on every resume. When a favourite was added, the filter is reset to All first.
        /// StatusSegmentValueChanged returns early if nothing is loaded yet, and the reload then
        /// filters with All anyway.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            if (_newFavoriteAdded)
            {
                _favoriteListType = FavoriteListType.All;
                StatusSegmentValueChanged(null, 0);
            }

            LoadFavorites();
        }

        /// <summary>
        /// Unlike OnResume, becoming visible again reloads only when a favourite was added.
        /// </summary>
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            if (!hidden)
            {
                if (_newFavoriteAdded)
                {
                    _favoriteListType = FavoriteListType.All;
                    StatusSegmentValueChanged(null, 0);
                    LoadFavorites();
                }
            }
            
        }
       
        /// <summary>
        /// Wires the header, the edit toggle, pull-to-refresh and the adapter. The adapter is
        /// created last, after favoriteViewList and editText are found, because its actions use
        /// them.
        /// </summary>
        private void InitView()
        {
            this.editText = this.View.FindViewById<TextView>(Resource.Id.favorites_editionText);
            this.segmentBar = this.View.FindViewById<SegmentHeaderView>(Resource.Id.segmentBar);
            this.favoriteViewList = this.View.FindViewById<DragListView>(Resource.Id.favoriteLists);

            this.segmentBar.EnableMidButton = true;
            this.segmentBar.LeftButtonText = "All";
            this.segmentBar.MidButtonText = "Create";
            this.segmentBar.RightButtonText = "List";
            this.segmentBar.ShowUnderLine = false;
            this.segmentBar.Visibility = ViewStates.Visible;
            this.segmentBar.SegmentValueChange += new EventHandler<int>(this.StatusSegmentValueChanged);

            this.editText.Text = "Edit";
            this.editText.Click += new EventHandler(this.EditModeChanged);

            this.favoriteViewList.EnableSlideMenu = true;
            this.favoriteViewList.SetPullRefreshEnable(true);
            this.InitializeDragRefreshControl(favoriteViewList);
            // A pull queues sync downloads and does not reload the list directly.
            base.RefreshControlValueChange += delegate(object sender, EventArgs e)
            {
                this.EnqueueDownloadFavourites();
            };
            this.favoriteViewList.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(HandleItemSelected);
            // When a row's menu closes in edit mode, the list goes back to drag; a null row counts
            // as closed.
            this.favoriteViewList.OnItemSlide += delegate(object s, SlideItemLayout e)
            {
                if (IsEdited && (e == null || !e.IsMenuOpen))
                {
                    favoriteViewList.EnableDrag = true;
                    favoriteViewList.EnableSlideMenu = false;
                }
            };

            mAdapter = new FavoritesViewAdatper(this);
            favoriteViewList.Adapter = mAdapter;


        }
      

        /// <summary>
        /// Toggles between slide mode, where rows open their own menus, and edit mode, where drag
        /// is on and the adapter shows delete icons. UpdateUI rebinds the rows so icons and
        /// clickability change at once.
        /// </summary>
        void EditModeChanged(object sender, EventArgs e)
        {
            TextView button = (TextView)sender;
            if (IsEdited)
            {
                IsEdited = false;
                button.Text = "Edit";
                this.favoriteViewList.EnableSlideMenu = true;
                this.favoriteViewList.EnableDrag = false;
            }
            else
            {
                this.IsEdited = true;
                button.Text = "Done";
                this.favoriteViewList.EnableSlideMenu = false;
                this.favoriteViewList.EnableDrag = true;
            }

            this.UpdateUI();
        }

        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            // List positions are one higher than filtered indexes, matching the adapter's
            // SwapData.
            Favourite _selectFavourite = this.FilteredFavoriteList[e.Position - 1];
            FavouriteType _type = _selectFavourite.Type;
            switch (_type)
            {
                case FavouriteType.Favorite:
                case FavouriteType.Create:
                    {
                        this._selectedFavourite = _selectFavourite;
                        // Favorite and Create rows open the document detail screen only after the
                        // status and document-type loads finish, in the handlers below.
                        this.LoadDocumenStatus();
                        break;
                    }
                case FavouriteType.SavedSearch:
                case FavouriteType.DocSetting:
                case FavouriteType.Workflow:
                case FavouriteType.UnfilteredList:
                case FavouriteType.FilteredList:
                    {
                        this._selectedFavourite = _selectFavourite;
                        this.GoToDocumnetListView();
                        break;
                    }
            }
        }

        /// <summary>
        /// Called from row taps and from the adapter's View Results button. The transaction goes on
        /// the back stack, so Back returns to the favourites.
        /// </summary>
        public void GoToDocumnetListView()
        {
            DocumentListFragment docListFragment = new DocumentListFragment();
            docListFragment.PrjDocSettingId = this._selectedFavourite.PrjDocSettingId;
            docListFragment.StrTitle = string.Empty;
            docListFragment.FavoriteId = this._selectedFavourite.Id;
            FragmentManager
                .BeginTransaction()
                .SetCustomAnimations(Resource.Animation.slide_in_right,
                                     Resource.Animation.slide_out_left,
                                     Resource.Animation.slide_in_left,
                                     Resource.Animation.slide_out_right)
                                    .AddToBackStack(null)
                .Replace(Resource.Id.home_container,
                                    docListFragment, "DocumnetList")
                                    .Commit();

        }



        private void GoToDocumentView()
        {
            DocumentDetailActivity.StartActivity(this, 0, this._favoriteDocType.Id, this, 0, null);
        }

        /// <summary>
        /// Queues the saved-search list download, then one download per SavedSearch and DocSetting
        /// row in the current filter. It then marks every filtered row Checking, so list-type rows
        /// show the gray Checking label; Favorite and Create rows ignore the status. With no
        /// network nothing is queued.
        /// </summary>
        void EnqueueDownloadFavourites()
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                return;

            }

            SyncFactory.DownloadSavedSearches(null, SyncRequestSourceType.UserActionSync, 7,typeof(FavoritesPageReloader), new SyncRequestComparable());

            // Before the first load has completed there are no rows to queue or mark; that load
            // ends the pull.
            if (this.FilteredFavoriteList == null)
            {
                return;
            }

            var itemList = this.FilteredFavoriteList.Where(x => x.Type == FavouriteType.SavedSearch || x.Type == FavouriteType.DocSetting);

            foreach (var item in itemList)
            {
                SyncFactory.DownloadFavourite(null, item.Id, SyncRequestSourceType.UserActionSync, 12,typeof(FavoritesPageReloader), new SyncRequestComparable());
            }

            Utilities.ForEach(this.FilteredFavoriteList, delegate(Favourite x) { x.ViewStatues = FavourityViewStatues.Checking; });
            this.UpdateUI();
        }

        /// <summary>
        /// First step of opening a Favorite or Create row; a missing selection or a zero
        /// PrjDocSettingId stops the chain before any request is made.
        /// </summary>
        public void LoadDocumenStatus()
        {
            if (this._selectedFavourite == null)
            {
                return;
            }
            if (this._selectedFavourite.PrjDocSettingId == 0)
            {
                return;
            }
            this._docListRepository.LoadDocumentTypeStatusesAsync(this._selectedFavourite.PrjDocSettingId, false);
        }

        /// <summary>
        /// Second step: a null status list ends the chain, so the detail screen does not open.
        /// </summary>
        private void HandleLoadDocumentTypeStatusesCompleted(object sender, ParameterEventArgs<IList<PrjDocSettingDocStatus>> e)
        {
            if (e.Parameter1 == null)
            {
                return;
            }
            this._listDocStatus = e.Parameter1;
            this.LoadDocumentType();
        }

        public void LoadDocumentType()
        {
            if (this._selectedFavourite == null)
            {
                return;
            }
            if (this._selectedFavourite.PrjDocSettingId == 0)
            {
                return;
            }
            this._docListRepository.LoadDocumentTypeAsync(this._selectedFavourite.PrjDocSettingId);
        }

        /// <summary>
        /// Last step: stores the document type and, for Favorite and Create selections only, posts
        /// the move to the detail screen through UIHandler. Other types were already sent to the
        /// document list by the tap.
        /// </summary>
        private void HandleLoadDocumentTypeCompleted(object sender, ParameterEventArgs<PrjDocSetting> e)
        {
            this._favoriteDocType = e.Parameter1;
            switch (this._selectedFavourite.Type)
            {
                case FavouriteType.Favorite:
                case FavouriteType.Create:
                    {

                        UIHandler.Post(
                            delegate
                            {
                                GoToDocumentView();
                            });
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        void LoadFavorites()
        {
            this._mainPageRepository.LoadFavouritesAsync();
        }

        /// <summary>
        /// Rebinds every row and closes the pull-to-refresh indicator, both posted through
        /// UIHandler.
        /// </summary>
        private void UpdateUI()
        {
            UIHandler.Post(
                delegate
                {
                    mAdapter.NotifyDataSetChanged();
                    EndDragRefreshing(favoriteViewList);
                });
        }

        /// <summary>
        /// Replaces the full list and rebuilds the filtered copy for the segment last chosen, so a
        /// reload keeps the user's filter.
        /// </summary>
        private void HandleLoadFavouritesCompleted(object sender, ParameterEventArgs<IList<Favourite>> e)
        {
            _favoriteList = e.Parameter1;
            _filteredFavoriteList = new List<Favourite>();

            UpdateFilteredFavoriteList(_favoriteListType);
            UpdateUI();
        }

        /// <summary>
        /// Each case builds a new list with ToList, so editing the filtered list never changes
        /// _favoriteList. A type not named in a filter appears only under All.
        /// </summary>
        void UpdateFilteredFavoriteList(FavoriteListType listType)
        {
            this._favoriteListType = listType;

            switch (this._favoriteListType)
            {
                case FavoriteListType.All:
                    this._filteredFavoriteList = _favoriteList.ToList<Favourite>();
                    break;
                case FavoriteListType.Create:
                    this._filteredFavoriteList = _favoriteList.Where(x => x.Type == FavouriteType.Favorite || x.Type == FavouriteType.Create).ToList<Favourite>();
                    break;
                case FavoriteListType.List:
                    this._filteredFavoriteList = _favoriteList.Where(x => x.Type == FavouriteType.SavedSearch || x.Type == FavouriteType.DocSetting || x.Type == FavouriteType.Workflow || x.Type == FavouriteType.UnfilteredList || x.Type == FavouriteType.FilteredList).ToList<Favourite>();
                    break;
            }
        }

        /// <summary>
        /// Segment indexes map 0 to All, 1 to List and 2 to Create. Any other value keeps the
        /// current filter but still refreshes. Nothing happens before the first load.
        /// </summary>
        void StatusSegmentValueChanged(object sender, Int32 e)
        {
            if (_favoriteList == null)
            {
                return;
            }

            switch (e)
            {
                case 0:
                    this.UpdateFilteredFavoriteList(FavoriteListType.All);
                    break;
                case 2:
                    this.UpdateFilteredFavoriteList(FavoriteListType.Create);
                    break;
                case 1:
                    this.UpdateFilteredFavoriteList(FavoriteListType.List);
                    break;
            }
            this.UpdateUI();
        }

       
    }
}
