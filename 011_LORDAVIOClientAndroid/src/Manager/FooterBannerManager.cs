using Android.App;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Android.Manager;

/// <summary>
/// The notification banner at the foot of the main, document and publication-space screens; one view,
/// which each screen adds to its content when it resumes and removes when it pauses. It tells that the
/// device is offline (changes wait in the sync queue) and is gone while the network is there.
/// </summary>
public class FooterBannerManager : FrameLayout
{
    private static FooterBannerManager forFragment;

    private readonly TextView message;

    private FooterBannerManager() : base(Application.Context)
    {
        message = new TextView(Application.Context) { Text = "No Internet connection" };
        AddView(message);
        UpdateBanner();
        SyncManager.Current.NetworkDetector.ReachabilityUpdated += (s, e) => Post(UpdateBanner);
    }

    public static FooterBannerManager ForFragment => forFragment ??= new FooterBannerManager();

    private void UpdateBanner()
    {
        Visibility = SyncManager.Current.NetworkDetector.IsNetworkAvailable() ? ViewStates.Gone : ViewStates.Visible;
    }
}
