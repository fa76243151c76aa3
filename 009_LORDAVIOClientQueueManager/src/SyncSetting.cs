/*
 * Numeric limits and the API version for the queue manager; GenerateTasks copies TaskRedoTimes
 * into each new SyncTask's AuthorizedSyncTimes.
 */
namespace LORDAVIO.Client.QueueManager
{
	public class SyncSetting
	{
		public int SyncRequestProcessorWorkerTotal { get; set; }
        public int SyncTaskProcessorWorkerTotal { get; set; }
        public int TaskRedoTimes { get; set; }
        public int RequestRedoTimes { get; set; }
        public string ApiVersion { get; set; }
	}
}
