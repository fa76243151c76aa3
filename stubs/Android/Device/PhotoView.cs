// The Android stand-in: PhotoView (ImageViews.Photo), the zoomable image view library. The view takes the screen's
// size (its layouts give it match_parent); the attacher fits the image into it, centred, and keeps that display
// matrix; a touch that goes down and up without moving is a photo tap at that spot. No pinch happens on this device.
using Android.Content;
using Android.Device;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace ImageViews.Photo
{
    public interface IPhotoView : Android.Runtime.IJavaObject { }

    public class PhotoView : ImageView, IPhotoView
    {
        private PhotoViewAttacher attacher;

        public PhotoView(Context context) : this(context, null) { }
        public PhotoView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public PhotoView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Init(); }
        protected PhotoView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        private void Init()
        {
            var metrics = AndroidDevice.Current.Metrics;
            // Measures itself to the full screen when built, so Update can fit an image before any
            // layout pass; the library's PhotoView takes its size from its real layout.
            Measure(View.MeasureSpec.MakeMeasureSpec(metrics.WidthPixels, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(metrics.HeightPixels, MeasureSpecMode.Exactly));
            attacher = new PhotoViewAttacher(this);
        }

        public IPhotoView IPhotoViewImplementation => attacher;
        public RectF DisplayRect => attacher.DisplayRect;
        public Matrix DisplayMatrix => attacher.DisplayMatrix;
        /// <summary>
        /// Setting the scale here only stores it for the next Update, unlike PhotoView, which zooms
        /// the shown image at once.
        /// </summary>
        public float Scale { get => attacher.Scale; set => attacher.Scale = value; }
        /// <summary>
        /// Nothing here checks that the minimum stays below the maximum, unlike PhotoView, which
        /// throws IllegalArgumentException when the zoom levels are out of order.
        /// </summary>
        public float MinimumScale { get => attacher.MinimumScale; set => attacher.MinimumScale = value; }
        public float MaximumScale { get => attacher.MaximumScale; set => attacher.MaximumScale = value; }
        /// <summary>Whether pinch and double tap may zoom (no pinch happens on this device).</summary>
        public bool Zoomable { get; set; } = true;

        public event EventHandler<PhotoViewAttacher.PhotoTapEventArgs> PhotoTap
        {
            add => attacher.PhotoTap += value;
            remove => attacher.PhotoTap -= value;
        }

        /// <summary>
        /// The listener is stored but never called here, since no pinch or double-tap zoom happens;
        /// PhotoView calls it on each scale change.
        /// </summary>
        public void SetOnScaleChangeListener(PhotoViewAttacher.IOnScaleChangeListener listener) => attacher.ScaleChangeListener = listener;

        public override void SetImageDrawable(Drawable drawable)
        {
            base.SetImageDrawable(drawable);
            attacher?.Update();
        }

        public override void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(bm));
    }

    public class PhotoViewAttacher : Java.Lang.Object, IPhotoView, View.IOnTouchListener, ViewTreeObserver.IOnGlobalLayoutListener
    {
        private readonly ImageView imageView;
        private readonly Matrix displayMatrix = new Matrix();
        private float downX, downY;
        private bool moved;

        public PhotoViewAttacher(ImageView imageView)
        {
            this.imageView = imageView;
            imageView.SetOnTouchListener(this);
        }

        public float Scale { get; set; } = 1;
        public float MinimumScale { get; set; } = 1;
        public float MaximumScale { get; set; } = 3;
        public IOnScaleChangeListener ScaleChangeListener { get; set; }
        public event EventHandler<PhotoTapEventArgs> PhotoTap;

        public Matrix DisplayMatrix => new Matrix(displayMatrix);

        /// <summary>Where the image shows on the view, in view pixels; null without an image.</summary>
        public RectF DisplayRect
        {
            get
            {
                var d = imageView.Drawable;
                if (d == null || d.IntrinsicWidth <= 0) return null;
                var v = new float[9];
                displayMatrix.GetValues(v);
                return new RectF(v[2], v[5], v[2] + d.IntrinsicWidth * v[0], v[5] + d.IntrinsicHeight * v[4]);
            }
        }

        /// <summary>Fits the image into the view, centred, at the current scale.</summary>
        public void Update()
        {
            displayMatrix.Reset();
            var d = imageView.Drawable;
            if (d != null && d.IntrinsicWidth > 0 && d.IntrinsicHeight > 0 && imageView.Width > 0 && imageView.Height > 0)
            {
                float fit = Math.Min(imageView.Width / (float)d.IntrinsicWidth, imageView.Height / (float)d.IntrinsicHeight) * Scale;
                displayMatrix.PostScale(fit, fit);
                displayMatrix.PostTranslate((imageView.Width - d.IntrinsicWidth * fit) / 2, (imageView.Height - d.IntrinsicHeight * fit) / 2);
            }
            imageView.ImageMatrix = new Matrix(displayMatrix);
        }

        public void OnGlobalLayout() => Update();

        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    downX = e.GetX(); downY = e.GetY(); moved = false;
                    break;
                case MotionEventActions.Move:
                    moved |= Math.Abs(e.GetX() - downX) > 1 || Math.Abs(e.GetY() - downY) > 1;
                    break;
                case MotionEventActions.Up:
                    var rect = DisplayRect;
                    if (!moved && rect != null && rect.Contains(e.GetX(), e.GetY()))
                        PhotoTap?.Invoke(this, new PhotoTapEventArgs(imageView, (e.GetX() - rect.Left) / rect.Width(), (e.GetY() - rect.Top) / rect.Height()));
                    break;
            }
            return imageView.Drawable != null;
        }

        public interface IOnScaleChangeListener : Android.Runtime.IJavaObject { void OnScaleChange(float scaleFactor, float focusX, float focusY); }

        public class PhotoTapEventArgs : EventArgs
        {
            public PhotoTapEventArgs(View view, float x, float y) { View = view; X = x; Y = y; }
            public View View { get; }
            /// <summary>Where the tap fell, as a fraction of the shown image's width and height.</summary>
            public float X { get; }
            public float Y { get; }
        }
    }
}
