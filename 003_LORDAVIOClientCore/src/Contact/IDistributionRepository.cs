/*
 * Storage contract behind DistributionService: save one Distribution, or list them by project id,
 * optionally narrowed by docSettingCode.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IDistributionRepository
    {
        void SaveDistribution(Distribution distribution);

        IList<Distribution> GetDistribution(int projectId);

        IList<Distribution> GetDistribution(int projectId, string docSettingCode);
    }
}
