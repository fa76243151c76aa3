// The Android stand-in: Google Play services as the app calls them. The device has Play services.
namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        public int IsGooglePlayServicesAvailable(Android.Content.Context context) => ConnectionResult.Success;
        public bool IsUserResolvableError(int errorCode) => false;
        public Android.App.Dialog GetErrorDialog(Android.App.Activity activity, int errorCode, int requestCode) => new Android.App.Dialog(activity);
    }
}
