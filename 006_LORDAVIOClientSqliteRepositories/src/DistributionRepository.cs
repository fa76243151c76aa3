/*
 * Saves and reads distribution records through the shared SqliteSession. A save is an
 * insert-or-update that hands any exception to Error along with the record, rather than throwing
 * it. The two reads each build a query for one project's release-report rows and turn the result
 * into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class DistributionRepository : IDistributionRepository
    {
        public void SaveDistribution(Distribution distribution)
        {
            try
            {
                SqliteSession.SaveOrUpdate(distribution);
            }
            catch (Exception exp)
            {
                // The exception is not rethrown, so the caller cannot tell a failed save from a
                // successful one.
                this.Error(exp, new object[] { distribution });
            }
        }

        public IList<Distribution> GetDistribution(int projectId)
        {
            {
                var query = SqliteSession.CreateQuery<Distribution>();
                // Rows of any status match here.
                query = query.Where(y => y.ProjectId == projectId && y.Type == DistributionType.ReleaseReport);
                var result = SqliteSession.Query(query).ToList();

                return result;
            }
        }

        public IList<Distribution> GetDistribution(int projectId, string docSettingCode)
        {
            {
                var query = SqliteSession.CreateQuery<Distribution>();
                // Unlike the one-argument overload, this one leaves out rows whose status is not
                // Active.
                query = query.Where(y => y.ProjectId == projectId &&
                    y.Type == DistributionType.ReleaseReport && y.Status == RowStatusType.Active);
                var result = SqliteSession.Query(query).ToList();

                return result;
            }
        }
    }
}
