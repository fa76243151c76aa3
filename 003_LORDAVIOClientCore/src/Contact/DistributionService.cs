/*
 * Passes each distribution read and write straight through to the IDistributionRepository supplied
 * at construction. It adds no checks, caching or changes of its own.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public class DistributionService : IDistributionService
    {
        private IDistributionRepository _distributionRepository;

        public DistributionService(IDistributionRepository distributionRepository)
        {
            _distributionRepository = distributionRepository;
        }

        public void SaveDistribution(Distribution distribution)
        {
            _distributionRepository.SaveDistribution(distribution);
        }

        public IList<Distribution> GetDistribution(int projectId)
        {
            return _distributionRepository.GetDistribution(projectId);   
        }

        /// <summary>
        /// Same lookup as the projectId overload, except that the repository also narrows the
        /// result by docSettingCode.
        /// </summary>
        public IList<Distribution> GetDistribution(int projectId, string docSettingCode)
        {
            return _distributionRepository.GetDistribution(projectId,docSettingCode);   
        }
        
    }
}
