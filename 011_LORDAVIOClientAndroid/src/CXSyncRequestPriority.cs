namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Priorities the pages give the sync requests they queue; a higher value is taken first.
    /// </summary>
    public enum CXSyncRequestPriority
    {
        Normal = 5,
        High = 9
    }
}
