using Android.Content;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The app's saved values (login, server address, per-user options), kept in the shared
    /// preferences the caller passes, one key each.
    /// </summary>
    public static class KeyChainManager
    {
        /// <summary>
        /// Saves the e-mail and password under the key, as "email|password".
        /// </summary>
        public static void SetLoginInfoForKey(ISharedPreferences sharedPreferences, string email, string password, string key)
        {
            SetChainValueForKey(sharedPreferences, email + "|" + password, key);
        }

        public static void DeleteLoginInfoForKey(ISharedPreferences sharedPreferences, string key)
        {
            var editor = sharedPreferences.Edit();
            editor.Remove(key);
            editor.Commit();
        }

        public static void SetLoginApiForKey(ISharedPreferences sharedPreferences, string apiUrl, string key)
        {
            SetChainValueForKey(sharedPreferences, apiUrl, key);
        }

        /// <summary>
        /// The saved server address; null when none was saved.
        /// </summary>
        public static string GetLoginApiForKey(ISharedPreferences sharedPreferences, string key)
        {
            return GetChainValueForKey(sharedPreferences, key, null);
        }

        public static void SetChainValueForKey(ISharedPreferences sharedPreferences, string value, string key)
        {
            var editor = sharedPreferences.Edit();
            editor.PutString(key, value);
            editor.Commit();
        }

        public static string GetChainValueForKey(ISharedPreferences sharedPreferences, string key, string defaultValue)
        {
            return sharedPreferences.GetString(key, defaultValue);
        }
    }
}
