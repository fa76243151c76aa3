/*
 * Holds an object's id and timestamp together with the id of its sync request.
 */
namespace LORDAVIO.Client.QueueManager
{
	public class SyncTaskObjectId
	{
		public int Id { get; set; }

		public int SyncRequestId { get; set; }

		public long ObjectId { get; set; }

		public long ObjectTimestamp { get; set; }
	}
}
