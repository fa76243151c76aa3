/*
 * Declares the document-setting contract for callers, and its members match the setting repository
 * one to one. It reads and writes per-project document settings together with their security,
 * approvers, status actions, layout grids, status groups, workflows, user field defaults and
 * format rules. Reads mostly take prjDocSettingId, often with prjUserId. Saves take one entity
 * each and return void, and the user field default values and format rules are removed by user
 * field id. The default parameter values match the repository, so a call omits the same arguments
 * whichever interface it goes through.
 */
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.DocumentConfig
{
    public interface IDocumentSettingService
    {
        void SavePrjDocSetting(PrjDocSetting prjDocSetting);

        PrjDocSetting GetPrjDocSetting(int prjDocSettingId);


        /// <summary>
        /// Chosen by any call with two arguments, because the overload below has no default for its
        /// bool.
        /// </summary>
        PrjDocSetting GetPrjDocSettingWithApprovers(int prjDocSettingId, int companyID, PrjDocSetting prjDocSetting = null);

        /// <summary>
        /// A null third argument resolves to the overload above, since bool is not nullable; pass
        /// true or false to reach this one.
        /// </summary>
        PrjDocSetting GetPrjDocSettingWithApprovers(int prjDocSettingId, int companyID, bool isIncludeNoVisableStatus, PrjDocSetting prjDocSetting = null);

        /// <summary>
        /// Converts a string docCode into the int setting id used by the other members.
        /// </summary>
        int GetPrjDocSettingId(string docCode);

        /// <summary>
        /// Works on IEnumerable&lt;ItemSync&gt; both in and out, so callers should not assume the
        /// result is a list or can be enumerated more than once.
        /// </summary>
        IEnumerable<ItemSync> GetExistPrjDocSettingIds(IEnumerable<ItemSync> prjDocSettingIds);

        /// <summary>
        /// Get the prjDocSetting. Note: will not get users from Prjdocsettingsecurity.
        /// </summary>
        IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId, bool isViewable = true, bool isForPdfBackup = false);

        /// <summary>
        /// Save PrjDocSettingSecurity
        /// </summary>
        /// <param name="prjDocSettingSecurity"></param>
        void SavePrjDocSettingSecurity(PrjDocSettingSecurity prjDocSettingSecurity);

        /// <summary>
        /// Save PrjDocSettingDocStatusSecurity
        /// </summary>
        /// <param name="prjDocSettingDocStatusSecurity"></param>
        void SavePrjDocSettingDocStatusSecurity(PrjDocSettingDocStatusSecurity prjDocSettingDocStatusSecurity);

        void SavePrjDocSettingUFSecurity(PrjDocSettingUFSecurity prjDocSettingUFSecurity);

        /// <summary>
        /// Save PrjDocSettingStatus Approver
        /// </summary>
        /// <param name="approver"></param>
        void SaveStatusApprover(PrjDocSettingDocStatusApprover approver);

        PrjDocSettingSecurity GetPrjDocSettingSecurity(int prjUserId, int prjDocSettingId);

        /// <summary>
        /// isViewable defaults to true, and prjDocSettingIds defaults to null, so a two-argument
        /// call passes no id filter.
        /// </summary>
        IList<PrjDocSetting> GetSimplePrjDocSettings(int projectId, int prjUserId, bool isViewable = true, IEnumerable<int> prjDocSettingIds = null);

        PrjDocSetting GetPrjDocSettingIncludeFoder(int prjDocSettingId);

        /// <summary>
        /// The single-status form; the overload below takes many status ids for one prjUserId.
        /// </summary>
        List<StatusAction> GetStatusActions(int prjDocSettingStatusId, int prjUserId);

        List<StatusAction> GetStatusActions(IEnumerable<int> prjDocSettingStatusIds, int prjUserId);

        void SaveStatusAction(StatusAction action);

        void SaveStatusActionSecurity(StatusActionSecurity security);

        /// <summary>
        /// Looks settings up by id only, unlike the overload keyed by project and user.
        /// </summary>
        IList<PrjDocSetting> GetPrjDocSettings(IList<int> prjDocSettingIds);
        /// <summary>
        /// Stores the recently-created record. GetRecentlyCreatedPrjDocSettings returns settings,
        /// while GetRecentlyCreateDocumentSetting returns the record itself.
        /// </summary>
        void SaveRecentlyCreateDocumentSetting(RecentlyCreatePrjDocSettingIds recentlyCreateDocumentSetting);

        IList<PrjDocSetting> GetRecentlyCreatedPrjDocSettings(int projectId, int prjUserId);

        RecentlyCreatePrjDocSettingIds GetRecentlyCreateDocumentSetting(int projectId, int prjUserId);

        void SaveFormLayoutGrid(FormLayoutGrid formLayoutGrid);

        /// <summary>
        /// Requires both the setting id and the prjUserId, so layout grids are stored per user and
        /// setting.
        /// </summary>
        FormLayoutGrid GetFormLayoutGrid(int prjDocSettingId, int prjUserId);

        void SaveDocumentStatusGroup(DocumentStatusGroup documentStatusGroup);

        /// <summary>
        /// Takes long group ids, while setting ids are int.
        /// </summary>
        List<DocumentStatusGroup> GetDocumentStatusGroups(IList<long> documentStatusGroupIds);

        void SaveFormWorkflow(FormWorkflow formWorkflow);

        List<FormWorkflow> GetFormWorkflows(int prjDocSettingId);

        void SavePrjUserFieldDefaultValues(UserfieldDefaultValue userfieldDefaultValue);

        /// <summary>
        /// Removes all default values of one user field by its base id.
        /// </summary>
        void DeleteUserfieldDefaultValueByUserfieldId(int userfieldBaseId);

        void SavePrjUserfieldFormatRule(UserfieldFormatRule userfieldFormatRule);

        /// <summary>
        /// Removes all format rules of one user field by its base id.
        /// </summary>
        void DeletePrjUserfieldFormatRuleByUserfieldId(int userfieldBaseId);
    }
}
