namespace LORDAVIO.Client.Sync.SyncHelpers
{
    /// <summary>
    /// The change an uploaded user field carries; it travels in the request's revOffset, and
    /// UploadUserFieldTask reads a value above 1 as an addition.
    /// </summary>
    public enum SyncActionType
    {
        Add = 2
    }
}
