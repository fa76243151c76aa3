/*
 * A refreshable list whose rows can slide sideways to reveal a menu. OnTouchEvent follows one
 * SlideItemLayout per gesture. Down picks the row under the finger or closes a row left open. Move
 * locks the gesture to one axis and drags the row while it is horizontal. Up opens or closes the
 * menu from the drag's distance and speed. An opened row stays in mTouchView between gestures, and
 * OnItemSlide is raised whenever a row is dragged, opened or closed.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;
using Math = System.Math;
namespace LORDAVIO.Client.Android.Views
{
    public class SlideListView : RefreshListView
    {
        private float xDown = 0;
        private float yDown = 0;
        private int mTouchPosition;
        private SlideItemLayout mTouchView;
        /// <summary>
        /// Axis-lock thresholds. Initialize replaces these starting values with dip2px's results
        /// for the view's Context.
        /// </summary>
        private int MAX_Y = 5;
        private int MAX_X = 3;
        private VelocityTracker mVelocityTracker;
        public bool EnableSlideMenu { get; set; }
        private SlideItemTouchState mTouchState;

        public event EventHandler<SlideItemLayout> OnItemSlide;

        public void SetTouchView(SlideItemLayout touchView)
        {
            mTouchView = touchView;
        }

        public SlideItemLayout CurrentTounchView
        {
            get { return mTouchView; }
            set
            {
                if (value == mTouchView) return;
                mTouchView = value;
            }
        }

        #region "Constructors"

        public SlideListView(Context context) : base(context)
        {
            Initialize();
        }

        public SlideListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public SlideListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Skips Initialize, so EnableSlideMenu stays false and the thresholds keep their starting
        /// values.
        /// </summary>
        protected SlideListView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        #endregion

        private void Initialize()
        {
            MAX_X = UIHelper.Utility.dip2px(Context, MAX_X);
            MAX_Y = UIHelper.Utility.dip2px(Context, MAX_Y);
            EnableSlideMenu = true;
        }

        private void CreateVelocityTracker(MotionEvent e)
        {
            if (mVelocityTracker == null)
            {
                mVelocityTracker = VelocityTracker.Obtain();
            }
            mVelocityTracker.AddMovement(e);
        }

        private int GetScrollVelocity()
        {
            // Gives pixels per second. The absolute value is returned, so the caller takes
            // direction from the drag distance.
            mVelocityTracker.ComputeCurrentVelocity(1000);
            int velocity = (int)mVelocityTracker.GetXVelocity(-1);
            return Math.Abs(velocity);
        }

        private void RecycleVelocityTracker()
        {
            mVelocityTracker.Recycle();
            mVelocityTracker = null;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return base.OnInterceptTouchEvent(ev);
        }


        public override bool DispatchTouchEvent(MotionEvent e)
        {
            return base.DispatchTouchEvent(e);
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            if (EnableSlideMenu)
            {
                // With no captured row, every event except Down goes straight to the base list, so
                // ordinary scrolling is untouched.
                if (ev.Action != MotionEventActions.Down && mTouchView == null)
                    return base.OnTouchEvent(ev);
                CreateVelocityTracker(ev);
                switch (ev.Action)
                {
                    case MotionEventActions.Down:
                        var lastPosition = mTouchPosition;

                        xDown = ev.GetX();
                        yDown = ev.GetY();
                        mTouchState = SlideItemTouchState.TOUCH_STATE_NONE;

                        mTouchPosition = PointToPosition((int)xDown, (int)yDown);
                        // A Down on the same row whose menu is open re-enters horizontal mode at
                        // once, so that row can be dragged closed.
                        if (lastPosition == mTouchPosition && mTouchView != null && mTouchView.IsMenuOpen)
                        {
                            mTouchState = SlideItemTouchState.TOUCH_STATE_X;
                            return true;
                        }
                        // Turns the adapter position into a child index. With no row under the
                        // finger, no SlideItemLayout is found and the Down reaches the base list.
                        var view = GetChildAt(mTouchPosition - FirstVisiblePosition);
                        // A Down elsewhere while a menu is open only closes that menu. It returns
                        // without calling the base list, so the tap does not act on a row.
                        if (mTouchView != null && mTouchView.IsMenuOpen)
                        {
                            mTouchView.SmoothCloseMenu();
                            if (OnItemSlide != null)
                                OnItemSlide(this, mTouchView); //fire event slide
                            mTouchView = null;
                            return false;
                        }
                        if (view is SlideItemLayout)
                        {
                            mTouchView = (SlideItemLayout)view;
                            
                            mLastY = -1; // reset
                            if (mTouchView.EnableSlide)
                                return true;
                            mTouchView = null;
                        }
                        break;
                    case MotionEventActions.Move:
                        float dx = ev.GetX() - xDown;
                        float dy = ev.GetY() - yDown;
                        
                        // With the menu closed, the margin follows the finger: a left drag of 80
                        // px gives -80. With it open, the menu width is subtracted: with a 200 px
                        // menu, a right drag of 50 px gives -150.
                        if (mTouchState == SlideItemTouchState.TOUCH_STATE_X && mTouchView != null)
                        {
                            if (!mTouchView.IsMenuOpen)
                            {
                                mTouchView.SetLeftMargin((int)dx);
                            }
                            else
                            {
                                mTouchView.SetLeftMargin((int)(dx - mTouchView.GetMenuWidth()));

                            }
                            if (OnItemSlide != null)
                                OnItemSlide(this, mTouchView); //fire event slide
                            return true;
                        }

                        // The axis is chosen once per gesture, and vertical is checked first, so a
                        // diagonal move past both thresholds scrolls. Until the horizontal lock,
                        // moves still reach the base list.
                        if (mTouchState == 0)
                        {
                            if (Math.Abs(dy) > MAX_Y)
                            {
                                mTouchState = SlideItemTouchState.TOUCH_STATE_Y;
                                mLastY = -1; // reset
                            }
                            else if (Math.Abs(dx) > MAX_X)
                            {
                                mTouchState = SlideItemTouchState.TOUCH_STATE_X;
                            }
                        }
                        break;
                    case MotionEventActions.Up:
                        float adx = ev.GetX() - xDown;

                        if (mTouchState == SlideItemTouchState.TOUCH_STATE_X && mTouchView != null)
                        {
                            // Example: with a 240 px menu, releasing at -130 px opens it (130 >
                            // 120). Releasing at -50 px opens it only after a left flick faster
                            // than 200 px/s.
                            if (-adx > mTouchView.GetMenuWidth() / 2 || (adx < 0 && GetScrollVelocity() > 200))
                            {
                                if (!mTouchView.IsMenuOpen)
                                {
                                    mTouchView.SmoothOpenMenu();
                                }
                            }
                            else
                            {
                                // Closing forgets the row, so the OnItemSlide below passes null;
                                // an opened row is kept for the next Down.
                                mTouchView.SmoothCloseMenu();
                                mTouchView = null;
                                mTouchPosition = -1;
                            }
                            RecycleVelocityTracker();
                            if (OnItemSlide != null)
                                OnItemSlide(this, mTouchView); //fire event slide
                            return true;
                        }
                        break;
                }
            }
            return base.OnTouchEvent(ev);
        }
    }
}
