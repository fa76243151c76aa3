using Android.OS;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Fragments
{
    /// <summary>
    /// A screen-covering wait dialog with a spinner and one message (the drawing viewer shows it while a layer saves).
    /// </summary>
    public class FullScreenDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        private readonly string message;

        public FullScreenDialogFragment(string message)
        {
            this.message = message;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(StyleNoTitle, global::Android.Resource.Style.ThemeTranslucentNoTitleBar);
            Cancelable = false;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fullscreen_dialog, container, false);
            view.FindViewById<TextView>(Resource.Id.fullscreen_dialog_message).Text = message;
            return view;
        }
    }
}
