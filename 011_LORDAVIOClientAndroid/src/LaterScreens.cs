// Staging only: the screens and pages that joined files name (BaseActivity's screen checks, MainActivity's tabs)
// but whose own files join with a later issue. Each declaration here is deleted when its file joins:
// DocumentListFragment (the document types and favourites pages and DocumentListActivity open it) with issue 11,
// PublicationSpaceRevisionFileActivity with issue 13 (it holds the real file's StartActivity, which the drawings tab calls).
using Android.App;

namespace LORDAVIO.Client.Android
{
    public class PublicationSpaceRevisionFileActivity : BaseActivity
    {
        // How the drawings tab opens it, as the real file does (PublicationSpaceRevisionFileActivity.cs).
        public const int VIEW_PLAN_REQ = 1006;
        public const int VIEW_REV_REQ = 1007;
        private const string KEY_REVISION = "currentRevision";

        public static void StartActivity(AndroidX.Fragment.App.Fragment fragment, Connector.CXApi.Revision revision, string folderpath, bool isFromRevisionPlan = false, int prjDocSettingId = 0)
        {
            var intent = new global::Android.Content.Intent(fragment.Context, typeof(PublicationSpaceRevisionFileActivity))
                                .PutExtra("fullpath", folderpath)
                                .PutExtra("isFromRevisionPlan", isFromRevisionPlan)
                                .PutExtra("prjDocSettingId", prjDocSettingId);
            MyApplication.Current.PutTransVariable(KEY_REVISION, revision);

            if (isFromRevisionPlan)
                fragment.StartActivityForResult(intent, VIEW_PLAN_REQ);
            else
                fragment.StartActivityForResult(intent, VIEW_REV_REQ);
            ((Activity)fragment.Activity).OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
        }
    }

    public class DocumentListFragment : BaseFragment { public int PrjDocSettingId { get; set; } public string StrTitle { get; set; } public int FavoriteId { get; set; } public Connector.ClientObjects.Favourite BussinessFavourite { get; set; } }
}
