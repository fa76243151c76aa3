using Android.App;
using Android.Widget;

namespace LORDAVIO.Client.Android.Manager;

/// <summary>
/// The banner at the foot of the main, document and publication-space screens; one view, which
/// each screen adds to its content when it resumes and removes when it pauses.
/// </summary>
public class FooterBannerManager : FrameLayout
{
    private static FooterBannerManager forFragment;

    private FooterBannerManager() : base(Application.Context)
    {
    }

    public static FooterBannerManager ForFragment => forFragment ??= new FooterBannerManager();
}
