// The Android stand-in: the media store — its index is the image and video files given to the device (under its external
// storage), read afresh on each query as the media scanner would have filed them; ContentResolver.Query answers from it
// with a cursor over the asked columns. No video has a stored thumbnail; MediaMetadataRetriever has no frame to give.
using System.IO;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Device;

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ActionVideoCapture = "android.media.action.VIDEO_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Audio
        {
            public static class Media { public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/audio/media"); }
        }

        public static class Files
        {
            public static class FileColumns { public const string Data = "_data"; }
        }

        public static class Images
        {
            public static class Media
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/images/media");
                public static class InterfaceConsts { public const string Id = "_id", Data = "_data", DisplayName = "_display_name", Title = "title", DateAdded = "date_added", DateModified = "date_modified", MimeType = "mime_type"; }
            }
        }

        public static class Video
        {
            public static class Media
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/video/media");
                public static class InterfaceConsts { public const string Id = "_id", Data = "_data", Title = "title", DateAdded = "date_added", DateModified = "date_modified", MimeType = "mime_type"; }
            }

            public static class Thumbnails
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/video/thumbnails");
                public const string VideoId = "video_id";
            }
        }

        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>
        {
            [".jpg"] = "image/jpeg", [".jpeg"] = "image/jpeg", [".png"] = "image/png", [".gif"] = "image/gif",
            [".mp4"] = "video/mp4", [".3gp"] = "video/3gpp", [".mkv"] = "video/x-matroska", [".avi"] = "video/avi",
        };

        /// <summary>The rows of a media table: the images or videos under the device's external storage, oldest first.</summary>
        internal static ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            string table = uri.ToString();
            // Only the image and video tables have rows here. Any other URI, audio included, gives
            // an empty cursor where Android answers from its index.
            string kind = table == Images.Media.ExternalContentUri.ToString() ? "image/" : table == Video.Media.ExternalContentUri.ToString() ? "video/" : null;
            var root = AndroidDevice.Current.ExternalStorage.AbsolutePath;
            var files = kind == null ? new List<FileInfo>() : new DirectoryInfo(root).EnumerateFiles("*", SearchOption.AllDirectories)
                .Where(f => MimeTypes.TryGetValue(f.Extension.ToLowerInvariant(), out var mime) && mime.StartsWith(kind))
                .OrderBy(f => f.LastWriteTimeUtc).ToList();
            // The one selection the app gives: "mime_type=? or mime_type=?".
            if (selection != null && selection.StartsWith("mime_type") && selectionArgs != null)
                files = files.Where(f => selectionArgs.Contains(MimeTypes[f.Extension.ToLowerInvariant()])).ToList();
            // Only a trailing " desc" is honoured here. The named sort column is ignored, so rows
            // stay in modification-time order, reversed or not. Android sorts by the named
            // columns.
            if (sortOrder != null && sortOrder.EndsWith(" desc")) files.Reverse();
            var columns = projection ?? new[] { "_id", "_data", "title", "date_added", "date_modified", "mime_type" };
            // Here _id is the row's position after filtering and sorting, counting from 1. For
            // example, with three images sorted desc, the newest gets 1. So one file can get a
            // different id between queries. The date_added column repeats the last write time.
            var rows = files.Select((f, i) => columns.Select(c => c switch
            {
                "_id" => (object)(long)(i + 1),
                "_data" => f.FullName,
                "title" => Path.GetFileNameWithoutExtension(f.Name),
                "date_added" or "date_modified" => new DateTimeOffset(f.LastWriteTimeUtc).ToUnixTimeSeconds(),
                "mime_type" => MimeTypes[f.Extension.ToLowerInvariant()],
                _ => null,
            }).ToArray()).ToList();
            return new MatrixCursor(columns, rows);
        }
    }
}

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        bool MoveToNext();
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
        long GetLong(int columnIndex);
        void Close();
    }

    internal sealed class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] columns;
        private readonly List<object[]> rows;
        private int position = -1;
        public MatrixCursor(string[] columns, List<object[]> rows) { this.columns = columns; this.rows = rows; }
        public bool MoveToNext() => ++position < rows.Count;
        public bool MoveToFirst() { position = 0; return rows.Count > 0; }
        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);
        public int GetColumnIndexOrThrow(string columnName) { int i = GetColumnIndex(columnName); if (i < 0) throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist"); return i; }
        public string GetString(int columnIndex) => rows[position][columnIndex]?.ToString();
        public long GetLong(int columnIndex) => Convert.ToInt64(rows[position][columnIndex]);
        public void Close() { }
    }
}

namespace Android.Media
{
    public class MediaMetadataRetriever : Java.Lang.Object
    {
        private string path;
        public void SetDataSource(string path) { if (!File.Exists(path)) throw new Java.Lang.IllegalArgumentException(path); this.path = path; }
        /// <summary>No video is decoded on this device.</summary>
        public Android.Graphics.Bitmap FrameAtTime => null;
        public void Release() => path = null;
    }
}
