/*
 * Its list load throws NotImplementedException, while the base constructor still subscribes to
 * SyncManager events.
 */
using System;
namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class QueueManagerPageDesignTimeBindRepository :QueueManagerPageBindRepository
    {
        public override void LoadQueueManagerListAsync()
        {
            throw new NotImplementedException();
        }
    }
}
