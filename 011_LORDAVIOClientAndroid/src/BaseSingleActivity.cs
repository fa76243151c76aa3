using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Lang;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Define base single activity.
    /// </summary>
   [Activity(Name = "com.example.cx.BaseSingleActivity", MainLauncher = false)]
    public class BaseSingleActivity : Activity
    {
        /// <summary>
        /// Called when OnCreate
        /// </summary>
        /// <param name="savedInstanceState">The saved instance state</param>
        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Called when On destroy
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Removing a handler that was never added is harmless, so this runs whether or not the
            // handler was attached.
            AndroidEnvironment.UnhandledExceptionRaiser -= AndroidEnvironment_UnhandledExceptionRaiser;
            // Collects only generation 0, then asks the Java runtime to collect, which frees both
            // managed and Java memory held by the closed screen.
            System.GC.Collect(0);
            Java.Lang.Runtime.GetRuntime()?.Gc();
        }

        /// <summary>
        /// Triggers when Android Environment raise unhandled exceptions in application
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Contains event information</param>
        private void AndroidEnvironment_UnhandledExceptionRaiser(object? sender, RaiseThrowableEventArgs e)
        {
            // Logs only the message; it does not mark the exception handled, so the app may still
            // terminate.
            Log.Info("Sample CX", "Exception in AndroidEnvironment - " + e.Exception.Message);
        }
    }
}
