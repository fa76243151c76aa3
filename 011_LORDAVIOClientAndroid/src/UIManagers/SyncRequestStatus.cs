namespace LORDAVIO.Client.Android.UIManagers
{
    /// <summary>
    /// Queue priorities of the requests the UI managers put in the sync queue.
    /// </summary>
    public static class SyncRequestStatus
    {
        /// <summary>
        /// A revision upload waiting in the queue: the priority SyncFactory.UploadRevision takes by default.
        /// </summary>
        public const int Pending = 9;
    }
}
