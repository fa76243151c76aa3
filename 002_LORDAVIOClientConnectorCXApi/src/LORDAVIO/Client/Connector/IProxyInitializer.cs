using ServerSide;

namespace LORDAVIO.Client.Connector
{
    /// <summary>
    /// Builds the IProjectCentre that ServiceManager calls the server through.
    /// </summary>
    public interface IProxyInitializer
    {
        IProjectCentre Create();

        IProjectCentre Create(string apiUrl);
    }
}
