/*
 * A SeekBar drawn and touched vertically, with the bar running from top to bottom. The base
 * horizontal bar is measured and sized with width and height swapped, and the canvas is rotated 90
 * degrees before drawing, so the bar's start is at the top. Touches turn the vertical position
 * into progress.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
    public class VerticalSeekBar:SeekBar
    {
        protected VerticalSeekBar(System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public VerticalSeekBar(Context context) : base(context)
        {
        }

        public VerticalSeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public VerticalSeekBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {

        }

        public override int Progress
        {
            get
            {
                return base.Progress;
            }
            set
            {
                base.Progress = value;
                // Runs the size handling again after each change, so the base lays itself out
                // again with the swapped dimensions.
                OnSizeChanged(this.Width, this.Height, 0, 0);
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled)
            {
                return false;
            }

            switch (e.Action)
            {

                case MotionEventActions.Down:
                    Selected = true;
                    Pressed = true;
                    // Progress is proportional to the touch height. Example: with Max 100, Height
                    // 400 and a touch at y 100, progress is 25.
                    Progress = (int)(Max * e.GetY() / Height);

                    break;

                case MotionEventActions.Move:
                    Progress = (int)(Max * e.GetY() / Height);

                    break;

                case MotionEventActions.Up:
                    Selected = false;
                    Pressed = false;
                    Progress = (int)(Max * e.GetY() / Height);

                    break;

                case MotionEventActions.Cancel:
                    Selected = false;
                    Pressed = false;
                    break;

            }

            return true;

        }

        /// <summary>
        /// The base measures itself as a horizontal bar with the specs swapped, and the result is
        /// then swapped back. For example, a base result of 300 by 40 becomes a view 40 wide and
        /// 300 tall.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(heightMeasureSpec, widthMeasureSpec);

            SetMeasuredDimension(MeasuredHeight, MeasuredWidth);

        }

        protected override void OnDraw(Canvas canvas)
        {
            // After the clockwise turn, the bar's x axis points down. Translating by the width
            // moves the drawing back inside the view.
            canvas.Rotate(90);

            canvas.Translate(0, -Width);

            base.OnDraw(canvas);

        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {

            // The base always gets swapped sizes, so it lays out its track along the view's
            // height.
            base.OnSizeChanged(h, w, oldh, oldw);

        }

    }
}
