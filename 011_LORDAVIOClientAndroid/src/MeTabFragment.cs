/*
 * Hosts the Me tab's content fragment. OnCreate reuses a HotlistAndNotificationsFragment that is
 * already registered under the tag, or creates a new one. OnActivityCreated places it in
 * me_tab_content through this fragment's own FragmentManager, so it sits beside this tab rather
 * than under it. OnHiddenChanged therefore hides or shows it to match this tab.
 */
using Android.OS;
using Android.Views;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Tab host of the "Me" tab: puts one HotlistAndNotificationsFragment (the user's hotlist and
    /// notifications) under the tag "HotlistAndNotifications" and shows or hides it along with this tab.
    /// </summary>
    public class MeTabFragment : AndroidX.Fragment.App.Fragment
    {
        HotlistAndNotificationsFragment hotlistPage;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // After recreation the manager may already hold the page under this tag; reusing it
            // avoids a second copy.
            hotlistPage = (HotlistAndNotificationsFragment)this.FragmentManager.FindFragmentByTag("HotlistAndNotifications");
            if (hotlistPage == null)
                hotlistPage = new HotlistAndNotificationsFragment();
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.me_tab, container, false);
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Replace, under the same tag, keeps a single page in the container even when this
            // runs again.
            base.FragmentManager.BeginTransaction().Replace(Resource.Id.me_tab_content, hotlistPage, "HotlistAndNotifications").Commit();
        }
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            // The page is a sibling in the same manager, so hiding this tab does not hide it; this
            // method mirrors the tab's state onto it.
            if (hidden)
            {
                this.FragmentManager.BeginTransaction().Hide(hotlistPage).Commit();
            }
            else
            {
                this.FragmentManager.BeginTransaction().Show(hotlistPage).Commit();
            }
        }
    }
}
