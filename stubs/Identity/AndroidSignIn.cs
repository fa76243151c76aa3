// Stand-in for the MSAL sign-in service (Microsoft.Identity.Client), its Android side: the interactive
// sign-in started from a parent activity, the sign-in activity, AuthenticationContinuationHelper (which the
// parent's OnActivityResult calls to hand the result back) and BrowserTabActivity. No network: the sign-in
// activity signs in the account that the LORDAVIO_SSO_ACCOUNT environment variable names (an e-mail address);
// with it unset the sign-in ends as a cancelled one does.
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Microsoft.Identity.Client
{
    public class AcquireTokenInteractiveParameterBuilder
    {
        private readonly PublicClientApplication app;
        private Activity parent;

        internal AcquireTokenInteractiveParameterBuilder(PublicClientApplication app) { this.app = app; }

        public AcquireTokenInteractiveParameterBuilder WithParentActivityOrWindow(Activity activity) { parent = activity; return this; }

        // The stand-in's sign-in activity is its only web view, so both choices lead there.
        public AcquireTokenInteractiveParameterBuilder WithUseEmbeddedWebView(bool useEmbeddedWebView) => this;

        public async Task<AuthenticationResult> ExecuteAsync()
        {
            if (parent == null)
                throw new MsalException("activity_required", "On Android, call WithParentActivityOrWindow(Activity) for an interactive sign-in.");
            var username = await AuthenticationContinuationHelper.Start(parent);
            return app.SignIn(username);
        }
    }

    /// <summary>The page where the user signs in: once shown, it signs in the account that the setting names and finishes.</summary>
    [Activity]
    public class AuthenticationActivity : Activity
    {
        internal const string AccountSetting = "LORDAVIO_SSO_ACCOUNT";
        internal const string AccountExtra = "account";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            new Handler(Looper.MainLooper).Post(() =>
            {
                var account = System.Environment.GetEnvironmentVariable(AccountSetting)?.Trim();
                if (string.IsNullOrEmpty(account)) SetResult(Result.Canceled);
                else SetResult(Result.Ok, new Intent().PutExtra(AccountExtra, account));
                Finish();
            });
        }
    }

    public static class AuthenticationContinuationHelper
    {
        private const int RequestCode = 1001;
        private static TaskCompletionSource<string> pending;

        internal static Task<string> Start(Activity parent)
        {
            var source = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            Interlocked.Exchange(ref pending, source)?.TrySetException(new MsalException("authentication_canceled", "User canceled authentication."));
            parent.StartActivityForResult(new Intent(parent, typeof(AuthenticationActivity)), RequestCode);
            return source.Task;
        }

        /// <summary>Hands the sign-in activity's result to the waiting interactive sign-in.</summary>
        public static void SetAuthenticationContinuationEventArgs(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != RequestCode) return;
            var source = Interlocked.Exchange(ref pending, null);
            var account = data?.GetStringExtra(AuthenticationActivity.AccountExtra);
            if (resultCode == Result.Ok && !string.IsNullOrEmpty(account)) source?.TrySetResult(account);
            else source?.TrySetException(new MsalException("authentication_canceled", "User canceled authentication."));
        }
    }

    /// <summary>Receives a system browser's redirect; the stand-in signs in without a browser, so none arrives.</summary>
    public class BrowserTabActivity : Activity
    {
    }
}
