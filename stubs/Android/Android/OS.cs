// The Android stand-in: Android.OS — Looper/Handler/Message on real threads (one main UI thread), Bundle, Build, PowerManager.
using System.Linq;
using System.Threading;

namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject { }

    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic] private static Looper current;
        private static Looper main;
        private readonly List<Message> queue = new List<Message>();
        private long sequence;
        private bool quitting;
        private bool idleRan;

        private readonly System.Threading.Thread thread;
        private Looper() { thread = System.Threading.Thread.CurrentThread; Thread = new Java.Lang.Thread(thread); }

        public Java.Lang.Thread Thread { get; }
        public MessageQueue Queue { get; } = new MessageQueue();
        public static Looper MainLooper => main;
        public static Looper MyLooper() => current;
        public bool IsCurrentThread => thread == System.Threading.Thread.CurrentThread;

        public static void Prepare()
        {
            if (current != null) throw new Java.Lang.RuntimeException("Only one Looper may be created per thread");
            current = new Looper();
        }

        /// <summary>Makes this thread the UI thread: its looper is the main looper and awaits return to it.</summary>
        public static void PrepareMainLooper()
        {
            Prepare();
            // Called a second time from another thread, this replaces the main looper here.
            // Android throws when the main looper is already prepared.
            main = current;
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(main));
        }

        public static void Loop()
        {
            var looper = current ?? throw new Java.Lang.RuntimeException("No Looper; Looper.prepare() wasn't called on this thread.");
            while (looper.Next(Timeout.Infinite, out var msg)) looper.Dispatch(msg);
        }

        public void Quit() { lock (queue) { quitting = true; queue.Clear(); Monitor.PulseAll(queue); } }
        /// <summary>
        /// QuitSafely drops pending messages here too. Android still delivers the messages already
        /// due before the looper stops.
        /// </summary>
        public void QuitSafely() => Quit();

        internal void Enqueue(Message msg, long delayMillis)
        {
            lock (queue)
            {
                if (quitting) return;
                msg.When = System.Environment.TickCount64 + Math.Max(0, delayMillis);
                msg.Sequence = sequence++;
                int i = queue.FindIndex(m => m.When > msg.When);
                queue.Insert(i < 0 ? queue.Count : i, msg);
                Monitor.PulseAll(queue);
            }
        }

        internal void Remove(Func<Message, bool> match) { lock (queue) queue.RemoveAll(m => match(m)); }
        internal bool Has(Func<Message, bool> match) { lock (queue) return queue.Any(match); }

        /// <summary>Takes the next due message, waiting up to timeout ms; false when the looper quit or the time ran out.</summary>
        internal bool Next(int timeoutMillis, out Message msg)
        {
            long deadline = timeoutMillis == Timeout.Infinite ? long.MaxValue : System.Environment.TickCount64 + timeoutMillis;
            lock (queue)
            {
                while (true)
                {
                    msg = null;
                    if (quitting) return false;
                    long now = System.Environment.TickCount64;
                    if (queue.Count > 0 && queue[0].When <= now)
                    {
                        msg = queue[0];
                        queue.RemoveAt(0);
                        idleRan = false;
                        return true;
                    }
                    // The queue has gone idle: its idle handlers run once, as the next message.
                    if (!idleRan && Queue.HasIdleHandlers)
                    {
                        idleRan = true;
                        msg = new Message { Callback = Queue.RunIdleHandlers };
                        return true;
                    }
                    long wake = queue.Count > 0 ? Math.Min(queue[0].When, deadline) : deadline;
                    if (now >= deadline) return false;
                    Monitor.Wait(queue, wake == long.MaxValue ? Timeout.Infinite : (int)Math.Min(int.MaxValue, Math.Max(1, wake - now)));
                }
            }
        }

        internal void Dispatch(Message msg)
        {
            try
            {
                if (msg.Callback != null) msg.Callback();
                else msg.Target?.DispatchMessage(msg);
            }
            catch (Exception e) { Crash(e); }
        }

        /// <summary>An exception the app let escape on the UI thread: on a phone the app dies; here the hook runs and the device goes on.</summary>
        internal static void Crash(Exception e)
        {
            Android.Runtime.AndroidEnvironment.Raise(e);
            Console.Error.WriteLine("[android] uncaught exception on the UI thread: " + e);
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper looper;
            public LooperSynchronizationContext(Looper looper) { this.looper = looper; }
            public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(new Message { Callback = () => d(state) }, 0);
            public override void Send(SendOrPostCallback d, object state)
            {
                if (looper.IsCurrentThread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                looper.Enqueue(new Message { Callback = () => { try { d(state); } finally { done.Set(); } } }, 0);
                done.Wait();
            }
        }
    }

    /// <summary>A looper's queue as seen by the app: idle handlers run when it has no message due.</summary>
    public sealed class MessageQueue : Java.Lang.Object
    {
        private readonly List<IIdleHandler> idleHandlers = new List<IIdleHandler>();
        public void AddIdleHandler(IIdleHandler handler) { lock (idleHandlers) idleHandlers.Add(handler); }
        public void RemoveIdleHandler(IIdleHandler handler) { lock (idleHandlers) idleHandlers.Remove(handler); }
        internal bool HasIdleHandlers { get { lock (idleHandlers) return idleHandlers.Count > 0; } }
        internal void RunIdleHandlers()
        {
            IIdleHandler[] handlers;
            lock (idleHandlers) handlers = idleHandlers.ToArray();
            foreach (var h in handlers)
                if (!h.QueueIdle()) RemoveIdleHandler(h);
        }
        public interface IIdleHandler : Android.Runtime.IJavaObject { bool QueueIdle(); }
    }

    public class Message : Java.Lang.Object
    {
        public int What { get; set; }
        public Java.Lang.Object Obj { get; set; }
        public Bundle Data { get; set; } = new Bundle();
        public Handler Target { get; set; }
        internal Action Callback { get; set; }
        internal object CallbackKey { get; set; }
        internal long When { get; set; }
        internal long Sequence { get; set; }
        public static Message Obtain() => new Message();
        public static Message Obtain(Handler h, int what) => new Message { Target = h, What = what };
        public static Message Obtain(Handler h, int what, Java.Lang.Object obj) => new Message { Target = h, What = what, Obj = obj };
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Action<Message> handler;
        private readonly ICallback callback;

        public interface ICallback : Android.Runtime.IJavaObject { bool HandleMessage(Message msg); }

        public Handler() : this(Looper.MyLooper() ?? throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()")) { }
        public Handler(Looper looper) { Looper = looper ?? throw new Java.Lang.NullPointerException("looper"); }
        public Handler(Action<Message> handler) : this() { this.handler = handler; }
        public Handler(Looper looper, Action<Message> handler) : this(looper) { this.handler = handler; }
        public Handler(Looper looper, ICallback callback) : this(looper) { this.callback = callback; }

        public Looper Looper { get; }

        public virtual void HandleMessage(Message msg) => handler?.Invoke(msg);
        public virtual void DispatchMessage(Message msg) { if (callback == null || !callback.HandleMessage(msg)) HandleMessage(msg); }

        public bool Post(Action action) => PostDelayed(action, 0);
        public bool Post(Java.Lang.IRunnable r) => PostDelayed(r, 0);
        public bool PostDelayed(Action action, long delayMillis) => Send(new Message { Target = this, Callback = action, CallbackKey = action }, delayMillis);
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) => Send(new Message { Target = this, Callback = r.Run, CallbackKey = r }, delayMillis);
        public void RemoveCallbacks(Action action) => Looper.Remove(m => m.Target == this && Equals(m.CallbackKey, action));
        public void RemoveCallbacks(Java.Lang.IRunnable r) => Looper.Remove(m => m.Target == this && ReferenceEquals(m.CallbackKey, r));
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => Looper.Remove(m => m.Target == this && (token == null || ReferenceEquals(m.Obj, token)));

        public bool SendMessage(Message msg) => SendMessageDelayed(msg, 0);
        public bool SendMessageDelayed(Message msg, long delayMillis) { msg.Target = this; return Send(msg, delayMillis); }
        public bool SendEmptyMessage(int what) => SendMessage(new Message { What = what });
        public bool SendEmptyMessageDelayed(int what, long delayMillis) => SendMessageDelayed(new Message { What = what }, delayMillis);
        public Message ObtainMessage() => new Message { Target = this };
        public Message ObtainMessage(int what) => new Message { Target = this, What = what };
        public Message ObtainMessage(int what, Java.Lang.Object obj) => new Message { Target = this, What = what, Obj = obj };

        /// <summary>
        /// This always returns true here, even when the looper is quitting and Enqueue dropped the
        /// message. Android returns false in that case.
        /// </summary>
        private bool Send(Message msg, long delayMillis) { Looper.Enqueue(msg, delayMillis); return true; }
    }

    public class HandlerThread : Java.Lang.Thread
    {
        private readonly ManualResetEventSlim ready = new ManualResetEventSlim();
        private Looper looper;
        public HandlerThread(string name) { Name = name; }
        public string Name { get; }
        public override void Run()
        {
            Looper.Prepare();
            looper = Looper.MyLooper();
            ready.Set();
            Looper.Loop();
        }
        /// <summary>
        /// This waits with no time limit for Run to prepare the looper, so a thread that was never
        /// started blocks the caller. Android returns null when the thread is not alive.
        /// </summary>
        public Looper Looper { get { ready.Wait(); return looper; } }
        public bool Quit() { Looper.Quit(); return true; }
        /// <summary>
        /// As with Looper here, safe quitting discards pending messages like Quit does.
        /// </summary>
        public bool QuitSafely() => Quit();
    }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle other) { foreach (var kv in other.Values) Values[kv.Key] = kv.Value; }
        public bool ContainsKey(string key) => Values.ContainsKey(key);
        public bool IsEmpty => Values.Count == 0;
        public int Size() => Values.Count;
        public void Remove(string key) => Values.Remove(key);
        public void PutAll(Bundle other) { foreach (var kv in other.Values) Values[kv.Key] = kv.Value; }
        public void PutString(string key, string value) => Values[key] = value;
        public void PutInt(string key, int value) => Values[key] = value;
        public void PutLong(string key, long value) => Values[key] = value;
        public void PutBoolean(string key, bool value) => Values[key] = value;
        public void PutFloat(string key, float value) => Values[key] = value;
        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public long GetLong(string key) => Get(key, 0L);
        public long GetLong(string key, long defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public float GetFloat(string key) => Get(key, 0f);
        public string[] GetStringArray(string key) => Get<string[]>(key, null);
        public T GetParcelable<T>(string key) where T : class => Get<T>(key, null);
        public Java.Lang.Object GetParcelable(string key) => Get<Java.Lang.Object>(key, null);
        public Java.Lang.Object Get(string key) => Values.TryGetValue(key, out var v) ? v as Java.Lang.Object ?? (v == null ? null : new Java.Lang.ValueHolder<object>(v)) : null;
        internal T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
    }

    public interface IBinder : Android.Runtime.IJavaObject { }
    public class Binder : Java.Lang.Object, IBinder { internal static readonly Binder WindowToken = new Binder(); }

    public enum BuildVersionCodes { JellyBeanMr1 = 17, Kitkat = 19, Lollipop = 21, M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33, UpsideDownCake = 34 }

    public static class Build
    {
        /// <summary>
        /// The build fields are fixed strings in this stub. On Android they come from the device's
        /// build properties.
        /// </summary>
        public static string Manufacturer => "LORDAVIO";
        public static string Model => "Stand-in device";
        public static string Brand => "LORDAVIO";
        public static string Device => "standin";
        public static string Product => "standin";
        public static class VERSION
        {
            /// <summary>
            /// The SDK level is fixed at UpsideDownCake (34) here. Android reports the level of the
            /// running OS.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
            public static string Release => "14";
            public static string Sdk => ((int)SdkInt).ToString();
        }
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;
        /// <summary>Android kills the process; the stand-in only reports it so the device keeps running.</summary>
        public static void KillProcess(int pid) => Console.Error.WriteLine($"[android] Process.killProcess({pid}) ignored by the stand-in");
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";
        /// <summary>
        /// External storage is always mounted here. Android reports its actual state, such as
        /// removed or unmounted.
        /// </summary>
        public static string ExternalStorageState => MediaMounted;
        public static Java.IO.File ExternalStorageDirectory => Android.Device.AndroidDevice.Current.ExternalStorage;
    }

    [Flags]
    public enum WakeLockFlags { Partial = 1, ScreenDim = 6, ScreenBright = 10, Full = 26, AcquireCausesWakeup = 0x10000000, OnAfterRelease = 0x20000000 }

    public class PowerManager : Java.Lang.Object
    {
        /// <summary>
        /// The level and flags are ignored, so every lock only records whether it is held.
        /// </summary>
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock(tag);

        public class WakeLock : Java.Lang.Object
        {
            internal WakeLock(string tag) { Tag = tag; }
            public string Tag { get; }
            /// <summary>
            /// Wake locks are not reference-counted here: one Release clears any number of Acquire
            /// calls. Android counts them by default.
            /// </summary>
            public bool IsHeld { get; private set; }
            public void Acquire() => IsHeld = true;
            /// <summary>
            /// The timeout is ignored, so the lock stays held until Release. Android releases it
            /// when the timeout ends.
            /// </summary>
            public void Acquire(long timeout) => IsHeld = true;
            public void Release() => IsHeld = false;
        }
    }
}
