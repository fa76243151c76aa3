/*
 * Three progress states for an external user download, numbered from 1.
 */
namespace LORDAVIO.Client.QueueManager
{
    public enum ExternalUserDownloadState
    {
        NotStarted = 1,
        Started = 2,
        End = 3
    }
}
