namespace LORDAVIO.Client.Sync
{
    /// <summary>
    /// Priorities of the requests that the sync helpers queue themselves; the values are
    /// SyncFactory's defaults for those requests.
    /// </summary>
    public static class RequestType
    {
        public const int DOC_DOWNLAOD_RELATED = 9;
        public const int ATT_DOWNLOAD_THUMBNAIL = 11;
    }
}
