/*
 * Contract for sending one client error, identified only by its int id.
 */
namespace LORDAVIO.Client.Core
{
    public interface IErrorRequest
    {
        void Send(int clientErrorId);
    }
}
