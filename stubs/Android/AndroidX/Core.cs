// The Android stand-in: AndroidX.Core and AndroidX.LocalBroadcastManager — permission checks (the device grants all),
// file URIs, colours, and the in-app broadcast bus (delivered on the UI thread).
using Android.Content;
using Android.Device;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// Always Granted here, unlike Android, which answers Denied for an ungranted runtime
        /// permission.
        /// </summary>
        public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission) => Android.Content.PM.Permission.Granted;
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
    }

    /// <summary>
    /// GetUriForFile here just appends the absolute path; AndroidX maps it through configured paths
    /// and throws for one outside them.
    /// </summary>
    public class FileProvider : Java.Lang.Object
    {
        /// <summary>A content URI naming the file (content://authority/path); the device's ContentResolver opens its path.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse("content://" + authority + file.AbsolutePath);
    }
}

namespace AndroidX.LocalBroadcastManager.Content
{
    public class LocalBroadcastManager : Java.Lang.Object
    {
        private static LocalBroadcastManager instance;
        private readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        public static LocalBroadcastManager GetInstance(Context context) => instance ??= new LocalBroadcastManager();
        public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { lock (receivers) receivers.Add((receiver, filter)); }
        public void UnregisterReceiver(BroadcastReceiver receiver) { lock (receivers) receivers.RemoveAll(r => r.receiver == receiver); }
        public bool SendBroadcast(Intent intent)
        {
            (BroadcastReceiver receiver, IntentFilter filter)[] targets;
            lock (receivers) targets = receivers.FindAll(r => r.filter.HasAction(intent.Action)).ToArray();
            var handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);
            foreach (var t in targets) handler.Post(() => t.receiver.OnReceive(AndroidDevice.Current.Application, intent));
            return targets.Length > 0;
        }
    }
}
