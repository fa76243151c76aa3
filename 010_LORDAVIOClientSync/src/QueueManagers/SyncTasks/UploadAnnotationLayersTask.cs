/*
 * Queued sync task that uploads the annotation layer of the first item id through the annotation
 * helper, disposing it afterwards.
 */
using System.Linq;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class UploadAnnotationLayersTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Upload Annotations"; }
        }

        public override int TaskPriority
        {
            get { return (int)SyncTaskPriority.UploadAnnotations; }
        }

        public override SyncResultItem DoSync()
        {
            using (var helper = new AnnotationSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Only the first item is uploaded; later items are ignored.
                return helper.UploadAnnotationLayer((int)ItemSyncs.FirstOrDefault().Id);
            }
        }
    }
}
