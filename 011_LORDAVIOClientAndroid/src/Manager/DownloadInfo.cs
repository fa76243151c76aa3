/*
 * Holds the state of one attachment download and raises DownloadProgress whenever SetDownloading,
 * SetFinished or UpdateDownLoadProgress changes it. The progress value can be set only by these
 * methods. Finishing sets it to 1 and clears the downloading and waiting flags.
 */
using System;

namespace LORDAVIO.Client.Android.Manager
{
    using System;

    public class DownloadInfo
    {
        private bool _isDownloading;

        public virtual event EventHandler<DownloadInfoEventArg> DownloadProgress;

        public virtual bool IsDownloading
        {
            get => _isDownloading;
            // Setting true ends the waiting state. Setting false leaves IsWatting as it is.
            set
            {
                _isDownloading = value;
                if (_isDownloading)
                {
                    IsWatting = false;
                }
            }
        }

        public virtual int Id { get; set; }

        public virtual bool IsDownloaded { get; set; }
        public virtual bool IsWatting { get; set; }
        public virtual float DownLoadPrecnet { get; private set; }

        public int Position { get; set; }

        public void SetDownloading()
        {
            IsDownloaded = false;
            DownLoadPrecnet = 0;
            DownloadProgress?.Invoke(this, new DownloadInfoEventArg() { DownloadInfo = this });
        }

        public void SetFinished()
        {
            IsDownloaded = true;
            IsDownloading = false;
            IsWatting = false;
            DownLoadPrecnet = 1;
            DownloadProgress?.Invoke(this, new DownloadInfoEventArg() { DownloadInfo = this });
        }

        public void UpdateDownLoadProgress(LORDAVIO.Client.Sync.SyncHelpers.FileDownloadInfo e)
        {
            // When the report is finished, SetFinished replaces this value with 1 and raises the
            // event once. Otherwise the event carries e.Precnet unchanged.
            DownLoadPrecnet = e.Precnet;
            if (e.IsFinshed)
            {
                SetFinished();
            }
            else
            {
                DownloadProgress?.Invoke(this, new DownloadInfoEventArg() { DownloadInfo = this });
            }
        }

        public void ClearHandlerForEvent()
        {
            DownloadAttachmentManager.CleanDelegatesForEvent(DownloadProgress);
            // Nulling the backing delegate detaches every remaining subscriber from this instance.
            DownloadProgress = null;
        }
    }
}
