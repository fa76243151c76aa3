/*
 * Downloads a signature for the first id in ItemSyncs.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadSignatureTask : AccessibleTask
    {
        public override string TaskName { get { return "Download Signature"; } }

        public override int TaskPriority { get { return 12; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);

            using (var syncHelper = new SignatureSyncHelper(reqItem))
            {
                // Only the first id is used; an empty ItemSyncs makes index [0] throw
                // IndexOutOfRangeException.
                return syncHelper.DownloadSignature(ItemSyncs.Select(t => (int)t.Id).ToArray()[0]);
            }
        }
    }
}
