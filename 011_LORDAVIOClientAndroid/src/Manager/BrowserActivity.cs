/*
 * Declares an exported activity, derived from MSAL's BrowserTabActivity, that receives VIEW
 * intents for the auth redirect, so browser-based sign-in can hand its result back to the app.
 */
using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.Runtime;
using Microsoft.Identity.Client;

namespace LORDAVIO.Client.Android.Manager
{
    [Activity(Exported = true)]
    [IntentFilter(new string[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryBrowsable, Intent.CategoryDefault },
        DataHost = "auth",
        DataScheme = "msal00000000-0000-0000-0000-000000000000")]
    public class BrowserActivity : BrowserTabActivity
    {
    }
}
