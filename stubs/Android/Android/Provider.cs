// The Android stand-in: Android.Provider — Settings.Global, the device's global settings (none is set unless the device sets it).
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public static class Global
        {
            internal static readonly Dictionary<string, int> Values = new Dictionary<string, int>();

            public static int GetInt(ContentResolver resolver, string name, int def)
            {
                lock (Values) return Values.TryGetValue(name, out var v) ? v : def;
            }
        }
    }
}
