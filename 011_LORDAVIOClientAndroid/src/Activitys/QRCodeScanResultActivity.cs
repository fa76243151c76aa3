using Android.App;
using Android.Content.PM;

namespace LORDAVIO.Client.Android.Activitys
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class QRCodeScanResultActivity : BaseActivity
    {
    }
}
