/*
 * Stores CxProject records and loads them by numeric id or by project code.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Project
{
    public interface IProjectRepository
    {
        void SaveProject(CxProject project);
        CxProject GetProject(int projectId);
        CxProject GetProjectByCode(string prjCode);
    }
}
