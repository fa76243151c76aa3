/*
 * Shows the attachments of the grid fragment's document as a list for one user-field value. In add
 * mode the list holds attachments not yet linked to the value; otherwise it holds the linked ones.
 * In the linked mode, tapping a row opens the attachment viewer or starts or queues its download,
 * and the save button becomes a download-all action. Download tasks are grouped under
 * DownloadAttachmentTag in DownloadAttachmentManager, and each finished download, reported through
 * DownloadTaskListener, starts the next waiting task. RemoveAtt asks for confirmation, unlinks one
 * id from the comma-separated value, saves it and reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Views;
using Android.Widget;

using AndroidX.Fragment.App;

using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    /// <summary>
    /// Attachment lookups, opening and removal all go through the DocGridTabFragment's activity
    /// document; with any other source fragment LoadData leaves AttachmentList empty.
    /// </summary>
    internal class UserfieldAttListView : UserfieldBaseView
    {
        /// <summary>
        /// True for add mode: LoadData then picks unlinked attachments, and row taps and the save
        /// button do nothing.
        /// </summary>
        private bool _isAddAttachment;
        /// <summary>
        /// Key of this view's group in DownloadAttachmentManager.DownloadtaskList; Dismiss clears
        /// the group.
        /// </summary>
        public string DownloadAttachmentTag;

        private DocGridTabFragment _docGridTabFragment;

        /// <summary>
        /// Kept in the same order as the list rows, so a click position indexes it directly.
        /// </summary>
        public List<CxAttachment> AttachmentList = new List<CxAttachment>();
        public DocumentManager DocumentManager = new DocumentManager();

        /// <summary>
        /// Attachment id text to unlink, compared against the comma-separated entries of UFValue;
        /// RemoveAtt's action returns early when it is null or empty.
        /// </summary>
        public string RemoveValue;

        /// <summary>
        /// Once set, each finished download goes on to the next undownloaded task, and
        /// SaveUserField ignores further presses.
        /// </summary>
        public bool IsDownloadAll;

        /// <summary>
        /// Built on first use and reused by both offline checks, so repeated taps show the same
        /// alert.
        /// </summary>
        private AlertView _offlineAlterView;

        public UserfieldAttListView(Context context, BaseFragment fragment, UserfieldValue ufValue, bool includeSaveBtn = true, bool isAdd = false)
            : base(context, fragment, ufValue, includeSaveBtn)

        {

            _isAddAttachment = isAdd;
            // The tick count makes the key unique per instance, so two open views never share a
            // task group.
            DownloadAttachmentTag = $"UserfieldAttListView_{DateTime.Now.Ticks}";
            IsDownloadAll = false;
            SelectedValue = UserfieldValue.Value;

            if (SourceFragment is DocGridTabFragment)
            {
                _docGridTabFragment = SourceFragment as DocGridTabFragment;
            }

            // Must run after _docGridTabFragment is set, because LoadData reads the document's
            // attachments through it.
            LoadData();

            if (!_isAddAttachment)
            {
                SaveView.Text = "Download All";
                // The old listener is cleared first so that only the download-all handler runs on
                // a press.
                SaveView.SetOnClickListener(null);
                SaveView.SetOnClickListener(new ClickListenerWrapper(() =>
                {
                    SaveUserField();

                }));

                SetSaveBtnEnable(true);

                var dataAdapter = new AttachmentListAdapter(UserfieldValue, this);
                ContentListView.Adapter = dataAdapter;


            }

            // Wired in both modes, but HandleItemSelected acts only outside add mode.
            ContentListView.ItemClick += HandleItemSelected;



        }

        private void LoadData()
        {
            List<int> ids = new List<int>();

            if (!string.IsNullOrEmpty(UserfieldValue.UFValue))
            {
                // For example "12,7,30" gives [12, 7, 30]; an entry that is not an integer, such
                // as the empty one left by a trailing comma, makes int.Parse throw.
                ids = UserfieldValue.UFValue.Split(',').ToList().ConvertAll<int>(delegate (string s) { return int.Parse(s); });

            }
            else
            {
                // When UFValue is empty, the ids come from the attachment values already held on
                // the field.
                ids = UserfieldValue.UserfieldAttachmentValues.Select(x => x.AttachmentId).ToList();

            }

            if (_docGridTabFragment != null)
            {
                if (_isAddAttachment)
                {
                    // Add mode: document attachments whose id is not yet linked, in the document's
                    // own order.
                    AttachmentList = _docGridTabFragment._Activity.Document.Attachments.Where(x => !ids.Any(y => y == x.Id)).ToList();
                }
                else
                {

                    // Linked mode: linked attachments, in document order rather than the order of
                    // ids in UFValue.
                    AttachmentList = _docGridTabFragment._Activity.Document.Attachments.Where(x => ids.Any(y => y == x.Id)).ToList();


                }
            }
        }

        void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {

            if (!_isAddAttachment)
            {

                // Opens the viewer only when CheckAndDownloadAttachment reports the file ready;
                // otherwise the tap only starts or queues a download.
                if (CheckAndDownloadAttachment(e.Position))
                {
                    if (AttachmentList.Count > e.Position)
                    {
                        var selectedAtt = AttachmentList[e.Position];
                        // The viewer receives a copy of the list and the tapped id, plus the row
                        // index, table name and user-field id of the value.
                        DocAttachmentActivity.StartActivity(SourceFragment.Activity, AttachmentDisplayMode.Normal, _docGridTabFragment._Activity.Document, AttachmentList.ToList(),
                            selectedAtt.Id, false, UserfieldValue.RowIndex, UserfieldValue.GetTableName(), UserfieldValue.PrjDocSettingUserFieldId);
                    }
                }
            }

        }

        public override void Dismiss()
        {
            base.Dismiss();
            // Clearing the tag's tasks after dismissal keeps them from lingering once the view is
            // closed.
            DownloadAttachmentManager.ClearTasks(DownloadAttachmentTag);
        }


        //执行下载操作
        private bool CheckAndDownloadAttachment(int rowIndex)
        {
            // Returns true when there is no task at rowIndex or its task is already downloaded.
            // Otherwise it returns false and starts the download when no other task is running, or
            // marks it waiting.
            bool openAtt = false;

            //如果还没有请求过，则添加，并开始下载
            if (DownloadAttachmentManager.DownloadtaskList[DownloadAttachmentTag].Count > rowIndex)
            {
                // Tasks in the tag's list are indexed by row position, the same as AttachmentList.
                var task = DownloadAttachmentManager.DownloadtaskList[DownloadAttachmentTag][rowIndex];

                if (task.IsDownloaded)
                {
                    return true;
                }

                //如果还在请求中中，则不做处理
                if (task.IsDownloading || task.IsWatting)
                {
                    return false;
                }

                // Another task counts as running only if its Id differs, so the tapped task never
                // blocks itself.
                bool hasDownloading = false;

                foreach (var item in DownloadAttachmentManager.DownloadtaskList[DownloadAttachmentTag])
                {
                    if (item.IsDownloading && task.Id != item.Id)
                    {
                        hasDownloading = true;
                        break;
                    }
                }

                if (!hasDownloading)
                {
                    // The network is checked only when the task would start now; a task queued
                    // behind another is marked waiting even while offline.
                    if (!SyncConnectionManager.NetworkConnected)
                    {
                        if (_offlineAlterView == null)
                        {
                            _offlineAlterView = new AlertView("Working offline", "Working offline,Please connect to internet to download attachments", null, new string[] { "OK" }, null, SourceFragment.Activity, AlertViewStyle.Alert, null);
                        }
                        _offlineAlterView.Show();
                        return false;
                    }
                    // Set before enqueueing so that a second tap on this row sees IsDownloading
                    // and returns false.
                    task.IsDownloading = true;
                    EnqueueAttachmentRequest(task.Id);
                    InitListViewDownloadItem(task.Position);
                }
                else
                {
                    // Waiting tasks are started by DownloadTaskListener when the running download
                    // finishes.
                    task.IsWatting = true;
                }
                // Runs for both started and waiting tasks.
                task.SetDownloading();
            }
            else
            {
                openAtt = true;
            }

            return openAtt;
        }


        private void InitListViewDownloadItem(int position)
        {
            // Child views are indexed from the first visible row: position 7 with
            // FirstVisiblePosition 5 gives child 2.
            var item = ContentListView.GetChildAt(position - ContentListView.FirstVisiblePosition);
            var ivStatus = item.FindViewById<TextView>(Resource.Id.txtDownloadOnLine);
            var downloadLayout = item.FindViewById<RelativeLayout>(Resource.Id.layoutDownloadStatus);
            var pbDownload = item.FindViewById<ProgressBar>(Resource.Id.progressBarDownload);
            // The second child of the status layout is the percentage label.
            var downloadCount = downloadLayout.GetChildAt(1) as TextView;

            ivStatus.Visibility = ViewStates.Gone;
            downloadLayout.Visibility = ViewStates.Visible;
            pbDownload.Progress = 0;
            downloadCount.Text = "0%";

        }
        /// <summary>
        /// Builds the unlink action first; it runs on a background task only if the user picks
        /// "Remove" in the confirmation alert.
        /// </summary>
        public void RemoveAtt()
        {


            Action a = () =>
            {
                if (UserfieldValue == null || string.IsNullOrEmpty(RemoveValue))
                {
                    return;
                }
                var currentValue = UserfieldValue.UFValue;
                if (!string.IsNullOrEmpty(currentValue))
                {
                    // Example: "12,7,30" with RemoveValue "7" becomes "12,30"; List.Remove drops
                    // only the first matching entry.
                    var ids = currentValue.TrimedSplit(",").ToList();

                    if (ids.Contains(RemoveValue))
                    {
                        ids.Remove(RemoveValue);
                    }

                    currentValue = string.Join(",", ids.ToArray());
                }

                // The saver is given the new value first, then UFValue is updated and the grid
                // cell refreshed.
                var valueSaver = UserfieldValueSaverFactory.Create(UserfieldValue, currentValue);
                valueSaver.TryAssignValue();

                UserfieldValue.UFValue = currentValue;
                _docGridTabFragment.UpdateCell();

                // The action runs off the UI thread, so the list reload and adapter update are
                // posted to the UI handler.
                SourceFragment.UIHandler.Post(() =>
                {
                    LoadData();

                    var adapter = ContentListView.Adapter as AttachmentListAdapter;
                    adapter.UpdateDataSource(UserfieldValue, AttachmentList);

                });

                // Only documents that already exist are saved through DocumentManager; for a new
                // document the change stays in UserfieldValue.
                if (!_docGridTabFragment._Activity.Document.IsNewDocument)
                {
                    DocumentManager.SaveUserFieldValue(UserfieldValue, false, RemoveValue, true);

                }



            };

            var title = "Remove Attachment";
            var messgae = "Removing this attachment will un-link it from this row. What would you like to do?";
            new AlertView(title, messgae, null, new string[] { "Cancel", "Remove" }, null, Context, AlertViewStyle.Alert, (s, e) =>
            {
                // Button index 1 is "Remove"; index 0, "Cancel", leaves the value unchanged.
                if (e == 1)
                {
                    System.Threading.Tasks.Task.Run(a);
                }
                else
                {
                    a = null;
                }

            }).Show();
        }

        /// <summary>
        /// Returns silently when offline. Otherwise, on a background task, it registers a listener
        /// for this id with FileDownloadMonitor before requesting the download, so progress events
        /// reach DownloadTaskListener; PDF attachments also get a thumbnail request.
        /// </summary>
        public void EnqueueAttachmentRequest(int attachmentID)
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                return;
            }

            System.Threading.Tasks.Task.Run(() =>
            {
                DownloadTaskListener task = new DownloadTaskListener() { ListeningID = attachmentID };
                task.DownloadEvent += DownloadTaskListener;
                FileDownloadMonitor.AddTaskListener(task);

                LORDAVIO.Client.Sync.SyncFactory.DownloadAttachmentByID(null, attachmentID, SyncRequestSourceType.Userdefined, 5, null, new SyncRequestComparable(), 0);
                var attachment = _docGridTabFragment._Activity.Document.Attachments.FirstOrDefault(x => x.Id == attachmentID);
                if (DocumentManager.IsPdfFile(attachment.RealImagePath))
                {
                    LORDAVIO.Client.Sync.SyncFactory.DownloadAttachmentThumb(null, attachmentID, SyncRequestSourceType.Userdefined, 11, null, new SyncRequestComparable(), 0);

                }

            });
        }

        /// <summary>
        /// Posts to the UI thread and touches the row only while the view is showing and the row is
        /// on screen; off-screen rows are left alone.
        /// </summary>
        private void UpdateListViewItem(DownloadInfo task, FileDownloadInfo e)
        {

            SourceFragment.UIHandler.Post(() =>
            {
                int position = task.Position;
                if (ContentListView != null && ContentListView.Adapter is AttachmentListAdapter && IsShowing)
                {
                    if (position >= ContentListView.FirstVisiblePosition && position <= ContentListView.LastVisiblePosition)
                    {
                        var item = ContentListView.GetChildAt(position - ContentListView.FirstVisiblePosition);
                        var ivStatus = item.FindViewById<TextView>(Resource.Id.txtDownloadOnLine);
                        var downloadLayout = item.FindViewById<RelativeLayout>(Resource.Id.layoutDownloadStatus);
                        var pbDownload = item.FindViewById<ProgressBar>(Resource.Id.progressBarDownload);
                        var downloadCount = downloadLayout.GetChildAt(1) as TextView;

                        // A finished download hides both the online label and the progress layout.
                        if (e.IsFinshed)
                        {
                            ivStatus.Visibility = ViewStates.Gone;
                            downloadLayout.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            ivStatus.Visibility = ViewStates.Gone;
                            downloadLayout.Visibility = ViewStates.Visible;
                            // Precnet is scaled to a percentage: 0.42 gives progress 42 and the
                            // label "42%".
                            pbDownload.Progress = (int)(e.Precnet * 100f);
                            global::Android.Util.Log.Debug("DownloadProgress", "Download-----> " + e.Precnet);
                            downloadCount.Text = $"{pbDownload.Progress}%";
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Ignores events whose id has no task under this view's tag. Otherwise it records
        /// progress, updates the row and, when a download finishes, starts at most one follow-up
        /// task.
        /// </summary>
        private void DownloadTaskListener(FileDownloadInfo e)
        {
            var task = DownloadAttachmentManager.GetTaskByID(DownloadAttachmentTag, e.ID);

            if (task != null)
            {
                global::Android.Util.Log.Debug("DownloadProgressListener", "Download-----> " + e.Precnet);

                task.UpdateDownLoadProgress(e);

                UpdateListViewItem(task, e);

                if (e.IsFinshed)
                {
                    foreach (var attachmentTask in DownloadAttachmentManager.DownloadtaskList[DownloadAttachmentTag])
                    {
                        // Picks the first task that is waiting, or, in download-all mode, the
                        // first undownloaded task other than the finished one; break keeps it to
                        // one request at a time.
                        if (attachmentTask.IsWatting || (!attachmentTask.IsDownloaded && IsDownloadAll && attachmentTask.Id != task.Id))
                        {
                            attachmentTask.IsDownloading = true;
                            var id = attachmentTask.Id;
                            EnqueueAttachmentRequest(id);
                            break;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks every task that is neither downloaded nor waiting as waiting, then starts only the
        /// first of them; DownloadTaskListener chains the rest. Does nothing when the tag has no
        /// task group.
        /// </summary>
        private void DownloadAllAttachments()
        {
            DownloadInfo EnqueuedTask = null;

            if (DownloadAttachmentManager.DownloadtaskList.ContainsKey(DownloadAttachmentTag))
            {
                foreach (var attachment in DownloadAttachmentManager.DownloadtaskList[DownloadAttachmentTag])
                {
                    if (!attachment.IsDownloaded && !attachment.IsWatting && !attachment.IsDownloaded)
                    {
                        attachment.IsWatting = true;

                        if (EnqueuedTask == null)
                        {
                            EnqueuedTask = attachment;
                        }

                        attachment.SetDownloading();
                    }
                }
                if (EnqueuedTask != null)
                {
                    EnqueuedTask.IsDownloading = true;
                    EnqueueAttachmentRequest(EnqueuedTask.Id);
                }
            }
        }

        /// <summary>
        /// Outside add mode this is the download-all button: offline it shows the alert, and a
        /// press while IsDownloadAll is set is ignored. Otherwise it disables the button and starts
        /// the chain.
        /// </summary>
        public override void SaveUserField()
        {
            if (!_isAddAttachment)
            {
                if (!SyncConnectionManager.NetworkConnected)
                {
                    if (_offlineAlterView == null)
                    {
                        _offlineAlterView = new AlertView("Working offline", "Working offline,Please connect to internet to download attachments", null, new string[] { "OK" }, null, SourceFragment.Activity, AlertViewStyle.Alert, null);
                    }
                    _offlineAlterView.Show();
                    return;
                }

                if (IsDownloadAll)
                {
                    return;
                }

                IsDownloadAll = true;
                SetSaveBtnEnable(false);
                DownloadAllAttachments();
            }
        }

        #region Get View
        public override string GetValueForTitle()
        {
            return UserfieldValue.PrjDocSettingUserField.UserField.Description.ToUpper();
        }
        #endregion
    }
}
