// The Android stand-in: Java.Util and java.lang.String.format as the app calls them.
using System.Globalization;
using System.Text.RegularExpressions;

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        private readonly CultureInfo culture;
        public Locale(string language) : this(language, "") { }
        public Locale(string language, string country) { culture = CultureInfo.GetCultureInfo(string.IsNullOrEmpty(country) ? language : language + "-" + country); }
        private Locale(CultureInfo c) { culture = c; }
        public static Locale Default => new Locale(CultureInfo.CurrentCulture);
        public static Locale English => new Locale("en");
        public string Language => culture.TwoLetterISOLanguageName;
        public string Country => culture.Name.Contains('-') ? culture.Name.Substring(culture.Name.IndexOf('-') + 1) : "";
        public override string ToString() => culture.Name.Replace('-', '_');
    }

    /// <summary>java.util.List as the app calls it (a list of Java objects).</summary>
    public interface IList : Android.Runtime.IJavaObject
    {
        bool Add(Java.Lang.Object item);
        Java.Lang.Object Get(int index);
        int Size();
        void Clear();
    }

    public class ArrayList : Java.Lang.Object, IList
    {
        private readonly List<Java.Lang.Object> items = new List<Java.Lang.Object>();
        public bool Add(Java.Lang.Object item) { items.Add(item); return true; }
        public Java.Lang.Object Get(int index) => items[index];
        public int Size() => items.Count;
        public void Clear() => items.Clear();
    }

    /// <summary>java.util.TimerTask: a task that a Timer runs once or at a fixed rate until it is cancelled.</summary>
    public abstract class TimerTask : Java.Lang.Object, Java.Lang.IRunnable
    {
        internal volatile bool cancelled;
        public abstract void Run();
        public virtual bool Cancel() { bool was = !cancelled; cancelled = true; return was; }
    }

    /// <summary>java.util.Timer: runs its tasks on its own background thread.</summary>
    public class Timer : Java.Lang.Object
    {
        private readonly List<System.Threading.Timer> timers = new List<System.Threading.Timer>();
        private bool cancelled;

        public void Schedule(TimerTask task, long delay) => Start(task, delay, System.Threading.Timeout.Infinite);
        public void Schedule(TimerTask task, long delay, long period) => Start(task, delay, period);
        public void ScheduleAtFixedRate(TimerTask task, long delay, long period) => Start(task, delay, period);

        private void Start(TimerTask task, long delay, long period)
        {
            lock (timers)
            {
                if (cancelled) throw new Java.Lang.IllegalStateException("Timer already cancelled.");
                System.Threading.Timer t = null;
                // Each callback runs on a thread-pool thread, so different tasks can run at the
                // same time; the lock only keeps one task from overlapping itself. Java's Timer
                // runs all its tasks one after another on a single thread.
                t = new System.Threading.Timer(_ => { lock (task) { if (task.cancelled || cancelled) { t?.Dispose(); return; } task.Run(); } }, null, delay, period);
                timers.Add(t);
            }
        }

        public void Cancel() { lock (timers) { cancelled = true; foreach (var t in timers) t.Dispose(); timers.Clear(); } }
        /// <summary>
        /// Purge removes nothing and always gives 0, while Java's Timer drops cancelled tasks from
        /// its queue and returns how many it removed.
        /// </summary>
        public int Purge() => 0;
    }
}

namespace Java.Lang
{
    /// <summary>java.lang.String.format: %s %d %f (with positions like %1$s) turned into .NET formatting.</summary>
    internal static class JavaFormat
    {
        public static string Format(string format, object[] args)
        {
            int next = 0;
            return Regex.Replace(format, @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.(\d+))?([sdfx%n])", m =>
            {
                var conv = m.Groups[3].Value;
                if (conv == "%") return "%";
                if (conv == "n") return "\n";
                int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                var arg = index < args.Length ? args[index] : null;
                object v = arg is ValueHolder<object> h ? h.Value : arg;
                return conv switch
                {
                    "f" => Convert.ToDouble(v?.ToString(), CultureInfo.InvariantCulture).ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value : "6"), CultureInfo.InvariantCulture),
                    "x" => Convert.ToInt64(v?.ToString()).ToString("x"),
                    _ => v?.ToString() ?? "null",
                };
            });
        }
    }
}
