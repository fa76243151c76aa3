/*
 * Saves CxProject records and looks them up by id or by code.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Project
{
    public interface IProjectService
    {
        void SaveProject(CxProject project);
        CxProject GetProject(int projectId);
        CxProject GetProjectByCode(string prjCode);
    }
}
