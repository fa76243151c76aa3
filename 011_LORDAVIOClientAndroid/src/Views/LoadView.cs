/*
 * A spinning loading indicator: an image that shows the edit_loading bitmap and rotates it about
 * its centre. A timer starts at construction and fires every 80 ms. Each tick posts a message to a
 * Handler, and the Handler turns the image matrix by 30 degrees. One full turn takes 12 ticks,
 * about 960 ms.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Widget;
using System.Threading;
using Timer = System.Threading.Timer;

namespace LORDAVIO.Client.Android.Views
{
    public class LoadView : ImageView
    {
        private float degrees;
        private Matrix max;
        private int width, height;
        private Bitmap bitmap;
        private Timer timer;
        private Handler handler;

        public LoadView(Context context) : base(context)
        {
            Initialize();
        }

        public LoadView(Context context, IAttributeSet attrs) : base(context, attrs)
        {

            Initialize();
        }

        public LoadView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Each step turns the matrix 30 degrees about the bitmap centre. At 360, which is the same
        /// as 0, the angle resets to keep it small; the check is exact because 30-degree steps land
        /// on 360.
        /// </summary>
        private void handlerMessage(Message message)
        {
            degrees = degrees + 30;
            max.SetRotate(degrees, width, height);
            ImageMatrix = max;
            if (degrees == 360)
            {
                degrees = 0;
            }
        }
        private void Initialize()
        {
            // The Handler is created on the thread that builds the view, so handlerMessage runs
            // there.
            handler = new Handler(handlerMessage);
            SetScaleType(ScaleType.Matrix);
            bitmap = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.edit_loading);
            SetImageBitmap(bitmap);
            max = new Matrix();
            // These hold half the bitmap size and are used as the rotation pivot.
            width = (int)(bitmap.Width / 2);
            height = (int)(bitmap.Height / 2);
            timer = new Timer(state =>
            {
                //全局变量 子线程状态下假如 手机休眠状态 手机暂停 计时器递增 暂停界面切换时 set操作报错 所以通过发送消息机制解决上述问题
                handler.SendEmptyMessage(0);

            }, null, 0, 80);
        }

    }

}
