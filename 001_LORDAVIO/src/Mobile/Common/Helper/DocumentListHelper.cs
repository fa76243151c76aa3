/*
 * Builds and drives a tabbed, searchable and sortable document list for the mobile client. It
 * creates a bottom-tab SfTabView in which each tab holds a pull-to-refresh wrapper around an
 * SfListView, plus a bottom result counter and a pop-up menu for switching between plan and list
 * views and choosing the sort order. Callers supply documents through RefreshUI, UpdateDocument
 * and the UpdateThumbnail overloads, and RefreshCurrentTab then filters DocumentList by the
 * current tab and search text, converts it through TabViewModel and applies the sort. User actions
 * such as tap, swipe, pull, scrolling to the end and tab change become events whose sender carries
 * the payload, such as the CurrentTab value or the tapped CxDocument. InitTabView must run before
 * the list methods, because they use TabView, _searchBar and _bottomLabel.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Mobile.Common.Drawing;
using LORDAVIO.Mobile.Common.ViewModel;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.PullToRefresh;
using Syncfusion.Maui.TabView;

namespace LORDAVIO.Mobile.Common.Helper
{
    /// <summary>
    /// functions accross WorkflowList and CXWorkflow 
    /// </summary>
    public class DocumentListHelper
    {
        /// <summary>
        /// Shared by every tab's list view. Its TabModelSource is each list's first items source,
        /// and the result counter and the thumbnail checks read it.
        /// </summary>
        public TabViewModel TabViewModel = new TabViewModel();
        /// <summary>
        /// Unfiltered documents last passed to RefreshUI or merged by UpdateDocument. Tab and
        /// search filtering build new lists with Where/ToList instead of changing this one.
        /// </summary>
        public List<CxDocument> DocumentList = new List<CxDocument>();
        /// <summary>
        /// Read when a list view is built, because it is handed to the item template selector at
        /// that point. A change only shows after the tab contents are rebuilt, as
        /// SfSwitch_StateChanged does.
        /// </summary>
        public bool IsShowThumb = false;
        public SfTabView TabView;
        /// <summary>
        /// Resolved from the IoC container when the helper is constructed.
        /// </summary>
        public IFileService _fileService = Ioc.Resolve<IFileService>();
        /// <summary>
        /// Current sort key. RefreshCurrentTab maps it to a property name on the list items; it
        /// starts as Reference.
        /// </summary>
        protected DocumentTabType OrderBy = DocumentTabType.Reference;
        /// <summary>
        /// Direction of the secondary sort key; it starts as descending.
        /// </summary>
        private bool _isOrderByDesc = true;
        /// <summary>
        /// Last search text. RefreshCurrentTab strips '*' from it and writes the result back here.
        /// </summary>
        private string _searchString = string.Empty;
        /// <summary>
        /// Active tab filter. SetCurrentTab sets it from the selected tab's header,
        /// RefreshCurrentTab filters by it and UpdateSession copies it into the session.
        /// </summary>
        public DocListCurrentTab CurrentTab = DocListCurrentTab.ForActionCompany;
        /// <summary>
        /// Static, so list items-source assignments are serialized across every DocumentListHelper
        /// instance, not just this one.
        /// </summary>
        private static object _lockObject = new object();
        private SearchBar _searchBar;
        /// <summary>
        /// Number of displayed items when the last page request started. CanLoadMoreItems compares
        /// it with _totalIndex; a tab change or a pull resets it to 0.
        /// </summary>
        private int _showIndex = 0;
        /// <summary>
        /// Total result count last reported through UpdateBottomLabel. It stays 0 until then, and
        /// while it is 0 CanLoadMoreItems always refuses.
        /// </summary>
        private int _totalIndex = 0;
        /// <summary>
        /// True from a page request in LoadMoreItems until the next RefreshCurrentTab, so scrolling
        /// cannot start a second request meanwhile.
        /// </summary>
        public bool IsLoadingMore = false;
        private Frame _menuView;
        private Label _bottomLabel;
        /// <summary>
        /// indicates the items source only displays doc list
        /// </summary>
        public bool IsDisplayDocListOnly = false;
        /// <summary>
        /// Tab header texts. SetCurrentTab and RefreshUI find tabs by comparing headers with these
        /// strings, so a header text must only be changed here.
        /// </summary>
        private const string CONFLICT = "Conflict";
        private const string ME = "For Action (Me)";
        private const string MYCOMPANY = "Action (My Company)";
        private const string ALL = "All";

        /// <summary>
        /// fires when refresh list view
        /// </summary>
        public event EventHandler RefreshListView;
        /// <summary>
        /// fires when the list scroll to end
        /// </summary>
        public event EventHandler LoadNextPage;
        /// <summary>
        /// fires when open document
        /// </summary>
        public event EventHandler OpenDodument;
        /// <summary>
        /// fires when change between plan view and list view
        /// </summary>
        public event EventHandler TogglesPlanAndList;
        /// <summary>
        /// fires when change between tab
        /// </summary>
        public event EventHandler TabViewSelectionChanged;
        /// <summary>
        /// fires when tap an attachment
        /// </summary>
        public event EventHandler<int> OpenAttachment;
        /// <summary>
        /// fires when download thumbnail for attachments
        /// </summary>
        public event EventHandler<List<long>> DownloadAttachmentThumb;
        /// <summary>
        /// fires when user change toggle (show thumbnail) selection
        /// </summary>
        public event EventHandler SaveShowThumbSelection;
        /// <summary>
        /// fires when tap Action Buttons in swipe
        /// </summary>
        public event EventHandler WorkflowButton;
        /// <summary>
        /// fires when tap Add Attachment in swipe
        /// </summary>
        public event EventHandler AddAttachment;
        /// <summary>
        /// fires when hide MenuView
        /// </summary>
        public event EventHandler HideMenuViewHandler;
        /// <summary>
        /// fires when download document
        /// </summary>
        public event EventHandler DownloadDocument;

        /// <summary>
        /// set current tab
        /// </summary>
        private void SetCurrentTab(int selectIndex)
        {
            // A negative index means no selection, and it falls back to the company tab.
            if(selectIndex < 0)
            {
                CurrentTab = DocListCurrentTab.ForActionCompany;
                return;
            }

            // If the index is out of range, or the header matches none of the constants,
            // CurrentTab keeps its previous value.
            if (TabView.Items.Count > selectIndex)
            {
                // Example: with the tabs Conflict, MyCompany and All, index 2 reads the header
                // "All" and selects DocListCurrentTab.All.
                string header = TabView.Items[selectIndex].Header;
                switch (header)
                {
                    case CONFLICT:
                        CurrentTab = DocListCurrentTab.Conflict;
                        break;
                    case ME:
                        CurrentTab = DocListCurrentTab.ForActionMe;
                        break;
                    case MYCOMPANY:
                        CurrentTab = DocListCurrentTab.ForActionCompany;
                        break;
                    case ALL:
                        CurrentTab = DocListCurrentTab.All;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// selected index changed
        /// </summary>
        /// <param name="tabView"></param>
        /// <param name="index"></param>
        private void TabViewSelectionChange(SfTabView tabView, int index)
        {
            // Resets every header to the plain style before the selected one is highlighted below.
            foreach (var item in tabView.Items)
            {
                item.TextColor = CXColors.SystemBlack;
                item.FontAttributes = FontAttributes.None;
            }
            // CurrentTab must be updated first, because RefreshCurrentTab filters by it and
            // UpdateSession stores it.
            SetCurrentTab(index);
            RefreshCurrentTab(tabView, index);
            UpdateSession();
            // The index must lie inside Items. RefreshCurrentTab clamps only its own copy of the
            // index, not this one.
            var currentItem = tabView.Items[index];
            currentItem.TextColor = CXColors.CXBlue;
            currentItem.FontAttributes = FontAttributes.Bold;
            // Ends any search input when the user switches tabs.
            _searchBar.Unfocus();
        }

        private void TabView_SelectionChanged(object? sender, TabSelectionChangedEventArgs e)
        {
            // In doc-list-only mode a tab change neither refilters the list nor raises
            // TabViewSelectionChanged.
            if(IsDisplayDocListOnly)
            {
                return;
            }

            if (sender is SfTabView tabView)
            {
                // NewIndex is cast to int. This handler runs both for user taps and for
                // SelectedIndex assignments that the control reports.
                TabViewSelectionChange(tabView, (int)e.NewIndex);
                // Paging restarts for the newly shown tab.
                _showIndex = 0;
                if (TabViewSelectionChanged != null)
                {
                    // The new CurrentTab value is passed as the sender and the event args are
                    // null.
                    TabViewSelectionChanged.Invoke(CurrentTab, null);
                }
            }
        }

        private void OnSearchBarTextChanged(object? sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
        {
            if (sender is SearchBar searchBar)
            {
                // Runs on every keystroke, so each character refilters the current tab from the
                // in-memory DocumentList.
                OnSearching(searchBar.Text);
            }
        }

        public void OnSearching(string searchString)
        {
            _searchString = searchString;
            // Also public, so the owner can apply a search string without typing in the search
            // bar.
            RefreshCurrentTab(TabView, (int)TabView.SelectedIndex);

            // Clearing the text hides the keyboard, while a non-empty search keeps the focus for
            // further typing.
            if (string.IsNullOrEmpty(_searchString))
                _searchBar.Unfocus();
        }

        private void OnSearchBarSearchButtonClicked(object? sender, EventArgs e)
        {
            if (sender is SearchBar searchBar)
            {
                // Unlike OnSearching, this path always removes the focus, so the keyboard's search
                // key ends the input.
                _searchString = searchBar.Text;
                RefreshCurrentTab(TabView, (int)TabView.SelectedIndex);
                _searchBar.Unfocus();
            }
        }

        /// <summary>
        /// init tabview
        /// </summary>
        public Frame InitTabView()
        {
            // Puts the session back to the company tab in outstanding-only mode, matching the
            // first tab created below and the initial CurrentTab.
            CXApplication.Current.Session.DocListTab = DocListCurrentTab.ForActionCompany;
            CXApplication.Current.Session.IsOnlyOutstanding = true;
            // Thumbnails start off, and the tab lists below are built with that value.
            IsShowThumb = false;
            var fontSize = 14;

            Frame root = new Frame()
            {
                HasShadow = false,
                Padding = new Thickness(0, 0, 0, 0),
                InputTransparent = false,
            };

            Grid tabViewGrid = new Grid()
            {
                InputTransparent = false,
            };
            // Row 0 is 50 units high, row 1 takes the remaining height for the tabs, and row 2 is
            // a 20-unit strip for the result counter.
            tabViewGrid.RowDefinitions.Add(
                new RowDefinition { Height = 50 });
            tabViewGrid.RowDefinitions.Add(
                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            tabViewGrid.RowDefinitions.Add(
                new RowDefinition { Height = 20 });

            _searchBar = new SearchBar();
            // Live filtering and the search-key handler both go through RefreshCurrentTab.
            _searchBar.TextChanged += OnSearchBarTextChanged;
            _searchBar.BackgroundColor = CXColors.SystemWhite;
            _searchBar.TextColor = CXColors.SystemBlack;
            _searchBar.Placeholder = "Search";
            _searchBar.HorizontalOptions = LayoutOptions.Start;
            _searchBar.VerticalOptions = LayoutOptions.Center;
            _searchBar.SearchButtonPressed += OnSearchBarSearchButtonClicked;

            _bottomLabel = new Label()
            {
                BackgroundColor = CXColors.SystemWhite,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center,
                VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center,
                FontSize = fontSize,
            };
            // The label is placed in the bottom row. UpdateBottomLabel writes its text, which is
            // empty until then.
            tabViewGrid.Children.Add(_bottomLabel);
            tabViewGrid.SetRow(_bottomLabel, 2);

            TabView = new SfTabView();
            TabView.BackgroundColor = CXColors.CXGray;
            TabView.TabBarPlacement = TabBarPlacement.Bottom;
            TabView.IndicatorPlacement = TabIndicatorPlacement.Top;
            TabView.IndicatorWidthMode = IndicatorWidthMode.Stretch;
            TabView.IndicatorBackground = new SolidColorBrush(CXColors.CXBlue);
            // Tab selection changes drive filtering and session updates through
            // TabView_SelectionChanged.
            TabView.SelectionChanged += TabView_SelectionChanged;
            TabView.TabHeaderPadding = new Thickness(0, 0, 0, 0);
            tabViewGrid.Children.Add(TabView);
            tabViewGrid.SetRow(TabView, 1);

            // Each tab's content is the pull-to-refresh wrapper from InitDocListView.
            // RefreshCurrentTab and LoadMoreItems reach the list view through that shape. Only the
            // MyCompany and All tabs are created here; RefreshUI adds or removes the Conflict tab.
            TabItemCollection tabItem = new()
            {
                // Adding the tabItem to the TabView control.
                new SfTabItem
                {
                    Header = MYCOMPANY,
                    FontSize = fontSize,
                    TextColor = CXColors.SystemBlack,
                    Content = InitDocListView(new List<CxDocument>()),
                },
                new SfTabItem
                {
                    Header = ALL,
                    FontSize = fontSize,
                    TextColor = CXColors.SystemBlack,
                    Content = InitDocListView(new List<CxDocument>()),
                },
            };
            TabView.Items = tabItem;
            root.Content = tabViewGrid;
            return root;
        }

        /// <summary>
        /// update bottom label
        /// </summary>
        /// <param name="resultCount"></param>
        public void UpdateBottomLabel(int resultCount)
        {
            // Also sets the limit CanLoadMoreItems checks. Example: 50 items displayed out of 120
            // shows "50/120  Results", and scrolling to the end may request another page.
            _totalIndex = resultCount;
            _bottomLabel.Text = $"{TabViewModel.TabModelSource.Count}/{resultCount}  Results";
        }

        /// <summary>
        /// refresh document list
        /// </summary>
        /// <param name="documentList"></param>
        public void RefreshUI(List<CxDocument> documentList)
        {
            // A null list leaves the current documents and tabs unchanged.
            if (documentList == null)
                return;

            // The list is stored by reference, not copied, so the Remove and Add calls in
            // UpdateDocument also change the caller's list.
            DocumentList = documentList;

            var hasConflict = DocumentList.Any(x => x.IsConflict);
            // SelectedIndex is captured before the tab set changes, so it can be corrected
            // afterwards.
            var selectIndex = (int)TabView.SelectedIndex;
            if (hasConflict)
            {
                // The Conflict tab is added only once, at the front, and is selected so that
                // conflicts are shown first.
                if (TabView.Items.FirstOrDefault(x => x.Header == CONFLICT) == null)
                {
                    TabView.Items.Insert(0, new SfTabItem
                    {
                        Header = CONFLICT,
                        FontSize = 14,
                        TextColor = CXColors.SystemBlack,
                        Content = InitDocListView(new List<CxDocument>()),
                    });

                    TabView.SelectedIndex = 0;
                    selectIndex = 0;
                }
            }
            else
            {
                // When no conflicts remain, the Conflict tab is removed and the captured index
                // moves down one place. Example: with Conflict, MyCompany and All and All selected
                // at 2, All ends up at 1. If Conflict itself was selected (0), the index stays 0
                // and MyCompany is shown.
                var conflictTab = TabView.Items.FirstOrDefault(x => x.Header == CONFLICT);
                if (conflictTab != null)
                {
                    TabView.Items.Remove(conflictTab);

                    if (selectIndex > 0)
                    {
                        selectIndex--;
                    }
                }
            }
            // Restyles, refilters and stores the session for the selected tab even when the tab
            // set did not change.
            TabViewSelectionChange(TabView, selectIndex);
        }

        private void RefreshCurrentTab(SfTabView tabView, int selectIndex)
        {
            // Any refresh ends a pending page load, so CanLoadMoreItems can allow the next one.
            IsLoadingMore = false;
            // Clamps the index into Items. Example: -1 becomes 0, and 3 with two tabs becomes 1.
            if (selectIndex < 0)
                selectIndex = 0;

            if (selectIndex >= tabView.Items.Count())
                selectIndex = tabView.Items.Count() - 1;

            var currentTab = tabView.Items[selectIndex];
            var currentList = DocumentList;
            // The Conflict tab shows only conflicting documents. ForActionMe, ForActionCompany and
            // All all show the non-conflicting ones, and CurrentTab is also passed to
            // CoverToTabViewModel.
            switch (CurrentTab)
            {
                case DocListCurrentTab.Conflict:
                    currentList = DocumentList.Where(x => x.IsConflict).ToList();
                    break;
                case DocListCurrentTab.ForActionMe:
                case DocListCurrentTab.ForActionCompany:
                case DocListCurrentTab.All:
                    currentList = DocumentList.Where(x => !x.IsConflict).ToList();
                    break;
            }

            // filter
            if (!string.IsNullOrEmpty(_searchString))
            {
                _searchString = _searchString.Replace("*", "");
                foreach (var item in _searchString.ToLower().Split(" ").ToList())
                {
                    currentList = currentList.Where(x =>
                    x.Title.Contains(item, StringComparison.CurrentCultureIgnoreCase)
                    || x.Reference.Contains(item, StringComparison.CurrentCultureIgnoreCase)
                    || x.DocumentSearch.SearchContent.Contains(item, StringComparison.CurrentCultureIgnoreCase)
                    ).ToList();
                }
            }

            // orderby
            string orderItem;
            // Turns the sort choice into a property name of the list items; any other value falls
            // back to Reference.
            switch (OrderBy)
            {
                case DocumentTabType.Status:
                    orderItem = "StatusName";
                    break;
                case DocumentTabType.Reference:
                    orderItem = "Reference";
                    break;
                case DocumentTabType.Due:
                    orderItem = "Due";
                    break;
                case DocumentTabType.Created:
                    orderItem = "Created";
                    break;
                case DocumentTabType.IssueDate:
                    orderItem = "Issue";
                    break;
                default:
                    orderItem = "Reference";
                    break;
            }

            // A tab whose content is not the expected wrapper is skipped entirely, including
            // clearing its refresh spinner.
            var pullToRefresh = currentTab.Content as SfPullToRefresh;
            if (pullToRefresh != null)
            {
                var listView = pullToRefresh.PullableContent as SfListView;
                if (listView != null)
                {
                    lock (_lockObject)
                    {
                        // Converts the filtered documents into list items. The lock serializes
                        // this assignment across helpers.
                        listView.ItemsSource = TabViewModel.CoverToTabViewModel(currentList, _searchString, CurrentTab);
                    }

                    // With thumbnails enabled, the ids of items still flagged as loading a
                    // thumbnail are sent to the DownloadAttachmentThumb handler, with a null
                    // sender.
                    if (IsShowThumb)
                    {
                        if (TabViewModel.TabModelSource.Any(x => x.IsLoadingThumb))
                        {
                            if (DownloadAttachmentThumb != null)
                            {
                                DownloadAttachmentThumb.Invoke(null, TabViewModel.TabModelSource.Where(x => x.IsLoadingThumb).Select(x => x.Id).ToList());
                            }
                        }
                    }
                    // The descriptors are rebuilt on every refresh, so a new OrderBy replaces the
                    // old key. New items come first, then the chosen key in the current direction.
                    listView.DataSource.SortDescriptors.Clear();
                    listView.DataSource.SortDescriptors.Add(new SortDescriptor
                    {
                        PropertyName = "IsNew",
                        Direction = ListSortDirection.Descending
                    });
                    listView.DataSource.SortDescriptors.Add(new SortDescriptor
                    {
                        PropertyName = orderItem,
                        Direction = _isOrderByDesc ? ListSortDirection.Descending : ListSortDirection.Ascending,
                    });
                    // A refresh completes any page load that LoadMoreItems started, so lazy
                    // loading is switched off again.
                    listView.RefreshView();
                    listView.IsLazyLoading = false;
                }
                // Stops the spinner that PullToRefresh_Refreshing turned on.
                pullToRefresh.IsRefreshing = false;
            }
        }

        /// <summary>
        /// item tap
        /// </summary>
        public void ListViewItemClick(CxDocument document)
        {
            // The document is passed as the sender. Even for a null document the search bar loses
            // focus.
            if (OpenDodument != null && document != null)
                OpenDodument.Invoke(document, null);
            _searchBar.Unfocus();
        }

        /// <summary>
        /// Public so item templates can report an attachment tap. The document is passed as the
        /// sender and the attachment id as the event argument.
        /// </summary>
        public void ListViewImageClick(CxDocument document, int attachmentId)
        {
            if (OpenAttachment != null && document != null)
            {
                OpenAttachment.Invoke(document, attachmentId);
            }
        }

        private void UpdateSession()
        {
            // Copies the tab into the session. Only All turns off outstanding-only; Conflict falls
            // to the default and is stored as the company tab.
            switch (CurrentTab)
            {
                case DocListCurrentTab.ForActionMe:
                    CXApplication.Current.Session.DocListTab = DocListCurrentTab.ForActionMe;
                    CXApplication.Current.Session.IsOnlyOutstanding = true;
                    break;
                case DocListCurrentTab.ForActionCompany:
                    CXApplication.Current.Session.DocListTab = DocListCurrentTab.ForActionCompany;
                    CXApplication.Current.Session.IsOnlyOutstanding = true;
                    break;
                case DocListCurrentTab.All:
                    CXApplication.Current.Session.DocListTab = DocListCurrentTab.All;
                    CXApplication.Current.Session.IsOnlyOutstanding = false;
                    break;
                default:
                    CXApplication.Current.Session.DocListTab = DocListCurrentTab.ForActionCompany;
                    CXApplication.Current.Session.IsOnlyOutstanding = true;
                    break;
            }
        }


        private void PullToRefresh_Refreshing(object? sender, EventArgs e)
        {
            if (sender is SfPullToRefresh pullToRefresh)
            {
                // A pull restarts paging and asks the owner to reload for CurrentTab. The spinner
                // stays on until RefreshCurrentTab clears it.
                _showIndex = 0;
                pullToRefresh.IsRefreshing = true;

                UpdateSession();
                if (RefreshListView != null)
                {
                    // The sender is the CurrentTab value and the argument is the pull's own
                    // EventArgs.
                    RefreshListView.Invoke(CurrentTab, e);
                }

                // In doc-list-only mode no refiltering follows, so the spinner is stopped straight
                // away.
                if (IsDisplayDocListOnly)
                {
                    pullToRefresh.IsRefreshing = false;
                }
            }
        }

        /// <summary>
        /// Body of the load-more command. Without a LoadNextPage handler it does nothing, and it
        /// returns early in doc-list-only mode.
        /// </summary>
        private void LoadMoreItems(object? obj)
        {
            if(IsDisplayDocListOnly)
            {
                return;
            }
            if (LoadNextPage != null)
            {
                // Set before the request so CanLoadMoreItems blocks further calls until
                // RefreshCurrentTab resets the flag.
                IsLoadingMore = true;
                // Only the selected tab's list shows the lazy-loading indicator.
                var pullToRefresh = (TabView.Items[(int)TabView.SelectedIndex].Content as SfPullToRefresh);
                if (pullToRefresh != null)
                {
                    var listView = (pullToRefresh.PullableContent as SfListView);
                    if (listView != null)
                    {
                        listView.IsLazyLoading = true;
                    }
                }

                // Remembers how many items were displayed when this page was requested.
                _showIndex = TabViewModel.TabModelSource.Count();
                UpdateSession();
                LoadNextPage.Invoke(CurrentTab, null);
            }
        }

        private bool CanLoadMoreItems(object? obj)
        {
            // Example: with _totalIndex 120 and _showIndex 50 another load is allowed. With
            // _showIndex 120, or while a load is running, it is refused.
            if (_showIndex >= _totalIndex || IsLoadingMore)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Document under the last swipe, used by the swipe buttons. A new swipe clears it, and it
        /// is set only when a swipe ends at 80 or more.
        /// </summary>
        CxDocument _swipeDocument;
        private void ListView_SwipeEnded(object? sender, Syncfusion.Maui.ListView.SwipeEndedEventArgs e)
        {
            // 80 equals SwipeThreshold. A shorter swipe leaves _swipeDocument null, and then the
            // swipe buttons do nothing.
            if (e.DataItem is DocumentModel model && e.Offset >= 80)
            {
                long docId = model.Id;
                _swipeDocument = DocumentList.FirstOrDefault(x => x.Id == docId);
                if(DownloadDocument != null && _swipeDocument != null)
                {
                    // Every swipe that reaches the threshold and finds its document also raises
                    // DownloadDocument, with the document as the sender.
                    DownloadDocument.Invoke(_swipeDocument, null);
                }
            }
        }

        private void ListView_SwipeStarting(object? sender, SwipeStartingEventArgs e)
        {
            _swipeDocument = null;
        }

        private void ListView_ItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            if (e.DataItem is DocumentModel model)
            {
                long docId = model.Id;
                // Maps the tapped list item back to its CxDocument by id. Items with no match in
                // DocumentList are ignored.
                var selectDoc = DocumentList.FirstOrDefault(x => x.Id == docId);
                if (selectDoc != null)
                {
                    ListViewItemClick(selectDoc);
                }
            }
        }
        /// <summary>
        /// Builds one tab's content: a list view inside a pull-to-refresh control, with tap, swipe,
        /// load-more and refresh handling wired to this helper.
        /// </summary>
        public SfPullToRefresh InitDocListView(List<CxDocument> documentList)
        {
            var listView = new SfListView()
            {
                ItemSpacing = new Thickness(10, 2, 10, 3),
                AutoFitMode = AutoFitMode.DynamicHeight,
            };
            listView.ItemTapped += ListView_ItemTapped;
            listView.SelectionBackground = CXColors.CXDarkGray;
            // set swipe
            listView.LoadMoreOption = LoadMoreOption.AutoOnScroll;
            listView.LoadMoreCommand = new Command<object>(LoadMoreItems, CanLoadMoreItems);
            listView.CanMaintainScrollPosition = true;
            listView.AllowSwiping = true;
            // The 180 swipe width fits the two 90-wide button columns of the swipe template below.
            listView.SwipeOffset = 180;
            listView.SwipeThreshold = 80;
            listView.SwipeStarting += ListView_SwipeStarting;
            listView.SwipeEnded += ListView_SwipeEnded;

            // Starts bound to the shared model collection; RefreshCurrentTab later replaces it
            // with the converted list.
            listView.ItemsSource = TabViewModel.TabModelSource;
            listView.EndSwipeTemplate = new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition());
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });

                var fontSize = 14;
                var addAttacheLabel = new Label()
                {
                    TextColor = CXColors.SystemBlack,
                    FontSize = fontSize,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.WordWrap,
                    BackgroundColor = CXColors.CXButtonGray,
                    Text = "Add Attachment"
                };
                // Through bindings, each button shows only if the item's CanAddAttachment or
                // HasActionButton is true.
                addAttacheLabel.SetBinding(Label.IsVisibleProperty, new Binding("CanAddAttachment"));
                var addAttacheTapGesture = new TapGestureRecognizer();
                // Acts on the swiped document rather than on the item this template is bound to,
                // then closes the swipe.
                addAttacheTapGesture.Tapped += (s, e) =>
                {
                    if (AddAttachment != null && _swipeDocument != null)
                    {
                        AddAttachment.Invoke(_swipeDocument, null);
                    }
                    listView.ResetSwipeItem(true);
                };
                addAttacheLabel.GestureRecognizers.Add(addAttacheTapGesture);

                Border AttacheBorder = new Border
                {
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.Fill,
                    StrokeShape = new RoundRectangle
                    {
                        CornerRadius = new CornerRadius(15, 15, 15, 15),
                    },
                    Content = addAttacheLabel,
                };
                var actionLabel = new Label()
                {
                    TextColor = CXColors.White,
                    FontSize = fontSize,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.WordWrap,
                    BackgroundColor = CXColors.CXBlue,
                    Text = "Workflow Buttons"
                };
                actionLabel.SetBinding(Label.IsVisibleProperty, new Binding("HasActionButton"));

                var actionTapGesture = new TapGestureRecognizer();
                // Raises WorkflowButton with the swiped document, then closes the swipe in the
                // same way.
                actionTapGesture.Tapped += (s, e) =>
                {
                    if (WorkflowButton != null && _swipeDocument != null)
                    {
                        WorkflowButton.Invoke(_swipeDocument, null);
                    }
                    listView.ResetSwipeItem(true);
                };
                actionLabel.GestureRecognizers.Add(actionTapGesture);
                Border actionBorder = new Border
                {
                    Padding = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.Fill,
                    StrokeShape = new RoundRectangle
                    {
                        CornerRadius = new CornerRadius(15, 15, 15, 15),
                    },
                    Content = actionLabel,
                };

                grid.Children.Add(AttacheBorder);
                grid.SetRow(AttacheBorder, 0);
                grid.SetColumn(AttacheBorder, 0);

                grid.Children.Add(actionBorder);
                grid.SetRow(actionBorder, 0);
                grid.SetColumn(actionBorder, 1);
                return grid;
            });
            // The selector receives IsShowThumb now, so a later change needs rebuilt lists.
            listView.ItemTemplate = new DocumentDataTemplateSelector(IsShowThumb, this);
            listView.HorizontalOptions = LayoutOptions.Fill;
            listView.VerticalOptions = LayoutOptions.Fill;

            // A pull must pass 50 units to start a refresh, and the indicator slides over the
            // list.
            var pullToRefresh = new SfPullToRefresh()
            {
                PullableContent = listView,
                RefreshViewHeight = 50,
                RefreshViewThreshold = 30,
                PullingThreshold = 50,
                RefreshViewWidth = 50,
                TransitionMode = PullToRefreshTransitionType.SlideOnTop,
            };
            pullToRefresh.Refreshing += PullToRefresh_Refreshing;
            return pullToRefresh;
        }

        public void ClearDocument()
        {
            // Clears only the displayed items; DocumentList keeps its contents.
            TabViewModel.TabModelSource.Clear();
        }

        /// <summary>
        /// update list document
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="uploadindDocId">original uploading document id</param>
        public void UpdateDocument(CxDocument doc, long uploadindDocId = 0)
        {
            if (doc == null)
                return;

            // Finds the entry the incoming document replaces: one with the same id, its original,
            // a copy whose original is this document, or the temporary uploading id. Only the
            // first match is removed.
            var orginalDoc = DocumentList.FirstOrDefault(x => x.Id == doc.Id || 
            x.Id == doc.OriginalDocumentId || x.OriginalDocumentId == doc.Id || x.Id == uploadindDocId);
            if (orginalDoc != null)
            {
                DocumentList.Remove(orginalDoc);
            }
            // The new or updated document is appended at the end; the list view's sort descriptors
            // order the display.
            DocumentList.Add(doc);

            // Applies the same matching to the displayed items, using OriginalId on the model
            // side.
            var firstOrDefault = TabViewModel.TabModelSource.FirstOrDefault(x => x.Id == doc.Id || x.Id == doc.OriginalDocumentId || x.OriginalId == doc.Id
            || x.Id == uploadindDocId);
            bool isAdd = false;
            if (firstOrDefault == null)
            {
                isAdd = true;
                firstOrDefault = new DocumentModel();
            }

            // For an existing item, CoverToDocModel is given that item, and its return value
            // replaces the reference.
            firstOrDefault = TabViewModel.CoverToDocModel(doc, _searchString, CurrentTab, firstOrDefault);

            // New items are added as they are. An existing item that has become a conflict is
            // taken out unless the Conflict tab is showing.
            if (isAdd)
            {
                TabViewModel.TabModelSource.Add(firstOrDefault);
            }
            else
            {
                if (firstOrDefault.IsConflict && CurrentTab != DocListCurrentTab.Conflict)
                {
                    TabViewModel.TabModelSource.Remove(firstOrDefault);
                }
            }
        }

        /// <summary>
        /// called when download thumbnail
        /// </summary>
        /// <param name="docId"></param>
        public void UpdateThumbnail(long docId)
        {
            // Besides an exact id, matches a local copy with a negative id whose original has this
            // id.
            var selectDoc = DocumentList.FirstOrDefault(x => x.Id == docId || (x.Id < 0 && x.OriginalDocumentId == docId));
            if (selectDoc == null)
                return;

            // Documents that are not displayed right now are skipped.
            var doc = TabViewModel.TabModelSource.FirstOrDefault(x => x.Id == selectDoc.Id);
            if (doc == null)
                return;
            // Image attachments are tried from the highest id down, and the first whose thumbnail
            // file exists becomes the item's thumbnail. Example: with image attachments 7 and 9
            // and only 7's file on disk, 9 is checked first and then 7 is used. If no file exists,
            // IsLoadingThumb stays true, and the next refresh with thumbnails on asks for the
            // download again.
            foreach (var attachment in selectDoc.Attachments.OrderByDescending(x=>x.Id).Where(x => FileDownloadHelper.IsImageFile(x.Name)))
            {
                doc.IsLoadingThumb = true;
                if (File.Exists(attachment.ThumbnailImagePath))
                {
                    doc.ThumbImage = ImageSource.FromFile(attachment.ThumbnailImagePath);
                    doc.ThumbAttachmentId = attachment.Id;
                    doc.IsLoadingThumb = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Takes an attachment id. The overload is chosen by the argument type, so an int finds the
        /// document that owns the attachment and a long means a document id.
        /// </summary>
        public void UpdateThumbnail(int attId)
        {
            var selectDoc = DocumentList.FirstOrDefault(x => x.Attachments.Any(m => m.Id == attId));
            if (selectDoc == null)
                return;

            UpdateThumbnail(selectDoc.Id);
        }

        public bool HideMenuView()
        {
            // Always notifies HideMenuViewHandler first. It returns true only if the menu was
            // visible and has now been hidden.
            HideMenuViewHandler?.Invoke(null, null);
            if (_menuView != null && _menuView.IsVisible)
            {
                _menuView.IsVisible = false;
                return true;
            }
            return false;
        }

        public void ShowMenuView(bool hide = false)
        {
            // Toggles visibility and does nothing before InitMenuView has run.
            if (_menuView != null)
            {
                _menuView.IsVisible = !_menuView.IsVisible;
            }
        }

        public View InitMenuView()
        {
            // Builds the hidden pop-up menu: a plan/list toggle, a divider, and five sort options
            // that each close the menu after acting.
            _menuView = new Frame();
            _menuView.IsVisible = false;
            _menuView.HasShadow = false;
            _menuView.BorderColor = CXColors.SystemGray;
            _menuView.BackgroundColor = CXColors.SystemWhite;
            _menuView.Padding = new Thickness(0, 3, 0, 5);
            _menuView.InputTransparent = false;

            var content = new Grid();
            content.InputTransparent = false;
            // Eight rows: the toggle, an 8-unit divider, the "Sort by" caption, then five sort
            // rows. The columns are a 13-unit margin, the text and a 90-unit arrow column.
            var linesHeight = 45;
            content.RowDefinitions.Add(new RowDefinition { Height = linesHeight });
            content.RowDefinitions.Add(new RowDefinition { Height = 8 });
            content.RowDefinitions.Add(new RowDefinition { Height = 38 });
            content.RowDefinitions.Add(new RowDefinition { Height = linesHeight });
            content.RowDefinitions.Add(new RowDefinition { Height = linesHeight });
            content.RowDefinitions.Add(new RowDefinition { Height = linesHeight });
            content.RowDefinitions.Add(new RowDefinition { Height = linesHeight });
            content.RowDefinitions.Add(new RowDefinition { Height = linesHeight });
            content.ColumnDefinitions.Add(new ColumnDefinition { Width = 13 });
            content.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            content.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });
            var fontSize = 16;

            // Row index advanced after each menu entry, so entries are stacked in the order they
            // are created.
            int row = 0;

            var planView = new Label()
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fontSize,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Plan View",
            };
            content.Children.Add(planView);
            content.SetRow(planView, row);
            content.SetColumn(planView, 1);

            var planViewTapGesture = new TapGestureRecognizer();
            planViewTapGesture.NumberOfTapsRequired = 1;
            planViewTapGesture.Tapped += (s, e) =>
            {
                var menuType = ShowUIType.List;
                // The label names the view to switch to. While it reads "Plan View", a tap sends
                // PlanView and changes the text to "List View"; the next tap sends List and
                // changes it back.
                if (planView.Text == "Plan View")
                {
                    planView.Text = "List View";
                    menuType = ShowUIType.PlanView;
                }
                else
                {
                    planView.Text = "Plan View";
                }

                if (TogglesPlanAndList != null)
                {
                    // The chosen ShowUIType is passed as the sender.
                    TogglesPlanAndList.Invoke(menuType, null);
                }
                HideMenuView();
            };
            planView.GestureRecognizers.Add(planViewTapGesture);

            row++;
            var splitLine = new Label()
            {
                BackgroundColor = CXColors.CXDarkGray,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
            };
            content.Children.Add(splitLine);
            content.SetRow(splitLine, row);
            content.SetColumn(splitLine, 0);
            // Spans every column so the divider runs across the whole menu.
            content.SetColumnSpan(splitLine, content.ColumnDefinitions.Count);

            row++;
            var sortByLabel = new Label()
            {
                TextColor = CXColors.SystemGray,
                FontSize = 14,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Sort by",
            };
            content.Children.Add(sortByLabel);
            content.SetRow(sortByLabel, row);
            content.SetColumn(sortByLabel, 1);

            row++;
            var defaultOrder = new Label()
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fontSize,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                InputTransparent = false,
                IsEnabled = true,
                Text = "Reference"
            };
            content.Children.Add(defaultOrder);
            content.SetRow(defaultOrder, row);
            content.SetColumn(defaultOrder, 1);
            var defaultOrderTap = new TapGestureRecognizer();
            // Each sort option sets OrderBy, re-sorts the current tab at once and closes the menu.
            defaultOrderTap.Tapped += (s, e) =>
            {
                OrderBy = DocumentTabType.Reference;
                RefreshCurrentTab(TabView, (int)TabView.SelectedIndex);
                HideMenuView();
            };
            defaultOrder.GestureRecognizers.Add(defaultOrderTap);

            var referenceArrowImage = new Image()
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 25,
                HeightRequest = 25,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            content.Children.Add(referenceArrowImage);
            content.SetRow(referenceArrowImage, row);
            content.SetColumn(referenceArrowImage, 2);

            row++;
            var statusOrder = new Label()
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fontSize,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                InputTransparent = false,
                Text = "Status",
            };
            content.Children.Add(statusOrder);
            content.SetRow(statusOrder, row);
            content.SetColumn(statusOrder, 1);
            var statusOrderTapGesture = new TapGestureRecognizer();
            statusOrderTapGesture.NumberOfTapsRequired = 1;
            statusOrderTapGesture.Tapped += (s, e) =>
            {
                // Sorting by status uses the items' StatusName property.
                OrderBy = DocumentTabType.Status;
                RefreshCurrentTab(TabView, (int)TabView.SelectedIndex);
                HideMenuView();
            };
            statusOrder.GestureRecognizers.Add(statusOrderTapGesture);

            var statusArrowImage = new Image()
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 25,
                HeightRequest = 25,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            content.Children.Add(statusArrowImage);
            content.SetRow(statusArrowImage, row);
            content.SetColumn(statusArrowImage, 2);

            row++;
            var dueOrder = new Label()
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fontSize,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Due Date",
            };
            content.Children.Add(dueOrder);
            content.SetRow(dueOrder, row);
            content.SetColumn(dueOrder, 1);
            var dueOrderTapGesture = new TapGestureRecognizer();
            dueOrderTapGesture.NumberOfTapsRequired = 1;
            dueOrderTapGesture.Tapped += (s, e) =>
            {
                // Due date sort, in the same direction as the other keys.
                OrderBy = DocumentTabType.Due;
                RefreshCurrentTab(TabView, (int)TabView.SelectedIndex);
                HideMenuView();
            };
            dueOrder.GestureRecognizers.Add(dueOrderTapGesture);

            var dueArrowImage = new Image()
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 25,
                HeightRequest = 25,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            content.Children.Add(dueArrowImage);
            content.SetRow(dueArrowImage, row);
            content.SetColumn(dueArrowImage, 2);

            row++;
            var createOrder = new Label()
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fontSize,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Created Date",
            };
            content.Children.Add(createOrder);
            content.SetRow(createOrder, row);
            content.SetColumn(createOrder, 1);
            var createOrderTapGesture = new TapGestureRecognizer();
            createOrderTapGesture.NumberOfTapsRequired = 1;
            createOrderTapGesture.Tapped += (s, e) =>
            {
                // Created date sort.
                OrderBy = DocumentTabType.Created;
                RefreshCurrentTab(TabView, (int)TabView.SelectedIndex);
                HideMenuView();
            };
            createOrder.GestureRecognizers.Add(createOrderTapGesture);

            var createArrowImage = new Image()
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 25,
                HeightRequest = 25,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            content.Children.Add(createArrowImage);
            content.SetRow(createArrowImage, row);
            content.SetColumn(createArrowImage, 2);

            row++;
            var issueOrder = new Label()
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fontSize,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Issued Date",
            };

            content.Children.Add(issueOrder);
            content.SetRow(issueOrder, row);
            content.SetColumn(issueOrder, 1);

            var issueOrderTapGesture = new TapGestureRecognizer();
            issueOrderTapGesture.NumberOfTapsRequired = 1;
            issueOrderTapGesture.Tapped += (s, e) =>
            {
                // Issued date sort; RefreshCurrentTab maps it to the property named Issue.
                OrderBy = DocumentTabType.IssueDate;
                RefreshCurrentTab(TabView, (int)TabView.SelectedIndex);
                HideMenuView();
            };
            issueOrder.GestureRecognizers.Add(issueOrderTapGesture);

            var issueArrowImage = new Image()
            {
                Aspect = Aspect.AspectFit,
                WidthRequest = 25,
                HeightRequest = 25,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            content.Children.Add(issueArrowImage);
            content.SetRow(issueArrowImage, row);
            content.SetColumn(issueArrowImage, 2);

            _menuView.Content = content;

            return _menuView;
        }

        private void SfSwitch_StateChanged(object? sender, SwitchStateChangedEventArgs e)
        {
            // A null new state keeps the current setting.
            IsShowThumb = e.NewValue.HasValue ? e.NewValue.Value : IsShowThumb;
            if (!IsShowThumb)
            {
                // Turning thumbnails off stops the queued thumbnail download requests, found by
                // the request type's assembly-qualified name.
                QueueManagerHelper.StopRequest(typeof(DownloadAttachmentThumbRequest).AssemblyQualifiedName);
            }

            if (SaveShowThumbSelection != null)
            {
                // The new setting is passed as the sender, so the owner can save it.
                SaveShowThumbSelection.Invoke(IsShowThumb, null);
            }

            if (TabView != null)
            {
                // Every tab gets a new list view so the template selector picks up the new
                // IsShowThumb. RefreshUI then refills the lists and selects the tab again.
                foreach (var tabItem in TabView.Items)
                {
                    tabItem.Content = InitDocListView(new List<CxDocument>());
                }
                RefreshUI(DocumentList);

                HideMenuView();
            }
        }
    }
}
