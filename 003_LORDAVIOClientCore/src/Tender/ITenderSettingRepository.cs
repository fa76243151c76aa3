/*
 * Saves TenderSetting records and reads one per project user or several per project.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Tender
{
    public interface ITenderSettingRepository
    {
        void Save(TenderSetting tenderSetting);

        TenderSetting GetByPrjUserId(int prjUserId);

        IEnumerable<TenderSetting> GetByProjectId(int projectId);
    }
}
