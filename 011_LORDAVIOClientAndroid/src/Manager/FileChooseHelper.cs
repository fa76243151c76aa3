/*
 * Turns a URI returned by an Android file picker into a local file path plus a file name without
 * extension. File-scheme URIs are used directly. Otherwise the code tries to read the _data column
 * through the external storage, downloads or media providers. When that gives no existing file, it
 * copies the content stream into a temporary file in the cache folder under the attachment
 * directory. The only state is the Context, whose ContentResolver answers every query.
 */
namespace LORDAVIO.Client.Android.Manager;

using global::Android.Annotation;

using global::Android.Content;
using global::Android.OS;
using global::Android.Provider;
using LORDAVIO.Client.Core;
using System;
using System.IO;
using System.Text;

using static global::Android.Provider.DocumentsContract;

public class FileChooseHelper
{
    private readonly Context context;

    public FileChooseHelper(Context context)
    {
        this.context = context;
    }

    /// <summary>
    /// Returns (path, name). The path can point to a copy in the cache folder rather than to the
    /// chosen file, and any exception raised while copying reaches the caller.
    /// </summary>
    public Tuple<string, string> GetChooseFileResultPath(global::Android.Net.Uri uri)
    {
        var filePath = "";
        var fileName = "";
        if ("file".Equals(uri.Scheme, StringComparison.InvariantCultureIgnoreCase))
        {
            filePath = uri.Path;
            fileName = Path.GetFileNameWithoutExtension(filePath);
            return new Tuple<string, string>(filePath, fileName);
        }

        // API levels above 19 go through GetPath, which understands document URIs. Lower levels
        // read the _data column directly.
        if ((int)Build.VERSION.SdkInt > 19)
        {
            filePath = GetPath(this.context, uri);
        }
        else
        {
            filePath = GetRealPathFromURI(uri);
        }


        //兼容MIUI10上的图片和资源访问异常
        //兼容SDK29访问异常的问题
        //兼容媒体资源权限被回收导致的访问权限问题
        //对于较大文件流拷入临时文件造成100%cpu
        if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
        {
            // From here the content is copied: the display name supplies the copy's name and
            // extension, and the bytes are read through ContentResolver, which works even when no
            // readable path exists.
            Stream inputStream = null;
            global::Android.Database.ICursor cursor = null;
            try
            {
                //加载图片可能会报错误
                string columnName = MediaStore.Images.Media.InterfaceConsts.DisplayName;
                string[] proj = new[] { columnName };
                string fileStr = "";
                cursor = context.ContentResolver.Query(uri, proj, null, null, null);
                if (cursor != null && cursor.MoveToFirst())
                {
                    int columnIndex = cursor.GetColumnIndexOrThrow(columnName);
                    fileStr = cursor.GetString(columnIndex);
                }
                // Without a display name there is nothing to name the copy, so the whole method
                // fails.
                if (string.IsNullOrEmpty(fileStr))
                {
                    throw new Exception("FileChooseHelper can not retire the file name");
                }
                var tempFilesPath = CXApplication.Current.FileService.AttachmentDirectory + "/cache";
                // File.Exists is false for a directory, so CreateDirectory runs on every call, and
                // it does nothing when the folder already exists.
                if (!File.Exists(tempFilesPath))
                {
                    Directory.CreateDirectory(tempFilesPath);
                }
                Java.IO.File lFile = new Java.IO.File(tempFilesPath);
                var lFileExtension = Path.GetExtension(fileStr);
                fileStr = Path.GetFileNameWithoutExtension(fileStr);
                // The returned name is taken before padding, so it equals the display name without
                // its extension.
                fileName = fileStr;
                // Java's File.createTempFile requires a prefix of at least three characters, so a
                // name like "ab" becomes "ab(1)". The created file gets extra characters between
                // prefix and extension, so repeated copies of one file do not overwrite each
                // other.
                if (fileStr.Length < 3)
                {
                    fileStr = fileStr + "(1)";
                }
                var tempFile = Java.IO.File.CreateTempFile(fileStr, lFileExtension, lFile);
                inputStream = context.ContentResolver.OpenInputStream(uri);

                // Copies in 1 MiB chunks (0x00100000 bytes) until Read returns 0.
                byte[] buffer = new byte[0x00100000];
                var lByteCounter = inputStream.Read(buffer, 0, buffer.Length);
                var outputStream = File.Open(tempFile.AbsolutePath, FileMode.Create);
                while (lByteCounter > 0)
                {
                    outputStream.Write(buffer, 0, lByteCounter);
                    lByteCounter = inputStream.Read(buffer, 0, buffer.Length);
                }
                outputStream.Flush();
                outputStream.Close();
                // The caller receives the path of the temporary copy.
                filePath = tempFile.AbsolutePath;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (cursor != null)
                {
                    cursor.Close();
                }
                if (inputStream != null)
                {
                    inputStream.Close();
                }
            }
        }
        else
        {
            fileName = Path.GetFileNameWithoutExtension(filePath);
        }

        return new Tuple<string, string>(filePath, fileName);
    }

