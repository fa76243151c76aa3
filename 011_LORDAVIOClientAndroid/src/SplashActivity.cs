/*
 * Launch screen that colors the status bar and shows the splash layout. After a two-second delay
 * it starts the login screen and finishes itself; NoHistory also keeps it off the back stack.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using AndroidX.Core.Content;
using LORDAVIO.Client.Android.Manager;

namespace LORDAVIO.Client.Android
{
    [Activity(Label = "Northwind CX", MainLauncher = true, Theme = "@style/Theme.Splash", NoHistory = true, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Exported = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            ActivityHelper.SetScreenOrientation(this);
            base.OnCreate(savedInstanceState);

            ActivityHelper.SetStatusBarColor(this, Color.ParseColor("#f1f1f1"));

            // Create your application here
            SetContentView(Resource.Layout.splashscreen);
            // The delay continuation runs off the UI thread, so starting the activity and
            // finishing are posted back with RunOnUiThread.
            Task.Delay(2000).ContinueWith(t =>
            {
                RunOnUiThread(() =>
                 {
                     StartActivity(typeof(LoginActivity));
                 Finish();
             });
            });
        }

        protected override void OnResume()
        {
            base.OnResume();
        }
    }
}
