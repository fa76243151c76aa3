// The Android stand-in: Android.Views.VelocityTracker, Android.Widget.ISectionIndexer and
// Android.Preferences.PreferenceManager — velocity from the movements added and the time between them;
// the default preferences are the app's "<package>_preferences" store.
using Android.Content;

namespace Android.Views
{
    public sealed class VelocityTracker : Java.Lang.Object
    {
        private readonly List<(long time, float x, float y)> moves = new List<(long, float, float)>();
        private float xVelocity, yVelocity;

        private VelocityTracker() { }
        public static VelocityTracker Obtain() => new VelocityTracker();
        /// <summary>
        /// Stamps each movement with the clock when it is added, not with the event's own time as
        /// Android does.
        /// </summary>
        public void AddMovement(MotionEvent e) => moves.Add((System.Environment.TickCount64, e.RawX, e.RawY));
        public void Clear() => moves.Clear();
        public void Recycle() => moves.Clear();

        /// <summary>Velocity over the movements added, in pixels per `units` milliseconds.</summary>
        public void ComputeCurrentVelocity(int units)
        {
            xVelocity = yVelocity = 0;
            if (moves.Count < 2) return;
            var first = moves[0];
            var last = moves[moves.Count - 1];
            long ms = Math.Max(1, last.time - first.time);
            xVelocity = (last.x - first.x) * units / ms;
            yVelocity = (last.y - first.y) * units / ms;
        }

        /// <summary>
        /// The pointer id is ignored; one velocity serves every pointer.
        /// </summary>
        public float GetXVelocity(int id) => xVelocity;
        public float GetYVelocity(int id) => yVelocity;
        public float XVelocity => xVelocity;
        public float YVelocity => yVelocity;
    }
}

namespace Android.Widget
{
    public interface ISectionIndexer : Android.Runtime.IJavaObject
    {
        Java.Lang.Object[] GetSections();
        int GetPositionForSection(int sectionIndex);
        int GetSectionForPosition(int position);
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) =>
            context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
    }
}
