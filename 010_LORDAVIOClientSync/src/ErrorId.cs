namespace LORDAVIO.Client.Sync
{
    /// <summary>
    /// Client error kinds; ErrorRequest passes its value as the priority of the request that
    /// sends the error (13, SendClientError's default).
    /// </summary>
    public enum ErrorId
    {
        UserErrors_ClientSideFileLocalDeletion = 13
    }
}
