/*
 * Declares an empty portrait, single-task activity with the splash theme; all its behavior is
 * inherited from BaseActivity.
 */
using LORDAVIO.Client.Android.UIHelper;
using Android.App;

namespace LORDAVIO.Client.Android
{
    [Activity(Label = "Home Page", Theme = "@style/Theme.Splash", LaunchMode = global::Android.Content.PM.LaunchMode.SingleTask, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class HomeActivity : BaseActivity
    {
    }
}
