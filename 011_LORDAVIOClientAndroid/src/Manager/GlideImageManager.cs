using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace LORDAVIO.Client.Android.Manager;

/// <summary>
/// Manager class to manage the image loading.
/// </summary>
public class GlideImageManager : IDisposable
{
    protected bool enableGif;

    /// <summary>
    /// Clean the disk cache. Not supported currently.
    /// </summary>
    /// <param name="context">a Context of the application package implementing this class.</param>
    public void CleanDiskCache(Context context)
    {
    }

    /// <summary>
    /// Clean the memory cache. Not supported currently.
    /// </summary>
    /// <param name="context">a Context of the application package implementing this class.</param>
    public void CleanMemoryCache(Context context)
    {

    }

    #region Load

    /// <summary>
    /// Load the image by specified image path file name.
    /// </summary>
    /// <param name="context">a Context of the application package implementing this class.</param>
    /// <param name="imageView">a ImageView which will be set to show the image.</param>
    /// <param name="filePath">the image path by the file struct.</param>
    /// <param name="isThumnail">value to indicate if it is a thumbnail. default false</param>
    /// <param name="skipMemory">value to indicate if skip the memory cache, default true.</param>
    /// <param name="skipDiskCache">value to indicate if skip the disk cache, default true.</param>
    /// <param name="onSuccess">call when load image is successed</param>
    /// <param name="transformations">transformations for loaded image, can be null if no need for this load</param>
    public void LoadImage(Context context, ImageView imageView, string filePath, bool isThumnail = false, bool skipMemory = true, bool skipDiskCache = true, Action onSuccess = null, string[] transformations = null)
    {
        // https://developer.android.com/topic/performance/graphics/load-bitmap with bitmap factory
        LoadImage(imageView, filePath, isThumnail, skipMemory, skipDiskCache, onSuccess, transformations);
    }

    /// <summary>
    /// Load the image by specified image path file name.
    /// </summary>
    /// <param name="context">a FragmentActivity of the application package implementing this class.</param>
    /// <param name="imageView">a ImageView which will be set to show the image.</param>
    /// <param name="filePath">the image path by the file struct.</param>
    /// <param name="isThumnail">value to indicate if it is a thumbnail. default false</param>
    /// <param name="skipMemory">value to indicate if skip the memory cache, default true.</param>
    /// <param name="skipDiskCache">value to indicate if skip the disk cache, default true.</param>
    /// <param name="onSuccess">call when load image is successed</param>
    /// <param name="transformations">transformations for loaded image, can be null if no need for this load</param>
    public void LoadImage(FragmentActivity context, ImageView imageView, string filePath, bool isThumnail = false, bool skipMemory = true, bool skipDiskCache = true, Action onSuccess = null, string[] transformations = null)
    {
        LoadImage(imageView, filePath, isThumnail, skipMemory, skipDiskCache, onSuccess, transformations);
    }

    /// <summary>
    /// Load the image by specified image path file name.
    /// </summary>
    /// <param name="context">a activity of the application package implementing this class.</param>
    /// <param name="imageView">a ImageView which will be set to show the image.</param>
    /// <param name="filePath">the image path by the file struct.</param>
    /// <param name="isThumnail">value to indicate if it is a thumbnail. default false</param>
    /// <param name="skipMemory">value to indicate if skip the memory cache, default true.</param>
    /// <param name="skipDiskCache">value to indicate if skip the disk cache, default true.</param>
    /// <param name="onSuccess">call when load image is successed</param>
    /// <param name="transformations">transformations for loaded image, can be null if no need for this load</param>
    public void LoadImage(Activity context, ImageView imageView, string filePath, bool isThumnail = false, bool skipMemory = true, bool skipDiskCache = true, Action onSuccess = null, string[] transformations = null)
    {
        LoadImage(imageView, filePath, isThumnail, skipMemory, skipDiskCache, onSuccess, transformations);
    }

    /// <summary>
    /// Load the image by specified image path file name.
    /// </summary>
    /// <param name="context">a fragment of the application package implementing this class.</param>
    /// <param name="imageView">a ImageView which will be set to show the image.</param>
    /// <param name="filePath">the image path by the file struct.</param>
    /// <param name="isThumnail">value to indicate if it is a thumbnail. default false</param>
    /// <param name="skipMemory">value to indicate if skip the memory cache, default true.</param>
    /// <param name="skipDiskCache">value to indicate if skip the disk cache, default true.</param>
    /// <param name="onSuccess">call when load image is successed</param>
    /// <param name="transformations">transformations for loaded image, can be null if no need for this load</param>
    public void LoadImage(Fragment context, ImageView imageView, string filePath, bool isThumnail = false, bool skipMemory = true, bool skipDiskCache = true, Action onSuccess = null, string[] transformations = null)
    {
        LoadImage(imageView, filePath, isThumnail, skipMemory, skipDiskCache, onSuccess, transformations);
    }

