/*
 * Display state for one sync queue row. TextProgress formats the counts, so 3 of 10 gives
 * "(3/10)", and SyncStatusText is the ToString text of SyncStatus.
 */
namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public class QueueManagerItem
    {
        public string Title { get; set; }
        public int Total { get; set; }
        public int CurrentValue { get; set; }
        public int ProgressPercentage { get; set; }
        public string TextProgress => $"({CurrentValue}/{Total})";
        public SyncStatus SyncStatus { get; set; }
        public string SyncStatusText => SyncStatus.ToString();
    }
}
