using Android.OS;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The support page that settings opens as a dialog: the app's name and version.
    /// </summary>
    public class SupportPageFragment : BaseFragment
    {
        public override string TagTitle => "Support";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var info = Activity.PackageManager.GetPackageInfo(Activity.PackageName, 0);
            return new TextView(Activity) { Text = string.Format("{0} V{1}", Activity.PackageName, info.VersionName) };
        }
    }
}
