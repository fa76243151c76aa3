using AndroidX.Core.Content;

namespace LORDAVIO.Client.Android.Manager;

/// <summary>
/// Provides a service to image manager. Should created by factory.
/// </summary>
public sealed class ImageManagerFactory
{
    private static object lockObj = new object();

    /// <summary>
    /// The default bitmap transformation
    /// </summary>
    public const string DEFAULTBITMAPTRANSFORMATION = "default";

    /// <summary>
    /// Scale ratio applied to back images. Default is 1.
    /// </summary>
    public static double backImageScaleRatio = 1;

    private static GlideImageManager manager;

    private ImageManagerFactory() { }

    /// <summary>
    /// Get the image manager to execute image operation.
    /// </summary>
    /// <returns>the image manager</returns>
    public static GlideImageManager GetManager()
    {
        // Double-checked lock so only one manager instance is created even with concurrent first
        // calls.
        if (manager == null)
        {
            lock (lockObj)
            {
                if (manager == null)
                {
                    manager = new GlideImageManager();
                }
            }
        }

        return manager;
    }
}
