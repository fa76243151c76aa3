/*
 * Tracks per-file download progress and passes it to listeners registered under the same numeric
 * ID. Setting a FileDownloadInfo's CurrentChunk takes a lock shared by every instance and calls
 * FileDownloadMonitor.TriggerEvent. That call copies the pending chunk into the visible one,
 * animates Precnet from the previous chunk's fraction up to the current one, and raises each
 * matching listener's event at every step. Once Precnet reaches 1.0, the info and its listeners
 * are dropped from the static lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class FileDownloadInfo
    {
        public int ID{get;set;}
        /// <summary>
        /// Finished once Precnet reaches 1.0, since PrecentToInt scales it by 100; for example,
        /// 0.999 gives 99 and the download stays unfinished.
        /// </summary>
        public bool IsFinshed{
            get{
                if (PrecentToInt >=100)
                {
                    return true;
                }
                return false;
            }
        }

        public LORDAVIO.Client.Connector.CXApi.CxFileInfo FileInfo { get; set; }

        /// <summary>
        /// _CurrentChunk is what the getter returns; _chunk holds the value just written by the
        /// setter until FileDownloadMonitor.TriggerEvent copies it across.
        /// </summary>
        public int _CurrentChunk;
        public int _chunk;

        public int CurrentChunk
        {
            get
            {
                return _CurrentChunk;
            }
            set
            {
                // synObject is static, so this lock serializes chunk updates for all downloads.
                // The whole progress animation in TriggerEvent, including its sleeps, runs while
                // the lock is held.
                lock (synObject)
                {
                    _chunk = value;
                    FileDownloadMonitor.TriggerEvent(this);
                }
                
            }
        }

        public float Precnet;
        /// <summary>
        /// Truncates Precnet*100 toward zero before returning it as a float: Precnet 0.257 gives
        /// 25.
        /// </summary>
        public float PrecentToInt{
            get {
                int result = (int) ((Precnet) * 100);
                return result;
            }
        }

        public int ChunkTotal { get; set; }

        public bool IsFailed;
        public ProgressType progressType = ProgressType.Nornal;
        public DownloadFileType FileType;

        // Nested here so that it does not hide CXApi.DownloadFileType in this namespace.
        public enum DownloadFileType
        {
            DocumentAttachement,
            RevisionAttachement
        }


        public FileDownloadInfo()
        {
            this._CurrentChunk = 0;
            this._chunk = 0;
            this.Precnet = 0.0f;
            this.IsFailed = false;
            this.progressType = ProgressType.Nornal;
        }

        public static object synObject = new object();

    }

    /// <summary>
    /// Receives progress updates for one download: FileDownloadMonitor only raises the event on
    /// listeners whose ListeningID equals the FileDownloadInfo.ID.
    /// </summary>
    public class DownloadTaskListener
    {
        public int ListeningID;

        public delegate void DownLoadEventHandler(FileDownloadInfo e);
        public event DownLoadEventHandler DownloadEvent;
        public void TriggerEvent(FileDownloadInfo fileInfo)
        {
            // Raising with no subscribers does nothing instead of invoking a null delegate.
            if (DownloadEvent != null)
            {
                DownloadEvent(fileInfo);
            }
        }
    }

    public class FileDownloadMonitor
    {
        /// <summary>
        /// Both lists are static and hold at most one entry per ID when filled through
        /// AddDownloadInfo and AddTaskListener, which first remove any earlier entry with the same
        /// ID.
        /// </summary>
        public static List<FileDownloadInfo> DownLoadList = new List<FileDownloadInfo>();
        public static List<DownloadTaskListener> TaksListenerList = new List<DownloadTaskListener>();

        public static void TriggerEvent(FileDownloadInfo fileInfo)
        {
            QueueManagerUtilities.TryCatch(fileInfo, delegate()
            {
                // Publishes the chunk stored by the CurrentChunk setter so the progress
                // calculation below reads the new value.
                fileInfo._CurrentChunk = fileInfo._chunk;

                // A deferred query over the list object current at this point; the removal methods
                // replace the list rather than change it, so this query keeps reading the same
                // list.
                var listeners = TaksListenerList.Where(l => l.ListeningID == fileInfo.ID); //Listeners with the same id

                UpdateDownloadProgress(fileInfo, listeners);

                // Cleanup happens only when this update pushed Precnet to 1.0. A RevisionFile
                // update alone tops out at 0.5 when the chunk equals the total, so it needs the
                // following RevisionThumb progress to finish.
                if (fileInfo.IsFinshed)
                {
                    FileDownloadMonitor.RemoveDownloadInfoByID(fileInfo.ID);
                    FileDownloadMonitor.RemoveListenerByID(fileInfo.ID);
                }
            });
        }

        /// <summary>
        /// Moves Precnet in 50 equal steps from the previous chunk's fraction to the current
        /// chunk's fraction, notifying listeners and sleeping 15 ms after each step, so one call
        /// takes roughly 750 ms. Example: chunk 3 of 10 goes from 0.2 to 0.3 in steps of 0.002; as
        /// RevisionFile the range is 0.1 to 0.15, and as RevisionThumb it is 0.6 to 0.65.
        /// </summary>
        private static void UpdateDownloadProgress(FileDownloadInfo fileInfo, IEnumerable<DownloadTaskListener> listeners)
        {
            float currentChunk = fileInfo.CurrentChunk;
            float chunkTotalCount = fileInfo.ChunkTotal;

            //Send the first progress
            if ((currentChunk.Equals(0)) && (chunkTotalCount > 0))
            {
                //Send the first progress
                fileInfo.Precnet = 0.01f;
                currentChunk = 0.5f;

                foreach (var x in listeners)
                {
                    if (x != null)
                    {
                        x.TriggerEvent(fileInfo);
                    }
                }
                return;
            }

            // The range starts at the previous chunk and never goes below zero.
            float tempStart = currentChunk - 1;

            if (tempStart < 0)
            {
                tempStart = 0;
            }

            // With ChunkTotal 0 and chunk 0, both bounds are NaN, so the loop below does not run.
            var tempEnding = currentChunk / chunkTotalCount;
            var tempStarting = tempStart / chunkTotalCount;

            if (fileInfo.progressType == ProgressType.RevisionFile) //In a revision scenario, we are updaing file progress to 50%
            {
                tempEnding = tempEnding / 2;
                tempStarting = tempStarting / 2;
            }

            if (fileInfo.progressType == ProgressType.RevisionThumb) //In a revision scenario, we are updaing thumbs progress from %50 to %100
            {
                tempEnding = (tempEnding / 2) + (float)0.5;
                tempStarting = (tempStarting / 2) + (float)0.5;
            }

            var tempIncrement = (tempEnding - tempStarting) / 50;

            while (tempStarting < tempEnding)
            {
                tempStarting = tempStarting + tempIncrement;

                // Caps each step at 1.0 so Precnet never exceeds 100%.
                if (tempStarting > 1)
                {
                    tempStarting = 1;
                }

                // Math.Max keeps Precnet from moving backwards when a later call computes a lower
                // range.
                fileInfo.Precnet = Math.Max(tempStarting, fileInfo.Precnet);
                foreach (var x in listeners)
                {
                    if (x != null)
                    {
                        x.TriggerEvent(fileInfo);
                    }
                }

                System.Threading.Thread.Sleep(15);
            }
        }

        /// <summary>
        /// Ignores null; otherwise replaces any listener already registered under the same ID.
        /// </summary>
        public static void AddTaskListener(DownloadTaskListener listener)
        {
            if (listener == null) { return; }

            RemoveListenerByID(listener.ListeningID);
            TaksListenerList.Add(listener);
        }

        /// <summary>
        /// Recreates the list if it was set to null, then returns the first non-null entry with the
        /// ID, or null if there is none.
        /// </summary>
        public static FileDownloadInfo GetDownloadInfoByID(int downloadId)
        {
            if (DownLoadList == null)
            {
                DownLoadList = new List<FileDownloadInfo>();
            }

            var requestedFileInfo = DownLoadList.FirstOrDefault(x => x != null && (x.ID == downloadId));

            return requestedFileInfo;
        }

        /// <summary>
        /// Matches ID and progressType together. Because AddDownloadInfo keeps one entry per ID,
        /// this returns that entry only when its type also matches, and null otherwise.
        /// </summary>
        public static FileDownloadInfo GetDownloadInfoByID(int downloadId, ProgressType ptype)
        {
            if (DownLoadList == null)
            {
                DownLoadList = new List<FileDownloadInfo>();
            }

            var requestedFileInfo = DownLoadList.FirstOrDefault(x => x != null && (x.ID == downloadId && x.progressType == ptype));

            return requestedFileInfo;
        }

        public static void AddDownloadInfo(FileDownloadInfo downLoadInfo)
        {
            
            if (downLoadInfo == null) { return; }

            RemoveDownloadInfoByID(downLoadInfo.ID);
            DownLoadList.Add(downLoadInfo);
        }

        public static void RemoveDownloadInfoByID(int downloadId)
        {
            if (DownLoadList == null)
            {
                DownLoadList = new List<FileDownloadInfo>();
            }

            // Builds a new list without the ID, which also drops null entries.
            DownLoadList = DownLoadList.Where(x => x != null && x.ID != downloadId).ToList();
        }

        public static void RemoveListenerByID(int listeningId)
        {
            if (TaksListenerList == null)
            {
                TaksListenerList = new List<DownloadTaskListener>();
            }

            TaksListenerList = TaksListenerList.Where(x => x != null && x.ListeningID != listeningId).ToList();
        }
    }
}
