/*
 * Checks whether a newer app version is published by downloading the app's store listing page and
 * scraping its HTML. CheckUpdate runs the blocking download on a worker thread, uses a static flag
 * to keep to one check at a time, and hands the result to a callback. IsUpdateAvailable then
 * compares that result with the installed version name. Version and release notes are cut out of
 * the page by splitting on marker strings, so they depend on the page's markup.
 */
using Android.Content;
using Android.Content.PM;
using Java.Net;
using Square.OkHttp3;
using System;
using System.Threading.Tasks;

namespace LORDAVIO.Client.Android
{
    public class AppUpdate
    {
        /// <summary>
        /// Filled with the package name and the device's default language code.
        /// </summary>
        private const string PLAY_STORE_URL = "https://play.google.com/store/apps/details?id={0}&hl={1}";

        private const string PLAY_STORE_TAG_RELEASE = "itemprop=\"softwareVersion\">";
        private const string PLAY_STORE_TAG_CHANGES = "recent-change\">";

        /// <summary>
        /// Static, so a check in progress makes every other CheckUpdate call return at once; it is
        /// cleared after the fetch completes.
        /// </summary>
        private static bool IsChecking;

        private static URL GetUpdateURL(Context context)
        {
            string url = string.Format(PLAY_STORE_URL, context.PackageName, Java.Util.Locale.Default.Language);
            return new URL(url);
        }

        /// <summary>
        /// Returns immediately, with no callback, if a check is already running. The callback
        /// receives null when the page could not be read.
        /// </summary>
        public static async void CheckUpdate(Context context, Action<UpdateInfo> onComplete)
        {
            if (IsChecking)
                return;
            else
                IsChecking = true;
            // The network work runs off the calling thread; after the await, execution resumes on
            // the caller's synchronization context if it has one.
            var updateInfo = await Task.Run(() => GetLatestAppVersion(context));
            IsChecking = false;
            onComplete?.Invoke(updateInfo);
        }

        /// <summary>
        /// Synchronously downloads the whole page and notes whether the release marker appears,
        /// then parses the version and notes from the joined text. Only IOException is caught, and
        /// it returns null.
        /// </summary>
        public static UpdateInfo GetLatestAppVersion(Context context)
        {
            OkHttpClient okHttpClient = new OkHttpClient();
            var updateURL = GetUpdateURL(context);
            Request request = new Request.Builder()
                .Url(updateURL)
                .Build();

            ResponseBody body = null;
            bool isAvailable =
                false;
            string source = string.Empty;
            try
            {
                Response response = okHttpClient.NewCall(request).Execute();
                body = response.Body();
                Java.IO.BufferedReader bufferedReader = new Java.IO.BufferedReader(
                       new Java.IO.InputStreamReader(body.ByteStream(), "UTF-8"));

                Java.Lang.StringBuilder sb = new Java.Lang.StringBuilder();
                //Then we will get the html content of the play store webpage.
                String line;
                // Lines are appended without separators; isAvailable becomes true only if the
                // release marker fits within a single line.
                while ((line = bufferedReader.ReadLine()) != null)
                {
                    sb.Append(line);
                    if (line.Contains(PLAY_STORE_TAG_RELEASE))
                    {
                        isAvailable = true;
                    }
                }
                response.Body().Close();
                source = sb.ToString();
            }
            catch (Java.IO.IOException )
            {
                return null;
            }
            finally
            {
                if (body != null)
                {
                    body.Close();
                }
            }
            var lastestVersion = GetVersion(isAvailable, source);
            var recentChange = GetRecentChange(isAvailable, source);

            // The Apk URL is the listing page itself, rebuilt with the same arguments.
            var url = GetUpdateURL(context);

            var updateInfo = new UpdateInfo(lastestVersion, recentChange, url);
            return updateInfo;

        }
        /// <summary>
        /// Takes the text after the first release marker up to the next "&lt;" and trims it. For
        /// example, softwareVersion"&gt; 2.3.1 &lt;/div&gt; gives "2.3.1".
        /// </summary>
        private static string GetVersion(bool isAvailable, string source)
        {
            string lastestVersion = "0.0.0.0";
            if (isAvailable)
            {
                //Since the play store is no more showing the current version number in their
                //html content, instead they are showing the last updated version number.
                // So this option is most suitable for Apps those who update the play store
                // listing always with the release version when you release your app in the
                // play store. Better go with the Manifest option.
                String[] latestTrunk = source.
                        Split(PLAY_STORE_TAG_RELEASE, StringSplitOptions.None);
                if (latestTrunk.Length > 1)
                {
                    var tmp = new String(latestTrunk[1]);
                    //Split the html to get the latest release version.
                    latestTrunk = tmp.Split("<", StringSplitOptions.None);
                    lastestVersion = latestTrunk[0].Trim();
                }
            }
            return lastestVersion;

        }

