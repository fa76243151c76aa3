/*
 * Lists three outcomes of a permission request, numbered from 1, so the default value 0 matches
 * none of them.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.Content;
using Android;
using Permission = Android.Content.PM.Permission;

namespace LORDAVIO.Client.Android.Manager
{
    public enum PermissionRequestResultType
    {
        Normal = 1,
        NoNeedRequest = 2,
        NoPermissionRationale = 3
    }
    
   
}
