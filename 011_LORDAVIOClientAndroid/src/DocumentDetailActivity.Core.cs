using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The document detail screen's core piece (the other pieces are DocumentDetailActivity.cs, .CreateAndSave,
    /// .TitleBarAndLocation, .ActionSheets, .StatusActions, .ValidationAndAssociation and .ModernFormSheetAndAdapter):
    /// its manifest entry and how other screens open it.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class DocumentDetailActivity : BaseActivity
    {
        public const string DOCUMENT_ID = "DocumentId";
        public const string PRJ_DOC_SETTING_ID = "PrjDocSettingId";

        /// <summary>
        /// Opens a document (documentId 0: a new document of that form type). With a request code the
        /// result goes back to the source fragment, else to the activity.
        /// </summary>
        public static void StartActivity(Fragment fragment, long documentId, int prjDocSettingId, Fragment sourceFragment = null, int requestCode = 0, Bundle bundle = null)
        {
            StartActivity(fragment.Activity, documentId, prjDocSettingId, sourceFragment, requestCode, bundle);
        }

        public static void StartActivity(Activity activity, long documentId, int prjDocSettingId, Fragment sourceFragment = null, int requestCode = 0, Bundle bundle = null)
        {
            var intent = new Intent(activity, typeof(DocumentDetailActivity));
            intent.PutExtra(DOCUMENT_ID, documentId);
            intent.PutExtra(PRJ_DOC_SETTING_ID, prjDocSettingId);
            if (bundle != null)
            {
                intent.PutExtras(bundle);
            }
            MyApplication.Current.SourceFragment = sourceFragment as BaseFragment;
            if (requestCode <= 0)
            {
                activity.StartActivity(intent);
            }
            else if (sourceFragment != null)
            {
                sourceFragment.StartActivityForResult(intent, requestCode);
            }
            else
            {
                activity.StartActivityForResult(intent, requestCode);
            }
        }
    }
}
