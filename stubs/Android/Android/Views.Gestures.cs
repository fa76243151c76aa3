// The Android stand-in: Android.Views gestures and layout notices — GestureDetector turns the device's touches into
// taps and double taps, ViewConfiguration gives the touch slop, ViewTreeObserver tells its listeners of the layout
// pass that follows a view's attaching (one pass: nothing is measured again on this device).
using Android.Content;

namespace Android.Views
{
    public class ViewConfiguration : Java.Lang.Object
    {
        private readonly float density;
        private ViewConfiguration(Context context) { density = context.Resources.DisplayMetrics.Density; }
        public static ViewConfiguration Get(Context context) => new ViewConfiguration(context);
        /// <summary>How far a finger moves before a touch counts as a drag: 8 dp, as on Android.</summary>
        public int ScaledTouchSlop => (int)(8 * density + 0.5f);
        public static int DoubleTapTimeout => 300;
    }

    public class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener listener;
        private readonly Android.OS.Handler handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);
        private MotionEvent down;
        private DateTime lastTapUp = DateTime.MinValue;
        private Action pendingConfirm;

        public GestureDetector(IOnGestureListener listener) { this.listener = listener; }
        public GestureDetector(Context context, IOnGestureListener listener) : this(listener) { }

        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    down = MotionEvent.Obtain(e);
                    return listener.OnDown(e);
                // Unlike Android, which calls OnSingleTapUp only when the finger stayed within the
                // touch slop, this stub counts every Up after a Down as a tap, since it never
                // tracks moves.
                case MotionEventActions.Up:
                    if (down == null) return false;
                    bool handled = listener.OnSingleTapUp(e);
                    var doubleTap = listener as IOnDoubleTapListener;
                    // Android calls OnDoubleTap on the second tap's Down and skips OnSingleTapUp
                    // for that tap. This stub calls OnDoubleTap on the second Up, after
                    // OnSingleTapUp, and does not check how far apart the two taps are.
                    if (doubleTap != null && pendingConfirm != null && (DateTime.UtcNow - lastTapUp).TotalMilliseconds <= ViewConfiguration.DoubleTapTimeout)
                    {
                        handler.RemoveCallbacks(pendingConfirm);
                        pendingConfirm = null;
                        return doubleTap.OnDoubleTap(e) | handled;
                    }
                    lastTapUp = DateTime.UtcNow;
                    if (doubleTap != null)
                    {
                        var tap = MotionEvent.Obtain(e);
                        pendingConfirm = () => { pendingConfirm = null; doubleTap.OnSingleTapConfirmed(tap); };
                        handler.PostDelayed(pendingConfirm, ViewConfiguration.DoubleTapTimeout);
                    }
                    return handled;
                default:
                    return false;
            }
        }

        public interface IOnGestureListener : Android.Runtime.IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : Android.Runtime.IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);
            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
            public virtual bool OnDoubleTap(MotionEvent e) => false;
            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }
    }

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        private readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();
        internal ViewTreeObserver() { }

        /// <summary>The listener hears of the layout pass that runs once the current work on the UI thread is done.</summary>
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener)
        {
            listeners.Add(listener);
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => { if (listeners.Contains(listener)) listener.OnGlobalLayout(); });
        }
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => listeners.Remove(listener);

        public interface IOnGlobalLayoutListener : Android.Runtime.IJavaObject { void OnGlobalLayout(); }
    }
}
