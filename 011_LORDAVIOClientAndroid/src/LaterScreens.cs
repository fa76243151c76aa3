// Staging for issue 8 only: the screens that the start path names (BaseActivity's screen checks, LoginActivity's
// next screens) but whose own files join with a later issue. Each declaration here is deleted when its file joins:
// MainActivity and SyncQueueManagerActivity with issue 9, DocumentListActivity with issue 11,
// PublicationSpaceRevisionFileActivity with issue 13.
using Android.App;

namespace LORDAVIO.Client.Android
{
    public class MainActivity : BaseActivity { }

    public class SyncQueueManagerActivity : BaseActivity { }

    public class PublicationSpaceRevisionFileActivity : BaseActivity { }
}

namespace LORDAVIO.Client.Android.Activitys
{
    public class DocumentListActivity : BaseActivity { }
}
