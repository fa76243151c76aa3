/*
 * Builds a favourites screen: a search bar above a pull-to-refresh list, wrapped in a frame.
 * InitView must run before RefreshUI or OnSearching, because it creates the search bar and list
 * view that both of them use. Search text is stored in a field as the user types or presses the
 * search button. RefreshUI passes the given favourites and that stored text to the view-model
 * manager, then sorts the result by title and redraws the list. Changing the search text does not
 * rebuild the list by itself; the text is only passed on at the next RefreshUI call.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Mobile.Common.Drawing;
using LORDAVIO.Mobile.Common.ViewModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.PullToRefresh;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.Buttons;

namespace LORDAVIO.Mobile.Common.Helper
{
    public class SaveSearchHelper
    {
        /// <summary>
        /// Starts empty, so a RefreshUI call made before any typing passes an empty string rather
        /// than null.
        /// </summary>
        string _searchString = string.Empty;

        public List<Favourite> FavouriteList = new List<Favourite>();
        public FavoriteModelManager FavViewModel = new FavoriteModelManager();

        private SearchBar _searchBar;

        public SfListView ListView;
        public event EventHandler RefreshListView;
        public event EventHandler LoadNextPage;
        public event EventHandler ItemSelect;

        public Frame InitView()
        {
            Frame frame = new Frame();
            frame.HasShadow = false;
            frame.Padding = new Thickness(0, 0, 0, 0);
            frame.InputTransparent = false;

            Grid pageGrid = new Grid();
            pageGrid.InputTransparent = false;
            // Row 0 is a fixed 50 units tall for the search bar, and row 1 takes all the remaining
            // height for the list.
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            _searchBar = new SearchBar();
            _searchBar.TextChanged += OnSearchBarTextChanged;
            _searchBar.BackgroundColor = Colors.White;
            _searchBar.Placeholder = "Search";
            _searchBar.HorizontalOptions = LayoutOptions.Start;
            _searchBar.VerticalOptions = LayoutOptions.Center;
            _searchBar.SearchButtonPressed += OnSearchBarSearchButtonClicked;

            ListView = new SfListView();
            ListView.ItemSpacing = new Thickness(10, 2, 10, 3);
            ListView.AutoFitMode = AutoFitMode.DynamicHeight;
            ListView.ItemTapped += ListView_ItemTapped;
            ListView.SelectionBackground = CXColors.CXDarkGray;

            #region Pull To Refresh, Load More
            ListView.LoadMoreOption = LoadMoreOption.AutoOnScroll;
            // The command's can-execute check is CanLoadMoreItems, which returns false, so the
            // command reports that it cannot run.
            ListView.LoadMoreCommand = new Command<object>(LoadMoreItems, CanLoadMoreItems);
            #endregion

            ListView.CanMaintainScrollPosition = true;
            ListView.AllowSwiping = true;
            ListView.SwipeOffset = 90;
            ListView.SwipeThreshold = 80;
            // This first source is the manager's own collection; every RefreshUI call replaces it
            // with a newly converted list.
            ListView.ItemsSource = FavViewModel.ViewModelSource;

            // The selector is given this helper as well as a flag.
            ListView.ItemTemplate = new FavDataTemplateSelector(true, this);

            ListView.HorizontalOptions = LayoutOptions.Fill;
            ListView.VerticalOptions = LayoutOptions.Fill;

            SfPullToRefresh pullToRefresh = new SfPullToRefresh();
            pullToRefresh.PullableContent = ListView;
            pullToRefresh.RefreshViewHeight = 50;
            pullToRefresh.RefreshViewThreshold = 30;
            pullToRefresh.PullingThreshold = 50;
            pullToRefresh.RefreshViewWidth = 50;
            pullToRefresh.TransitionMode = PullToRefreshTransitionType.SlideOnTop;
            pullToRefresh.Refreshing += PullToRefresh_Refreshing;

            pageGrid.Children.Add(_searchBar);
            pageGrid.SetRow(_searchBar, 0);

            pageGrid.Children.Add(pullToRefresh);
            pageGrid.SetRow(pullToRefresh, 1);

            frame.Content = pageGrid;
            return frame;
        }

        public void RefreshUI(List<Favourite> favList)
        {
            FavouriteList = favList;

            // The items source is replaced on each call, so the sort below is cleared and added
            // again to leave exactly one ascending Title sort.
            ListView.ItemsSource = FavViewModel.CoverToViewModel(FavouriteList, _searchString);

            ListView.DataSource.SortDescriptors.Clear();
            ListView.DataSource.SortDescriptors.Add(new SortDescriptor { PropertyName = "Title", Direction = Syncfusion.Maui.DataSource.ListSortDirection.Ascending });
            
            ListView.RefreshView();
        }

        private void ListView_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            FavoriteModel selectedItem = e.DataItem as FavoriteModel;            
        }

        private void OnSearchBarTextChanged(object sender, TextChangedEventArgs e)
        {
            SearchBar searchBar = sender as SearchBar;
            if (searchBar != null)
            {
                // Each keystroke comes through here, and OnSearching only stores the text.
                OnSearching(searchBar.Text);
            }
        }

        private void OnSearchBarSearchButtonClicked(object sender, EventArgs e)
        {
            SearchBar searchBar = sender as SearchBar;

            if (searchBar != null)
            {
                // Pressing search stores the text and drops focus from the bar; the list is left
                // as it is.
                _searchString = searchBar.Text;
                _searchBar.Unfocus();
            }
        }

        public void OnSearching(string searchString)
        {
            _searchString = searchString;
            // Both null and empty text count as cleared, and in either case the bar loses focus.
            if (string.IsNullOrEmpty(_searchString))
            {
                _searchBar.Unfocus();
            }
        }

        void PullToRefresh_Refreshing(object sender, EventArgs e)
        {
        }

        private void LoadMoreItems(object obj)
        {
            
        }

        private bool CanLoadMoreItems(object obj)
        {
            // Always false, so LoadMoreItems is never reached through this command.
            return false;
        }
    }
}
