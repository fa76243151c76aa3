using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector.ClientObjects;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The publication space on one register folder: hosts its folder page (PublicationSpaceFolderListFragment)
    /// and the bottom menu of the page's bulk download (Select mode).
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class PublicationSpaceActivity : BaseActivity
    {
        private const string KEY_CURRENT_ITEM = "currentItem";

        private View bottomMenu;
        private TextView downloadText;

        /// <summary>
        /// The register folder the screen was opened on.
        /// </summary>
        public ModuleItem CurrentItem { get; private set; }

        /// <summary>
        /// The saved criteria of a criteria search in this folder (the page's BussinessFavourite).
        /// </summary>
        public Favourite BizFavourite { get; set; }

        /// <summary>
        /// Set when the page queued a download of revision files; the caller reads it from the result.
        /// </summary>
        public bool HasRevisionFileSyncUpdated { get; set; }

        /// <summary>
        /// The bottom menu's choice for the page: -1 cancels Select mode, 0 downloads what was picked.
        /// </summary>
        public event Action<int> BulkSyncEvent;

        /// <summary>
        /// Opens the publication space on a register folder; with a request code the result goes back to the caller.
        /// </summary>
        public static void StartActivity(Fragment fragment, ModuleItem item, int requestCode)
        {
            MyApplication.Current.PutTransVariable(KEY_CURRENT_ITEM, item);
            var intent = new Intent(fragment.Activity, typeof(PublicationSpaceActivity));
            if (requestCode > 0)
                fragment.StartActivityForResult(intent, requestCode);
            else
                fragment.StartActivity(intent);
        }

        public static void StartActivity(Activity context, ModuleItem item, int requestCode)
        {
            MyApplication.Current.PutTransVariable(KEY_CURRENT_ITEM, item);
            var intent = new Intent(context, typeof(PublicationSpaceActivity));
            context.StartActivityForResult(intent, requestCode);
            context.OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_publication_space);
            CurrentItem = MyApplication.Current.GetTransVariable<ModuleItem>(KEY_CURRENT_ITEM);
            BizFavourite = new Favourite { Criterions = new System.Collections.Generic.List<FavouriteCriterion>() };

            bottomMenu = FindViewById(Resource.Id.publication_space_bottom_menu);
            downloadText = FindViewById<TextView>(Resource.Id.publication_space_download);
            downloadText.Click += (s, e) => BulkSyncEvent?.Invoke(0);
            FindViewById(Resource.Id.publication_space_cancel).Click += (s, e) =>
            {
                ToggleBottomMenu(false);
                BulkSyncEvent?.Invoke(-1);
            };
            UpdateBulkSyncMenuStyle(false);
            InitCriteriaSearch();

            SupportFragmentManager.BeginTransaction().Add(Resource.Id.publication_space_container, new PublicationSpaceFolderListFragment(), "PublicationSpaceFolderList").Commit();
        }

        /// <summary>
        /// The criteria search's button, where its screen (PublicationSpaceSearchFragment) is in the build.
        /// </summary>
        partial void InitCriteriaSearch();

        public void ClearBizFavouriteCriterions()
        {
            BizFavourite?.Criterions?.Clear();
        }

        public void ToggleBottomMenu(bool show)
        {
            bottomMenu.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Download is enabled only while something is picked.
        /// </summary>
        public void UpdateBulkSyncMenuStyle(bool enabled)
        {
            downloadText.Enabled = enabled;
            downloadText.SetTextColor(Resources.GetColor(enabled ? Resource.Color.dynamicBlue : Resource.Color.grayC2));
        }

        public override void Finish()
        {
            var intent = new Intent();
            intent.PutExtra("hasRevisionFileSyncUpdated", HasRevisionFileSyncUpdated);
            SetResult(Result.Ok, intent);
            base.Finish();
        }
    }
}
