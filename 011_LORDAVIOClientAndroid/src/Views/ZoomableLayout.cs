using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
    /// <summary>
    /// A frame holding the grid form's cells at their own positions, shown at a zoom kept between
    /// MinScale and MaxScale. OriginalWidth and OriginalHeight are the unscaled size of the
    /// content.
    /// </summary>
    public class ZoomableLayout : FrameLayout
    {
        private float scaleFactor = 1.0f;

        public float MinScale { get; set; } = 0.25f;
        public float MaxScale { get; set; } = 3.0f;
        public float OriginalWidth { get; set; }
        public float OriginalHeight { get; set; }

        public ZoomableLayout(Context context) : base(context) { }
        public ZoomableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ZoomableLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        /// <summary>
        /// The zoom, kept between MinScale and MaxScale; a new value lays the content out again.
        /// </summary>
        public float ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = Math.Max(MinScale, Math.Min(MaxScale, value));
                RequestLayout();
            }
        }
    }
}
