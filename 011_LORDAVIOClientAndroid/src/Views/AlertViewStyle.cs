/*
 * Two styles an alert view can take: ActionSheet is 0 and Alert is 1.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
    public enum AlertViewStyle
    {
        ActionSheet, Alert
    }
}
