/*
 * Helpers for Android activities: an orientation workaround for translucent activities on Android
 * 8.0, status bar colouring, and building a view intent for a file attachment.
 * SetScreenOrientation first asks IsTranslucentOrFloating, which reads a hidden framework
 * attribute set and calls a hidden ActivityInfo method through reflection. Only when both that
 * check and the API level match does it call FixOrientation, which edits the activity's private
 * ActivityInfo. OpenAttachment picks a content or file Uri by API level and a MIME type by file
 * extension; it returns null for common image formats.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Core.Content;

namespace LORDAVIO.Client.Android.Manager;

/// <summary>
/// helper class for android.
/// </summary>
public static class ActivityHelper
{
    /// <summary>
    /// Determines whether the specified activity is translucent or floating.
    /// </summary>
    /// <param name="activity">The activity.</param>
    /// <returns>
    ///   <c>true</c> if the specified activity is translucent or floating; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsTranslucentOrFloating(Activity activity)
    {
        // Stays false whenever either reflective step below throws, so a failure counts as "not
        // translucent".
        bool isTranslucentOrFloating = false;
        try
        {
            // Reads the static Window attribute array from the framework's internal styleable
            // class; it is needed to resolve the activity theme's window attributes.
            int[] styleableRes = (int[])Java.Lang.Class.ForName("com.android.internal.R$styleable").GetField("Window").Get(null);
            try
            {
                var ta = activity.ObtainStyledAttributes(styleableRes);
                // Looks up the hidden static isTranslucentOrFloating method, whose parameter type
                // is taken from the runtime class of the TypedArray just obtained.
                var m = Java.Lang.Class.FromType(typeof(ActivityInfo)).GetMethod("isTranslucentOrFloating", new Java.Lang.Class[] { ta.Class });
                m.Accessible = true;
                // Static method, so the target is null; the TypedArray is the only argument.
                isTranslucentOrFloating = (bool)m.Invoke(null, new[] { ta });
                m.Accessible = false;
            }
            catch (Exception)
            {

            }
        }
        catch (Exception)
        {

        }
        return isTranslucentOrFloating;
    }

    /// <summary>
    /// Resets the requested orientation of translucent or floating activities on Android 8.0.
    /// </summary>
    /// <param name="activity">The activity.</param>
    public static void SetScreenOrientation(Activity activity)
    {
        // Applies only when SdkInt is exactly O (API 26), not to later versions, and only to
        // activities that report translucent or floating.
        if (Build.VERSION.SdkInt == BuildVersionCodes.O && IsTranslucentOrFloating(activity))
        {
            // The bool result is not used here; a reflection failure leaves the orientation
            // unchanged.
            FixOrientation(activity);
        }
    }

    /// <summary>
    /// Fixes the orientation.
    /// </summary>
    /// <param name="activity">The activity.</param>
    /// <returns></returns>
    private static bool FixOrientation(Activity activity)
    {
        try
        {
            // Reads the private mActivityInfo field declared on Activity and changes the object it
            // holds, so the change applies to that activity's own ActivityInfo.
            var field = Java.Lang.Class.FromType(typeof(Activity)).GetDeclaredField("mActivityInfo");
            field.Accessible = true;
            ActivityInfo o = (ActivityInfo)field.Get(activity);
            // Unspecified removes any fixed orientation the manifest or theme requested.
            o.ScreenOrientation = ScreenOrientation.Unspecified;
            field.Accessible = false;
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Sets the status bar color.
    /// </summary>
    /// <param name="activity">The activity.</param>
    /// <param name="color">Color of the status bar.</param>
    /// <returns></returns>
    public static bool SetStatusBarColor(Activity activity, global::Android.Graphics.Color? color = null)
    {
        // API 21 is the lowest level at which Window.SetStatusBarColor exists; on older devices
        // nothing changes and false is returned.
        if ((int)Build.VERSION.SdkInt >= 21)
        {
            // The window must draw the system bar backgrounds and must not be translucent, or the
            // colour set below is not shown.
            activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            activity.Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            if (color.HasValue && color.HasValue)
            {
                activity.Window.SetStatusBarColor(color.Value);
            }
            else
            {
                // With no colour given, the status bar uses the app's cx_green colour resource.
                activity.Window.SetStatusBarColor(activity.Resources.GetColor(Resource.Color.cx_green));
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// open attachment file.
    /// </summary>
    /// <param name="contxt"></param>
    /// <param name="filePath"></param>
    public static Intent OpenAttachment(Context contxt, string filePath)
    {
        string type = string.Empty;
        Intent intent = new Intent(Intent.ActionView);
        intent.AddCategory(Intent.CategoryDefault);
        ActivityFlags flag = ActivityFlags.NewTask;
        global::Android.Net.Uri uri = null;
        var file = new Java.IO.File(filePath);
        if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.N)
        {
            // From API 24 (N) a content Uri from the FileProvider is used; its authority is the
            // package name plus ".fileprovider". The read grant lets the receiving app open it.
            uri = FileProvider.GetUriForFile(contxt, contxt.PackageName + ".fileprovider", file);
            intent.AddFlags(ActivityFlags.GrantReadUriPermission);
        }
        else
        {
            // Before N a plain file Uri is passed directly.
            uri = global::Android.Net.Uri.FromFile(file);
        }

        string extension = System.IO.Path.GetExtension(filePath);
        // Matching ignores case and the leading dot, so "report.Docx" gives "DOCX" and maps to
        // application/msword.
        switch (extension.TrimStart('.').ToUpper())
        {
            case "DOC":
            case "DOCX":
                type = "application/msword";
                break;
            case "XLS":
            case "XLSX":
                type = "application/vnd.ms-excel";
                break;
            case "PPT":
            case "PPTX":
                type = "application/vnd.ms-powerpoint";
                break;
            case "PDF":
                type = "application/pdf";
                break;
            case "MP4":
            case "AVI":
                // Audio and video swap NewTask for ClearTop and add the oneshot and configchange
                // extras before the flag is applied at the end.
                intent.PutExtra("oneshot", 0);
                intent.PutExtra("configchange", 0);
                type = "video/*";
                flag = ActivityFlags.ClearTop;
                break;
            case "MP3":
                intent.PutExtra("oneshot", 0);
                intent.PutExtra("configchange", 0);
                type = "audio/*";
                flag = ActivityFlags.ClearTop;
                break;
            case "RTF":
                type = "application/rtf";
                break;
            case "TXT":
                type = "text/plain";
                break;
            case "RAR":
            case "ZIP":
                type = "application/zip";
                break;
            case "HTM":
            case "HTML":
                type = "text/html";
                break;
            case "XPS":
                type = "application/vnd.ms-xpsdocument";
                break;
            case "SVG":
                type = "image/svg+xml";
                break;
            case "TIF":
            case "TIFF":
                type = "image/tiff";
                break;
            case "DWG":
                type = "image/vnd.dwg";
                break;
            case "DXF":
                type = "image/vnd.dxf";
                break;
            case "DWF":
            case "DWFX":
                type = "model/vnd.dwf";
                break;
            case "DGN":
                type = "application/x-dgn";
                break;
            case "PLT":
                type = "application/x-plt";
                break;
            case "MSG":
                type = "application/vnd.ms-outlook";
                break;
            case "PNG":
            case "JPG":
            case "BMP":
            case "GIF":
            case "JPEG":
                // Images return null without a flag or data set, so callers must check for null
                // and handle images another way.
                return null;
        }

        intent.AddFlags(flag);
        // An unlisted or missing extension leaves type empty, so the intent gets a null type and
        // the receiver has to infer it from the Uri.
        intent.SetDataAndType(uri, string.IsNullOrEmpty(type) ? null : type);
        return intent;
    }
}
