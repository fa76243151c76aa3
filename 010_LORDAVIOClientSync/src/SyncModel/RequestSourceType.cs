namespace LORDAVIO.Client.Sync.SyncModel
{
    /// <summary>
    /// Source of a request that the sync engine queues by itself; it is cast to
    /// SyncRequestSourceType, where 2 is Other.
    /// </summary>
    public enum RequestSourceType
    {
        SyncEngine = 2
    }
}
