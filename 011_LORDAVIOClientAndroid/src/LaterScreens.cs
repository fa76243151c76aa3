// Staging only: the screens and pages that joined files name (BaseActivity's screen checks, MainActivity's tabs)
// but whose own files join with a later issue. Each declaration here is deleted when its file joins:
// DocumentListActivity, ModulesFragment, FavoritesViewFragment and HotlistAndNotificationsFragment with issue 11,
// PublicationSpaceRevisionFileActivity and DrawingViewFragment with issue 13.
using Android.App;

namespace LORDAVIO.Client.Android
{
    public class PublicationSpaceRevisionFileActivity : BaseActivity { }

    public class ModulesFragment : BaseFragment { }

    public class FavoritesViewFragment : BaseFragment { public bool NewFavoriteAdded; }

    public class HotlistAndNotificationsFragment : BaseFragment { }
}

namespace LORDAVIO.Client.Android.Fragments
{
    public class DrawingViewFragment : BaseFragment { }
}

namespace LORDAVIO.Client.Android.Activitys
{
    public class DocumentListActivity : BaseActivity { }
}
