// The Android stand-in: Android.Provider — Settings.Global, the device's global settings (none is set unless the device sets it).
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";

        public static class Global
        {
            internal static readonly Dictionary<string, int> Values = new Dictionary<string, int>();

            public static int GetInt(ContentResolver resolver, string name, int def)
            {
                lock (Values) return Values.TryGetValue(name, out var v) ? v : def;
            }
        }
    }

    /// <summary>Document provider URIs. The device has no document provider, so no URI is a document URI.</summary>
    public static class DocumentsContract
    {
        public static bool IsDocumentUri(Context context, Android.Net.Uri uri) => false;
        public static string GetDocumentId(Android.Net.Uri uri) => throw new Java.Lang.IllegalArgumentException("Invalid URI: " + uri);
    }
}
