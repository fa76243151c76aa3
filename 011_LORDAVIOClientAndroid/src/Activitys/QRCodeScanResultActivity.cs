using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace LORDAVIO.Client.Android.Activitys
{
    /// <summary>
    /// The screen a scan opens (BaseActivity.ScanQRCode): the scanned code's text, from the "value" extra, under a
    /// title bar whose Back closes it.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class QRCodeScanResultActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_qrcode_scan_result);
            InitCommonTitle();
            FindViewById<TextView>(Resource.Id.value).Text = Intent.GetStringExtra("value");
        }
    }
}
