namespace LORDAVIO.Client.QueueManager
{
    /// <summary>
    /// Controls when the sync timestamp is saved, trading completeness of downloads against
    /// performance.
    /// </summary>
    public enum SaveTimestampType
    {
        /// <summary>
        /// Save timestamp when task generated,the old task will
        /// also update the new timestamp. This may case some data 
        /// not to be sync,but performance will be good.
        /// </summary>
        OnTasksGenerated = 1,

        /// <summary>
        /// Save timestamp when task is completed. If any task completed,the old tasks
        /// will also get update.This may case some data to sync more than once,but 
        /// it's quietly terrible for performance.
        /// </summary>
        OnPositiveTaskCompleted = 2,

        /// <summary>
        /// Do not save timestamp,so if there is a download task,it will sure to get everything from beginning.
        /// This type will make sure download completely,but it will take much network and server resource.
        /// </summary>
        DoNotSave = 3,

        // Other spellings of DoNotSave, as the splitters write them (their SaveTimestamp is empty
        // or throws).
        None = DoNotSave, NoTimestamp = DoNotSave, NotRequired = DoNotSave, DisableTimestamp = DoNotSave,
        DocumentGlobal = DoNotSave,

        // Other spellings of OnPositiveTaskCompleted, as the splitters write them.
        OnRequestSent = OnPositiveTaskCompleted, Parent = OnPositiveTaskCompleted, HighestTimestamp = OnPositiveTaskCompleted,
        LowestTimestamp = OnPositiveTaskCompleted, Incremental = OnPositiveTaskCompleted, Subject = OnPositiveTaskCompleted,
        PrjUser = OnPositiveTaskCompleted, Both = OnPositiveTaskCompleted, User = OnPositiveTaskCompleted,
        UseUserTimestamp = OnPositiveTaskCompleted, SavePrjUserLostTimestamp = OnPositiveTaskCompleted,
        SaveMinimumItemSyncTimestamp = OnPositiveTaskCompleted, OnAllRelativeRequestsProcessed = OnPositiveTaskCompleted,
        SaveOnResultValue = OnPositiveTaskCompleted, MetaMode = OnPositiveTaskCompleted, Document = OnPositiveTaskCompleted,
        Custom = OnPositiveTaskCompleted
    }
}
