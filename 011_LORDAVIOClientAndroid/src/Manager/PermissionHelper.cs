/*
 * Asks Android for runtime permissions through a headless fragment attached to the activity, and
 * reports the outcome through one event. CheckPermissions finds or adds that fragment, notes which
 * denied permissions currently show a rationale, and requests only the denied ones. The fragment
 * forwards the system callback to HandleRequestPermissionResult, which reports it as Normal or
 * NoPermissionRationale. When nothing is denied, the event fires at once with NoNeedRequest. The
 * rationale list is cleared at the start of every CheckPermissions call.
 */
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Android.Content;
using Android.Net;
using Android.Runtime;
using System;
using System.Collections.Generic;

namespace LORDAVIO.Client.Android.Manager
{
    using System.Linq;

    using global::Android.Content.PM;

    using AndroidX.Fragment.App;

    public class PermissionHelper
    {
        private const int REQUEST_PERMISSION = 1;
        private const string PERMISSION_FRAGMENT_TAG = "permission_helper_tag";
        private const int PERMISSION_FRAGMENT_REQCODE = 1024;

        public event Action<int, string[], Permission[], PermissionRequestResultType> OnRequestPermissionResult;

        /// <summary>
        /// Filled in CheckPermissions before the request and read in HandleRequestPermissionResult,
        /// so the rationale state before and after the request can be compared.
        /// </summary>
        private List<string> shouldShowRationalePermissions = new List<string>();

        public void CheckPermissions(FragmentActivity context, params string[] permissions)
        {
            // Nothing is reported when the list is null or empty, or when the activity is
            // finishing or destroyed.
            if (permissions == null || !permissions.Any() || context.IsDestroyed || context.IsFinishing)
            {
                return;
            }

            PermissionFragment fragment = context.SupportFragmentManager.FindFragmentByTag(PERMISSION_FRAGMENT_TAG) as PermissionFragment;
            shouldShowRationalePermissions.Clear();
            if (fragment == null)
            {
                fragment = new PermissionFragment();
                // CommitNow attaches the fragment synchronously, so fragment.Activity and
                // RequestPermissions can be used on the following lines.
                context.SupportFragmentManager.BeginTransaction().Add(fragment, PERMISSION_FRAGMENT_TAG).CommitNow();
            }
            // Removing then adding keeps a single subscription when the fragment is reused from an
            // earlier call.
            fragment.OnRequestPermissionResult -= HandleRequestPermissionResult;
            fragment.OnRequestPermissionResult += HandleRequestPermissionResult;

            var requestPermissionsList = new List<string>();
            foreach (var permission in permissions)
            {
                if (ContextCompat.CheckSelfPermission(fragment.Activity, permission) == Permission.Denied)
                {
                    if (fragment.ShouldShowRequestPermissionRationale(permission))
                    {
                        shouldShowRationalePermissions.Add(permission);
                    }
                    requestPermissionsList.Add(permission);
                }
            }

            if (requestPermissionsList.Any())
            {
                fragment.RequestPermissions(requestPermissionsList.ToArray(), PERMISSION_FRAGMENT_REQCODE);
            }
            else
            {
                // Grant results are null here, and the original permission list is passed back.
                OnRequestPermissionResult?.Invoke(PERMISSION_FRAGMENT_REQCODE, permissions, null, PermissionRequestResultType.NoNeedRequest);
            }
        }

        /// <summary>
        /// The fragment must be attached, since its Activity is used as the host.
        /// </summary>
        public void CheckPermissions(Fragment fragment, params string[] permissions)
        {
            this.CheckPermissions(fragment.Activity, permissions);
        }

        private void HandleRequestPermissionResult(object sender, PermissionRequstEventArg e)
        {
            var fragment = sender as PermissionFragment;
            // Unsubscribing means each subscription handles one result, and CheckPermissions
            // subscribes again for the next request.
            fragment.OnRequestPermissionResult -= this.HandleRequestPermissionResult;
            if (e.RequestCode == PERMISSION_FRAGMENT_REQCODE)
            {
                var noPermissionAlertList = new List<string>();
                if (e.Permissions != null && e.Permissions.Any())
                {
                    if (e.GrantResults.Any(x => x == Permission.Denied))
                    {
                        for (var i = 0; i < e.Permissions.Length; i++)
                        {
                            // A permission is flagged when it was not granted, the system now
                            // shows no rationale for it, and it had none before the request
                            // either. A permission that had a rationale before the request but
                            // none now is not flagged.
                            if (e.GrantResults[i] != Permission.Granted && !fragment.ShouldShowRequestPermissionRationale(e.Permissions[i]))
                            {
                                if (!this.shouldShowRationalePermissions.Contains(e.Permissions[i]))
                                {
                                    noPermissionAlertList.Add(e.Permissions[i]);
                                }
                            }
                        }
                        if (noPermissionAlertList.Any())
                        {
                            // Only the flagged names are reported, with null grant results, and
                            // the Normal event is skipped.
                            OnRequestPermissionResult?.Invoke(e.RequestCode, noPermissionAlertList.ToArray(), null, PermissionRequestResultType.NoPermissionRationale);
                            return;
                        }
                    }
                }
                OnRequestPermissionResult?.Invoke(e.RequestCode, e.Permissions, e.GrantResults, PermissionRequestResultType.Normal);
            }
        }

        public static void LaunchAppSetting(FragmentActivity context)
        {
            Intent intent = new Intent();
            intent.AddFlags(ActivityFlags.NewTask);
            // Opens this package's details page in system settings, with NewTask set on the
            // intent.
            intent.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
            intent.SetData(global::Android.Net.Uri.FromParts("package", context.PackageName, null));
            context.StartActivity(intent);
        }

        private class PermissionRequstEventArg : EventArgs
        {
            public int RequestCode { get; set; }

            public string[] Permissions { get; set; }

            public global::Android.Content.PM.Permission[] GrantResults { get; set; }
        }

        private class PermissionFragment : AndroidX.Fragment.App.Fragment
        {
            public event EventHandler<PermissionRequstEventArg> OnRequestPermissionResult;

            /// <summary>
            /// Forwards every result whatever its request code, and the helper then filters by
            /// code.
            /// </summary>
            public override void OnRequestPermissionsResult(int requestCode, string[] permissions,[GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                this.OnRequestPermissionResult?.Invoke(this, new PermissionRequstEventArg() { RequestCode = requestCode, Permissions = permissions, GrantResults = grantResults });
            }
        }
    }
}
