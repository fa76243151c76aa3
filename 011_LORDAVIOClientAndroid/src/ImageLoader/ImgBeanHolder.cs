using Android.Graphics;
using Android.Widget;

namespace LORDAVIO.Client.Android.ImageLoader
{
    /// <summary>
    /// What a finished load hands to the UI thread: the bitmap, the view it is for and the path it came from.
    /// </summary>
    public class ImgBeanHolder : Java.Lang.Object
    {
        public Bitmap bitmap;
        public ImageView imageView;
        public string path;
    }
}
