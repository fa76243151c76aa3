/*
 * One object queued within a task; its ObjectTimestamp feeds the splitter's timestamp range.
 */
namespace LORDAVIO.Client.QueueManager
{
	public class SyncItem
    {
        public int Id { get; set; }
        public string ObjectId { get; set; }
        public int SyncTaskId { get; set; }
        public long ObjectTimestamp { get; set; }
    }
}
