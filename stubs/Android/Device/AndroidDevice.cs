// The Android stand-in: the device. It starts an app from its manifest attributes ([Application], [Activity(MainLauncher = true)])
// with a files folder, runs one UI thread (the main Looper), keeps the activity stack, dialogs, popups and toasts,
// delivers broadcasts, and takes the commands a user gives: print the screen, tap, type, pick a row, back, wait, network.
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Device
{
    public sealed class AndroidDevice
    {
        private static AndroidDevice current;
        private readonly List<Activity> activities = new List<Activity>();
        private readonly List<Dialog> dialogs = new List<Dialog>();
        private readonly List<PopupWindow> popups = new List<PopupWindow>();
        private readonly List<(Toast toast, long until)> toasts = new List<(Toast, long)>();
        private readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        private readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        private readonly string root;
        private Handler ui;
        private bool reconcilePending;

        /// <summary>A device whose app data live under <paramref name="dataFolder"/> (files/, cache/, external/).</summary>
        public AndroidDevice(string dataFolder)
        {
            root = Path.GetFullPath(dataFolder);
            current = this;
        }

        public static AndroidDevice Current => current ?? throw new InvalidOperationException("No Android device is running (create an AndroidDevice first).");

        public Assembly AppAssembly { get; private set; }
        public Application Application { get; private set; }
        public string PackageName { get; private set; } = "com.example.app";
        public string VersionName { get; private set; } = "1.0";
        public int VersionCode { get; private set; } = 1;
        public Java.IO.File FilesDir => Folder("files");
        public Java.IO.File CacheDir => Folder("cache");
        public Java.IO.File ExternalStorage => Folder("external");
        public Java.IO.File ExternalFilesDir => Folder(Path.Combine("external", "Android", "data", PackageName, "files"));
        public Android.Util.DisplayMetrics Metrics { get; } = new Android.Util.DisplayMetrics();
        public bool NetworkOn { get; private set; } = true;
        public bool NetworkIsWifi { get; private set; } = true;
        public int BatteryLevel { get; set; } = 100;
        /// <summary>The device's location setting: latitude, longitude and accuracy in metres; null means no fix.</summary>
        public (double Latitude, double Longitude, float Accuracy)? Location { get; set; }
        internal Android.Locations.Location CurrentFix(string provider) => Location is { } l ? new Android.Locations.Location(provider) { Latitude = l.Latitude, Longitude = l.Longitude, Accuracy = l.Accuracy } : null;
        private readonly Queue<string> scans = new Queue<string>();

        /// <summary>Puts a code in front of the camera: the next barcode scan reads it.</summary>
        public void QueueScan(string text) { lock (scans) scans.Enqueue(text); }
        internal string TakeScan() { lock (scans) return scans.Count > 0 ? scans.Dequeue() : null; }
        private readonly Queue<string> cameraFiles = new Queue<string>();
        private readonly Queue<string> pickFiles = new Queue<string>();

        /// <summary>Puts a photo or video in front of the camera: the next capture writes a copy of this file, or the next barcode scan reads a code from it.</summary>
        public void QueueCameraFile(string path) { lock (cameraFiles) cameraFiles.Enqueue(path); }
        internal string TakeCameraFile() { lock (cameraFiles) return cameraFiles.Count > 0 ? cameraFiles.Dequeue() : null; }
        /// <summary>Puts a file in the gallery and file chooser: the next pick or file choice answers with it.</summary>
        public void QueuePickFile(string path) { lock (pickFiles) pickFiles.Enqueue(path); }

        /// <summary>The device's own camera and file chooser answer their intents from the files given to the device; null for any other app.</summary>
        private (Result, Intent)? AnswerSystemApp(Intent intent)
        {
            switch (intent.Action)
            {
                case Android.Provider.MediaStore.ActionImageCapture:
                case Android.Provider.MediaStore.ActionVideoCapture:
                    string shot = TakeCameraFile();
                    if (shot == null || intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) is not Android.Net.Uri output) return (Result.Canceled, null);
                    Directory.CreateDirectory(Path.GetDirectoryName(output.Path));
                    File.Copy(shot, output.Path, true);
                    return (Result.Ok, null);
                case Intent.ActionGetContent:
                case Intent.ActionPick:
                    string picked;
                    lock (pickFiles) picked = pickFiles.Count > 0 ? pickFiles.Dequeue() : null;
                    return picked == null ? (Result.Canceled, null) : (Result.Ok, new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(picked))));
            }
            return null;
        }

        private Java.IO.File Folder(string name)
        {
            var path = Path.Combine(root, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        /// <summary>Starts the app in <paramref name="app"/>: its Application's OnCreate, then its MainLauncher activity, on the UI thread.</summary>
        public void Start(Assembly app)
        {
            AppAssembly = app;
            ReadManifest(app);
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                Looper.PrepareMainLooper();
                ui = new Handler(Looper.MainLooper);
                ready.Set();
                Looper.Loop();
            }) { IsBackground = true, Name = "main" };
            thread.Start();
            ready.Wait();
            Run(() =>
            {
                foreach (var name in app.GetReferencedAssemblies()) { try { Assembly.Load(name); } catch (FileNotFoundException) { } }
                ResourceTable.Load(app);
                var appType = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null && typeof(Application).IsAssignableFrom(t));
                Application = appType == null ? new Application()
                    : (Application)(appType.GetConstructor(new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }) is { } c
                        ? c.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer })
                        : Activator.CreateInstance(appType));
                Application.OnCreate();
                var launcher = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                    ?? throw new InvalidOperationException("The app has no [Activity(MainLauncher = true)].");
                var intent = new Intent(Application, launcher) { Action = Intent.ActionMain };
                intent.AddCategory(Intent.CategoryLauncher);
                StartActivity(Application, intent, -1, null);
            });
            Settle();
        }

        /// <summary>Package name and version from the AndroidManifest.xml the resource step embedded.</summary>
        private void ReadManifest(Assembly app)
        {
            using var s = app.GetManifestResourceStream("AndroidManifest.xml");
            if (s == null) return;
            var m = XDocument.Load(s).Root;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            PackageName = (string)m.Attribute("package") ?? PackageName;
            VersionName = (string)m.Attribute(android + "versionName") ?? VersionName;
            VersionCode = int.TryParse((string)m.Attribute(android + "versionCode"), out var v) ? v : VersionCode;
        }

        /// <summary>Runs <paramref name="action"/> on the UI thread and waits for it.</summary>
        public void Run(Action action) => Run<object>(() => { action(); return null; });

        public T Run<T>(Func<T> func)
        {
            if (Looper.MainLooper.IsCurrentThread) return func();
            T result = default;
            Exception error = null;
            using var done = new ManualResetEventSlim();
            ui.Post(() =>
            {
                try { result = func(); }
                catch (CommandException e) { error = e; }
                catch (Exception e) { Looper.Crash(e); }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null) throw error;
            return result;
        }

        /// <summary>Lets the UI thread run what is already due (launches, layouts) before the next command.</summary>
        public void Settle()
        {
            for (int i = 0; i < 3; i++) Run(() => { });
        }

        // ---- activities ----

        internal void StartActivity(Context from, Intent intent, int requestCode, Bundle options)
        {
            var type = intent.ActivityType ?? (intent.Component == null ? null : AppAssembly.GetType(intent.Component.ClassName));
            var caller = from as Activity;
            if (type == null)
            {
                // No activity of this app handles it: it goes to another app (browser, store, camera), which the user leaves at once.
                var answer = AnswerSystemApp(intent);
                if (answer == null) Console.Error.WriteLine($"[device] intent for another app: {intent.Action} {intent.Data}");
                // The other app covers the caller (paused) and returns at once: the result comes before its OnResume.
                if (caller != null && requestCode >= 0) Post(() => { caller.PendingResult = (requestCode, answer?.Item1 ?? Result.Canceled, answer?.Item2); Pause(caller, stop: false); Reconcile(); });
                return;
            }
            Post(() =>
            {
                if (intent.Flags.HasFlag(ActivityFlags.NewTask) && intent.Flags.HasFlag(ActivityFlags.ClearTask))
                    foreach (var a in activities) a.IsFinishing = true;
                else if (intent.Flags.HasFlag(ActivityFlags.ClearTop) && activities.FindLastIndex(a => a.GetType() == type && !a.IsFinishing) is var i && i >= 0)
                {
                    for (int j = i + 1; j < activities.Count; j++) activities[j].IsFinishing = true;
                    if (intent.Flags.HasFlag(ActivityFlags.SingleTop)) { activities[i].PerformNewIntent(intent); Reconcile(); return; }
                    activities[i].IsFinishing = true;
                }
                var activity = (Activity)Activator.CreateInstance(type);
                activity.Intent = intent;
                activity.Caller = caller;
                activity.RequestCode = requestCode;
                activities.Add(activity);
                Reconcile();
            });
        }

        internal void FinishActivity(Activity activity)
        {
            activity.IsFinishing = true;
            if (!reconcilePending) { reconcilePending = true; Post(Reconcile); }
        }

        private void Post(Action action)
        {
            if (ui == null) throw new InvalidOperationException("The device has not started.");
            ui.Post(action);
        }

        /// <summary>Brings the stack to rest in Android's order: the top activity resumed, those under it stopped, finished ones destroyed.</summary>
        private void Reconcile()
        {
            reconcilePending = false;
            var top = activities.LastOrDefault(a => !a.IsFinishing);
            foreach (var a in activities.ToArray())
                if (a != top && a.LifeState == Activity.State.Resumed) { a.PerformPause(); a.LifeState = Activity.State.Paused; }

            foreach (var a in activities.Where(a => a.IsFinishing).ToArray()) RecordResult(a);

            if (top != null)
            {
                if (top.LifeState == Activity.State.New)
                {
                    top.LifeState = Activity.State.Created;
                    top.PerformCreate(null);
                    if (!top.IsFinishing) { top.PerformStart(); top.LifeState = Activity.State.Started; top.PerformPostCreate(null); }
                }
                else if (top.LifeState == Activity.State.Stopped) { top.PerformRestart(); top.PerformStart(); top.LifeState = Activity.State.Started; }
                if (!top.IsFinishing && top.LifeState != Activity.State.Resumed)
                {
                    if (top.PendingResult is { } r) { top.PendingResult = null; top.PerformActivityResult(r.requestCode, r.resultCode, r.data); }
                    // Android resumes no activity that finished while its result was delivered: the one below it comes up instead.
                    if (!top.IsFinishing) { top.PerformResume(); top.LifeState = Activity.State.Resumed; }
                }
            }

            foreach (var a in activities.ToArray())
            {
                if (a == top && !a.IsFinishing) continue;
                if (!a.IsFinishing && a.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) a.IsFinishing = true;
                // An activity that set its result and finished in its own OnCreate/OnResume: record the result before it goes.
                if (a.IsFinishing) { RecordResult(a); Destroy(a); }
                else Pause(a, stop: true);
            }
            if (activities.LastOrDefault(a => !a.IsFinishing) != top) Reconcile();
        }

        /// <summary>Hands a finishing activity's result to its caller, once.</summary>
        private static void RecordResult(Activity a)
        {
            if (a.Caller == null || a.RequestCode < 0) return;
            if (a.Caller.PendingResult == null && !a.Caller.IsFinishing) a.Caller.PendingResult = (a.RequestCode, a.ResultCode, a.ResultData);
            a.RequestCode = -1;
        }

        private static void Pause(Activity a, bool stop)
        {
            if (a.LifeState == Activity.State.Resumed) { a.PerformPause(); a.LifeState = Activity.State.Paused; }
            if (stop && (a.LifeState == Activity.State.Paused || a.LifeState == Activity.State.Started)) { a.PerformStop(); a.LifeState = Activity.State.Stopped; }
        }

        private void Destroy(Activity a)
        {
            Pause(a, stop: true);
            if (a.LifeState != Activity.State.Destroyed && a.LifeState != Activity.State.New) { a.PerformDestroy(); }
            a.LifeState = Activity.State.Destroyed;
            activities.Remove(a);
            dialogs.RemoveAll(d => d.OwnerActivity == a);
            popups.RemoveAll(p => p.ContentView?.Context == a);
        }

        internal void GrantPermissions(Activity activity, string[] permissions, int requestCode) =>
            Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => Android.Content.PM.Permission.Granted).ToArray()));

        internal IList<Android.Content.PM.ResolveInfo> ResolveActivities(Intent intent)
        {
            var type = intent.ActivityType ?? (intent.Component == null ? null : AppAssembly.GetType(intent.Component.ClassName));
            if (type == null && intent.Action is Android.Provider.MediaStore.ActionImageCapture or Android.Provider.MediaStore.ActionVideoCapture or Intent.ActionGetContent or Intent.ActionPick)
                return new List<Android.Content.PM.ResolveInfo> { new Android.Content.PM.ResolveInfo { ActivityInfo = new Android.Content.PM.ActivityInfo { Name = intent.Action, PackageName = "android" } } };
            return type == null ? new List<Android.Content.PM.ResolveInfo>()
                : new List<Android.Content.PM.ResolveInfo> { new Android.Content.PM.ResolveInfo { ActivityInfo = new Android.Content.PM.ActivityInfo { Name = type.FullName, PackageName = PackageName } } };
        }

        // ---- windows over the activity ----

        internal void ShowDialog(Dialog d) => Post(() => { if (d.IsShowing && !dialogs.Contains(d)) dialogs.Add(d); });
        internal void HideDialog(Dialog d) => Post(() => dialogs.Remove(d));
        internal void ShowPopup(PopupWindow p) => Post(() => { if (p.IsShowing && !popups.Contains(p)) popups.Add(p); });
        internal void HidePopup(PopupWindow p) => Post(() => popups.Remove(p));
        internal void ShowToast(Toast t) => Post(() => toasts.Add((t, System.Environment.TickCount64 + (t.Duration == ToastLength.Long ? 3500 : 2000))));
        internal void CancelToast(Toast t) => Post(() => toasts.RemoveAll(x => x.toast == t));

        // ---- broadcasts and services ----

        internal Intent RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers) receivers.Add((receiver, filter));
            // Sticky broadcasts: the battery state and the network state are delivered at once, as a phone does.
            Intent sticky = null;
            if (filter.HasAction(Intent.ActionBatteryChanged)) sticky = new Intent(Intent.ActionBatteryChanged).PutExtra("level", BatteryLevel).PutExtra("scale", 100);
            else if (filter.HasAction(Android.Net.ConnectivityManager.ConnectivityAction)) sticky = new Intent(Android.Net.ConnectivityManager.ConnectivityAction).PutExtra("noConnectivity", !NetworkOn);
            if (sticky != null) Post(() => receiver.OnReceive(Application, sticky));
            return sticky;
        }

        internal void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (receivers)
                if (receivers.RemoveAll(r => r.receiver == receiver) == 0) throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
        }

        internal void SendBroadcast(Intent intent)
        {
            (BroadcastReceiver receiver, IntentFilter filter)[] targets;
            lock (receivers) targets = receivers.Where(r => r.filter.HasAction(intent.Action)).ToArray();
            foreach (var t in targets) Post(() => t.receiver.OnReceive(Application, intent));
        }

        /// <summary>Turns the network on or off (Wi-Fi or mobile) and tells the app by the connectivity broadcast.</summary>
        public void SetNetwork(bool on, bool wifi = true)
        {
            NetworkOn = on;
            NetworkIsWifi = wifi;
            SendBroadcast(new Intent(Android.Net.ConnectivityManager.ConnectivityAction).PutExtra("noConnectivity", !on));
            Settle();
        }

        internal Java.Lang.Object GetSystemService(string name, Context context)
        {
            if (name == Context.LayoutInflaterService) return LayoutInflater.From(context);
            lock (services)
            {
                if (services.TryGetValue(name, out var s)) return s;
                s = name switch
                {
                    Context.PowerService => new PowerManager(),
                    Context.ConnectivityService => new Android.Net.ConnectivityManager(),
                    Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                    Context.WindowService => new WindowManager(),
                    Context.LocationService => new Android.Locations.LocationManager(),
                    _ => null,
                };
                if (s != null) services[name] = s;
                return s;
            }
        }

        private sealed class WindowManager : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
            public void AddView(View view, ViewGroup.LayoutParams lp) { }
            public void RemoveView(View view) { }
            public void UpdateViewLayout(View view, ViewGroup.LayoutParams lp) { }
        }

        // ---- the screen and the user's commands ----

        private Activity Top => activities.LastOrDefault(a => !a.IsFinishing && a.LifeState == Activity.State.Resumed);

        /// <summary>The windows on screen, topmost first: popups, dialogs, the resumed activity.</summary>
        private List<(string title, View root)> Windows()
        {
            var list = new List<(string, View)>();
            var top = Top;
            foreach (var p in popups.AsEnumerable().Reverse()) if (p.Window != null) list.Add(("popup", p.Window.DecorView));
            foreach (var d in dialogs.AsEnumerable().Reverse()) list.Add(("dialog " + d.GetType().Name + (d.TitleText != null ? " \"" + d.TitleText + "\"" : ""), d.Window.DecorView));
            if (top != null) list.Add((top.GetType().Name, top.Window.DecorView));
            return list;
        }

        /// <summary>The screen as text: each shown view with its id name, type and text.</summary>
        public string Screen() => Run(() =>
        {
            var sb = new StringBuilder();
            var now = System.Environment.TickCount64;
            toasts.RemoveAll(t => t.until < now);
            var windows = Windows();
            if (windows.Count == 0) sb.AppendLine("(no activity on screen)");
            foreach (var (title, rootView) in windows.AsEnumerable().Reverse())
            {
                sb.AppendLine("== " + title + " ==");
                Print(rootView, sb, 1);
            }
            foreach (var t in toasts) sb.AppendLine("toast: " + t.toast.Text);
            return sb.ToString();
        });

        private static void Print(View v, StringBuilder sb, int depth)
        {
            if (v.Visibility != ViewStates.Visible) return;
            if (v is AbsListView list && list.LayoutPending) list.LayoutRows();
            var line = v.Id == Android.Resource.Id.Content && v.Parent is Window.DecorFrame ? null : Describe(v);
            if (line != null) { sb.Append(' ', depth * 2).AppendLine(line); depth++; }
            if (v is ViewGroup g)
            {
                int i = 0;
                foreach (var c in g.Children)
                {
                    if (v is AdapterView av)
                    {
                        if (c.Visibility != ViewStates.Visible) { i++; continue; }
                        sb.Append(' ', depth * 2).AppendLine("[row " + (av.FirstVisiblePosition + i++) + "]");
                        Print(c, sb, depth + 1);
                    }
                    else Print(c, sb, depth);
                }
            }
        }

        /// <summary>One line for a view worth showing (it has an id, text or state); null for a bare container.</summary>
        private static string Describe(View v)
        {
            var id = v.Id > 0 || v.Id < -1 ? ResourceTable.IdName(v.Id) : null;
            var sb = new StringBuilder();
            sb.Append(id != null ? "#" + id : "-").Append(' ').Append(v.GetType().Name);
            bool worth = id != null;
            switch (v)
            {
                case CompoundButton cb:
                    sb.Append(cb.Checked ? " [x]" : " [ ]");
                    if (cb.Text.Length > 0) sb.Append(" \"").Append(cb.Text).Append('"');
                    worth = true;
                    break;
                case EditText et:
                    var shown = et.InputType.HasFlag(Android.Text.InputTypes.TextVariationPassword) && !et.InputType.HasFlag(Android.Text.InputTypes.TextVariationVisiblePassword) ? new string('*', et.Text.Length) : et.Text;
                    sb.Append(" \"").Append(shown).Append('"');
                    if (et.Text.Length == 0 && !string.IsNullOrEmpty(et.Hint)) sb.Append(" hint \"").Append(et.Hint).Append('"');
                    worth = true;
                    break;
                case TextView tv:
                    if (tv.Text.Length > 0) { sb.Append(" \"").Append(tv.Text.Replace("\n", "\\n")).Append('"'); worth = true; }
                    break;
                case ProgressBar pb when !(pb is AbsSeekBar) && !pb.Indeterminate && pb.Progress > 0:
                    sb.Append(' ').Append(pb.Progress).Append('/').Append(pb.Max);
                    break;
                case AdapterView av:
                    sb.Append(" (").Append(av.Count).Append(" rows)");
                    worth = true;
                    break;
            }
            if (!v.Enabled) sb.Append(" (disabled)");
            if (v.IsFocused) sb.Append(" (focused)");
            return worth ? sb.ToString() : null;
        }

        /// <summary>The n-th shown view with this id name (or, for a view without an id, this type name), topmost window first.</summary>
        private View Find(string idName, int n = 0)
        {
            foreach (var (_, rootView) in Windows())
            {
                var matches = Shown(rootView).Where(v => ResourceTable.IdName(v.Id) is { } name ? name == idName : v.GetType().Name == idName).ToList();
                if (matches.Count > n) return matches[n];
            }
            throw new CommandException("No view #" + idName + (n > 0 ? " [" + n + "]" : "") + " on the screen.");
        }

        private static IEnumerable<View> Shown(View v)
        {
            if (v.Visibility != ViewStates.Visible) yield break;
            if (v is AbsListView list && list.LayoutPending) list.LayoutRows();
            yield return v;
            if (v is ViewGroup g) foreach (var c in g.Children) foreach (var d in Shown(c)) yield return d;
        }

        /// <summary>A finger tap on a view: its touch listener sees it first; an unhandled tap focuses it and clicks it.</summary>
        public void Tap(string idName, int n = 0)
        {
            Run(() =>
            {
                var v = Find(idName, n);
                if (!v.Enabled) throw new CommandException("#" + idName + " is disabled.");
                bool handled = v.DispatchTouch(new MotionEvent(MotionEventActions.Down, 1, 1)) | v.DispatchTouch(new MotionEvent(MotionEventActions.Up, 1, 1));
                if (handled) return;
                if (v.Focusable || v.FocusableInTouchMode) v.RequestFocus();
                if (!v.PerformClick() && v.Parent is AdapterView av && v.Parent is ViewGroup g)
                {
                    int pos = av.FirstVisiblePosition + g.IndexOfChild(v);
                    av.PerformItemClick(v, pos, av.GetItemIdAtPosition(pos));
                }
            });
            Settle();
        }

        /// <summary>A finger drag over a view from one point to another (view pixels): down, ten moves along the way, up. The same point twice is a tap there.</summary>
        public void Drag(string idName, float x1, float y1, float x2, float y2, int n = 0)
        {
            Run(() =>
            {
                var v = Find(idName, n);
                if (!v.Enabled) throw new CommandException("#" + idName + " is disabled.");
                v.DispatchTouch(new MotionEvent(MotionEventActions.Down, x1, y1));
                for (int i = 1; i <= 10; i++) v.DispatchTouch(new MotionEvent(MotionEventActions.Move, x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10));
                v.DispatchTouch(new MotionEvent(MotionEventActions.Up, x2, y2));
            });
            Settle();
        }

        /// <summary>Types into a field: it takes the focus, then its text becomes <paramref name="text"/> (the text watchers run).</summary>
        public void Type(string idName, string text, int n = 0)
        {
            Run(() =>
            {
                if (Find(idName, n) is not EditText tv) throw new CommandException("#" + idName + " is not a text field.");
                if (!tv.Enabled) throw new CommandException("#" + idName + " is disabled.");
                tv.RequestFocus();
                tv.Text = text;
            });
            Settle();
        }

        /// <summary>Presses the keyboard's action key (done, next, search, go, send) in a field.</summary>
        public void Ime(string idName, string action)
        {
            if (!Enum.TryParse<Android.Views.InputMethods.ImeAction>(action, true, out var ime)) throw new CommandException("No keyboard action " + action + ".");
            Run(() =>
            {
                if (Find(idName) is not TextView tv) throw new CommandException("#" + idName + " is not a text field.");
                tv.OnEditorAction(ime);
            });
            Settle();
        }

        /// <summary>Picks row <paramref name="row"/> (adapter position) of a list, grid or spinner; a list's row that its adapter marks not enabled takes no click.</summary>
        public void Pick(string idName, int row)
        {
            Run(() =>
            {
                var v = Find(idName);
                switch (v)
                {
                    case AbsListView list:
                        if (row < 0 || row >= list.Count) throw new CommandException("#" + idName + " has " + list.Count + " rows.");
                        if (!list.Adapter.IsEnabled(row)) throw new CommandException("Row " + row + " of #" + idName + " is not enabled: it takes no click.");
                        var rowView = list.RowAt(row);
                        // A row whose content is laid out 0 px high (a pull-to-refresh header before its pull) shows nothing to touch.
                        if (rowView is ViewGroup g && g.ChildCount > 0 && Enumerable.Range(0, g.ChildCount).All(i => g.GetChildAt(i).LayoutParameters?.Height == 0)) throw new CommandException("Row " + row + " of #" + idName + " is 0 px high: no finger lands on it.");
                        list.PerformItemClick(rowView, row, list.GetItemIdAtPosition(row));
                        break;
                    case AdapterView av:
                        av.PerformItemClick(null, row, av.GetItemIdAtPosition(row));
                        break;
                    default:
                        throw new CommandException("#" + idName + " is not a list.");
                }
            });
            Settle();
        }

        /// <summary>A finger pulls a view down by half the screen from its top and lets go (a list's pull to refresh).</summary>
        public void Pull(string idName)
        {
            Run(() =>
            {
                var v = Find(idName);
                float y = 1 + Metrics.HeightPixels / 2;
                v.DispatchTouch(new MotionEvent(MotionEventActions.Down, 1, 1));
                v.DispatchTouch(new MotionEvent(MotionEventActions.Move, 1, y));
                v.DispatchTouch(new MotionEvent(MotionEventActions.Up, 1, y));
            });
            Settle();
        }

        /// <summary>The back key: it closes a popup, else a dialog, else goes to the activity.</summary>
        public void Back()
        {
            Run(() =>
            {
                if (popups.Count > 0) { popups[popups.Count - 1].Dismiss(); return; }
                if (dialogs.Count > 0) { dialogs[dialogs.Count - 1].PerformBack(); return; }
                Top?.OnBackPressed();
            });
            Settle();
        }

        /// <summary>The user waits: the app's threads and timers run.</summary>
        public void Wait(int millis)
        {
            Thread.Sleep(millis);
            Settle();
        }

        /// <summary>
        /// Runs the commands read from <paramref name="input"/> (one a line) and writes their answers:
        /// print | tap ID [n] | type ID TEXT | ime ID done|next|search|go|send | pick ID ROW | pull ID | drag ID X1 Y1 X2 Y2 | back | wait MS | net on|off|wifi|mobile | scan TEXT | camera PATH | file PATH | gps LAT LNG [ACCURACY]|off | quit
        /// (ID is a view's id name as "print" shows it, or the type name of a view that has no id.)
        /// </summary>
        public void Run(TextReader input, TextWriter output)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                try
                {
                    switch (parts[0].ToLowerInvariant())
                    {
                        case "print": output.Write(Screen()); break;
                        case "tap": Tap(parts[1], parts.Length > 2 ? int.Parse(parts[2]) : 0); break;
                        case "type": Type(parts[1], parts.Length > 2 ? parts[2] : string.Empty); break;
                        case "ime": Ime(parts[1], parts[2]); break;
                        case "pick": Pick(parts[1], int.Parse(parts[2])); break;
                        case "drag": var p = parts[2].Split(' ').Select(float.Parse).ToArray(); Drag(parts[1], p[0], p[1], p[2], p[3]); break;
                        case "back": Back(); break;
                        case "pull": Pull(parts[1]); break;
                        case "wait": Wait(int.Parse(parts[1])); break;
                        case "net": SetNetwork(parts[1] != "off", parts[1] != "mobile"); break;
                        case "scan": QueueScan(line.Trim().Substring(5)); break;
                        case "camera": QueueCameraFile(line.Trim().Substring(7)); break;
                        case "file": QueuePickFile(line.Trim().Substring(5)); break;
                        case "gps": var g = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries); Location = g[1] == "off" ? null : (double.Parse(g[1], System.Globalization.CultureInfo.InvariantCulture), double.Parse(g[2], System.Globalization.CultureInfo.InvariantCulture), g.Length > 3 ? float.Parse(g[3], System.Globalization.CultureInfo.InvariantCulture) : 5f); break;
                        case "quit": return;
                        default: output.WriteLine("commands: print | tap ID [n] | type ID TEXT | ime ID ACTION | pick ID ROW | pull ID | drag ID X1 Y1 X2 Y2 | back | wait MS | net on|off|wifi|mobile | scan TEXT | camera PATH | file PATH | gps LAT LNG [ACCURACY]|off | quit"); break;
                    }
                }
                catch (Exception e) when (e is CommandException || e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
                {
                    output.WriteLine("! " + e.Message);
                }
                output.Flush();
            }
        }
    }

    /// <summary>A command the device cannot carry out (no such view, a disabled one); the app is not involved.</summary>
    public sealed class CommandException : Exception { public CommandException(string message) : base(message) { } }
}
