/*
 * Service contract for TenderSetting records that matches the tender-setting repository exactly.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Tender
{
    public interface ITenderSettingService
    {
        void Save(TenderSetting tenderSetting);

        TenderSetting GetByPrjUserId(int prjUserId);

        IEnumerable<TenderSetting> GetByProjectId(int projectId);
    }
}
