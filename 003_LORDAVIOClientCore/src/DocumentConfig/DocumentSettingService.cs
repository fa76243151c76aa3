/*
 * Exposes project document settings and their related configuration to the client core: statuses,
 * approvers, security records, status actions, form layout grids, status groups, form workflows,
 * and user field default values and format rules. Every method forwards its arguments unchanged to
 * the injected IDocumentSettingRepository and returns what it returns, with nothing validated,
 * cached or combined here. The aliases at the top pin PrjDocSetting, its approver and security
 * types, and StatusAction to the CXApi namespace. This keeps those names resolving to the CXApi
 * types even though ClientObjects is also imported.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using PrjDocSetting = LORDAVIO.Client.Connector.CXApi.PrjDocSetting;
using PrjDocSettingDocStatusApprover = LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatusApprover;
using PrjDocSettingSecurity = LORDAVIO.Client.Connector.CXApi.PrjDocSettingSecurity;
using PrjDocSettingUFSecurity = LORDAVIO.Client.Connector.CXApi.PrjDocSettingUFSecurity;
using StatusAction = LORDAVIO.Client.Connector.CXApi.StatusAction;

namespace LORDAVIO.Client.Core.DocumentConfig
{
    public class DocumentSettingService : IDocumentSettingService
    {
        /// <summary>
        /// Assigned only in the constructor; derived classes read it through Repository.
        /// </summary>
        private IDocumentSettingRepository _prjDocSettingRepository;
        protected IDocumentSettingRepository Repository { get => _prjDocSettingRepository; }

        public DocumentSettingService(IDocumentSettingRepository prjDocSettingRepository)
        {
            _prjDocSettingRepository = prjDocSettingRepository;
        }

        public void SavePrjDocSetting(PrjDocSetting prjDocSetting)
        {
            _prjDocSettingRepository.SavePrjDocSetting(prjDocSetting);
        }

        public PrjDocSetting GetPrjDocSetting(int prjDocSettingId)
        {
            return _prjDocSettingRepository.GetPrjDocSetting(prjDocSettingId);
        }

        /// <summary>
        /// The two overloads differ only by isIncludeNoVisable. The optional prjDocSetting goes to
        /// the repository as given, and is null when omitted.
        /// </summary>
        public PrjDocSetting GetPrjDocSettingWithApprovers(int prjDocSettingId, int companyID, PrjDocSetting prjDocSetting = null)
        {
            return _prjDocSettingRepository.GetPrjDocSettingWithApprovers(prjDocSettingId, companyID, prjDocSetting);
        }

        /// <summary>
        /// Passes isIncludeNoVisable through unchanged; the overload above omits it and leaves that
        /// choice to the repository.
        /// </summary>
        public PrjDocSetting GetPrjDocSettingWithApprovers(int prjDocSettingId, int companyID, bool isIncludeNoVisable, PrjDocSetting prjDocSetting = null)
        {
            return _prjDocSettingRepository.GetPrjDocSettingWithApprovers(prjDocSettingId, companyID, isIncludeNoVisable, prjDocSetting);
        }
 
        /// <summary>
        /// Maps a document code to a setting id; what an unknown code yields is up to the
        /// repository.
        /// </summary>
        public int GetPrjDocSettingId(string docCode)
        {
            return _prjDocSettingRepository.GetPrjDocSettingId(docCode);
        }

        /// <summary>
        /// Takes and returns ItemSync sequences. The input is passed on as is, so a lazy sequence
        /// is enumerated by the repository, not here.
        /// </summary>
        public IEnumerable<ItemSync> GetExistPrjDocSettingIds(IEnumerable<ItemSync> prjDocSettingIds)
        {
            return _prjDocSettingRepository.GetExistPrjDocSettingIds(prjDocSettingIds);
        }

        /// <summary>
        /// isViewable defaults to true and isForPdfBackup to false; both reach the repository
        /// unchanged.
        /// </summary>
        public IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId, bool isViewable = true, bool isForPdfBackup = false)
        {
            return _prjDocSettingRepository.GetPrjDocSettings(projectId, prjUserId, isViewable, isForPdfBackup);

        }

        /// <summary>
        /// A null prjDocSettingIds, which is the default, is forwarded as null, and the repository
        /// decides what null means as a filter.
        /// </summary>
        public IList<PrjDocSetting> GetSimplePrjDocSettings(int projectId, int prjUserId, bool isViewable = true, IEnumerable<int> prjDocSettingIds = null)
        {
            return _prjDocSettingRepository.GetSimplePrjDocSettings(projectId, prjUserId, isViewable, prjDocSettingIds);

        }

        public void SavePrjDocSettingSecurity(PrjDocSettingSecurity prjDocSettingSecurity)
        {
            _prjDocSettingRepository.SavePrjDocSettingSecurity(prjDocSettingSecurity);
        }

        public void SavePrjDocSettingDocStatusSecurity(PrjDocSettingDocStatusSecurity prjDocSettingDocStatusSecurity)
        {
            _prjDocSettingRepository.SavePrjDocSettingDocStatusSecurity(prjDocSettingDocStatusSecurity);
        }

        public void SavePrjDocSettingUFSecurity(PrjDocSettingUFSecurity prjDocSettingUFSecurity)
        {
            _prjDocSettingRepository.SavePrjDocSettingUFSecurity(prjDocSettingUFSecurity);
        }


        /// <summary>
        /// The argument order is project user id, then setting id, which is the reverse of
        /// GetFormLayoutGrid.
        /// </summary>
        public PrjDocSettingSecurity GetPrjDocSettingSecurity(int prjUserId, int prjDocSettingId)
        {
            return _prjDocSettingRepository.GetPrjDocSettingSecurity(prjUserId, prjDocSettingId);
        }

        public void SaveStatusApprover(PrjDocSettingDocStatusApprover statApprover)
        {
            _prjDocSettingRepository.SaveStatusApprover(statApprover);
        }
        public PrjDocSetting GetPrjDocSettingIncludeFoder(int prjDocSettingId)
        {
            return _prjDocSettingRepository.GetPrjDocSettingIncludeFoder(prjDocSettingId);
        }

        /// <summary>
        /// There are two overloads: this one takes a single status id, the one below a sequence of
        /// status ids; both also take the project user id.
        /// </summary>
        public List<StatusAction> GetStatusActions(int prjDocSettingStatusId, int prjUserId)
        {
            return _prjDocSettingRepository.GetStatusActions(prjDocSettingStatusId, prjUserId);
        }

        public void SaveStatusAction(StatusAction action)
        {
            _prjDocSettingRepository.SaveStatusAction(action);
        }

        public void SaveStatusActionSecurity(StatusActionSecurity security)
        {
            _prjDocSettingRepository.SaveStatusActionSecurity(security);
        }

        public IList<PrjDocSetting> GetPrjDocSettings(IList<int> prjDocSettingIds)
        {
            return _prjDocSettingRepository.GetPrjDocSettings(prjDocSettingIds);
        }

        public List<StatusAction> GetStatusActions(IEnumerable<int> prjDocSettingStatusIds, int prjUserId)
        {
            return _prjDocSettingRepository.GetStatusActions(prjDocSettingStatusIds, prjUserId);
        }

        /// <summary>
        /// Stores the recent-setting record. GetRecentlyCreateDocumentSetting returns that record
        /// and GetRecentlyCreatedPrjDocSettings returns the settings themselves; both are keyed by
        /// project and project user.
        /// </summary>
        public void SaveRecentlyCreateDocumentSetting(RecentlyCreatePrjDocSettingIds recentlyCreateDocumentSetting)
        {
            _prjDocSettingRepository.SaveRecentlyCreateDocumentSetting(recentlyCreateDocumentSetting);
        }
        
        public IList<PrjDocSetting> GetRecentlyCreatedPrjDocSettings(int projectId, int prjUserId)
        {
            return _prjDocSettingRepository.GetRecentlyCreatedPrjDocSettings(projectId, prjUserId);
        }

        public RecentlyCreatePrjDocSettingIds GetRecentlyCreateDocumentSetting(int projectId, int prjUserId)
        {
            return _prjDocSettingRepository.GetRecentlyCreateDocumentSetting(projectId, prjUserId);
        }

        public void SaveFormLayoutGrid(FormLayoutGrid formLayoutGrid)
        {
            _prjDocSettingRepository.SaveFormLayoutGrid(formLayoutGrid);
        }

        /// <summary>
        /// Reads per setting and per project user, in that argument order.
        /// </summary>
        public FormLayoutGrid GetFormLayoutGrid(int prjDocSettingId, int prjUserId)
        {
            return _prjDocSettingRepository.GetFormLayoutGrid(prjDocSettingId, prjUserId);
        }

        public void SaveDocumentStatusGroup(DocumentStatusGroup documentStatusGroup)
        {
            _prjDocSettingRepository.SaveDocumentStatusGroup(documentStatusGroup);
        }

        public List<DocumentStatusGroup> GetDocumentStatusGroups(IList<long> documentStatusGroupIds)
        {
           return _prjDocSettingRepository.GetDocumentStatusGroups(documentStatusGroupIds);
        }

        public void SaveFormWorkflow(FormWorkflow formWorkflow)
        {
            _prjDocSettingRepository.SaveFormWorkflow(formWorkflow);
        }

        /// <summary>
        /// Returns the repository's workflows for one setting as a List.
        /// </summary>
        public List<FormWorkflow> GetFormWorkflows(int prjDocSettingId)
        {
            return _prjDocSettingRepository.GetFormWorkflows(prjDocSettingId);
        }

        public void SavePrjUserFieldDefaultValues(UserfieldDefaultValue userfieldDefaultValue)
        {
            _prjDocSettingRepository.SavePrjUserFieldDefaultValues(userfieldDefaultValue);
        }
        
        /// <summary>
        /// Deletion is keyed by the base user field id, not by a default value id. The format-rule
        /// delete below uses the same key.
        /// </summary>
        public void DeleteUserfieldDefaultValueByUserfieldId(int userfieldBaseId)
        {
            _prjDocSettingRepository.DeleteUserfieldDefaultValueByUserfieldId(userfieldBaseId);
        }

        public void SavePrjUserfieldFormatRule(UserfieldFormatRule userfieldFormatRule)
        {
            _prjDocSettingRepository.SavePrjUserfieldFormatRule(userfieldFormatRule);
        }

        public void DeletePrjUserfieldFormatRuleByUserfieldId(int userfieldBaseId)
        {
            _prjDocSettingRepository.DeletePrjUserfieldFormatRuleByUserfieldId(userfieldBaseId);

        }
    }
}
