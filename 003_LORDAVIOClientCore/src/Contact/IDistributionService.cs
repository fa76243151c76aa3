/*
 * Contract that DistributionService implements; it mirrors IDistributionRepository member for
 * member, so callers need not depend on storage.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IDistributionService
    {
        void SaveDistribution(Distribution distribution);

        IList<Distribution> GetDistribution(int projectId);

        IList<Distribution> GetDistribution(int projectId, string docSettingCode);
    }
}