        /// <summary>
        /// Every occurrence of the changes marker adds its text up to the next "&lt;" plus a
        /// newline, so two entries "a" and "b" give "a\nb\n".
        /// </summary>
        private static string GetRecentChange(bool isAvailable, string source)
        {
            string recentChange = string.Empty;
            if (isAvailable)
            {
                //    Then We will get the trunk of html in which the recent changes are mentioned
                String[] latestTrunk =
                        source.Split(PLAY_STORE_TAG_CHANGES, StringSplitOptions.None);
                Java.Lang.StringBuilder sb = new Java.Lang.StringBuilder();
                for (int i = 1; i < latestTrunk.Length; i++)
                {
                    String str = latestTrunk[i];
                    sb.Append(str.
                            Split("<", StringSplitOptions.None)[0]).Append("\n");
                }
                recentChange = sb.ToString();

            }
            return recentChange;
        }

        //Check for app update
        public static bool IsUpdateAvailable(Context context, UpdateInfo updateInfo)
        {
            // Compares dot-separated parts numerically from the left, with missing parts counting
            // as 0. So 1.2 against 1.2.0 is equal and gives false, while installed 1.2.9 against
            // listed 1.2.10 gives true. A null or empty listed version gives false.
            bool isAvailable =
                 false;
            if (updateInfo == null || string.IsNullOrEmpty(updateInfo.Version)) return isAvailable;


            var currentVersion = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
            String[] currVersion = currentVersion.Split('.');
            String[] latestVersion = updateInfo.Version.Split('.');

            int length = Math.Max(currVersion.Length, latestVersion.Length);
            for (int i = 0; i < length; i++)
            {
                int cV = i < currVersion.Length ? ParseVersionPart(currVersion[i]) : 0;
                int lV = i < latestVersion.Length ? ParseVersionPart(latestVersion[i]) : 0;
                if (cV < lV)
                {
                    return true; //There is an update available.
                }
                if (cV > lV)
                {
                    return false; //You are already using newer version than the version published in play store.
                }
            }
            return isAvailable;
        }

        /// <summary>
        /// Uses only leading digits: "3-beta" gives 3, while "rc1" and values too large for an int
        /// give 0.
        /// </summary>
        private static int ParseVersionPart(string part)
        {
            int n = 0;
            while (n < part.Length && char.IsDigit(part[n])) n++;
            return n > 0 && int.TryParse(part.Substring(0, n), out int v) ? v : 0;
        }
    }

    /// <summary>
    /// Result of a check: version text, newline-separated release notes, and the page URL that was
    /// checked.
    /// </summary>
    public class UpdateInfo
    {
        #region Properties

        public String Version { get; set; }

        public String ReleaseNotes { get; set; }

        public URL Apk { get; set; }

        #endregion Properties

        #region Constructors

        public UpdateInfo()
        {
        }

        public UpdateInfo(String version, String releaseNotes, URL apk)
        {
            Version = version;
            ReleaseNotes = releaseNotes;
            Apk = apk;
        }
        #endregion
    }


}
