// The Android stand-in: Android.Webkit — the device has no web view, so it holds no cookies.
namespace Android.Webkit
{
    public class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();
        public void RemoveAllCookie() { }
        public void RemoveSessionCookie() { }
        public void Flush() { }
    }
}
