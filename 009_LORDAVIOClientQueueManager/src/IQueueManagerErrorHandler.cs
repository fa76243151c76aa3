/*
 * Event-handler callbacks that take network failures and all other failures separately.
 */
namespace LORDAVIO.Client.QueueManager
{
    public interface IQueueManagerErrorHandler
    {

        void HandleNetworkError(object sender, NetworkExceptionEventArgs e);

        void HandleOtherError(object sender, OtherExceptionEventArgs e);
    }
}
