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

    /// <summary>The media store's names and tables. The device has no media provider, so its tables are empty.</summary>
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ActionVideoCapture = "android.media.action.VIDEO_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Images
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/media");
                public static class InterfaceConsts
                {
                    public const string DisplayName = "_display_name";
                    public const string Data = "_data";
                }
            }
        }

        public static class Video
        {
            public static class Media { public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/video/media"); }
        }

        public static class Audio
        {
            public static class Media { public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/audio/media"); }
        }

        public static class Files
        {
            public static class FileColumns { public const string Data = "_data"; }
        }
    }

    /// <summary>Document provider URIs. The device has no document provider, so no URI is a document URI.</summary>
    public static class DocumentsContract
    {
        public static bool IsDocumentUri(Context context, Android.Net.Uri uri) => false;
        public static string GetDocumentId(Android.Net.Uri uri) => throw new Java.Lang.IllegalArgumentException("Invalid URI: " + uri);
    }
}
