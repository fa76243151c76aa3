/*
 * Stored form of one task executer, built in SyncRequestSplitter.GenerateTasks and saved with its
 * request in one transaction.
 */
using System.Collections.Generic;

namespace LORDAVIO.Client.QueueManager
{
	public class SyncTask
	{
		public int Id { get; set; }
		public int Priority { get; set; }
		public int SyncRequestId { get; set; }
		/// <summary>
		/// Assembly-qualified type name of the executer class that produced this row.
		/// </summary>
		public string ExecuterType { get; set; }
		public bool IsTaken { get; set; }
		public bool IsPositive { get; set; }
		public int AuthorizedSyncTimes { get; set; }
		public int FailedTimes { get; set; }
		/// <summary>
		/// 0 when the executer had no parent.
		/// </summary>
		public int ParentSyncTaskId { get; set; }

		public IList<SyncItem> SyncItems { get; set; }

		public int PrjUserId { get; set; }
		public SyncRequest SyncRequest { get; set; }
	}
}
