/*
 * Hosts a ModulesFragment inside a tab. It reuses the instance already registered under the tag
 * "modules" if there is one, instead of creating a second one. Once the activity exists, the
 * hosted fragment is placed into the inflated layout's content container. It is added through the
 * same FragmentManager rather than a child manager, so hiding or showing this tab has to hide or
 * show it explicitly.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;

namespace LORDAVIO.Client.Android
{
    public class ModuleTabFragment : AndroidX.Fragment.App.Fragment
    {
        ModulesFragment modulePage;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            modulePage = (ModulesFragment)this.FragmentManager.FindFragmentByTag("modules");
            if (modulePage == null)
                modulePage = new ModulesFragment();
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.touchlistview, container, false);
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            base.FragmentManager.BeginTransaction().Replace(Resource.Id.touchlistview_content, modulePage, "modules").Commit();
        }
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            if (hidden)
            {
                this.FragmentManager.BeginTransaction().Hide(modulePage).Commit();

            }
            else
            {
                this.FragmentManager.BeginTransaction().Show(modulePage).Commit();
            }
        }

    }
}
