/*
 * Adapter for the attachment rows of an attachment userfield, working with UserfieldAttListView
 * and the static DownloadAttachmentManager. On construction and on each UpdateDataSource,
 * CreateDownloadTasks clears the task list under the view's DownloadAttachmentTag and registers
 * one task per attachment, recording whether its file is already on disk. GetView looks up the
 * task with the same attachment id to decide between the plain label and a progress bar with a
 * percentage. The row count comes from the userfield value, not from the attachment list.
 * Positions with no loaded attachment yet show a grey "Loading..." placeholder. A row's delete
 * button hands the attachment id to the view through RemoveValue before calling RemoveAtt.
 */
using AndroidX.Annotations;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector.CXApi;
using System.Drawing;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    internal class AttachmentListAdapter : BaseAdapter
    {
        private UserfieldAttListView _userfieldView;
        private DocumentManager documentManager;
        private UserfieldValue userfieldValue;
        private List<CxAttachment> attachmentList;
        /// <summary>
        /// Set false by CreateDownloadTasks as soon as one attachment's file is not found locally.
        /// It stays true for an empty list.
        /// </summary>
        public bool IsAllDownloaded { get; private set; }
        public AttachmentListAdapter(UserfieldValue userfieldValue, UserfieldAttListView userfieldView)
        {
            this.userfieldValue = userfieldValue;
            attachmentList = new List<CxAttachment>();
            documentManager = new DocumentManager();
            _userfieldView = userfieldView;
            attachmentList = _userfieldView.AttachmentList;
            CreateDownloadTasks();
        }
        public override int Count
        {
            get
            {

                // With no attachments the list is empty. If the value holds a single attachment
                // entry and UFValue is set, the count is the number of comma-separated parts, so
                // "12,15,20" gives 3 rows. Otherwise it is the number of attachment values, and
                // any rows beyond attachmentList.Count render as placeholders.
                if (!attachmentList.Any())
                {
                    return 0;
                }
                if (userfieldValue != null)
                {
                    if (userfieldValue.UserfieldAttachmentValues.Count == 1
                        && userfieldValue.UFValue != null)
                    {
                        return userfieldValue.UFValue.Split(',').Count();
                    }
                    return userfieldValue.UserfieldAttachmentValues.Count;
                }
                return 0;

            }
        }

        [UiThread]
        public void UpdateDataSource(UserfieldValue userfieldValue,
            List<CxAttachment> attachments)
        {

            // A new list is built from the given attachments, and null or empty input leaves it
            // empty. Download tasks are rebuilt before NotifyDataSetChanged so the redraw finds
            // tasks for the new attachments.
            this.userfieldValue = userfieldValue;
            attachmentList = new List<CxAttachment>();
            if (attachments != null && attachments.Any())
            {
                attachmentList.AddRange(attachments);
            }
            CreateDownloadTasks();
            NotifyDataSetChanged();
        }

        // 获取某个item
        public override Java.Lang.Object GetItem(int position)
        {
            // The item is the position itself, wrapped as a Java object.
            return position;
        }

        public override long GetItemId(int position)
        {
            // Every row reports id 0.
            return 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder viewHolder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.AttachmentListItemLayout, position);
            TextView textView = viewHolder.getView<TextView>(Resource.Id.tv_file_name);
            TextView progressTX = viewHolder.getView<TextView>(Resource.Id.tv_progress);

            RelativeLayout progressLayout = viewHolder.getView<RelativeLayout>(Resource.Id.layout_progress);

            ProgressBar progressBar = viewHolder.getView<ProgressBar>(Resource.Id.pb_progress);
            // The percentage label is taken as the progress layout's second child, so it depends
            // on that order in AttachmentListItemLayout.
            TextView progressPercentTextView = progressLayout.GetChildAt(1) as TextView;

            TextView removeAttButton = viewHolder.getView<TextView>(Resource.Id.rl_delete);

            ProgressBar loadingBar = viewHolder.getView<ProgressBar>(Resource.Id.loading_bar);
            if (position < attachmentList.Count)
            {
                var attachment = attachmentList[position];
                // Checks whether the attachment's RealImagePath file already exists locally. An
                // existing file hides the progress text further down.
                bool isDownload = documentManager.IsFileDownloaded(attachment.RealImagePath);
                //Show Delete button when editborad shown
                removeAttButton.Visibility = ViewStates.Visible;
                // The old listener is cleared and a new one attached, so a recycled row deletes
                // the attachment it now shows. The lambda captures this row's attachment.
                removeAttButton.SetOnClickListener(null);
                removeAttButton.SetOnClickListener(new ClickListenerWrapper(() =>
                {
                    _userfieldView.RemoveValue = attachment.Id.ToString();
                    _userfieldView.RemoveAtt();
                }));

                textView.Text = attachment.Name;
                // Progress widgets are reset to 0% and hidden, and are shown again below only when
                // a download is active.
                progressBar.Max = 100;
                progressBar.Progress = 0;
                progressPercentTextView.Text = "0%";

                progressLayout.Visibility = ViewStates.Gone;
                progressTX.Visibility = ViewStates.Visible;
                loadingBar.Visibility = ViewStates.Gone;

                var color = new global::Android.Content.Res.ColorStateList(
                   new[]
                   {
                                    new int[0]
                   },
                   new[]
                   {
                                    parent.Context.GetColor(Resource.Color.attachmentTextColor)
                   });
                textView.SetTextColor(color);

                // Download tasks are matched by attachment id within this view's tag. A missing
                // task leaves the row in its reset state.
                var taskinfo = DownloadAttachmentManager.DownloadtaskList[_userfieldView.DownloadAttachmentTag].FirstOrDefault(x => x.Id == attachment.Id);
                if (taskinfo != null)
                {
                    if (isDownload)
                    {
                        progressTX.Visibility = ViewStates.Gone;
                    }
                    else if (_userfieldView.IsDownloadAll || taskinfo.IsWatting || taskinfo.IsDownloading)
                    {
                        // The task's position is moved to the row now showing this attachment, so
                        // that later progress updates refer to the current row.
                        if (taskinfo.Position != position)
                        {
                            taskinfo.Position = position;
                        }
                        if (taskinfo.IsDownloaded)
                        {
                            taskinfo.SetFinished();
                        }
                        else
                        {
                            progressTX.Visibility = ViewStates.Gone;
                            progressLayout.Visibility = ViewStates.Visible;

                            // DownLoadPrecnet is treated as a fraction. For example, 0.375 times
                            // 100 is truncated to 37, and the label shows "37%".
                            progressBar.Progress = (int)(taskinfo.DownLoadPrecnet * 100);

                            progressPercentTextView.Text = $"{progressBar.Progress}%";
                            taskinfo.SetDownloading();
                        }
                    }
                }
            }
            else
            {
                //placeholder cell
                removeAttButton.Visibility = ViewStates.Invisible;
                progressLayout.Visibility = ViewStates.Gone;
                progressTX.Visibility = ViewStates.Gone;
                loadingBar.Visibility = ViewStates.Visible;
                // Placeholder text is grey and the spinner is shown, while the remove and progress
                // widgets stay hidden.
                textView.Text = "Loading...";
                var color = new global::Android.Content.Res.ColorStateList(
                  new[]
                  {
                                    new int[0]
                  },
                  new[]
                  {
                                    parent.Context.GetColor(Resource.Color.dark_light_grayish)
                  });
                textView.SetTextColor(color);
            }

            // Read-only views collapse the delete button whatever branch set it above.
            if (!_userfieldView.IsEditable)
            {
                //Hide Button
                removeAttButton.Visibility = ViewStates.Gone;
            }
            return viewHolder.getConvertView();
        }

        private void CreateDownloadTasks()
        {
            // Starts from true and from an empty task list under this tag, so tasks from a
            // previous data source do not remain.
            IsAllDownloaded = true;
            DownloadAttachmentManager.ClearTasks(_userfieldView.DownloadAttachmentTag);
            if (attachmentList != null && attachmentList.Any())
            {
                for (int i = 0; i < attachmentList.Count; i++)
                {
                    var attach = attachmentList[i];
                    var isDownload = documentManager.IsFileDownloaded(attach.RealImagePath);
                    if (!isDownload)
                    {
                        IsAllDownloaded = false;
                    }
                    // Each task records the attachment id, its index in attachmentList and whether
                    // the file is already downloaded.
                    DownloadAttachmentManager.AddTask(_userfieldView.DownloadAttachmentTag, attach.Id, i, isDownload, null);
                }
            }
        }

    }
}
