using Android.App;
using Android.Content.PM;

namespace LORDAVIO.Client.Android
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class MapActivity : BaseActivity
    {
        // How the document list opens the map of its documents (the address picked there comes back as
        // IntentRequestCode.RequestCode_DisplayDocuments_For_Filter).
        public static void StartActivity(AndroidX.Fragment.App.Fragment fragment, Connector.CXApi.PrjDocSetting prjDocSetting, IList<Connector.CXApi.CxDocument> documents)
        {
            var intent = new global::Android.Content.Intent(fragment.Context, typeof(MapActivity));
            MyApplication.Current.PutTransVariable("prjDocSetting", prjDocSetting);
            MyApplication.Current.PutTransVariable("documents", documents);
            fragment.StartActivityForResult(intent, (int)IntentRequestCode.RequestCode_DisplayDocuments_For_Filter);
        }
    }
}
