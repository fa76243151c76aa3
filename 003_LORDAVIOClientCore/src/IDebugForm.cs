/*
 * Contract for displaying a single ClientError; the implementation decides how it is shown.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core
{
    public interface IDebugForm
    {
        void ShowError(ClientError clientError);
    }
}
