namespace LORDAVIO.Client.Sync.SyncModel
{
    /// <summary>
    /// Priorities of the sync tasks; a higher value is taken first. The values follow the literal
    /// priorities of the sibling tasks (e.g. SetNotAccessiblePrjUsersTask 5, DownloadDocAttachmentTask 9).
    /// </summary>
    public enum SyncTaskPriority
    {
        SendClientError = 3,
        DownloadPrjCompanies = 4,
        DownloadRecentCreatedTypes = 4,
        DownloadPrjUsers = 5,
        DownloadComment = 5,
        DownloadFolders = 6,
        UploadAnnotations = 6,
        DownloadPrjDocSettings = 7,
        DownloadPrjRecords = 8,
        DownloadAttachment = 9,
        DownloadNotifications = 10,
        DownloadAttachmentThumb = 10,
        DownloadThumbnail = 10,
        DownloadLowResRevision = 11,
        DownloadHighResRevision = 12,
        DownloadDocumentWithAttachment = 12,
        DownloadPdf = 13
    }
}
