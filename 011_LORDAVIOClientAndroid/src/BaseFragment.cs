using AndroidX.Fragment.App;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The base of the app's fragments and dialog fragments (the screens' pages and pickers).
    /// </summary>
    public class BaseFragment : DialogFragment
    {
    }
}
