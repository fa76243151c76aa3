/*
 * Hosts a document list in a portrait-only activity. The static launcher puts the caller's extras
 * on an intent and starts the activity for a result with a fade transition. OnCreate reads a
 * title, a prjDocSettingId and a serialized favourite from that intent and hands them to the list
 * fragment in the container. ManageFooterView sizes the footer banner by whether a tab bar is
 * shown.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using LORDAVIO.Client.Android.TransferObjects;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Android.Activitys
{



    [Activity(Label = "DocumentListActivity", WindowSoftInputMode = SoftInput.AdjustResize,ScreenOrientation=global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class DocumentListActivity : BaseActivity
    {
        /// <summary>
        /// With the default request code of 0, the result still comes back to the caller's
        /// OnActivityResult under code 0.
        /// </summary>
        public static void StartActivity(Activity context, int requestCode = 0, Bundle bundle = null)
        {
            Intent intent = new Intent(context, typeof(DocumentListActivity));
            // An empty bundle keeps PutExtras from being given null when the caller passes no
            // extras.
            if (bundle == null)
            {
                bundle = new Bundle();
            }

            intent.PutExtras(bundle);
            context.StartActivityForResult(intent, requestCode);
            // This must come right after StartActivityForResult to replace the default animation
            // of that launch.
            context.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);


        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.fragment_document_list);
            var title = this.Intent.HasExtra("title") ? this.Intent.GetStringExtra("title") : "";
            // Missing extras fall back to an empty title, a setting id of 0 and a null favourite.
            var prjDocSettingId = this.Intent.HasExtra("prjDocSettingId") ? this.Intent.GetIntExtra("prjDocSettingId", 0) : 0;
            // The favourite travels as a serialized string, so it is deserialized back into a
            // Favourite here.
            var favourite = this.Intent.HasExtra("favourite") ? SerializationUtil.DeSerializaObject<Favourite>(this.Intent.GetStringExtra("favourite")) : null;
            // Replaces any fragment restored into the container, so a recreated activity shows one
            // list built from the intent; the restored one does not keep these properties.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.id_container, new DocumentListFragment { StrTitle = title, PrjDocSettingId = prjDocSettingId, BussinessFavourite = favourite }, "DocumentList").Commit();
        }

        public override void ManageFooterView(bool hideMenu, bool hasTab, bool isHideBanner = false)
        {
            var height = 0;
            if (hasTab)
            {
                // 50 dp becomes pixels for this screen, so at density 2.0 the banner sits 100 px
                // up; with no tab the height stays 0.
                height = UIHelper.Utility.dip2px(this, 50);
            }
            UpdateFooterBanner(height, isHideBanner);
        }
    }
}
