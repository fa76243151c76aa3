/*
 * A single shared monitor logs a snapshot of the main thread's stack through LogerHelper, one
 * second after StartMonitor is called. The work runs on a dedicated background looper thread.
 * RemoveMonitor cancels a snapshot that has not run yet, so calling it within that second means
 * nothing is logged. Each StartMonitor call schedules only one snapshot.
 */
using System.Text;
using Android.OS;
using LORDAVIO.Client.Android.Manager;

namespace LORDAVIO.Client.Android
{
    public class LogMonitor
    {
        public const string START_TAG = ">>>>> Dispatching";
        public const string END_TAG = "<<<<< Finished";
        Handler _handler;
        HandlerThread _handlerThread = new HandlerThread("LogMonitor Thread");
        /// <summary>
        /// The instance is created when the class is first used, and its constructor starts the
        /// background thread whose looper the handler posts to.
        /// </summary>
        static LogMonitor _instance = new LogMonitor();

        private LogMonitor()
        {
            _handlerThread.Start();
            _handler = new Handler(_handlerThread.Looper);
        }
        public static LogMonitor Instance { get { return _instance; } }

        public void StartMonitor()
        {
            _handler.PostDelayed(ExcuteAction, 1000L);
            LogerHelper.LogDebug(this, "LogMonitor", "Monitor start >>>>> Dispatching");
        }

        public void RemoveMonitor()
        {
            _handler.RemoveCallbacks(ExcuteAction);
            LogerHelper.LogDebug(this, "LogMonitor", "Monitor end <<<<< Finished");
        }

        private void ExcuteAction()
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                // The stack is read from the background thread, so it shows whatever the main
                // thread is running at that moment; any failure is swallowed and nothing is
                // logged.
                Java.Lang.StackTraceElement[] stackTrace = Looper.MainLooper.Thread.GetStackTrace();
                builder.Append("Monitor Log start----->");
                foreach (var item in stackTrace)
                {
                    builder.Append(item.ToString() + "\n");
                }
                builder.Append("Monitor Log end----->");
                LogerHelper.LogDebug(this, "LogMonitor", builder.ToString());
            }
            catch
            {

            }
        }
    }
}
