using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using LORDAVIO.Client.Android.Util;

namespace LORDAVIO.Client.Android.Views
{
}
