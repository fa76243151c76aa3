/*
 * Stored state of one sync request, which SyncRequestSplitter reads and updates and saves through
 * the sync service.
 */
using System;
using System.Collections.Generic;

namespace LORDAVIO.Client.QueueManager
{
	public class SyncRequest
    {
        public int Id { get; set; }
        public SyncRequestSourceType RequestSourceType { get; set; }
        public string Description { get; set; }
        public DateTime RequestDate { get; set; }
        public long RequestTimestamp { get; set; }
        public int Priority { get; set; }
        /// <summary>
        /// GenerateTasks adds each generated task's ItemsCount to this value, except for tasks
        /// whose name contains "Set Non-accessible".
        /// </summary>
        public int TodoTotal { get; set; }
        public int DoneTotal { get; set; }
        public SyncRequestStatusType Status { get; set; }
        public string SplitterObjectType { get; set; }
        public string UiResponseObjectType { get; set; }
        public int AuthorizedSyncTimes { get; set; }
        /// <summary>
        /// Raised on each failure; once HasReachedMaxFailedTimes is true, OnRequestCompleted sets
        /// it equal to AuthorizedSyncTimes instead.
        /// </summary>
        public int FailedTimes { get; set; }
        public bool IsTaken { get; set; }
        public long ObjectId { get; set; }
        public int PrjUserId { get; set; }

        public IList<SyncTaskObjectId> SyncTaskObjectIds { get; set; }

        public int folderOffset { get; set; }
        public int revOffset { get; set; }
        public string searchString { get; set; }
        public int filterTotal { get; set; }

        public int ParentSyncRequestId { get; set; }
    }
}
