namespace LORDAVIO.Client.Connector
{
    /// <summary>
    /// The sync state a favourite shows in the favourites list.
    /// </summary>
    public enum FavourityViewStatues
    {
        Null = 0,
        Sync = 1,
        Syncing = 2,
        Result = 3,
        Checking = 4,
        NotDefault = 5,
        Normal = Null,
        Inite = Syncing,
        Complete = Result,
    }
}
