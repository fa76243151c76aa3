// The Android stand-in: Android.Views — views keep their state (id, visibility, enabled, children, tags);
// listeners fire when the device acts; nothing is measured or drawn.
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Device;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17,
        Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119
    }

    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }

    public enum WindowFeatures { NoTitle = 1, ActionBar = 8 }

    [Flags]
    public enum SoftInput { StateUnspecified = 0, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }

    [Flags]
    public enum WindowManagerFlags { Fullscreen = 1024, KeepScreenOn = 128, DimBehind = 2, NotFocusable = 8, NotTouchable = 16, LayoutInScreen = 256, TranslucentStatus = 67108864, DrawsSystemBarBackgrounds = unchecked((int)0x80000000), Secure = 8192 }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255, PointerIndexMask = 65280, PointerIndexShift = 8 }

    public class MotionEvent : Java.Lang.Object
    {
        /// <summary>
        /// X and Y equal RawX and RawY here; Android gives X and Y relative to the view that
        /// receives the event.
        /// </summary>
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; ActionMasked = action; X = RawX = x; Y = RawY = y; }
        public MotionEventActions Action { get; }
        public MotionEventActions ActionMasked { get; }
        public float RawX { get; }
        public float RawY { get; }
        private float X { get; }
        private float Y { get; }
        public float GetX() => X;
        public float GetY() => Y;
        public float GetX(int pointerIndex) => X;
        public float GetY(int pointerIndex) => Y;
        /// <summary>
        /// Every pointer index gives id 0, so the pointers of a multi-touch are not told apart as
        /// on Android.
        /// </summary>
        public int GetPointerId(int pointerIndex) => 0;
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);
        public static MotionEvent Obtain(MotionEvent other) => new MotionEvent(other.Action, other.X, other.Y);
    }

    public interface IViewParent : Android.Runtime.IJavaObject
    {
        IViewParent Parent { get; }
        void RequestLayout();
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext) { }
    }

    public class View : Java.Lang.Object
    {
        private ViewStates visibility;
        private Dictionary<int, Java.Lang.Object> keyedTags;
        private IOnClickListener clickListener;
        private IOnTouchListener touchListener;

        public View(Context context) { Context = context; }
        /// <summary>
        /// The attributes and style arguments are ignored; Android applies them to the new view.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { }
        protected View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; private set; }
        public virtual int Id { get; set; } = -1;
        public IViewParent Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public virtual bool Selected { get; set; }
        public virtual bool Pressed { get; set; }
        public float Alpha { get; set; } = 1;
        public float Rotation { get; set; }
        public float Z { get; set; }
        public Drawable Background { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int MinimumWidth { get; private set; }
        public int MinimumHeight { get; private set; }
        public bool DrawingCacheEnabled { get; set; }
        /// <summary>A blank bitmap of the view's size while the cache is on (nothing is drawn on this device).</summary>
        public Bitmap DrawingCache => DrawingCacheEnabled ? Bitmap.CreateBitmap(Math.Max(1, Width), Math.Max(1, Height), Bitmap.Config.Argb8888) : null;
        /// <summary>
        /// Left is always 0 and Top changes only through PlaceRow; on Android both come from the
        /// parent's layout pass.
        /// </summary>
        public int Left => 0;
        public int Top { get; private set; }
        public int Right => Width;
        public int Bottom => Top + Height;
        public int Width => MeasuredWidth;
        public int Height => MeasuredHeight;
        /// <summary>The part of the window the user sees: the whole screen (the soft keyboard covers nothing).</summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect) => outRect.Set(0, 0, AndroidDevice.Current.Metrics.WidthPixels, AndroidDevice.Current.Metrics.HeightPixels);
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public Resources Resources => Context.Resources;
        public Android.OS.IBinder WindowToken => Window != null ? Android.OS.Binder.WindowToken : null;
        public bool IsFocused => Window?.FocusedView == this;
        public bool HasFocus => IsFocused;
        /// <summary>
        /// A new Handler on the main looper at every call, never null; Android gives null while the
        /// view is not attached to a window.
        /// </summary>
        public Android.OS.Handler Handler => new Android.OS.Handler(Android.OS.Looper.MainLooper);
        private ViewTreeObserver viewTreeObserver;
        public ViewTreeObserver ViewTreeObserver => viewTreeObserver ??= new ViewTreeObserver();

        /// <summary>The window the view hangs in, when it is attached.</summary>
        internal Window Window { get { View v = this; while (v.Parent is View p) v = p; return (v as Window.DecorFrame)?.Owner; } }

        public virtual ViewStates Visibility
        {
            get => visibility;
            set => visibility = value;
        }

        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        /// <summary>What a tap does: the touch listener sees down and up, then the click listeners run.</summary>
        public virtual bool PerformClick()
        {
            if (clickListener != null) clickListener.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return clickListener != null || Click != null;
        }


        internal bool DispatchTouch(MotionEvent e)
        {
            // The touch listener runs even when Enabled is false; Android calls it only for an
            // enabled view.
            if (touchListener != null && touchListener.OnTouch(this, e)) return true;
            if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
            return OnTouchEvent(e);
        }

        /// <summary>
        /// Returns false for every view; Android's default consumes touches on clickable views and
        /// turns a tap into PerformClick.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual bool DispatchTouchEvent(MotionEvent e) => DispatchTouch(e);

        public virtual bool RequestFocus()
        {
            var w = Window;
            // Focusable and Visibility are not checked, so any attached view takes focus; Android
            // refuses focus to views that are not focusable or not visible.
            if (w == null) return false;
            var old = w.FocusedView;
            if (old == this) return true;
            w.FocusedView = this;
            old?.OnFocusChanged(false);
            OnFocusChanged(true);
            return true;
        }
        public virtual void ClearFocus()
        {
            var w = Window;
            if (w?.FocusedView == this) { w.FocusedView = null; OnFocusChanged(false); }
        }
        private void OnFocusChanged(bool hasFocus)
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));
        }
        /// <summary>
        /// A ViewGroup searches only its descendants, so a focused group gives null; Android's
        /// findFocus returns the group itself.
        /// </summary>
        public View FindFocus() => this is ViewGroup g ? g.Descendants().FirstOrDefault(v => v.IsFocused) : (IsFocused ? this : null);

        public View FindViewById(int id) => FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        public Java.Lang.Object GetTag(int key) => keyedTags != null && keyedTags.TryGetValue(key, out var v) ? v : null;
        public void SetTag(int key, Java.Lang.Object tag) => (keyedTags ??= new Dictionary<int, Java.Lang.Object>())[key] = tag;

        /// <summary>
        /// The resource is not loaded: the background is a transparent ColorDrawable that only
        /// records the id, where Android shows the drawable.
        /// </summary>
        public void SetBackgroundResource(int resId) => Background = new ColorDrawable(Color.Transparent) { ResourceId = resId };
        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public void SetBackgroundDrawable(Drawable d) => Background = d;
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void SetMinimumWidth(int w) => MinimumWidth = w;
        public void SetMinimumHeight(int h) => MinimumHeight = h;
        public void SetZ(float z) => Z = z;
        /// <summary>
        /// Does nothing; Android moves the view to the end of its parent's children, which changes
        /// the GetChildAt order.
        /// </summary>
        public void BringToFront() { }
        public void Invalidate() { }
        public void PostInvalidate() { }
        public virtual void RequestLayout() { }
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        /// <summary>
        /// Takes the spec's size in every mode; Android's default uses the suggested minimum size
        /// when the mode is Unspecified.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) => SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
        /// <summary>A list places its row: at this top, with this size.</summary>
        internal void PlaceRow(int top, int width, int height) { Top = top; SetMeasuredDimension(width, height); }
        /// <summary>
        /// Does nothing: the bounds stay as they are and OnLayout and OnSizeChanged are not called,
        /// unlike Android, which sets the bounds and calls both.
        /// </summary>
        public void Layout(int l, int t, int r, int b) { }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnDraw(Canvas canvas) { }
        /// <summary>
        /// Draws only the view itself through OnDraw; Android's Draw also paints the background and
        /// the children.
        /// </summary>
        public virtual void Draw(Canvas canvas) => OnDraw(canvas);
        protected virtual void OnFinishInflate() { }
        internal void PerformFinishInflate() => OnFinishInflate();
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        public virtual void DispatchWindowFocusChanged(bool hasFocus) { }

        /// <summary>Animations end at once: nothing moves on this device.</summary>
        public void StartAnimation(Android.Views.Animations.Animation animation) => animation?.RunToEnd();
        public void ClearAnimation() { }

        public bool Post(Action action) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(action);
        public bool Post(Java.Lang.IRunnable action) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(action);
        public bool PostDelayed(Action action, long delayMillis) => new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(action, delayMillis);

        public interface IOnClickListener : Android.Runtime.IJavaObject { void OnClick(View v); }
        public interface IOnTouchListener : Android.Runtime.IJavaObject { bool OnTouch(View v, MotionEvent e); }

        public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }
        public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }

        public static class MeasureSpec
        {
            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
        }
    }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = unchecked((int)0x80000000) }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);
        IViewParent IViewParent.Parent => Parent;
        /// <summary>
        /// The request is ignored here; Android records it and passes it up to the parent.
        /// </summary>
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;
        /// <summary>A child's measure spec from its parent's, the padding and the child's wish (px, MatchParent or WrapContent), as Android works it out.</summary>
        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            var mode = (MeasureSpecMode)(spec & unchecked((int)0xC0000000));
            if (childDimension >= 0) return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
            var childMode = mode == MeasureSpecMode.Unspecified ? mode : mode == MeasureSpecMode.Exactly && childDimension == LayoutParams.MatchParent ? mode : MeasureSpecMode.AtMost;
            return MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasureSpec.GetSize(spec) - padding), childMode);
        }

        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            // Every kind below defaults to WrapContent by WrapContent; on Android a vertical
            // LinearLayout gives MatchParent width and a plain ViewGroup gives LayoutParams
            // without margins.
            child.Parent = this;
            // As Android's generateDefaultLayoutParams: a child added without layout params gets its parent's kind.
            child.LayoutParameters ??= this switch
            {
                Android.Widget.LinearLayout => new Android.Widget.LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent),
                Android.Widget.RelativeLayout => new Android.Widget.RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent),
                Android.Widget.FrameLayout => new Android.Widget.FrameLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent),
                _ => new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent),
            };
            // An index past the end appends here, where Android throws IndexOutOfBoundsException.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
        }
        public virtual void AddView(View child, LayoutParams lp) { child.LayoutParameters = lp; AddView(child, -1); }
        public virtual void AddView(View child, int index, LayoutParams lp) { child.LayoutParameters = lp; AddView(child, index); }
        public virtual void AddView(View child, int width, int height) { child.LayoutParameters = new LayoutParams(width, height); AddView(child, -1); }
        public virtual void RemoveView(View child) { if (children.Remove(child)) Detach(child); }
        public virtual void RemoveAllViews() { foreach (var c in children.ToArray()) Detach(c); children.Clear(); }
        private static void Detach(View child) { child.ClearFocus(); child.Parent = null; }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in children.ToArray())
            {
                var v = c.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

        internal IEnumerable<View> Children => children.ToArray();
        internal IEnumerable<View> Descendants() => children.ToArray().SelectMany(c => c is ViewGroup g ? new[] { c }.Concat(g.Descendants()) : new[] { c });
        internal IEnumerable<View> SelfAndDescendants() => new View[] { this }.Concat(Descendants());

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;
        private LayoutInflater(Context context) { this.context = context; }
        public Context Context => context;
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public static LayoutInflater FromContext(Context context) => From(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => LayoutInflation.Inflate(context, resource, root, attachToRoot);
    }

    /// <summary>A window: the decor view (a frame holding the content frame with id android:id/content) of an activity or dialog.</summary>
    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            Context = context;
            Decor = new DecorFrame(context, this);
            ContentParent = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content };
            Decor.AddView(ContentParent);
        }

        internal sealed class DecorFrame : Android.Widget.FrameLayout
        {
            public DecorFrame(Context context, Window owner) : base(context) { Owner = owner; }
            public Window Owner { get; }
        }

        internal DecorFrame Decor { get; }
        internal ViewGroup ContentParent { get; }
        internal View FocusedView { get; set; }
        /// <summary>A dismissed dialog's window: its views are off the screen, so its lists (like lists in no window) lay out no rows.</summary>
        internal bool Dismissed { get; set; }
        public Context Context { get; }
        public View DecorView => Decor;
        public View CurrentFocus => FocusedView;
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public int StatusBarColor { get; private set; }
        public void SetStatusBarColor(Color color) => StatusBarColor = color.ToArgb();
        public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;
        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetSoftInputMode(SoftInput mode) => Attributes.SoftInputMode = mode;
        public void SetWindowAnimations(int resId) => Attributes.WindowAnimations = resId;
        public void SetBackgroundDrawable(Drawable drawable) => Decor.Background = drawable;
        public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
        public T FindViewById<T>(int id) where T : View => Decor.FindViewById<T>(id);
        /// <summary>
        /// The view keeps its own layout params, or gets WrapContent ones from AddView; Android's
        /// setContentView(View) sets MatchParent by MatchParent.
        /// </summary>
        public void SetContentView(View view) { ContentParent.RemoveAllViews(); ContentParent.AddView(view); }
        public void SetContentView(int layoutResID) { ContentParent.RemoveAllViews(); LayoutInflater.From(Context).Inflate(layoutResID, ContentParent, true); }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public GravityFlags Gravity { get; set; }
        public WindowManagerFlags Flags { get; set; }
        public Format Format { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public float Alpha { get; set; } = 1;
        public int WindowAnimations { get; set; }
        public SoftInput SoftInputMode { get; set; }
    }

    public interface IWindowManager : Android.Runtime.IJavaObject
    {
        Display DefaultDisplay { get; }
        void AddView(View view, ViewGroup.LayoutParams lp);
        void RemoveView(View view);
        void UpdateViewLayout(View view, ViewGroup.LayoutParams lp);
    }

    public class Display : Java.Lang.Object
    {
        public int Width => AndroidDevice.Current.Metrics.WidthPixels;
        public int Height => AndroidDevice.Current.Metrics.HeightPixels;
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics) => AndroidDevice.Current.Metrics.CopyTo(outMetrics);
        public void GetSize(Point outSize) { outSize.X = Width; outSize.Y = Height; }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeFlagNoFullscreen = 33554432 }
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    public enum ShowFlags { Implicit = 1, Forced = 2 }

    /// <summary>The soft keyboard: the device has none to show; it only remembers whether it was asked to.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool IsActive { get; private set; }
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) { IsActive = false; return true; }
        public bool ShowSoftInput(View view, ShowFlags flags) { IsActive = true; return true; }
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsActive = !IsActive;
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public bool FillAfter { get; set; }
        public IInterpolator Interpolator { get; set; }
        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        public void Cancel() { }
        public void Reset() { }
        public void Start() { }

        /// <summary>An animation here starts and ends at once (the device shows states, not motion).</summary>
        internal void RunToEnd()
        {
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
        public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
    }

    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }
    }
    public class RotateAnimation : Animation
    {
        public RotateAnimation(float fromDegrees, float toDegrees) { }
        public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
    }
    public class AlphaAnimation : Animation { public AlphaAnimation(float fromAlpha, float toAlpha) { } }

    public static class AnimationUtils
    {
        /// <summary>
        /// The id is not read: each call gives a new plain Animation with no duration, where
        /// Android builds the animation the resource describes.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }

    public interface IInterpolator : Android.Runtime.IJavaObject { }
    public class LinearInterpolator : Java.Lang.Object, IInterpolator { }
}
