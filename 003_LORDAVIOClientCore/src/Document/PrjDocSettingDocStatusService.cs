/*
 * Answers document-setting status queries by forwarding each call unchanged to the repository
 * supplied at construction.
 */
using System.Collections.Generic;

using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Document
{
    public class PrjDocSettingDocStatusService : IPrjDocSettingDocStatusService
    {
        private IPrjDocSettingDocStatustRepository _repository;

        public PrjDocSettingDocStatusService(IPrjDocSettingDocStatustRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// includeNotViewable defaults to false, so a caller that omits it passes false on to the
        /// repository, and the list comes straight back from it.
        /// </summary>
        public IList<PrjDocSettingDocStatus> GetStatuses(int prjDocSettingId, bool includeNotViewable = false)
        {
            return _repository.GetStatuses(prjDocSettingId, includeNotViewable);
        }

        public PrjDocSettingDocStatus GetPrjDocSettingDocStatusByStautsId(int prjDocSettingDocStatusId)
        {
            return _repository.GetPrjDocSettingDocStatusByStautsId(prjDocSettingDocStatusId);
        }
    }
}
