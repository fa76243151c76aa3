using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace LORDAVIO.Client.Android
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class PublicationSpaceActivity : BaseActivity
    {
        private static ModuleItem startItem;

        /// <summary>
        /// The register folder the screen was opened on.
        /// </summary>
        public ModuleItem CurrentItem { get; private set; }

        /// <summary>
        /// Opens the publication space on a register folder; with a request code the result goes back to the fragment.
        /// </summary>
        public static void StartActivity(Fragment fragment, ModuleItem item, int requestCode)
        {
            startItem = item;
            var intent = new Intent(fragment.Activity, typeof(PublicationSpaceActivity));
            if (requestCode > 0)
                fragment.StartActivityForResult(intent, requestCode);
            else
                fragment.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            CurrentItem = startItem;
        }
    }
}