    private void LoadImage(ImageView imageView, string filePath, bool isThumnail = false, bool skipMemory = true, bool skipDiskCache = true, Action onSuccess = null, string[] transformations = null)
    {
        // Decodes the full image synchronously on the calling thread; sizes, cache flags and
        // transformations are ignored, and a failed decode sets a null bitmap.
        var bimap = global::Android.Graphics.BitmapFactory.DecodeFile(filePath);
        imageView.SetImageBitmap(bimap);

        if (onSuccess != null)
        {
            // Called even when decoding returned null.
            onSuccess();
        }
    }

    #endregion

    #region Load with size

    /// <summary>
    /// Load a image to show, called in an UI thread.
    /// </summary>
    /// <param name="context">a Context of the application package implementing this class.</param>
    /// <param name="imageView">a ImageView which will be set to show the image.</param>
    /// <param name="filePath">a File image to show.</param>
    /// <param name="width">size of width</param>
    /// <param name="height">size of height</param>
    public void LoadImageWithSize(Context context, ImageView imageView, string filePath, int width, int height)
    {
        LoadImage(imageView, filePath, width, height);
    }

    /// <summary>
    /// Load a image to show, called in an UI thread.
    /// </summary>
    /// <param name="context">a FragmentActivity of the application package implementing this class.</param>
    /// <param name="imageView">a ImageView which will be set to show the image.</param>
    /// <param name="filePath">a File image to show.</param>
    /// <param name="width">size of width</param>
    /// <param name="height">size of height</param>
    public void LoadImageWithSize(FragmentActivity context, ImageView imageView, string filePath, int width, int height)
    {
        LoadImage(imageView, filePath, width, height);
    }

    /// <summary>
    /// Load a image to show, called in an UI thread.
    /// </summary>
    /// <param name="context">a Activity of the application package implementing this class.</param>
    /// <param name="imageView">a ImageView which will be set to show the image.</param>
    /// <param name="filePath">a File image to show.</param>
    /// <param name="width">size of width</param>
    /// <param name="height">size of height</param>
    public void LoadImageWithSize(Activity context, ImageView imageView, string filePath, int width, int height)
    {
        LoadImage(imageView, filePath, width, height);
    }

    /// <summary>
    /// Load a image to show, called in an UI thread.
    /// </summary>
    /// <param name="context">a Fragment of the application package implementing this class.</param>
    /// <param name="imageView">a ImageView which will be set to show the image.</param>
    /// <param name="filePath">a File image to show.</param>
    /// <param name="width">size of width</param>
    /// <param name="height">size of height</param>
    public void LoadImageWithSize(Fragment context, ImageView imageView, string filePath, int width, int height)
    {
        LoadImage(imageView, filePath, width, height);
    }

    private void LoadImage(ImageView imageView, string filePath, int width, int height)
    {
        // The image is subsampled by a power of two so it stays at least width x height.
        var options = new global::Android.Graphics.BitmapFactory.Options { InJustDecodeBounds = true };
        global::Android.Graphics.BitmapFactory.DecodeFile(filePath, options);
        int sampleSize = 1;
        if (width > 0 && height > 0)
        {
            while (options.OutWidth / (sampleSize * 2) >= width && options.OutHeight / (sampleSize * 2) >= height)
            {
                sampleSize *= 2;
            }
        }
        options.InSampleSize = sampleSize;
        options.InJustDecodeBounds = false;
        var bimap = global::Android.Graphics.BitmapFactory.DecodeFile(filePath, options);
        imageView.SetImageBitmap(bimap);
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Dispose the image manager resource.
    /// Nothing to release currently.
    /// </summary>
    public void Dispose()
    {

    }

    #endregion

    private readonly Dictionary<string, Type> transformationsTypes = new Dictionary<string, Type>();

    private bool IsGif(string file)
    {
        return System.IO.Path.GetExtension(file).ToUpper() == ".GIF";
    }

    /// <summary>
    /// Indicates will open default GIF file loading. if false: will load gif's first page and be bitmap by default. default false;
    /// </summary>
    /// <param name="enable">true: load gif image will load gif by default, false will set the first page to bitmap</param>
    public void EnableGif(bool enable)
    {
        enableGif = enable;
    }
}
