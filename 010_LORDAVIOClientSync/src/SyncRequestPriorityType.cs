namespace LORDAVIO.Client.Sync
{
    /// <summary>
    /// Request priorities; a higher value is taken first.
    /// </summary>
    public enum SyncRequestPriorityType
    {
        Low = 1
    }
}
