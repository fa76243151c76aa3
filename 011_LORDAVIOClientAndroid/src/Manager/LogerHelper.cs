/*
 * Writes Android debug log lines only when a debugger was attached at the moment the class was
 * first used. Otherwise every LogDebug call returns without output.
 */
namespace LORDAVIO.Client.Android.Manager
{
    using System.Diagnostics;

    public static class LogerHelper
    {
        private static bool showConsoleLog = false;
        /// <summary>
        /// Runs once, so attaching a debugger later does not turn logging on.
        /// </summary>
        static LogerHelper()
        {
            if (Debugger.IsAttached)
            {
                showConsoleLog = true;
            }
        }

        public static void LogDebug(this object source, string tag, string message)
        {
            if (showConsoleLog)
            {
                // An empty tag falls back to the caller's runtime type name, so an instance of
                // ThumbnailGenerator would log under "ThumbnailGenerator".
                if (string.IsNullOrEmpty(tag))
                {
                    tag = source.GetType().Name;
                }
                global::Android.Util.Log.Debug(tag, message);
            }
        }

        /// <summary>
        /// The Activity and Fragment overloads behave like the object one. The compiler picks them
        /// for arguments of those types.
        /// </summary>
        public static void LogDebug(this global::Android.App.Activity source, string tag, string message)
        {
            if (showConsoleLog)
            {
                if (string.IsNullOrEmpty(tag))
                {
                    tag = source.GetType().Name;
                }
                global::Android.Util.Log.Debug(tag, message);
            }
        }

        public static void LogDebug(this global::Android.App.Fragment source, string tag, string message)
        {
            if (showConsoleLog)
            {
                if (string.IsNullOrEmpty(tag))
                {
                    tag = source.GetType().Name;
                }
                global::Android.Util.Log.Debug(tag, message);
            }
        }
    }
}
