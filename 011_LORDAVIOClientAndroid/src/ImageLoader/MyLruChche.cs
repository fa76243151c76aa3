using Android.Graphics;
using Android.Util;

namespace LORDAVIO.Client.Android.ImageLoader
{
    /// <summary>
    /// The image loader's bitmap cache: keyed by file path, sized by the bytes of its bitmaps.
    /// </summary>
    public class MyLruChche : LruCache
    {
        public MyLruChche(int maxSize) : base(maxSize)
        {
        }

        protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
        {
            return ((Bitmap)value).ByteCount;
        }
    }
}
