namespace LORDAVIO.Client.Sync.SyncHelpers
{
    /// <summary>
    /// Outcome of a document upload: SafeFailed is a conflict with the server copy, AddNewFailed a
    /// new document the server refused.
    /// </summary>
    public enum UploadStatus
    {
        Successful = 1,
        Failed = 2,
        SafeFailed = 3,
        AddNewFailed = 4,
        Uploaded = 5
    }
}
