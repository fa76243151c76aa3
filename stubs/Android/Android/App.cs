// The Android stand-in: Android.App — Application, Activity and Dialog, whose lifecycles the device drives in Android's order.
using System.Linq;
using Android.Content;
using Android.Device;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public enum DialogFragmentStyle { Normal = 0, NoTitle = 1, NoFrame = 2, NoInput = 3 }
    public enum StyleFlags { Normal = 0, NoTitle = 1, NoFrame = 2, NoInput = 3 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool AllowBackup { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string Theme { get; set; }
        public bool HardwareAccelerated { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public bool HardwareAccelerated { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public class Application : ContextWrapper
    {
        internal readonly List<IActivityLifecycleCallbacks> LifecycleCallbacks = new List<IActivityLifecycleCallbacks>();

        public Application() { }
        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The application context of the running app.</summary>
        public static Context Context => AndroidDevice.Current.Application;

        public virtual void OnCreate() { }
        public virtual void OnLowMemory() { }
        public virtual void OnTerminate() { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (LifecycleCallbacks) LifecycleCallbacks.Add(callback); }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] callbacks;
            lock (LifecycleCallbacks) callbacks = LifecycleCallbacks.ToArray();
            foreach (var c in callbacks) call(c);
        }

        public interface IActivityLifecycleCallbacks : Android.Runtime.IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class Activity : ContextThemeWrapper
    {
        internal enum State { New, Created, Started, Resumed, Paused, Stopped, Destroyed }
        internal State LifeState = State.New;
        internal Activity Caller;
        internal int RequestCode = -1;
        internal (int requestCode, Result resultCode, Intent data)? PendingResult;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        private Window window;
        private FragmentManager fragmentManager;

        public Activity() { }
        /// <summary>
        /// Both arguments are ignored here, where the Xamarin.Android constructor hands them to its
        /// base to wrap that existing Java object.
        /// </summary>
        public Activity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public Intent Intent { get; set; }
        public Application Application => AndroidDevice.Current.Application;
        public Window Window => window ??= new Window(this);
        public IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public bool IsFinishing { get; internal set; }
        public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; } = Android.Content.PM.ScreenOrientation.Unspecified;
        public bool IsDestroyed => LifeState == State.Destroyed;
        public virtual View CurrentFocus => Window.DecorView.FindFocus();
        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager();
        public string Title { get; set; }
        public ComponentName ComponentName => new ComponentName(PackageName, GetType().FullName);

        protected virtual void OnCreate(Bundle savedInstanceState) => Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() => Application.Dispatch(c => c.OnActivityStarted(this));
        protected virtual void OnRestart() { }
        protected virtual void OnResume() => Application.Dispatch(c => c.OnActivityResumed(this));
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() => Application.Dispatch(c => c.OnActivityPaused(this));
        protected virtual void OnStop() => Application.Dispatch(c => c.OnActivityStopped(this));
        protected virtual void OnDestroy() => Application.Dispatch(c => c.OnActivityDestroyed(this));
        protected virtual void OnSaveInstanceState(Bundle outState) => Application.Dispatch(c => c.OnActivitySaveInstanceState(this, outState));
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        internal void PerformCreate(Bundle state) => OnCreate(state);
        internal void PerformPostCreate(Bundle state) => OnPostCreate(state);
        internal virtual void PerformStart() => OnStart();
        internal void PerformRestart() => OnRestart();
        internal virtual void PerformResume() { OnResume(); OnPostResume(); }
        internal virtual void PerformPause() => OnPause();
        internal virtual void PerformStop() => OnStop();
        internal virtual void PerformDestroy() => OnDestroy();
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        public void SetContentView(int layoutResId)
        {
            var content = Window.ContentParent;
            content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResId, content, true);
        }
        public void SetContentView(View view)
        {
            var content = Window.ContentParent;
            content.RemoveAllViews();
            content.AddView(view);
        }
        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);
        public View FindViewById(int id) => Window.DecorView.FindViewById(id);
        /// <summary>
        /// Always returns true and never throws, whereas Android's throws an
        /// AndroidRuntimeException once content has been added.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }
        public void SetTitle(int resId) => Title = GetString(resId);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread) action();
            else new Handler(Looper.MainLooper).Post(action);
        }
        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        public override void StartActivity(Intent intent) => AndroidDevice.Current.StartActivity(this, intent, -1, null);
        public override void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual void StartActivityForResult(Intent intent, int requestCode) => AndroidDevice.Current.StartActivity(this, intent, requestCode, null);
        public virtual void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);
        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        public virtual void Finish() => AndroidDevice.Current.FinishActivity(this);
        public void RequestPermissions(string[] permissions, int requestCode) => AndroidDevice.Current.GrantPermissions(this, permissions, requestCode);
    }

    /// <summary>The legacy platform fragment: the app names it, but keeps its fragments in AndroidX.</summary>
    public class Fragment : Java.Lang.Object { }

    /// <summary>The legacy (platform) fragment manager an Activity exposes; the app keeps its fragments in AndroidX's.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        /// <summary>
        /// Always reports an empty back stack, and both pops do nothing, with PopBackStackImmediate
        /// answering false. Android's manager counts and pops the legacy fragment transactions.
        /// </summary>
        public int BackStackEntryCount => 0;
        public void PopBackStack() { }
        public bool PopBackStackImmediate() => false;
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private bool created;
        private Window window;

        public Dialog(Context context) : this(context, 0) { }
        public Dialog(Context context, int themeResId) { Context = context; ThemeResId = themeResId; }

        public Context Context { get; }
        public int ThemeResId { get; }
        public Window Window => window ??= new Window(Context);
        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool CanceledOnTouchOutside { get; private set; } = true;
        public Activity OwnerActivity => Context as Activity ?? (Context as ContextWrapper)?.BaseContext as Activity;
        internal string TitleText { get; private set; }

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;
        private IDialogInterfaceOnDismissListener dismissListener;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }

        public virtual void SetContentView(int layoutResId) { Window.ContentParent.RemoveAllViews(); LayoutInflater.Inflate(layoutResId, Window.ContentParent, true); }
        public virtual void SetContentView(View view) { Window.ContentParent.RemoveAllViews(); Window.ContentParent.AddView(view); }
        public virtual void SetContentView(View view, ViewGroup.LayoutParams lp) { SetContentView(view); view.LayoutParameters = lp; }
        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);
        public View FindViewById(int id) => Window.DecorView.FindViewById(id);
        public virtual void SetTitle(string title) => TitleText = title;
        public virtual void SetCancelable(bool flag) => Cancelable = flag;
        public virtual void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => dismissListener = listener;
        public bool RequestWindowFeature(int featureId) => true;

        private bool hidden;

        public virtual void Show()
        {
            if (IsShowing && !hidden) return;
            hidden = false;
            if (!IsShowing)
            {
                if (!created) { created = true; OnCreate(null); }
                OnStart();
                IsShowing = true;
                Window.Dismissed = false;
                ShowEvent?.Invoke(this, EventArgs.Empty);
            }
            AndroidDevice.Current.ShowDialog(this);
        }

        /// <summary>
        /// DismissEvent and the dismiss listener run synchronously inside this call, after OnStop.
        /// Android posts the dismiss message to the dialog's handler, so there they run after
        /// dismiss returns.
        /// </summary>
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            hidden = false;
            Window.Dismissed = true;
            AndroidDevice.Current.HideDialog(this);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            dismissListener?.OnDismiss(this);
        }

        /// <summary>
        /// CancelEvent fires on every call, even when the dialog is not showing, and before
        /// Dismiss. Android sends its cancel message at most once per showing and delivers it
        /// through a handler, not inline.
        /// </summary>
        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public virtual void Hide() { hidden = true; AndroidDevice.Current.HideDialog(this); }

        internal void PerformBack() => OnBackPressed();
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context) { }

        /// <summary>The app only makes a builder (its dialogs are its own views).</summary>
        public class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The builder ignores its context and offers no setters or Create, unlike Android's
            /// AlertDialog.Builder, so it cannot produce a dialog.
            /// </summary>
            public Builder(Context context) { }
        }
    }
}
