/*
 * Shows the string from the launching intent's "value" extra in a text view; without that extra
 * GetStringExtra yields null.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Contract;

namespace LORDAVIO.Client.Android.Activitys
{
    [Activity(Label = "QRCodeTest")]
    public class QRCodeTest : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_QRCodeTest);
            var viewValue = FindViewById<TextView>(Resource.Id.value);
            viewValue.Text = Intent.GetStringExtra("value");
        }


      
    }
}
