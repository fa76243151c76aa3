/*
 * Declares the storage contract for per-project document settings and the records attached to
 * them. These records are security entries, status approvers, status actions and their security,
 * form layout grids, status groups, workflows, user field default values and format rules. Most
 * reads are keyed by prjDocSettingId, often together with prjUserId. Saves take one entity each
 * and return void. Default values and format rules are saved one at a time but deleted in bulk by
 * user field id.
 */
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.DocumentConfig
{
    public interface IDocumentSettingRepository
    {
        void SavePrjDocSetting(PrjDocSetting prjDocSetting);

        /// <summary>
        /// Plain lookup by id. The WithApprovers and IncludeFoder variants below return the same
        /// type.
        /// </summary>
        PrjDocSetting GetPrjDocSetting(int prjDocSettingId);

        /// <summary>
        /// A two-argument call binds to this overload, because the other overload's bool has no
        /// default. The optional prjDocSetting is passed last in both overloads.
        /// </summary>
        PrjDocSetting GetPrjDocSettingWithApprovers(int prjDocSettingId, int companyID, PrjDocSetting prjDocSetting = null);

        /// <summary>
        /// isIncludeNoVisableStatus must always be given here. Passing null in the third position
        /// selects the first overload instead, since a bool cannot be null.
        /// </summary>
        PrjDocSetting GetPrjDocSettingWithApprovers(int prjDocSettingId, int companyID, bool isIncludeNoVisableStatus, PrjDocSetting prjDocSetting = null);

        /// <summary>
        /// Maps a string docCode to the integer setting id.
        /// </summary>
        int GetPrjDocSettingId(string docCode);

        /// <summary>
        /// Takes and returns IEnumerable&lt;ItemSync&gt;, so the result may be evaluated lazily.
        /// Materialise it before enumerating more than once.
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
        /// isViewable defaults to true, and prjDocSettingIds defaults to null.
        /// </summary>
        IList<PrjDocSetting> GetSimplePrjDocSettings(int projectId, int prjUserId, bool isViewable = true, IEnumerable<int> prjDocSettingIds = null);

        PrjDocSetting GetPrjDocSettingIncludeFoder(int prjDocSettingId);

        /// <summary>
        /// Single-status overload; the next one takes a sequence of status ids for the same
        /// prjUserId.
        /// </summary>
        List<StatusAction> GetStatusActions(int prjDocSettingStatusId, int prjUserId);

        List<StatusAction> GetStatusActions(IEnumerable<int> prjDocSettingStatusIds, int prjUserId);

        void SaveStatusAction(StatusAction action);

        void SaveStatusActionSecurity(StatusActionSecurity security);

        /// <summary>
        /// Selects settings by explicit ids, with no project or user filter, unlike the other
        /// GetPrjDocSettings overload.
        /// </summary>
        IList<PrjDocSetting> GetPrjDocSettings(IList<int> prjDocSettingIds);
        /// <summary>
        /// Saves a RecentlyCreatePrjDocSettingIds record. The two queries after it read it back, as
        /// settings or as the raw record.
        /// </summary>
        void SaveRecentlyCreateDocumentSetting(RecentlyCreatePrjDocSettingIds recentlyCreateDocumentSetting);
        IList<PrjDocSetting> GetRecentlyCreatedPrjDocSettings(int projectId, int prjUserId);
        RecentlyCreatePrjDocSettingIds GetRecentlyCreateDocumentSetting(int projectId, int prjUserId);
        void SaveFormLayoutGrid(FormLayoutGrid formLayoutGrid);

        /// <summary>
        /// Keyed by setting and user together, so each user can have its own layout grid per
        /// setting.
        /// </summary>
        FormLayoutGrid GetFormLayoutGrid(int prjDocSettingId, int prjUserId);

        void SaveDocumentStatusGroup(DocumentStatusGroup documentStatusGroup);
        /// <summary>
        /// Status groups are selected by long ids, while setting ids here are int.
        /// </summary>
        List<DocumentStatusGroup> GetDocumentStatusGroups(IList<long> documentStatusGroupIds);

        void SaveFormWorkflow(FormWorkflow formWorkflow);

        List<FormWorkflow> GetFormWorkflows(int prjDocSettingId);
        void SavePrjUserFieldDefaultValues( UserfieldDefaultValue userfieldDefaultValue);

        /// <summary>
        /// Deletes by userfieldBaseId rather than by the saved entity, so every default value for
        /// that user field goes at once.
        /// </summary>
        void DeleteUserfieldDefaultValueByUserfieldId(int userfieldBaseId);

        void SavePrjUserfieldFormatRule(UserfieldFormatRule userfieldFormatRule);

        /// <summary>
        /// Deletes every format rule for the given user field, in contrast to the one-at-a-time
        /// save above.
        /// </summary>
        void DeletePrjUserfieldFormatRuleByUserfieldId(int userfieldBaseId);
    }
}
