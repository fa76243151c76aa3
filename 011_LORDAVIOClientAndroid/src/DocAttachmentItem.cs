/*
 * Holder object for the views of one attachment row, plus the row's id, key and delete action.
 * ShowTipTextOrProgress switches between the tip text and the download progress area.
 * UpdateProgress fills the progress bar and percent label by posting to the bar's UI thread.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android
{
    public class DocAttachmentItem : Java.Lang.Object
    {
        public ImageView AttachmentThumbnail { get; set; }
        public TextView AttachmentName { get; set; }
        public TextView UnDownloadTipText { get; set; }
        public RelativeLayout ProgressContainer { get; set; }
        public ProgressBar DownloadProgressBar { get; set; }
        public TextView ProgressValueText { get; set; }
		public View UnderLine { get; set; }
		public TextView DeleteButton { get; set; }
		public Action DeleteAction { get; set; }
		public string Key { get; set; }

        public ImageView Attachment_SelectIcon { get; set; }

        public int AttachmentId { get; set; }

        public ImageView AccessoryImag;
        /// <summary>
        /// Saved the first time the waiting message replaces the tip, so that showTip can put the
        /// original text back.
        /// </summary>
        private string _unDownloadTipOriginalText;
        /// <summary>
        /// Write-only: None hides the accessory image, and every other value shows it.
        /// </summary>
        public ListViewItemAccessory Accessory
        {
            set
            {
                switch (value)
                {
                    case ListViewItemAccessory.None:
                        AccessoryImag.Visibility = ViewStates.Gone;
                        break;
                    default:
                        AccessoryImag.Visibility = ViewStates.Visible;
                        break;
                }
            }
        }


        public void ShowTipTextOrProgress(bool showTip,bool hideBoth=false)
        {
            // hideBoth takes precedence over showTip and hides both areas.
            if (!hideBoth)
            {
                if (showTip)
                {
                    if (_unDownloadTipOriginalText != null)
                        UnDownloadTipText.Text = _unDownloadTipOriginalText;
                    UnDownloadTipText.Visibility = ViewStates.Visible;
                    ProgressContainer.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Progress above zero means the download has started, so the bar is shown; at
                    // zero, the tip text is reused for a waiting message instead.
                    if (DownloadProgressBar.Progress > 0)
                    {
                        UnDownloadTipText.Visibility = ViewStates.Gone;
                        ProgressContainer.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        if (_unDownloadTipOriginalText == null)
                            _unDownloadTipOriginalText = UnDownloadTipText.Text;
                        UnDownloadTipText.Text = "Preparing download. Please wait..";
                        UnDownloadTipText.Visibility = ViewStates.Visible;
                        ProgressContainer.Visibility = ViewStates.Gone;
                    }
                }
            }
            else
            {
                UnDownloadTipText.Visibility = ViewStates.Gone;
                ProgressContainer.Visibility = ViewStates.Gone;
            }


        }

        public void UpdateProgress(int value)
        {

            // Post queues the update on the bar's UI thread; a value of 42 sets the bar to 42 and
            // the label to "42%".
            DownloadProgressBar.Post(() =>
            {
                DownloadProgressBar.Progress = value;
                ProgressValueText.Text = string.Format("{0}%", value);
            });

        }
    }
}
