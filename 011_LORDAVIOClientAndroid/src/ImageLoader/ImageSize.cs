namespace LORDAVIO.Client.Android.ImageLoader
{
    /// <summary>
    /// The size in pixels that an image is decoded for.
    /// </summary>
    public class ImageSize
    {
        public int width;
        public int height;
    }
}