    /// <summary>
    ///     Files the get real path from URI.
    /// </summary>
    /// <returns>The get real path from URI.</returns>
    /// <param name="contentUri">Content URI.</param>
    private string GetRealPathFromURI(global::Android.Net.Uri contentUri)
    {
        // Returns an empty string when the cursor is null or has no row.
        string path = "";
        string[] proj = { MediaStore.Files.FileColumns.Data };
        global::Android.Database.ICursor cursor = context.ContentResolver.Query(contentUri, proj, null, null, null);
        if (cursor != null && cursor.MoveToFirst())
        {
            int columnIndex = cursor.GetColumnIndexOrThrow("_data");
            path = cursor.GetString(columnIndex);
            cursor.Close();
        }

        return path;
    }

    [SuppressLint(Value = new[] { "NewApi" })]
    private string GetPath(Context context, global::Android.Net.Uri uri)
    {
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat && DocumentsContract.IsDocumentUri(context, uri))
        {
            //ExternalStorageProvider
            if (IsExternalStorageDocument(uri))
            {

                // A document id such as "primary:Download/a.pdf" gives type "primary" and relative
                // path "Download/a.pdf", which is appended to the external storage root. Ids on
                // other volumes fall through to the final return null.
                var docId = DocumentsContract.GetDocumentId(uri);
                var split = docId.Split(":");
                var type = split[0];

                if ("primary".Equals(type, StringComparison.InvariantCultureIgnoreCase))
                {
                    return global::Android.OS.Environment.ExternalStorageDirectory + "/" + split[1];
                }
            }
            // DownloadsProvider
            else if (IsDownloadsDocument(uri))
            {
                var id = DocumentsContract.GetDocumentId(uri);
                // A downloads document id that is not numeric gives null, so the caller copies the content.
                if (!long.TryParse(id, out var numericId))
                {
                    return null;
                }
                var contentUri = ContentUris.WithAppendedId(global::Android.Net.Uri.Parse("content://downloads/public_downloads"), numericId);

                return GetDataColumn(context, contentUri, null, null);
            }
            // MediaProvider
            else if (IsMediaDocument(uri))
            {
                // An id such as "image:42" selects the images table and queries it with _id =
                // "42". A type other than image, video or audio leaves contentUri null.
                var docId = DocumentsContract.GetDocumentId(uri);
                var split = docId.Split(":");
                var type = split[0];

                global::Android.Net.Uri contentUri = null;
                switch (type)
                {
                    case "image":
                        contentUri = MediaStore.Images.Media.ExternalContentUri;
                        break;
                    case "video":
                        contentUri = MediaStore.Video.Media.ExternalContentUri;
                        break;
                    case "audio":
                        contentUri = MediaStore.Audio.Media.ExternalContentUri;
                        break;
                }

                var selection = "_id=?";
                var selectionArgs = new string[]
                {
                        split[1]
                };

                return GetDataColumn(context, contentUri, selection, selectionArgs);
            }
            else
            {
                // Any other document URI is queried directly for its _data column.
                return GetDataColumn(context, uri, null, null);
            }
        }
        else
        {
            // For non-document URIs, a content scheme is queried, a file scheme returns its path,
            // and any other scheme yields null.
            if ("content".Equals(uri.Scheme, StringComparison.InvariantCultureIgnoreCase))
            {
                return GetDataColumn(context, uri, null, null);
            }
            else if ("file".Equals(uri.Scheme, StringComparison.InvariantCultureIgnoreCase))
            {
                return uri.Path;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the _data value of the first row, or null. Any exception from the query is
    /// swallowed, and the cursor is closed in every case.
    /// </summary>
    private string GetDataColumn(Context context, global::Android.Net.Uri uri, string selection, string[] selectionArgs)
    {
        global::Android.Database.ICursor cursor = null;

        string[] projection = {
            MediaStore.Files.FileColumns.Data
        };
        try
        {
            cursor = context.ContentResolver.Query(uri, projection, selection, selectionArgs, null);
            if (cursor != null && cursor.MoveToFirst())
            {
                int index = cursor.GetColumnIndexOrThrow(projection[0]);
                return cursor.GetString(index);
            }
        }
        catch (Exception)
        { }
        finally
        {
            if (cursor != null)
            {
                cursor.Close();
            }
        }

        return null;
    }

    /// <summary>
    ///     ExternalStorageProvider
    /// </summary>
    /// <param name="uri"></param>
    /// <returns></returns>
    private bool IsExternalStorageDocument(global::Android.Net.Uri uri)
    {
        // The authority must match this string exactly, including case.
        return "com.android.externalstorage.documents".Equals(uri.Authority);
    }

    /// <summary>
    ///     DownloadsProvider
    /// </summary>
    /// <param name="uri"></param>
    /// <returns></returns>
    private bool IsDownloadsDocument(global::Android.Net.Uri uri)
    {
        return "com.android.providers.downloads.documents".Equals(uri.Authority);
    }

    /// <summary>
    ///     MediaProvider
    /// </summary>
    /// <param name="uri"></param>
    /// <returns></returns>
    private bool IsMediaDocument(global::Android.Net.Uri uri)
    {
        return "com.android.providers.media.documents".Equals(uri.Authority);
    }
}
