/*
 * Three progress states for a document search migration, numbered from 1.
 */
namespace LORDAVIO.Client.QueueManager
{
    public enum DocSearchMigrationState
    {
        NotStarted = 1,
        Started = 2,
        End = 3
    }
}
