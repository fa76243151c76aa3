/*
 * Shows, in a document detail tab, the documents related to the current document. On attach it
 * takes the view model and presenter from the host DocumentDetailActivity. InitView builds the
 * list and adapter and subscribes to the shared repository's LoadDocumentsByIDsCompleted event;
 * the load starts after that. The repository replies asynchronously through the event, which
 * replaces RelatedDoucmentList and refreshes the adapter. Background work queues downloads for
 * related documents or revisions that are not stored locally, and each kind of download is queued
 * at most once per fragment instance. UI updates are posted through UIHandler and skipped while
 * the fragment is not added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using DocumentContract = LORDAVIO.Client.Android.Contract.DocumentContract;

namespace LORDAVIO.Client.Android
{
    public class DocRelatedTabFragment : BaseFragment
    {
        public override string TagTitle => "DocumentRelated";

        DocumentContract.ViewModel viewModel;

        DocumentContract.Presenter presenter;

        LinearLayout cannotReplyContent;
        /// <summary>
        /// Data source for the adapter, and HandleItemSelected indexes it by list position. It is
        /// replaced when a load completes, cleared when there are no related ids, and appended to
        /// by LoadRelatedRevDocuments.
        /// </summary>
        public List<CxDocument> RelatedDoucmentList = new List<CxDocument>();
        ListView relatedDocumentListView;
        RelatedDocumentFragmentAdapter adapter;
        public DocumentListPageBindRepository DocListRepository;
        /// <summary>
        /// These two flags make the missing-document and missing-revision downloads run at most
        /// once each for this fragment instance.
        /// </summary>
        bool excutedCheckMissingDocTask;
        bool excutedCheckMissingRevDocTask;
        /// <summary>
        /// Set in InitView. LoadRelatedDocuments does not query the repository before this is true.
        /// </summary>
        bool isViewDidLoad;


        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The host must be a DocumentDetailActivity; the cast throws for any other context.
            var documentDetailActivity = (DocumentDetailActivity)context;
            viewModel = documentDetailActivity.ViewModel;
            presenter = documentDetailActivity.Presenter;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View convertView = inflater.Inflate(Resource.Layout.document_detail_fragment_related, container, false);
            return convertView;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // InitView must run before LoadRelatedDocuments, because it assigns DocListRepository
            // and sets isViewDidLoad.
            InitView();
            LoadRelatedDocuments();
            UpdateUI();
        }

        public override void OnDestroy()
        {
            if (DocListRepository != null)
            {
                // Unsubscribes from the shared repository so its completion event no longer calls
                // into a destroyed fragment.
                DocListRepository.LoadDocumentsByIDsCompleted -= HandelLoadDocumentsByIDsCompleted;
            }
            base.OnDestroy();
        }


        private void InitView()
        {
            cannotReplyContent = View.FindViewById<LinearLayout>(Resource.Id.cannotReplyContent);
            relatedDocumentListView = View.FindViewById<ListView>(Resource.Id.relatedDocumentListView);
            relatedDocumentListView.Divider = null;
            relatedDocumentListView.ItemClick += HandleItemSelected;
            adapter = new RelatedDocumentFragmentAdapter(CurrentUser);
            relatedDocumentListView.Adapter = adapter;
            isViewDidLoad = true;
            DocListRepository = RunTimeBindRepositoryFactory.Currnet.DocumentListPageBindRepository;
            // Removing the handler before adding it keeps a single subscription if InitView runs
            // more than once.
            DocListRepository.LoadDocumentsByIDsCompleted -= HandelLoadDocumentsByIDsCompleted;
            DocListRepository.LoadDocumentsByIDsCompleted += HandelLoadDocumentsByIDsCompleted;
        }


        /// <summary>
        /// Replaces the whole list with the documents in the event, then refreshes the adapter and
        /// stops the spinner. UpdateRelatedDocumentUI checks IsAdded on its own.
        /// </summary>
        public void HandelLoadDocumentsByIDsCompleted(object sender, ParameterEventArgs<IList<CxDocument>> doucments)
        {

            RelatedDoucmentList = doucments.Parameter1.ToList();
            UpdateRelatedDocumentUI();
            if (this.IsAdded)
            {
                UIHandler.Post(StopLoading);
            }
        }

        public void UpdateUI()
        {
            if (!this.IsAdded)
            {
                return;
            }
            UIHandler.Post(() =>
            {
                if (cannotReplyContent != null && viewModel.Document != null)
                {
                    // The "cannot reply" banner is shown only when the loaded document is flagged
                    // IsCanNotReply.
                    cannotReplyContent.Visibility = viewModel.Document.IsCanNotReply ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            var document = RelatedDoucmentList[e.Position];
            // Documents without a PrjDocSetting, or whose type's default search layout is
            // Universal, open their latest revision in the publication space view. All other
            // documents open in a new document detail screen.
            if ((document.PrjDocSetting == null) || document.PrjDocSetting.DocumentSetting.DocumentType.DefaultSearchLayoutType == SearchLayoutType.Universal)
            {
                var revision = Ioc.Resolve<IRevisionService>().GetLatestRevisionByDocId(document.Id, CXApplication.Current.Session.PrjUserId);
                PublicationSpaceDocActivity.StartActivity(this, revision);
            }
            else
            {
                DocumentDetailActivity.StartActivity(this, document.Id, document.PrjDocSettingId, this);
            }
        }

        /// <summary>
        /// The spinner starts only when the view model is ready and there are related ids. The
        /// repository is queried only when the view has loaded as well. When ready, loading stops
        /// here if there are no ids or the list already has items; otherwise it stops in the
        /// completion handler. Missing revisions are queued only when the caller passes true.
        /// </summary>
        public async void LoadRelatedDocuments(bool isDownloadMissingRevDocs = false)
        {
            if (IsAdded && viewModel.Document != null && viewModel.Document.RelatedDocuments != null)
            {
                List<long> relatedDocIds = viewModel.Document.RelatedDocuments.Select(x => x.RelatedDocumentId).ToList();
                if (viewModel.IsReady && relatedDocIds.Any())
                {
                    UIHandler.Post(() =>
                    {
                        StartLoading();
                    });
                }
                if (relatedDocIds.Any())
                {
                    if (relatedDocIds.Any() && viewModel.IsReady && isViewDidLoad)
                    {
                        DocListRepository.LoadDocumentsByIDsAsync(relatedDocIds, true);
                        if (!excutedCheckMissingDocTask)
                        {
                            EnqueueDownloadAnyMissingDocs(relatedDocIds.ToList());
                            excutedCheckMissingDocTask = true;
                        }
                        if (!excutedCheckMissingRevDocTask & isDownloadMissingRevDocs)
                        {
                            EnqueueDownloadAnyMissingRevDocs(relatedDocIds);
                            excutedCheckMissingRevDocTask = true;
                        }
                    }
                }
                else
                {
                    // With no related ids, stale entries from an earlier document are removed.
                    RelatedDoucmentList.Clear();
                }
                UpdateRelatedDocumentUI();
                if (viewModel.IsReady)
                {
                    if (!relatedDocIds.Any() || RelatedDoucmentList.Any())
                    {
                        UIHandler.Post(StopLoading);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the latest revision's document for revDocId, but only if that id is listed as
        /// related and is not already in the list, so repeated calls do not add duplicates. A
        /// missing session falls back to user id 0.
        /// </summary>
        public void LoadRelatedRevDocuments(long revDocId)
        {
            if (IsAdded && RelatedDoucmentList != null && viewModel.Document.RelatedDocuments != null && RelatedDoucmentList.FirstOrDefault(x => x.Id == revDocId) == null &&
                                    viewModel.Document.RelatedDocuments.Any(x => x.RelatedDocumentId == revDocId))
            {
                var revisionService = Ioc.Resolve<IRevisionService>();
                var revision = revisionService.GetLatestRevisionByDocId(revDocId, CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId);
                if (revision != null && revision.RegisterDoc != null && revision.RegisterDoc.Document != null)
                {
                    RelatedDoucmentList.Add(revision.RegisterDoc.Document);
                    UpdateRelatedDocumentUI();
                }
            }
        }

        public void EnqueueDownloadAnyMissingRevDocs(IList<long> relatedDocIds)
        {
            // Runs on a thread-pool thread: it filters the ids down to those absent from the local
            // document service and requests the latest accessible revision for each one
            // separately.
            System.Threading.ThreadPool.QueueUserWorkItem((async) =>
            {
                var documentService = Ioc.Resolve<IDocumentService>();
                var existingDocIds = documentService.GetDocuments(relatedDocIds).Select(x => x.Id);
                // missing related docs
                relatedDocIds = relatedDocIds.Where(x => !(existingDocIds.Contains(x))).ToList();
                // download missing related revision
                foreach (var docId in relatedDocIds)
                {
                    SyncFactory.DownloadLatestAccessibleRevision(null, docId, SyncRequestSourceType.Automatic, (int)CommunicationType.DownloadLatestAccessibleRevision, null, new SyncRequestComparable());
                }
            });
        }

        public void EnqueueDownloadAnyMissingDocs(IList<long> relatedDocIds)
        {
            // Collects the locally missing ids into one DownloadRelatedDocs request, each with
            // Timestamp 0. No request is sent when nothing is missing.
            System.Threading.ThreadPool.QueueUserWorkItem((async) =>
            {
                IList<ItemSync> itemSyncs = new List<ItemSync>();
                var documentService = Ioc.Resolve<IDocumentService>();
                var existingDocIds = documentService.GetDocuments(relatedDocIds).Select(x => x.Id);
                itemSyncs = relatedDocIds.Where(x => !(existingDocIds.Contains(x))).Select(x => new ItemSync() { Id = x, Timestamp = 0 }).ToList();
                if (itemSyncs.Any())
                {
                    SyncFactory.DownloadRelatedDocs(null, itemSyncs.ToArray(),0, SyncRequestSourceType.Alert, (int)CommunicationType.DownloadRelatedDocumentList, null, new SyncRequestListComparable());
                }
            });
        }

        public void UpdateRelatedDocumentUI()
        {
            if (this.IsAdded)
            {
                UIHandler.Post(() =>
                {
                    // Passes the view model's lock state along with the list so the adapter can
                    // render the rows for a locked document.
                    adapter.UpdateDataSource(RelatedDoucmentList, viewModel.IsLocked);
                });
            }
        }
    }
}
