using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Tender;
using LORDAVIO.Client.Database.Sqlite.Mapping;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class TenderSettingRepository : ITenderSettingRepository
    {
        /// <summary>
        /// Failures are logged and swallowed, as in the other repositories.
        /// </summary>
        public void Save(TenderSetting tenderSetting)
        {
            try
            {
                SqliteSession.SaveOrUpdate(tenderSetting);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { tenderSetting });
            }
        }

        /// <summary>
        /// Returns null when the project user has no tender setting.
        /// </summary>
        public TenderSetting GetByPrjUserId(int prjUserId)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<TenderSetting>()
                    .Where(x => x.PrjUserId == prjUserId)
            ).FirstOrDefault();
        }

        /// <summary>
        /// The setting holds no project id; its project is that of its contact, the project user it belongs to.
        /// </summary>
        public IEnumerable<TenderSetting> GetByProjectId(int projectId)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<TenderSetting>()
                    .LoadOther(x => x.CreateQueryPart(m => m.Contact))
                    .Where(x => x.Contact.ProjectId == projectId)
            );
        }
    }
}
