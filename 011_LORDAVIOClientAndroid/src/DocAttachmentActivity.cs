using Android.App;
using Android.Content.PM;

namespace LORDAVIO.Client.Android
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class DocAttachmentActivity : BaseActivity
    {
    }
}
