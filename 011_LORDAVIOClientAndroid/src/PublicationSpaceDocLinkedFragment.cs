/*
 * Shows, in a list, the documents linked to the host activity's current document. Related IDs are
 * first loaded through the shared document-list repository. When online and some are missing from
 * the shown list, the latest documents and revisions are also queued for download. Each finished
 * download runs a callback that clears the download flag and asks the repository to load again.
 * Every repository load completion replaces `RelatedDoucmentList` and refreshes the adapter on the
 * UI thread. The adapter reads that list directly, so the list and the adapter's `Count` always
 * match.
 */
using AndroidX.Fragment.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper;
using Android.App;
using System.Threading.Tasks;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Android
{
    public class PublicationSpaceDocLinkedFragment : BaseFragment
    {
        private PublicationSpaceDocActivity _activity;
        /// <summary>
        /// Title is the file name of the host's current revision, or empty before attach or when no
        /// revision is set.
        /// </summary>
        public override string TagTitle
        {
            get
            {
                if (DocTabBarActivity != null && DocTabBarActivity.CurrentRevision != null)
                    return DocTabBarActivity.CurrentRevision.FileInfo.Name;
                return string.Empty;
            }
        }

        public PublicationSpaceDocActivity DocTabBarActivity
        {
            get { return _activity; }
        }
        public UIHelper.BindRepositories.DocumentListPageBindRepository DocListRepository;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // `as` leaves `_activity` null when the fragment is hosted by another activity type;
            // most later code dereferences `DocTabBarActivity` without a check.
            _activity = context as PublicationSpaceDocActivity;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
            DocListRepository = UIHelper.BindRepositories.RunTimeBindRepositoryFactory.Currnet.DocumentListPageBindRepository;
            // The repository comes from a shared factory, so removing before adding keeps a
            // repeated `OnCreate` from registering the handler twice and getting duplicate
            // completions.
            DocListRepository.LoadDocumentsByIDsCompleted -= HandelLoadDocumentsByIDsCompleted;
            DocListRepository.LoadDocumentsByIDsCompleted += HandelLoadDocumentsByIDsCompleted;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.LinkedDocumentsFragment, container, false);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            InitView();
            LoadRelatedDocuments();
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            // Reads `adapter`, which `InitView` creates, so this relies on the view already being
            // set up.
            if (!hidden&&adapter.Count==0)
            {
                DocTabBarActivity.ShowOfflineText();
            }
        }

        public override void OnDestroy()
        {
            // Unhooks from the shared repository so it neither keeps this fragment alive nor calls
            // into it after destruction.
            DocListRepository.LoadDocumentsByIDsCompleted -= HandelLoadDocumentsByIDsCompleted;
            base.OnDestroy();
        }

        ListView relatedDocumentListView;

        private void InitView()
        {
            relatedDocumentListView = View.FindViewById<ListView>(Resource.Id.ltvRelatedDocument);
            relatedDocumentListView.Divider = null;
            relatedDocumentListView.ItemClick += HandleItemSelected;
            adapter = new PubRelatedDocumentFragmentAdapter(this);
            relatedDocumentListView.Adapter = adapter;
        }
        public IList<CxDocument> RelatedDoucmentList = new List<CxDocument>();
        PubRelatedDocumentFragmentAdapter adapter;
        public void LoadRelatedDocuments()
        {
            // Runs off the UI thread; every view change below is posted back through `UIHandler`.
            Task.Run(() =>
            {
                if (DocTabBarActivity.CurrentDocument == null)
                    return;
                if (DocTabBarActivity.CurrentDocument.RelatedDocuments == null || DocTabBarActivity.CurrentDocument.RelatedDocuments.Count == 0)
                {
                    // With no related documents there is nothing to load, so the empty-state text
                    // is shown and any spinner is stopped.
                    UIHandler.Post(() =>
                    {
                        DocTabBarActivity.ShowOfflineText();
                        StopLoading();
                    });
                    return;
                }
                if (DocTabBarActivity.CurrentDocument.RelatedDocuments.Any())
                {
                    var relatedDocIds = DocTabBarActivity.CurrentDocument.RelatedDocuments.Select(x => x.RelatedDocumentId).ToList();
                    // Always asks for the locally stored copies first; results come back through
                    // `HandelLoadDocumentsByIDsCompleted`, even when offline.
                    DocListRepository.LoadDocumentsByIDsAsync(relatedDocIds, true);
                    if (!QueueManager.RunTime.SyncConnectionManager.NetworkConnected)
                    {
                        return;
                    }
                    var loadedIds = RelatedDoucmentList.Select(x => x.Id);

                    // Downloads start when nothing is shown yet or any related ID is absent. For
                    // example, related [5,7] with only 5 shown triggers downloads for both IDs.
                    if (!loadedIds.Any() ||
                        relatedDocIds.Any(x => !loadedIds.Contains(x)))
                    {
                        if (Indicator != null)
                        {
                            UIHandler.Post(() =>
                            {
                                StartLoading();
                                // Marks that downloads are pending, so an empty intermediate
                                // reload keeps the spinner running.
                                IsDownloadStatus = true;
                            });
                        }
                        EnqueueDownloadAnyMissingDocs(relatedDocIds);
                        EnqueueDownloadAnyMissingRevDocs(relatedDocIds);
                    }
                }
                else
                {
                    DocTabBarActivity.RunOnUiThread(DocTabBarActivity.ShowOfflineText);
                }
            });
        }


        private bool IsDownloadStatus = false;
        public void EnqueueDownloadAnyMissingRevDocs(IList<long> relatedDocIds)
        {
            ThreadPool.QueueUserWorkItem(async =>
                {
                    // Both enqueue methods set the same repository ID list before queuing work.
                    DocListRepository.DocumentIDs = relatedDocIds;
                    // Runs once per completed sync request: it clears the pending flag and reloads
                    // all related IDs, so a list arriving later replaces an earlier one.
                    Action callback = () =>
                    {
                        IsDownloadStatus = false;
                        DocListRepository.LoadDocumentsByIDsAsync(relatedDocIds, true);
                    };

                    foreach (var d in relatedDocIds)
                    {
                        // One revision request is queued per related ID, each with the same
                        // callback, so a list of N IDs can trigger up to N reloads.
                        SyncFactory.DownloadLatestAccessibleRevision(callback, d, SyncRequestSourceType.User, 12, typeof(PubRelateedDocumentPageReloader),
                            new SyncRequestComparable(), 0);
                    }
                });
        }
        public void EnqueueDownloadAnyMissingDocs(IList<long> relatedDocIds)
        {
            ThreadPool.QueueUserWorkItem(async =>
                {
                    IList<ItemSync> itemSyncs = new List<ItemSync>();
                    var docService = Core.Ioc.Resolve<IDocumentService>();
                    var docs = docService.GetDocuments(relatedDocIds);
                    foreach (var docId in relatedDocIds)
                    {
                        var exsistingDoc = docs.FirstOrDefault(x => x.Id == docId);
                        // Sends the local timestamp for each ID, or 0 when it isn't stored. For
                        // example, IDs [5,7] with only 5 stored at T give [{5,T},{7,0}].
                        itemSyncs.Add(new ItemSync { Id = docId, Timestamp = exsistingDoc != null ? exsistingDoc.Timestamp : 0 });
                    }
                    DocListRepository.DocumentIDs = relatedDocIds;

                    // False only when `relatedDocIds` is empty; otherwise one batched request
                    // covers all IDs.
                    if (itemSyncs.Any())
                    {
                        Action callback = () =>
                        {
                            IsDownloadStatus = false;
                            DocListRepository.LoadDocumentsByIDsAsync(relatedDocIds, true);
                        };

                        SyncFactory.DownloadRelatedDocs(callback, itemSyncs.ToArray(), 0, SyncRequestSourceType.Auto, 9, typeof(PubRelateedDocumentPageReloader),
                            new SyncRequestListComparable(), 0);
                    }
                });
        }

        /// <summary>
        /// Sync response handler named in both enqueue calls; it bridges a finished request back to
        /// the fragment's callback.
        /// </summary>
        private class PubRelateedDocumentPageReloader : UiResponseBase
        {
            public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
            {
                base.OnRequestCompleted(request, syncResult);

                // Looks up the UI object stored under the request's ID. It runs only when that
                // object is an `Action`, such as the enqueue callbacks; otherwise `as` yields null
                // and nothing happens.
                var callback = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id) as Action;
                callback?.Invoke();
            }
        }

        public void HandelLoadDocumentsByIDsCompleted(object sender, Connector.ParameterEventArgs<IList<CxDocument>> doucments)
        {
            // Ignores results after detach and keeps the current list when the payload is null.
            if (!IsDetached && doucments.Parameter1 != null)
            {
                RelatedDoucmentList = doucments.Parameter1.ToList();
                UpdateRelatedDocumentUI();
            }
        }

        public void UpdateRelatedDocumentUI()
        {
            UIHandler.Post(() =>
            {
                // When the base fragment has no `Indicator`, the adapter isn't refreshed either.
                if (Indicator == null)
                    return;
                adapter.NotifyDataSetChanged();
                // An empty list shows the offline text; while downloads are pending, the spinner
                // stays up and only a later reload stops it.
                if (adapter.Count == 0)
                {
                    DocTabBarActivity.ShowOfflineText();
                    if (IsDownloadStatus)
                        return;
                }
                StopLoading();
            });
        }

        private void HandleItemSelected(object sender, ListView.ItemClickEventArgs e)
        {
            // Clicks index the same list the adapter draws from, so positions line up with rows.
            var doc = RelatedDoucmentList[e.Position];

            // Documents without a project setting, or whose type defaults to the task-list layout,
            // open their latest revision for the current project user in the publication view; all
            // others open the document detail screen.
            if (doc.PrjDocSetting == null || doc.PrjDocSetting.DocumentSetting.DocumentType.DefaultSearchLayoutType == SearchLayoutType.TaskList)
            {
                var revision = Core.Ioc.Resolve<Core.Register.IRevisionService>().GetLatestRevisionByDocId(doc.Id, Core.CXApplication.Current.Session.PrjUserId);
                PublicationSpaceDocActivity.StartActivity(this, revision);
            }
            else
            {
                DocumentDetailActivity.StartActivity(this, doc.Id, doc.PrjDocSettingId, this);
            }
        }

        private class PubRelatedDocumentFragmentAdapter : BaseAdapter
        {
            private PublicationSpaceDocLinkedFragment fragment;
            CxDocument _document;
            public PubRelatedDocumentFragmentAdapter(PublicationSpaceDocLinkedFragment fragment)
            {
                if (_document == null)
                    _document = new CxDocument();
                this.fragment = fragment;
            }
            UIHelper.UIManagers.DocumentManager documentManager = new UIHelper.UIManagers.DocumentManager();
            public override Java.Lang.Object GetItem(int position)
            {
                // Returns the position itself rather than the document; rows are built from
                // `fragment.RelatedDoucmentList` in `GetView`.
                return position;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                Views.RelatedDocumentItem container;
                // Reuses a recycled row, which must be a `RelatedDocumentItem` since this adapter
                // creates only that type.
                if (convertView != null)
                    container = (Views.RelatedDocumentItem)convertView;
                else
                    container = new Views.RelatedDocumentItem(fragment.Activity);

                var doc = fragment.RelatedDoucmentList[position];
                container.Title.Text = UIHelper.Utility.FixBankString(doc.Title);

                // This condition matches `HandleItemSelected`: these rows show only title and
                // reference, with dashes for due date, action and status.
                if (doc.PrjDocSetting == null || doc.PrjDocSetting.DocumentSetting.DocumentType.DefaultSearchLayoutType == SearchLayoutType.TaskList)
                {
                    container.REF.Text = UIHelper.Utility.FixBankString(doc.Reference);
                    container.DUE.Text = "-";
                    container.ACTION.Text = "-";
                    container.STATUS.Text = "-";
                }
                else
                {
                    container.REF.Text = UIHelper.Utility.FixBankString(doc.Reference);
                    container.DUE.Text = doc.DueDate.FriendlyDateFormat().ToUpper();
                    // The action column shows the first addressee's description. If that is empty,
                    // it shows the user name looked up from the addressee's code. With no
                    // addressee at all, it falls back to the current user's display name.
                    var addressee = doc.GetAttnList().FirstOrDefault();
                    string _userName = string.Empty;
                    if (addressee != null)
                    {
                        _userName = addressee.Description;
                        if (string.IsNullOrEmpty(_userName))
                            _userName = documentManager.GetUserNameByUserCode(addressee.PrjUserCode);
                    }
                    else
                    {
                        _userName = fragment.CurrentUser.GlobalUser.DisplayName;
                    }
                    // Hides the separator on the last row only; rows are recycled, so every row
                    // resets the visibility explicitly.
                    if(position == fragment.RelatedDoucmentList.Count - 1)
                    {
                        container.UnderLine.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        container.UnderLine.Visibility = ViewStates.Visible;
                    }
                    container.ACTION.Text = _userName;
                    container.STATUS.Text = doc.PrjDocSettingDocStatus.DocumentStatus.Name;
                }
                // `Invisible` rather than `Gone` keeps the icon's space so rows stay aligned.
                container.ATTACHMENTICON.Visibility = doc.Attachments.Count() > 0 ? ViewStates.Visible : ViewStates.Invisible;
                return container;
            }

            public override int Count
            {
                get
                {
                    // `Count` tracks the fragment's list directly, so `NotifyDataSetChanged` after
                    // the list is replaced is all a refresh needs.
                    if (fragment.RelatedDoucmentList == null)
                        return 0;
                    return fragment.RelatedDoucmentList.Count;
                }
            }
        }
        
    }
}
