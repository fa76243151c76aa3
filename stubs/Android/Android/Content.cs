// The Android stand-in: Android.Content — Context, Intent, broadcasts and SharedPreferences (kept in the app's files folder).
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Device;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, Append = 32768, WorldReadable = 1, WorldWriteable = 2, MultiProcess = 4 }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000, ClearTop = 0x04000000,
        ClearTask = 0x00008000, ReorderToFront = 0x00020000, NoAnimation = 0x00010000, GrantReadUriPermission = 1, GrantWriteUriPermission = 2
    }

    public class Context : Java.Lang.Object
    {
        public Context() { }
        protected Context(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public const string PowerService = "power";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string WindowService = "window";
        public const string LocationService = "location";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";

        public virtual Context ApplicationContext => Android.App.Application.Context;
        public virtual string PackageName => AndroidDevice.Current.PackageName;
        public virtual Java.IO.File FilesDir => AndroidDevice.Current.FilesDir;
        public virtual Java.IO.File CacheDir => AndroidDevice.Current.CacheDir;
        public virtual Java.IO.File GetExternalFilesDir(string type) => type == null ? AndroidDevice.Current.ExternalFilesDir : new Java.IO.File(AndroidDevice.Current.ExternalFilesDir, type);
        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;
        public virtual Android.Content.PM.PackageManager PackageManager => Android.Content.PM.PackageManager.Instance;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual Android.OS.Looper MainLooper => Android.OS.Looper.MainLooper;
        /// <summary>
        /// Always null here; Android's getTheme never returns null and creates a default theme when
        /// none was set.
        /// </summary>
        public virtual Android.Content.Res.Resources.Theme Theme => null;
        public int GetColor(int id) => Resources.GetColor(id);

        public virtual void SetTheme(int resid) { }
        /// <summary>
        /// attrs is ignored and a new TypedArray comes back, where Android resolves the attributes
        /// against the context's theme.
        /// </summary>
        public Android.Content.Res.TypedArray ObtainStyledAttributes(int[] attrs) => new Android.Content.Res.TypedArray();
        /// <summary>
        /// mode is ignored, so WorldReadable and WorldWriteable are accepted, which Android refuses
        /// with a SecurityException on its newer releases.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
        public virtual Java.Lang.Object GetSystemService(string name) => AndroidDevice.Current.GetSystemService(name, this);
        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public virtual void StartActivity(Intent intent) => AndroidDevice.Current.StartActivity(this, intent, -1, null);
        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual void SendBroadcast(Intent intent) => AndroidDevice.Current.SendBroadcast(intent);
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => AndroidDevice.Current.RegisterReceiver(this, receiver, filter);
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => AndroidDevice.Current.UnregisterReceiver(receiver);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        public ContextWrapper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public ContextWrapper(Context baseContext) { BaseContext = baseContext; }
        public Context BaseContext { get; protected set; }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context pkg, Type cls) { PackageName = pkg?.PackageName; ClassName = cls.FullName; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";

        private readonly List<string> categories = new List<string>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext?.PackageName, type.FullName); ActivityType = type; }
        public Intent(Intent other)
        {
            Action = other.Action; Data = other.Data; Type = other.Type; Flags = other.Flags; Component = other.Component; ActivityType = other.ActivityType;
            Extras = other.Extras == null ? null : new Android.OS.Bundle(other.Extras);
            categories.AddRange(other.categories);
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        public ComponentName Component { get; set; }
        public Android.OS.Bundle Extras { get; private set; }
        public ICollection<string> Categories => categories;
        /// <summary>The activity class an explicit intent names (Intent(Context, Type)).</summary>
        internal Type ActivityType { get; set; }

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddCategory(string category) { categories.Add(category); return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        /// <summary>
        /// Nothing sets this, so it stays null; Android's getPackage returns what setPackage
        /// stored.
        /// </summary>
        public string Package { get; private set; }
        /// <summary>
        /// Returns target itself and drops title; Android returns a new ACTION_CHOOSER intent
        /// carrying target as its extra.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => target;

        private Android.OS.Bundle Bag => Extras ??= new Android.OS.Bundle();
        public Intent PutExtra(string name, string value) { Bag.Values[name] = value; return this; }
        public Intent PutExtra(string name, int value) { Bag.Values[name] = value; return this; }
        public Intent PutExtra(string name, long value) { Bag.Values[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { Bag.Values[name] = value; return this; }
        public Intent PutExtra(string name, double value) { Bag.Values[name] = value; return this; }
        public Intent PutExtra(string name, float value) { Bag.Values[name] = value; return this; }
        public Intent PutExtra(string name, string[] value) { Bag.Values[name] = value; return this; }
        public Intent PutExtra(string name, Android.OS.Bundle value) { Bag.Values[name] = value; return this; }
        public Intent PutExtra(string name, Android.Net.Uri value) { Bag.Values[name] = value; return this; }
        public Intent PutExtras(Android.OS.Bundle extras) { Bag.PutAll(extras); return this; }
        public Intent PutExtra(string name, Android.OS.IParcelable value) { Bag.Values[name] = value; return this; }
        public Java.Lang.Object GetParcelableExtra(string name) => Extras != null && Extras.Values.TryGetValue(name, out var v) ? v as Java.Lang.Object : null;

        public bool HasExtra(string name) => Extras?.ContainsKey(name) == true;
        public string GetStringExtra(string name) => Extras?.Get<string>(name, null);
        public int GetIntExtra(string name, int defaultValue) => Extras == null ? defaultValue : Extras.Get(name, defaultValue);
        public long GetLongExtra(string name, long defaultValue) => Extras == null ? defaultValue : Extras.Get(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.Get(name, defaultValue);
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { actions.Add(action); }
        public void AddAction(string action) => actions.Add(action);
        /// <summary>
        /// The category is discarded; Android's IntentFilter keeps categories and checks them when
        /// matching.
        /// </summary>
        public void AddCategory(string category) { }
        public bool HasAction(string action) => actions.Contains(action);
        public IEnumerable<string> Actions => actions;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string Label { get; set; }
        public int Priority { get; set; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnDismissListener : Android.Runtime.IJavaObject { void OnDismiss(IDialogInterface dialog); }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor Edit();
        bool Contains(string key);
        IDictionary<string, object> All { get; }
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    /// <summary>SharedPreferences: one JSON file per name under files/shared_prefs of the app.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        private readonly string path;
        private readonly Dictionary<string, JsonElement> values;

        private SharedPreferences(string path)
        {
            this.path = path;
            values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
        }

        internal static SharedPreferences Open(string name)
        {
            lock (open)
            {
                var path = Path.Combine(AndroidDevice.Current.FilesDir.AbsolutePath, "shared_prefs", name + ".json");
                if (!open.TryGetValue(path, out var prefs)) open[path] = prefs = new SharedPreferences(path);
                return prefs;
            }
        }

        /// <summary>
        /// Every value comes back as a string: PutInt 5 reads back as "5" and PutBoolean true as
        /// "True". Android's getAll returns the values in their stored types.
        /// </summary>
        public IDictionary<string, object> All { get { lock (values) return values.ToDictionary(kv => kv.Key, kv => (object)kv.Value.ToString()); } }
        public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
        /// <summary>
        /// Reading a value as a type other than the one it was stored as, such as a string read
        /// with GetInt, throws a JsonException here, where Android throws a ClassCastException.
        /// </summary>
        private T Get<T>(string key, T defValue) { lock (values) return values.TryGetValue(key, out var v) ? v.Deserialize<T>() : defValue; }
        public string GetString(string key, string defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Get<List<string>>(key, null) ?? defValues;
        public ISharedPreferencesEditor Edit() => new Editor(this);

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences prefs;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            private bool clear;
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            public ISharedPreferencesEditor PutString(string key, string value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutInt(string key, int value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutLong(string key, long value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutFloat(string key, float value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) { changes[key] = values?.ToList(); return this; }
            public ISharedPreferencesEditor Remove(string key) { changes[key] = null; return this; }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            /// <summary>
            /// Writes the file before returning, unlike Android's apply, which updates memory at
            /// once and writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();
            public bool Commit()
            {
                lock (prefs.values)
                {
                    if (clear) prefs.values.Clear();
                    foreach (var kv in changes)
                    {
                        if (kv.Value == null) prefs.values.Remove(kv.Key);
                        else prefs.values[kv.Key] = JsonSerializer.SerializeToElement(kv.Value, kv.Value.GetType());
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(prefs.path));
                    File.WriteAllText(prefs.path, JsonSerializer.Serialize(prefs.values));
                }
                // Always true; a failed write throws out of Commit instead, where Android's commit
                // returns false.
                return true;
            }
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
        /// <summary>
        /// Opens uri.Path as a file on this machine whatever the scheme; Android opens content Uris
        /// through their provider.
        /// </summary>
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.Path);
        /// <summary>
        /// Always null, where Android returns the MIME type that a content Uri's provider reports.
        /// </summary>
        public string GetType(Android.Net.Uri uri) => null;
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => Android.Provider.MediaStore.Query(uri, projection, selection, selectionArgs, sortOrder);
    }

    public static class ContentUris
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => Android.Net.Uri.Parse(contentUri.ToString().TrimEnd('/') + "/" + id);
    }
}
