/*
 * Hosts one child FavoritesViewFragment under the tag "FavoritesView" and passes the
 * NewFavoriteAdded flag to it. OnCreate reuses a child already registered under that tag or
 * creates a new one. OnActivityCreated places the child in the refdataFavoritePage container, and
 * OnHiddenChanged hides and shows it along with this tab.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.Views;

namespace LORDAVIO.Client.Android
{
    public class FavoritesViewTabFragment : global::AndroidX.Fragment.App.Fragment
    {
        FavoritesViewFragment FavoriteViewPage;
        public bool NewFavoriteAdded;

        public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The tag must match the one used in the Replace transaction, or a recreated tab would
            // build a second child.
            FavoriteViewPage = (FavoritesViewFragment)ChildFragmentManager.FindFragmentByTag("FavoritesView");
            if (FavoriteViewPage == null)
            {
                FavoriteViewPage = new FavoritesViewFragment();
                // The flag is copied only into a newly created child; a reused child keeps its own
                // value until the tab is next shown.
                FavoriteViewPage.NewFavoriteAdded = NewFavoriteAdded;
            }
        }

        public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, global::Android.OS.Bundle savedInstanceState)
        {
            var frameLayout = inflater.Inflate(Resource.Layout.refdata_fragment_tab_favorites, container, false);
            return frameLayout;
        }

        public override void OnActivityCreated(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Runs on every OnActivityCreated, so the same child instance is placed again into the
            // container.
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.refdataFavoritePage, FavoriteViewPage, "FavoritesView").Commit();
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            if (hidden)
            {
                ChildFragmentManager.BeginTransaction().Hide(FavoriteViewPage).Commit();
            }
            else
            {
                // The flag is handed to the child and then reset here, so one new favorite is
                // reported on only one show.
                FavoriteViewPage.NewFavoriteAdded = NewFavoriteAdded;
                ChildFragmentManager.BeginTransaction().Show(FavoriteViewPage).Commit();
                NewFavoriteAdded = false;
            }
        }
    }


}
