/*
 * Abstract popup base: the main constructor stores the content view and its context and passes
 * extra arguments to beforeInitWeNeedSomeParams. It then enables touch, focus and dismissal by an
 * outside touch, and calls initViews, initEvents and init in that order. These hooks run inside
 * the base constructor, before any subclass constructor body has run.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Runtime;
using Java.Interop;

namespace LORDAVIO.Client.Android
{
    public abstract class BasePopupWindowForListView<T> : PopupWindow, View.IOnTouchListener
    {
        protected View mContentView;
        protected Context context;

        protected System.Collections.Generic.List<T> mDatas;
        public BasePopupWindowForListView(View contentView, int width, int height, bool focusable) : this(contentView, width, height, focusable, null)
        {

        }

        /// <summary>
        /// The shorter constructors funnel into the last one with null data and an empty argument
        /// array, so the parameter hook still runs, with zero arguments.
        /// </summary>
        public BasePopupWindowForListView(View contentView, int width, int height, bool focusable, System.Collections.Generic.List<T> mDatas) : this(contentView, width, height, focusable, mDatas, new object[] { })
        {

        }

        public BasePopupWindowForListView(View contentView, int width, int height, bool focusable, System.Collections.Generic.List<T> mDatas, params Object[] objects) : base(contentView, width, height, focusable)
        {
            this.mContentView = contentView;
            context = contentView.Context;
            // mDatas stays null unless a non-null list is passed.
            if (mDatas != null)
                this.mDatas = mDatas;

            if (objects != null)
                beforeInitWeNeedSomeParams(objects);

            SetBackgroundDrawable(new BitmapDrawable());

            this.Touchable = true;

            this.Focusable = true;
            this.OutsideTouchable = true;

            this.SetTouchInterceptor(this);


            initViews();
            initEvents();
            init();
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Outside touches close the popup and are consumed; returning false for anything else
            // lets normal dispatch continue.
            if (e.Action == MotionEventActions.Outside)
            {
                this.Dismiss();
                return true;
            }

            return false;
        }

        protected abstract void beforeInitWeNeedSomeParams(params Object[] objs);

        public abstract void initViews();
        public abstract void initEvents();
        public abstract void init();

        public View findViewById(int id)
        {
            return mContentView.FindViewById(id);
        }

        protected static int dpToPx(Context context, int dp)
        {
            // Adding 0.5 before the int cast rounds positive results to nearest: density 1.5 and
            // 15 dp give 22.5 + 0.5 = 23 px.
            return (int)(context.Resources.DisplayMetrics.Density * dp + 0.5f);
        }
    }
}
