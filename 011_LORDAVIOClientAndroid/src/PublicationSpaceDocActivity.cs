/*
 * Receives a revision through the app's transient variables and prefers the copy stored on the
 * device, attaching its document when one is found. The header is filled once, and both tabs are
 * added at start and toggled by hiding and showing. EnqueueDownloadRevComment hands a reload
 * callback to the sync queue. RevCommentReloader invokes that callback when the request finishes,
 * which refreshes the document and the history tab.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Android.UIHelper;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// One published document (a revision of the publication space): its reference, revision and status, Open for
    /// its file, and two tabs, History (PublicationSpaceDocHistoryFragment) and Linked (PublicationSpaceDocLinkedFragment).
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class PublicationSpaceDocActivity : BaseActivity
    {
        /// <summary>
        /// The revision passes through MyApplication's transient variables under this key rather
        /// than through the Intent.
        /// </summary>
        private const string KEY_REVISION = "currentPubRevision";

        private TextView offlineText;
        private PublicationSpaceDocHistoryFragment historyFragment;
        private PublicationSpaceDocLinkedFragment linkedFragment;

        public Revision CurrentRevision { get; private set; }

        /// <summary>
        /// The revision's document, read from the device with its logs and related documents.
        /// </summary>
        public CxDocument CurrentDocument
        {
            // Null when there is no revision, register doc or document; header fields and
            // EnqueueDownloadRevComment allow for this.
            get { return CurrentRevision?.RegisterDoc?.Document; }
        }

        public static void StartActivity(Fragment fragment, Revision revision, int requestCode = 0)
        {
            MyApplication.Current.PutTransVariable(KEY_REVISION, revision);
            // Unlike the Activity overload, this one plays no transition animation.
            fragment.StartActivityForResult(new Intent(fragment.Activity, typeof(PublicationSpaceDocActivity)), requestCode);
        }

        public static void StartActivity(Activity context, Revision revision, int requestCode = 0)
        {
            MyApplication.Current.PutTransVariable(KEY_REVISION, revision);
            context.StartActivityForResult(new Intent(context, typeof(PublicationSpaceDocActivity)), requestCode);
            context.OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_publication_space_doc);
            var revision = MyApplication.Current.GetTransVariable<Revision>(KEY_REVISION);
            // Falls back to the passed revision when none is stored under its Id. RevPermission is
            // then copied from the passed object, so the stored copy carries the caller's
            // permission.
            CurrentRevision = Ioc.Resolve<IRevisionService>().GetRevisionById(revision.Id) ?? revision;
            CurrentRevision.RevPermission = revision.RevPermission;
            var document = Ioc.Resolve<IDocumentService>().GetDocumentDirectly(CurrentRevision.RegisterDoc.DocumentId, false);
            if (document != null)
            {
                // The document is replaced only when the device has one, so an existing attached
                // document is not set to null.
                CurrentRevision.RegisterDoc.Document = document;
            }

            InitCommonTitle();
            CommonTitle.Text = CurrentRevision.FileInfo?.Name;
            FindViewById<TextView>(Resource.Id.pub_doc_reference).Text = CurrentDocument?.Reference;
            FindViewById<TextView>(Resource.Id.pub_doc_title).Text = CurrentDocument?.Title;
            FindViewById<TextView>(Resource.Id.pub_doc_rev).Text = CurrentRevision.Value;
            FindViewById<TextView>(Resource.Id.pub_doc_status).Text = CurrentRevision.Status?.Name;
            FindViewById<TextView>(Resource.Id.pub_doc_date).Text = CurrentRevision.RevisionTime.Todd_MMM_yyString();
            FindViewById(Resource.Id.pub_doc_open).Click += (s, e) => OpenRevisionFile();
            offlineText = FindViewById<TextView>(Resource.Id.pub_doc_offline_text);

            historyFragment = new PublicationSpaceDocHistoryFragment();
            linkedFragment = new PublicationSpaceDocLinkedFragment();
            // Both tabs share one container, and Linked starts hidden so History shows first.
            // Switching tabs only hides and shows them, so neither is recreated.
            SupportFragmentManager.BeginTransaction()
                .Add(Resource.Id.pub_doc_container, historyFragment, "History")
                .Add(Resource.Id.pub_doc_container, linkedFragment, "Linked")
                .Hide(linkedFragment)
                .Commit();
            FindViewById(Resource.Id.pub_doc_history_tab).Click += (s, e) => SelectTab(historyFragment, linkedFragment);
            FindViewById(Resource.Id.pub_doc_linked_tab).Click += (s, e) => SelectTab(linkedFragment, historyFragment);
        }

        private void SelectTab(Fragment show, Fragment hide)
        {
            // Each tab switch clears the no-content notice; the tab that is shown sets it again
            // when it has nothing.
            offlineText.Visibility = ViewStates.Gone;
            SupportFragmentManager.BeginTransaction().Hide(hide).Show(show).Commit();
        }

        /// <summary>
        /// Shown when the tab in view has nothing to list (nothing on the device for it).
        /// </summary>
        public void ShowOfflineText()
        {
            offlineText.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Asks the server for the document's comments after the newest one on the device; the history tab reloads
        /// when they are in.
        /// </summary>
        public void EnqueueDownloadRevComment()
        {
            // Without a network or a document no request is queued, and the history tab is not
            // reloaded.
            if (!QueueManager.RunTime.SyncConnectionManager.NetworkConnected || CurrentDocument == null)
                return;

            // Runs once the comments are downloaded. It re-reads the document so the new comments
            // are attached, then reloads the history list.
            Action callback = () =>
            {
                var document = Ioc.Resolve<IDocumentService>().GetDocumentDirectly(CurrentRevision.RegisterDoc.DocumentId, false);
                if (document != null)
                {
                    CurrentRevision.RegisterDoc.Document = document;
                }
                // The history tab shows the notice again if still nothing is there for it.
                RunOnUiThread(() => offlineText.Visibility = ViewStates.Gone);
                historyFragment.LoadListData();
            };
            // The field named Timestamp carries the newest comment id on the device. For example,
            // a newest id of 57 asks for comments after 57. The callback object itself is
            // registered with the request, so RevCommentReloader can find it.
            callback.DownloadComments(new[] { new ItemSync { Id = CurrentDocument.Id, Timestamp = (long)CurrentDocument.GetMaxCommentId() } },
                priority: 4, syncRequestSourceType: SyncRequestSourceType.AppSettings, uiResponseType: typeof(RevCommentReloader), syncRequestComparable: new SyncRequestListComparable());
        }

        /// <summary>
        /// Opens the revision's file in the drawing viewer, under its folder's path in the app's files.
        /// </summary>
        private void OpenRevisionFile()
        {
            var folder = CurrentRevision.RegisterDoc.Folder;
            var registerDocFolder = folder?.FullPath ?? string.Empty;
            // Removes the folder's own name from its full path, cutting at the last place the name
            // occurs. "Proj/Plans/Level1" with Name "Level1" gives "Proj/Plans/". With no folder
            // the path is empty, so the sandbox root is used.
            if (folder != null && registerDocFolder.LastIndexOf(folder.Name) != -1)
            {
                registerDocFolder = registerDocFolder.Substring(0, registerDocFolder.LastIndexOf(folder.Name));
            }
            PublicationSpaceRevisionFileActivity.StartActivity(this, CurrentRevision, $"{(CXApplication.Current.FileService as FileServiceAndroid).SandBoxPath}{registerDocFolder}");
        }

        private class RevCommentReloader : UiResponseBase
        {
            /// <summary>
            /// After the base handling, the UI object registered for this request id is invoked
            /// when it is an Action; that is the callback from EnqueueDownloadRevComment.
            /// </summary>
            public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
            {
                base.OnRequestCompleted(request, syncResult);
                (RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id) as Action)?.Invoke();
            }
        }
    }
}
