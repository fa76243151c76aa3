/*
 * Loads and saves CxProject records through SqliteSession. Reads log any failure and return null,
 * the same value they give when no row matches, while the save rethrows after logging.
 */
using System;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Database.Sqlite.Mapping;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class ProjectRepository : IProjectRepository
    {
        /// <summary>
        /// Failures are logged and rethrown, so callers can tell a failed save from a
        /// successful one.
        /// </summary>
        public void SaveProject(CxProject project)
        {
            try
            {
                SqliteSession.SaveOrUpdate(project);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { project });
                throw;
            }
        }

        /// <summary>
        /// Returns null both when no project has this id and when the query throws; the error is
        /// only logged.
        /// </summary>
        public CxProject GetProject(int projectId)
        {
            try
            {
                return SqliteSession.Query(SqliteSession.CreateQuery<CxProject>()
                        .Where(y => y.Id == projectId)
                ).FirstOrDefault();
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { projectId });
            }
            return null;
        }

        /// <summary>
        /// The code is compared with the project's Name; a failed query is logged and yields null,
        /// like a missing project.
        /// </summary>
        public CxProject GetProjectByCode(string prjCode)
        {
            try
            {
                return SqliteSession.Query(SqliteSession.CreateQuery<CxProject>()
                        .Where(y => y.Name == prjCode)
                ).FirstOrDefault();
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { prjCode });
            }
            return null;
        }
    }
}
