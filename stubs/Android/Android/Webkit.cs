// The Android stand-in: Android.Webkit — the device shows no web pages, so it holds no cookies.
namespace Android.Webkit
{
    public class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();
        public void RemoveAllCookie() { }
        public void RemoveSessionCookie() { }
        public void Flush() { }
    }

    /// <summary>A web page view; the device shows no pages in it.</summary>
    public class WebView : Android.Views.ViewGroup
    {
        public WebView(Android.Content.Context context) : base(context) { }
        public WebView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
    }
}
