/*
 * Outcome of processing a request or task. IsFailed selects the failure branch in
 * SyncRequestSplitter.OnRequestCompleted, and the timestamps carry the range passed to
 * SaveTimestamp.
 */
namespace LORDAVIO.Client.QueueManager
{
	public class SyncResultItem
    {
        public int FinshedItems { get; set; }
        public int ActuallySyncedItems { get; set; }
        public long HighTimestamp { get; set; }
        public long LowTimestamp { get; set; }
        public bool IsFailed { get; set; }
        public bool IsSafeFailed { get; set; }
    }
}
