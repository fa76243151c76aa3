/*
 * Adds a search button that opens a new PublicationSpaceSearchFragment on each tap, sharing the
 * activity's BizFavourite object.
 */
using Android.Views;

namespace LORDAVIO.Client.Android
{
    public partial class PublicationSpaceActivity
    {
        /// <summary>
        /// Search opens the criteria search on this folder; its Search runs the saved criteria on the folder page.
        /// </summary>
        partial void InitCriteriaSearch()
        {
            var searchButton = FindViewById(Resource.Id.publication_space_search);
            searchButton.Visibility = ViewStates.Visible;
            searchButton.Click += (s, e) =>
            {
                var searchFragment = new PublicationSpaceSearchFragment { BizFavourite = BizFavourite };
                // When a search is run, the returned criteria go to the folder page, which the
                // activity added under the tag "PublicationSpaceFolderList". Setting
                // IsSearchByCriterions before SearchDisplay makes the page run the criteria
                // search.
                searchFragment.OnSerachCallBack += (sender, favourite) =>
                {
                    var folderPage = (PublicationSpaceFolderListFragment)SupportFragmentManager.FindFragmentByTag("PublicationSpaceFolderList");
                    folderPage.BussinessFavourite = favourite;
                    folderPage.IsSearchByCriterions = true;
                    folderPage.SearchDisplay();
                };
                searchFragment.Show(SupportFragmentManager, "PublicationSpaceSearch");
            };
        }
    }
}
