/*
 * Produces an ISyncService through its single Create method.
 */
namespace LORDAVIO.Client.QueueManager
{
    public interface ISyncServiceFactory
    {
        ISyncService Create();
    }
}
