/*
 * Shows a list of revision plans, lets the user pick plans to download, and opens a publication
 * space in a separate activity through a two-segment header. LoadData reads the stored plans on a
 * background thread through LoadDefectPlan and queues a server refresh with EnqueueDownloadPlan.
 * Sync events arriving from the shared SyncManager either reload the plans or report progress to
 * the download dialog through updateSyncFileAction. That action exists only after
 * PopupSyncFileDialog has built the dialog. The right title text toggles between "Select" and
 * "Done", and that text is the selection-mode state that the footer, the bottom bar and the
 * download button all check. Event subscriptions added in OnCreate are removed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Annotations;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.ViewAdapter;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using AlertView = LORDAVIO.Client.Android.Views.AlertView;
using LORDAVIO.Client.Connector;

namespace LORDAVIO.Client.Android.Fragments
{
    public class DrawingViewFragment : BaseFragment
    {
        public override string TagTitle => "Drawing";

        private SegmentHeaderView segmentHeader;
        private Views.RefreshListView plansListView;
        private TextView noModuleConfigText, emptyPlansView;
        private RelativeLayout bottomToolsView;
        private ModuleManager moduleManager;
        /// <summary>
        /// Rebuilt on a background thread by each LoadDefectPlan run, which passes the previous
        /// list to the converter; null until the first load finishes.
        /// </summary>
        private IList<RevisionPlanModel> revisionPlanModels;
        /// <summary>
        /// Counts LoadDefectPlan runs so that the loading spinner can stop after the third run even
        /// when no plans come back.
        /// </summary>
        private int loadedTimes;
        /// <summary>
        /// loadPlansCompleted lets a switch back to Plans show the empty view instead of the
        /// spinner; openPubflag stops the publication activity from being started again until its
        /// result returns; delayUpdateFooterBanner makes OnResume post the banner update instead of
        /// running it at once.
        /// </summary>
        private bool loadPlansCompleted = false, openPubflag = false, delayUpdateFooterBanner = false;
        private ModuleItem publicationModule = null;
        private PlanListAdapter planListAdapter = null;
        /// <summary>
        /// Request code passed when starting the publication space activity, so that
        /// OnActivityResult can recognise its result.
        /// </summary>
        readonly int REQ_OPEN_PUB = 1024;

        private Dialog syncFileDialog = null;

        /// <summary>
        /// Node last opened from the list; OnActivityResult adds newly created items to its
        /// SubCount without a full reload.
        /// </summary>
        private TreeListViewAdapter<RevisionPlanModel>.Node<RevisionPlanModel> selectedNode = null;
        /// <summary>
        /// Arguments are reset, request id, total and done. Only PopupSyncFileDialog assigns this,
        /// so the sync handlers skip progress while it is null, and OnDestroy clears it.
        /// </summary>
        private Action<bool, int, int, int> updateSyncFileAction = null;

        /// <summary>
        /// Recomputed on each load from the plan setting. True gives a grouped tree (adapter level
        /// 0), false gives a flat list (-1), and the value also decides which nodes can be opened.
        /// </summary>
        bool isGroupingPlans = true;

        /// <summary>
        /// Subscribes to application-wide singletons; each subscription here must be removed in
        /// OnDestroy, or the handlers would keep running against a destroyed fragment.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            moduleManager = new ModuleManager();
            UIHelper.BindRepositories.RunTimeBindRepositoryFactory.Currnet.MainPageBindRepository.LoadFoldersCompleted += HandleLoadFoldersCompleted;
            SyncManager.Current.TaskProcessor.TaskCompleted += HandleTaskCompleted;
            SyncManager.Current.RequestProcessor.RequestCompleted += HandleRequestCompleted;
            SyncManager.Current.RequestProcessor.TasksGenerated += HandleTasksGenerated;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.DrawingViewFragment, container, attachToRoot: false);
        }

        /// <summary>
        /// InitView must run before LoadData, because loading touches the views and the adapter
        /// that InitView looks up and creates.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            InitView();
            LoadData();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Set when this fragment has just started another activity; the banner update is then
            // posted 50 ms later through UIHandler instead of running immediately.
            if (delayUpdateFooterBanner)
            {
                UIHandler.PostDelayed(() => UpdateFooterBanner(), 50);
            }
            else
            {
                UpdateFooterBanner();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            UIHelper.BindRepositories.RunTimeBindRepositoryFactory.Currnet.MainPageBindRepository.LoadFoldersCompleted -= HandleLoadFoldersCompleted;
            SyncManager.Current.TaskProcessor.TaskCompleted -= HandleTaskCompleted;
            SyncManager.Current.RequestProcessor.RequestCompleted -= HandleRequestCompleted;
            SyncManager.Current.RequestProcessor.TasksGenerated -= HandleTasksGenerated;
            
            // The dialog is created lazily, so it may be null. Clearing the action afterwards
            // makes late sync events skip their progress updates.
            if (syncFileDialog != null)
            {
                syncFileDialog.Dismiss();
            }
            updateSyncFileAction = null;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Any result from the publication activity, whatever resultCode is, clears the guard
            // flag and selects the Plans segment again.
            if (requestCode == REQ_OPEN_PUB)
            {
                openPubflag = false;
                if (!IsDetached)
                { 
                    segmentHeader.SelectSegment = 0; 
                }
                return;
            }
            else if (requestCode == 1006 && data != null)
            {
                // When items were created, the plans are refreshed from the server and the
                // selected node's count is bumped locally; for example, a SubCount of 4 with 2
                // created becomes 6.
                int issueCount = data.GetIntExtra("createdDefectCount", 0);
                if (issueCount > 0)
                {
                    EnqueueDownloadPlan();

                    if (plansListView != null && selectedNode != null)
                    {
                        // The list wraps its adapter in a HeaderViewListAdapter, so the plan
                        // adapter is reached through WrappedAdapter; without the wrapper, the
                        // local count update is skipped.
                        global::Android.Widget.HeaderViewListAdapter headerViewListAdapter = plansListView.Adapter as global::Android.Widget.HeaderViewListAdapter;
                        if (headerViewListAdapter != null)
                        {
                            selectedNode.Data.SubCount = selectedNode.Data.SubCount + issueCount;
                            (headerViewListAdapter .WrappedAdapter as PlanListAdapter).NotifyDataSetChanged();
                        }
                    }
                }
                else if (data.GetBooleanExtra("hasDocumentUpdated", false) || data.GetBooleanExtra("hasRevisionFileSyncUpdated", false))
                {
                    // Without new items, a reload happens only when the closed activity reports
                    // document or revision-file changes.
                    LoadDefectPlan();
                }
            }
        }

        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            CommonTitle.Text = "Drawings";
            (BackContentParent as View).Visibility = ViewStates.Invisible;
            // The text of this view doubles as the selection-mode flag: "Done" means selection
            // mode is active.
            RightText.Text = "Select";
            RightText.Visibility = ViewStates.Visible;
            RightText.Click += HandleRightTopTextClick;
        }
        private void InitView()
        {
            InitCommonTitle(View);

            segmentHeader = View.FindViewById<SegmentHeaderView>(Resource.Id.segment_header_plans);
            plansListView = View.FindViewById<Views.RefreshListView>(Resource.Id.plans_list_view);

            noModuleConfigText = View.FindViewById<TextView>(Resource.Id.no_module_config_text);
            emptyPlansView = View.FindViewById<TextView>(Resource.Id.empty_plans_view);
            emptyPlansView.Text = "No Plans Available\r\nPlease Configure this on the browser version of Fabrikam CX";
            bottomToolsView = View.FindViewById<RelativeLayout>(Resource.Id.bottom_tools_view);
            bottomToolsView.Visibility = ViewStates.Invisible;

            // The download icon is tinted dark primary when Selected and blue otherwise; Selected
            // is set from whether the adapter has any chosen sync items.
            var resourceIds = Resource.Drawable.condition_bar_icon_download;
            var stateListDrawable = new StateListDrawable();
            stateListDrawable.AddState(new[] { global::Android.Resource.Attribute.StateSelected }, Common.TintDrawable(Resources.GetDrawable(resourceIds, null), Resources.GetColor(Resource.Color.colorPrimaryDark, null)));
            stateListDrawable.AddState(new int[] { }, Common.TintDrawable(Resources.GetDrawable(resourceIds, null), Resources.GetColor(Resource.Color.colorTextBlue, null)));

            // Relies on the layout's child order: child 1 is the download image and child 0 is the
            // cancel text.
            var downloadImageView = (bottomToolsView.GetChildAt(1) as ImageView);
            downloadImageView.SetImageDrawable(stateListDrawable);
            downloadImageView.Click += HandleSyncPlansFile;

            //switch status
            var cancelTextView = (bottomToolsView.GetChildAt(0) as TextView);
            // Cancel can only be tapped while the bar is visible, that is in "Done" mode, so
            // clearing the choices and calling the toggle returns the list to "Select" mode.
            cancelTextView.Click += (object s, EventArgs e) =>
            {
                planListAdapter.SyncItems.Clear();
                HandleRightTopTextClick(null, null);
            };


            segmentHeader.LeftButtonText = "Plans";
            segmentHeader.RightButtonText = "Publication Space";
            segmentHeader.ShowUnderLine = false; // don't need line
            segmentHeader.Visibility = ViewStates.Visible;
            // Index 0 is Plans and any other value is the publication space. The bottom bar
            // returns only in "Done" mode, and the spinner restarts if the first load has not
            // finished yet.
            segmentHeader.SegmentValueChange += (object s, int e) =>
            {
                if (e == 0)
                {
                    noModuleConfigText.Visibility = ViewStates.Gone;
                    plansListView.Visibility = ViewStates.Visible;
                    bottomToolsView.Visibility = RightText.Text == "Done" ? ViewStates.Visible : ViewStates.Invisible;
                    UpdateFooterBanner();
                    if (loadPlansCompleted)
                    {
                        emptyPlansView.Visibility = revisionPlanModels.Any() ? ViewStates.Gone : ViewStates.Visible;
                    }
                    else
                    {
                        StartLoading();
                    }
                }
                else
                {
                    emptyPlansView.Visibility = ViewStates.Gone;
                    plansListView.Visibility = ViewStates.Gone;
                    bottomToolsView.Visibility = ViewStates.Invisible;
                    (Activity as BaseActivity).ManageFooterView(false, true, false);

                    // The publication activity opens only once a module is known and none is
                    // already open; otherwise the no-module text is shown and the spinner stops.
                    if (publicationModule != null && !openPubflag)
                    {
                        openPubflag = true;
                        delayUpdateFooterBanner = true;
                        PublicationSpaceActivity.StartActivity(this, publicationModule, REQ_OPEN_PUB);
                    }
                    else
                    {
                        noModuleConfigText.Visibility = ViewStates.Visible;
                        StopLoading();
                    }
                }
            };
            plansListView.DividerHeight = 0;
            plansListView.SetSelector(Resource.Color.colorPrimaryDarkTransparent60);
            plansListView.SetPullLoadEnable(false);

            // Pull-to-refresh only queues a server request; the refresh indicator stops in
            // UpdatePlansList once a completed request triggers a reload.
            plansListView.OnRefreshHandler += (object s, EventArgs e) =>
            {
                SyncManager.Current.Logger.PrintLog("Plan check update ");
                EnqueueDownloadPlan();
            };
            // Starts empty at grouping level 0; LoadDefectPlan supplies the data later through
            // UpdateDataSource.
            var adapter = new PlanListAdapter(plansListView, Activity, new List<RevisionPlanModel>(), 0);
            adapter.OnTreeNodeClick += HandleTreeNodeClick;
            adapter.OnSyncIconClick += (ViewHolder vh, TreeListViewAdapter<RevisionPlanModel>.Node<RevisionPlanModel> node) =>
            {
                // A null view holder means the status icon of a row was tapped; otherwise a
                // selection box changed, so the download button's selected state is refreshed.
                if (vh == null)
                {
                    HandleSyncResultIconClick(node);
                }
                else
                {
                    bottomToolsView.GetChildAt(1).Selected = adapter.SyncItems.Any();
                }

            };
            adapter.OnDownLoadIconClick += (TreeListViewAdapter<RevisionPlanModel>.Node<RevisionPlanModel> node) => {

                // A per-row download queues just that row's revision and opens the progress
                // dialog.
                EnqueueDownloadRevisionWithFileAndThumb(new List<int> { node.Data.Revision.Id });                
            };
            plansListView.Adapter = adapter;
            this.planListAdapter = adapter;
        }

        /// <summary>
        /// Clears the deferral flag first, so a later OnResume updates the banner at once unless
        /// another activity is started again.
        /// </summary>
        private void UpdateFooterBanner()
        {
            delayUpdateFooterBanner = false;
            if (RightText.Text == "Done")
            {
                (Activity as BaseActivity).ManageFooterView(true, false, false);
                (Activity as BaseActivity).UpdateFooterBanner(bottomToolsView.Height, false);
                var relativeLayout = plansListView.LayoutParameters as RelativeLayout.LayoutParams;
                // In selection mode the list's bottom margin leaves room for both the footer
                // banner and the tool bar; for example, a 56 px banner with a 48 px bar gives 104
                // px.
                relativeLayout.BottomMargin = Resources.GetDimensionPixelSize(Resource.Dimension.main_footerbanner_height) + bottomToolsView.Height;
                plansListView.LayoutParameters = relativeLayout;
            }
            else
            {
                (Activity as BaseActivity).ManageFooterView(false, true, false);
            }
        }

        /// <summary>
        /// Toggles selection mode based on the current text. Entering the mode syncs the download
        /// icon with any earlier choices, and leaving it keeps those choices in the adapter.
        /// </summary>
        private void HandleRightTopTextClick(object sender, EventArgs e)
        {
            if (RightText.Text == "Select")
            {
                RightText.Text = "Done";
                planListAdapter.SetListStatus(true);
                bottomToolsView.Visibility = ViewStates.Visible;
                UpdateFooterBanner();
                bottomToolsView.GetChildAt(1).Selected=planListAdapter.SyncItems.Any();
            }
            else
            {
                RightText.Text = "Select";
                planListAdapter.SetListStatus(false);
                bottomToolsView.Visibility = ViewStates.Invisible;
                UpdateFooterBanner();

                var relativeLayout = plansListView.LayoutParameters as RelativeLayout.LayoutParams;
                // Outside selection mode the margin covers only the footer banner.
                relativeLayout.BottomMargin = Resources.GetDimensionPixelSize(Resource.Dimension.main_footerbanner_height);
                plansListView.LayoutParameters = relativeLayout;
            }
        }

        /// <summary>
        /// Shows local plans first while the server refresh is queued. The module lookup is awaited
        /// last; if the user switched to segment 1 meanwhile, the publication activity opens now.
        /// </summary>
        private async void LoadData()
        {
            StartLoading();
            LoadDefectPlan();
            EnqueueDownloadPlan();
            publicationModule = await moduleManager.LoadPublicationSpaceModuleItem();
            if (publicationModule != null)
            {
                noModuleConfigText.Visibility = ViewStates.Gone;
                if (segmentHeader.SelectSegment == 1 && !openPubflag)
                {
                    openPubflag = true;
                    delayUpdateFooterBanner = true;
                    PublicationSpaceActivity.StartActivity(this, publicationModule, REQ_OPEN_PUB);
                }
            }
        }

        private void HandleTasksGenerated(object sender, SyncRequestEventArgs e)
        {
            // Only file-and-thumb download requests report progress, and only while the dialog
            // action exists and the activity is alive; the update is marshalled to the UI thread
            // because it changes views.
            if (e.SyncRequest.SplitterObjectType == typeof(DownloadRevisionFileThumbRequest).AssemblyQualifiedName && updateSyncFileAction != null && Activity != null && !Activity.IsDestroyed)
            {
                Activity.RunOnUiThread(() =>
                {
                    int total = e.SyncRequest.TodoTotal;
                    int done = e.SyncRequest.DoneTotal;
                    updateSyncFileAction(false, e.SyncRequest.Id, total, done);
                });
            }
        }
        private void HandleTaskCompleted(object sender, SyncTaskEventArgs e)
        {
            // Requests of this type reload the plans only when tagged with UI object 1024 and the
            // Plans segment is showing.
            if (e.SyncRequest.SplitterObjectType == typeof(DownloadDoucmentRequestByIds).AssemblyQualifiedName)
            {
                var uiObj = RequestHelper.GetUiObjectByRequestId(e.SyncRequest.Id);
                if (segmentHeader.SelectSegment == 0 && uiObj != null && uiObj.Equals(1024))
                {
                    LoadDefectPlan();
                }
            }
            if (e.SyncRequest.SplitterObjectType == typeof(DownloadRevisionFileThumbRequest).AssemblyQualifiedName && updateSyncFileAction != null && Activity != null && !Activity.IsDestroyed)
            {
                Activity.RunOnUiThread(() =>
                {
                    int total = e.SyncRequest.TodoTotal;
                    int done = e.SyncRequest.DoneTotal;
                    updateSyncFileAction(false, e.SyncRequest.Id, total, done);
                });

            }
            if (e.SyncRequest.SplitterObjectType == typeof(DownloadAllPinRevisionsRequest).AssemblyQualifiedName)
            {
                LoadDefectPlan();
            }

        }

        private void HandleRequestCompleted(object sender, SyncRequestEventArgs e)
        {
            // Completion of any of these three request types reloads the plans, but only while the
            // fragment is visible and attached.
            if (e.SyncRequest.SplitterObjectType == typeof(DownloadRevisionFileThumbRequest).AssemblyQualifiedName ||
                e.SyncRequest.SplitterObjectType == typeof(DownloadDefectPlanRequest).AssemblyQualifiedName ||
                e.SyncRequest.SplitterObjectType == typeof(DownloadDefectSettingRequest).AssemblyQualifiedName)
            {
                if (IsVisible && !IsDetached)
                {
                    LoadDefectPlan();
                }
            }
        }

        private void EnqueueDownloadPlan()
        {
            // Runs off the UI thread. When there is no network, nothing is queued.
            Task.Run(() =>
            {
                if (SyncConnectionManager.NetworkConnected)
                {
                    SyncFactory.DownloadDefectSetting(null, 1);
                }
            });
        }


        /// <summary>
        /// A null id list is passed through unchanged. The progress dialog opens only when the
        /// network check passes and the request was queued.
        /// </summary>
        private void EnqueueDownloadRevisionWithFileAndThumb(IEnumerable<int> revisionIds = null)
        {
            Task.Run(() =>
            {
                if (SyncConnectionManager.NetworkConnected)
                {
                    SyncFactory.SyncRevisionWithFileAndThumb(null, RevisionIds: revisionIds, objectId: 1, syncRequestSourceType: SyncRequestSourceType.User, priority: 6, syncRequestComparable: new SyncRequestListComparable(), prjUserId: CXApplication.Current.Session.PrjUser.Id);
                    
                    (Activity as Activity).RunOnUiThread(() =>
                    {
                        PopupSyncFileDialog();
                    });
                }
            });
        }

        // UI refresh
        [UiThread]
        private void UpdatePlansList(bool grouping = true)
        {
            if (plansListView != null)
            {
                plansListView.StopRefresh();
                global::Android.Widget.HeaderViewListAdapter headerViewListAdapter = plansListView.Adapter as global::Android.Widget.HeaderViewListAdapter;

                if (headerViewListAdapter != null)
                {
                    (headerViewListAdapter.WrappedAdapter as PlanListAdapter).UpdateDataSource(revisionPlanModels.ToList(), grouping ? 0 : -1);
                }
            }
        }
        /// <summary>
        /// load defect plans
        /// </summary>
        internal void LoadDefectPlan()
        {
            Task.Run(() =>
            {
                // Reads the stored plans on a worker thread; results reach the views only through
                // UIHandler.Post.
                var revisionPlanEntities = Core.Ioc.Resolve<IUserfieldService>().GetRevisionPlan();
                loadedTimes++;
                if (revisionPlanEntities.Any())
                {
                    // The first entity's setting decides the mode: when any plan may be pinned,
                    // the list is shown flat.
                    isGroupingPlans = !revisionPlanEntities.First().planSetting.IsAllowPinAnyPlan;
                }
                revisionPlanModels = moduleManager.ConvertToRevisionPlanModel(revisionPlanEntities, revisionPlanModels);
                UIHandler.Post(() =>
                {
                    UpdatePlansList(isGroupingPlans);
                });
                // The spinner stops once a run returns plans, or on the third run or later even if
                // empty. For example, two empty runs keep it spinning, and a third empty run shows
                // the empty view.
                if (revisionPlanEntities.Any() || loadedTimes >= 3)
                {
                    if ((!revisionPlanEntities.Any() && loadedTimes >= 3) || revisionPlanEntities.Any())
                    {
                        UIHandler.Post(() =>
                        {
                            loadPlansCompleted = true;
                            emptyPlansView.Visibility = revisionPlanModels.Any() ? ViewStates.Gone : ViewStates.Visible;
                            StopLoading();
                        });
                    }
                }
                SyncManager.Current.Logger.PrintLog("Plan UpdateUI done");

            });
        }


        private void HandleLoadFoldersCompleted(object sender, ParameterEventArgs<ModuleItem[]> e)
        {
            // A null module array is ignored. Otherwise the first module flagged IsRegisterFolder
            // becomes the publication module.
            if (e.Parameter1 == null) { return; }

            publicationModule = e.Parameter1.FirstOrDefault(x => x.IsRegisterFolder);
            if (publicationModule != null)
            {
                UIHandler.Post(() =>
                {
                    // The post can run after the view is torn down, so it checks View before
                    // touching the text and segment views.
                    if (View != null)
                    {
                        noModuleConfigText.Visibility = ViewStates.Gone;
                        if (IsVisible && segmentHeader.SelectSegment == 1 && !openPubflag)
                        {
                            openPubflag = true;
                            delayUpdateFooterBanner = true;
                            PublicationSpaceActivity.StartActivity(this, publicationModule, REQ_OPEN_PUB);
                        }
                    }
                });
            }
        }

        private void HandleTreeNodeClick(object sender, TreeListViewAdapter<RevisionPlanModel>.TreeNodeClickEventArgs<RevisionPlanModel> e)
        {
            // In grouped mode only child nodes (those with a parent) open a revision, while in
            // flat mode any node opens one.
            if ( isGroupingPlans? e.Node.Parent != null:e.Node != null)
            {
                var revision = e.Node.Data.Revision;
                selectedNode = e.Node;
                var registerDocFolder = revision.RegisterDoc.Folder.FullPath;
                // Cuts the path at the last occurrence of the folder name; for example,
                // "/Proj/Plans" with name "Plans" becomes "/Proj/", which is then prefixed with
                // the sandbox path.
                if (registerDocFolder.LastIndexOf(revision.RegisterDoc.Folder.Name) != -1)
                {
                    registerDocFolder = registerDocFolder.Substring(0, registerDocFolder.LastIndexOf(revision.RegisterDoc.Folder.Name));
                }
                var documentFolder = $"{(CXApplication.Current.FileService as FileServiceAndroid).SandBoxPath}{registerDocFolder}";
                delayUpdateFooterBanner = true;
                PublicationSpaceRevisionFileActivity.StartActivity(this, e.Node.Data.Revision, documentFolder);
            }
        }

        /// <summary>
        /// Builds the dialog once and reuses it. A reopened dialog is reset through the stored
        /// action, so the closure keeps the captured views and request id.
        /// </summary>
        private void PopupSyncFileDialog()
        {
            if (syncFileDialog == null)
            {

                syncFileDialog = new Dialog(Activity, Resource.Style.FullDialog);
                var contentView = View.Inflate(Activity, Resource.Layout.dialog_custom_layout, null);
                var titleView = contentView.FindViewById<TextView>(Resource.Id.tv_dialog_title);
                var msgView = contentView.FindViewById<TextView>(Resource.Id.tv_dialog_msg);
                var progressNumber = contentView.FindViewById<TextView>(Resource.Id.progress_number);

                var progress = contentView.FindViewById<ProgressBar>(Resource.Id.progress);


                var btn2 = contentView.FindViewById<TextView>(Resource.Id.btn2);


                titleView.Text = "Download";
                msgView.Text = "Downloading selected items";
                progressNumber.Text = "Waiting...";

                // Zero means no request has been claimed yet; the first progress event with done
                // equal to 0 claims its request id, and events for other ids are then ignored.
                Java.Lang.Integer requestObjct = new Java.Lang.Integer(0);


                var dialog_content = (titleView.Parent as RelativeLayout);

                var contentViewLp = dialog_content.LayoutParameters;
                btn2.Click += (object s, EventArgs e) =>
                {
                    syncFileDialog.Dismiss();
                };

                syncFileDialog.SetCancelable(false);
                progress.Progress = 0;
                progress.Max = 100;
                syncFileDialog.Window.SetGravity(GravityFlags.Center);

                // The dialog content takes 65% of the screen width; for example, 1080 px gives 702
                // px.
                contentViewLp.Width = (int)(Resources.DisplayMetrics.WidthPixels * 0.65);
                dialog_content.LayoutParameters = contentViewLp;

                syncFileDialog.SetContentView(contentView);

                updateSyncFileAction = (bool reset, int requestId, int total, int done) =>
                {
                    if (reset)
                    {
                        titleView.Text = "Download";
                        msgView.Text = "Downloading selected items";
                        progressNumber.Text = "Pending...";

                        progress.Progress = 0;
                        requestObjct = new Java.Lang.Integer(0);
                    }
                    else if ((requestObjct.IntValue() == 0 && done == 0) || requestObjct.IntValue() == requestId)
                    {
                        if (requestObjct.IntValue() == 0 && done == 0)
                        {
                            requestObjct = new Java.Lang.Integer(requestId);
                        }

                        progressNumber.Text = $"{done}/{total}";

                        if (total == 0 || done == 0)
                        {
                            progress.Progress = 0;
                        }
                        else
                        {

                            // Progress is rounded up; for example, 3 of 8 is 0.375, which gives
                            // 38. A full ratio dismisses the dialog 500 ms later.
                            float progessValue = (float)(done * 1f / total);

                            progress.Progress = (int)Math.Ceiling(progessValue * 100);

                            if (progessValue == 1)
                            {
                                UIHandler.PostDelayed(syncFileDialog.Dismiss, 500);
                                SyncManager.Current.Logger.PrintLog($"Download Plan & Rev File ,done Count = {done} , total ={total}");
                            }
                        }

                    }
                };
                syncFileDialog.Show();
            }
            else
            {
                syncFileDialog.Show();
                updateSyncFileAction(true, 0, 0, 0);
            }
        }
        private void HandleSyncResultIconClick(TreeListViewAdapter<RevisionPlanModel>.Node<RevisionPlanModel> node)
        {
            bool allDownLoaded = false;
            List<int> revIds = new List<int>();
            if (node.Parent == null)
            {
                // For a group node, everything counts as downloaded only when it has children and
                // all of them are offline; for example, 5 of 5 shows the info alert, while 3 of 5
                // queues every child's revision.
                allDownLoaded = node.Data.SubCount > 0 && node.Data.SubCount == node.Data.OfflineAvaliableRevCount;
                if (!allDownLoaded)
                {
                    revIds.AddRange(node.Children.Select(x => x.Data.Revision.Id));
                }
            }
            else
            {
                // A single revision counts as downloaded when its file is either downloaded or
                // cached.
                allDownLoaded = node.Data.Revision.DownloadFileType == DownloadFileType.IsDownloaded || node.Data.Revision.DownloadFileType == DownloadFileType.IsCached;
                if (!allDownLoaded)
                {
                    revIds.Add(node.Data.Revision.Id);
                }

            }

            if (allDownLoaded)
            {
                new AlertView("Information", "All revisions downloaded to device", null, new string[] { "Ok" }, null, Context, AlertViewStyle.Alert, null).Show();
            }
            else
            {
                new AlertView("Information", "Outdated revision on device. New revisions exist", null, new string[] { "Download Latest", "Cancel" }, null, Context, AlertViewStyle.Alert, (s, e) =>
                {
                    // Index 0 is the "Download Latest" button; Cancel queues nothing.
                    if (e == 0)
                    {
                        EnqueueDownloadRevisionWithFileAndThumb(revIds);
                    }
                }).Show();
            }

        }

        private void HandleSyncPlansFile(object sender, EventArgs e)
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                new AlertView("No Internet connection", "Please connect to the Internet to download this documents", null, new string[] { "Ok" }, null, Context, AlertViewStyle.Alert, null).Show();
            }
            else
            {
                // Downloads only in selection mode with at least one choice; without network, an
                // alert is shown instead.
                if (RightText.Text == "Done" && planListAdapter != null && planListAdapter.SyncItems.Any())
                {
                    var plansIds = planListAdapter.SyncItems.Where(x => x.Value).Select(x => x.Key);
                    var categoryIds = planListAdapter.SyncItems.Where(x => !x.Value).Select(x => x.Key);
                    // SyncItems entries with true values are plan ids and those with false are
                    // category ids; a model is taken if its own id was chosen with a revision
                    // present or its parent category was chosen, and duplicate revision ids are
                    // removed.
                    var revIds = revisionPlanModels.Where(x => (x.Revision != null && plansIds.Contains(x.Id)) || (x.ParentId != 0 && categoryIds.Contains(x.ParentId))).Select(x => x.Revision.Id).Distinct();

                    EnqueueDownloadRevisionWithFileAndThumb(revIds);
                }
            }
        }
    }
}
