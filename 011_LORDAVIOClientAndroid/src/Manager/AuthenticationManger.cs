/*
 * Gets access tokens through MSAL and signs users out. SignInOrOut uses a lazily built public
 * client whose default redirect URI comes from the package name and a hash of the signing
 * certificate. Sign-in first tries the token cache silently and falls back to an interactive
 * prompt in an embedded WebView; sign-out removes every cached account and clears the WebView
 * cookies. Two private helpers call HTTP endpoints with a bearer token.
 */
using Android.Content.PM;
using Android.Webkit;
using Java.Security;
using Microsoft.Identity.Client;
using System.Net;
using System.Net.Http.Headers;

namespace LORDAVIO.Client.Android.Manager
{
    public class AuthenticationManger
    {
        private static string msalClientId = "00000000-0000-0000-0000-000000000000";
        private static string resourceId = "YOUR_RESOURCE_ID";

        /// <summary>
        /// Built once when the type is initialized, from resourceId; both silent and interactive
        /// requests ask for this single scope.
        /// </summary>
        public static string[] Scopes = new string[] { $"{resourceId}/Portal.Access" };
        private static IPublicClientApplication instance;

        public static IPublicClientApplication GetPublicClientApplication(string clientId, string redirectUrl = null)
        {
            if (instance == null)
            {
                var appSignature = GetAppSignature();
                instance = PublicClientApplicationBuilder.Create(clientId)
                    .WithRedirectUri(redirectUrl ?? $"msauth://{(global::Android.App.Application.Context.PackageName)}/{appSignature}")
                    .WithBroker(false)
                    .Build();
            }

            return instance;
        }

        /// <summary>
        /// SHA digest of the first signing certificate, Base64-encoded without line breaks; gives
        /// null when the package reports no signatures.
        /// </summary>
        private static string GetAppSignature()
        {
            var packageName = global::Android.App.Application.Context.PackageName;

            using (var packageInfo = global::Android.App.Application.Context.PackageManager.GetPackageInfo(packageName, PackageInfoFlags.Signatures))
            {
                if (packageInfo != null && packageInfo.Signatures != null && packageInfo.Signatures.Any())
                {
                    var signature = packageInfo.Signatures[0];
                    var digest = MessageDigest.GetInstance("SHA");
                    digest.Update(signature.ToByteArray());
                    var hash = digest.Digest();
                    return Convert.ToBase64String(hash, Base64FormattingOptions.None);
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the access token after a successful sign-in and null in every other case,
        /// including sign-out and any error, which is logged instead of thrown.
        /// </summary>
        public static async Task<string> SignInOrOut(global::Android.App.Activity activity, bool acquireTokenSilent = true, bool signIn = true)
        {
            AuthenticationResult authResult = null;
            var client = GetPublicClientApplication(msalClientId);
            // Accounts are read before branching: sign-in uses the first one for silent
            // acquisition, and sign-out removes them all.
            var accounts = await client.GetAccountsAsync();
            try
            {
                if (signIn)
                {
                    try
                    {
                        if (acquireTokenSilent)
                        {
                            // Null when no account is cached; if the silent call needs the user,
                            // MSAL throws MsalUiRequiredException, and the catch below turns that
                            // into an interactive prompt.
                            var firstAccount = accounts.FirstOrDefault();
                            authResult = await client.AcquireTokenSilent(Scopes, firstAccount).ExecuteAsync();
                        }
                        else
                        {
                            // The embedded WebView keeps the login page inside the app, so its
                            // cookies sit in the WebView CookieManager that sign-out clears.
                            authResult = await client.AcquireTokenInteractive(Scopes)
                                .WithParentActivityOrWindow(activity)
                                .WithUseEmbeddedWebView(true)
                                .ExecuteAsync();
                        }
                    }
                    catch (MsalUiRequiredException ex)
                    {
                        try
                        {
                            authResult = await client.AcquireTokenInteractive(Scopes)
                                  .WithParentActivityOrWindow(activity)
                                  .WithUseEmbeddedWebView(true)
                                  .ExecuteAsync();
                        }
                        catch (Exception ex2)
                        {
                            // A failed interactive prompt leaves authResult null, so the method
                            // falls through to return null.
                            LogerHelper.LogDebug(ex2, "Authentication", $"Acquire token interactive failed. See exception message for details: {ex2.Message}");
                        }
                    }

                    if (authResult != null)
                    {
                        return authResult.AccessToken;
                    }
                }
                else
                {

                    // Reads the account list again after each removal and stops only when the list
                    // is empty or null.
                    while (accounts != null && accounts.Any())
                    {
                        await client.RemoveAsync(accounts.FirstOrDefault());
                        accounts = await client.GetAccountsAsync();
                    }

        
                    // Removing MSAL accounts leaves the WebView's cookies alone; clearing them
                    // means the next prompt finds none of the old web session's cookies.
                    var cookieManager = CookieManager.Instance;
                    cookieManager.RemoveAllCookie();
                    cookieManager.RemoveSessionCookie();
                    cookieManager.Flush();
                }
            }
            catch (Exception ex)
            {
                LogerHelper.LogDebug(ex, "Authentication", $"Authentication failed. See exception message for details: {ex.Message}");
            }
            return null;
        }

        /// <summary>
        /// Calls the Microsoft Graph /me endpoint with the token; on an exception it returns the
        /// exception text in place of the response body.
        /// </summary>
        private static async Task<string> GetHttpContentWithTokenAsync(string token)
        {
            try
            {
                var httpClient = new System.Net.Http.HttpClient();
                var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, "https://graph.microsoft.com/v1.0/me");
                //Add the token in Authorization header
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var response = await httpClient.SendAsync(request);
                var content = await response.Content.ReadAsStringAsync();
                return content;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        /// <summary>
        /// The handler's cookie container keeps any cookies the sign-in call sets; the status
        /// endpoint is called with them only if at least one was set, otherwise an empty string is
        /// returned.
        /// </summary>
        private static async Task<string> GetHttpProjectWithTokenAsync(string token)
        {
            CookieContainer cookies = new System.Net.CookieContainer();
            System.Net.Http.HttpClientHandler handler = new System.Net.Http.HttpClientHandler();

            handler.CookieContainer = cookies;

            var url = "https://portal.example/appA/";
            var dbName = "PSDEMO";

            var client = new System.Net.Http.HttpClient(handler);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            // Waits synchronously for the sign-in response before the awaited status request.
            System.Net.Http.HttpResponseMessage response = client.GetAsync(url + dbName + "/Project/SignIn").Result;

            Console.WriteLine("Cookie count: {0}", cookies.Count);
            if (cookies.Count > 0)
            {
                response = await client.GetAsync(url + dbName + "/Project/Status");
                string info = await response.Content.ReadAsStringAsync();
                Console.WriteLine("Response: {0}", info);
                return info;
            }
            return "";

        }
    }
}
