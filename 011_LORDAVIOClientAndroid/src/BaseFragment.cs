using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The base of the app's fragments and dialog fragments (the screens' pages and pickers).
    /// </summary>
    public class BaseFragment : DialogFragment
    {
        /// <summary>
        /// The app's settings store ("appconfig", as LoginActivity and MyApplication open it).
        /// </summary>
        protected ISharedPreferences sharePreference;

        /// <summary>
        /// The page's name, which each page gives.
        /// </summary>
        public virtual string TagTitle => string.Empty;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            sharePreference = Activity.GetSharedPreferences("appconfig", FileCreationMode.Private);
        }
    }
}
