/*
 * Downloads project document settings from the server and writes them, with their related rows,
 * into the local database for the current session's project user. Each public entry point ends in
 * SavePrjDocSetting, either directly or as the save callback handed to SyncServiceObject.
 * SavePrjDocSetting works in two passes. The first pass walks every setting, reconciling server
 * data against local rows and deriving flags and id strings. The second pass writes everything
 * queued inside a single transaction. SetNotAccessiblePrjDocSettings goes the other way and only
 * hides settings that are already stored locally.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    /// <summary>
    /// Sync helper for project document settings, built from one RequestItem whose Session supplies
    /// the PrjUserId used for every local lookup.
    /// </summary>
    public class PrjDocSettingSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Local store for settings, securities, actions and user field rules. Every method except
        /// the by-code server fetches depends on it, so the helper can't be used once Dispose has
        /// cleared it.
        /// </summary>
        private IDocumentSettingService _service = Ioc.Resolve<IDocumentSettingService>();
        /// <summary>
        /// When false, each saved setting whose DocumentSetting.Version is FormLayoutVersion.New
        /// also queues a background form layout download for that setting. When true, that
        /// per-setting download is skipped.
        /// </summary>
        public bool isFullSync = false;
        public PrjDocSettingSyncHelper(RequestItem requestItem) : base(requestItem)
        {
        }

        #region "Sycn API"
        /// <summary>
        /// Passes the ids, the server fetch for settings and SaveAccessiblePrjDocSetting to
        /// SyncServiceObject, so downloaded settings are stored with IsViewable set to true.
        /// </summary>
        public SyncResultItem GetPrjDocsettings(IEnumerable<int> ids)
        {
           return SyncServiceObject(ids, CXApplication.ServiceManager.GetPrjDocSettings, SaveAccessiblePrjDocSetting);
        }

        /// <summary>
        /// Hides settings locally by clearing IsViewable on their stored security rows; no server
        /// call is made here.
        /// </summary>
        public SyncResultItem SetNotAccessiblePrjDocSettings(IEnumerable<ItemSync> ids)
        {
            SyncResultItem result = new SyncResultItem { IsFailed = false };
            // An empty input returns a non-failed result without opening a transaction, leaving
            // both counts untouched.
            if (!ids.Any())
            {
                return result;
            }
            List<PrjDocSettingSecurity> notSyncedPrjDocSetting = new List<PrjDocSettingSecurity>();
            using (ITransactionWrapper tx = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // Each ItemSync Id is read as long and narrowed to int for the lookup, keyed by
                // the session's PrjUserId.
                foreach (long id in ids.Select(x => x.Id))
                {
                    //1 Get PrjDocSettingSecurity by Id from Local
                    PrjDocSettingSecurity prjDocSettingSecurity = _service.GetPrjDocSettingSecurity(_requestItem.Session.PrjUserId, (int)id);
                    // An id that was never downloaded to this client is skipped and not counted.
                    if (prjDocSettingSecurity == null)
                    {
                        //2 no record has been downloaded in clinet.
                        continue;
                    }
                    // 3 Update IsViewable =false and Save PrjDocSettingSecurity to Local
                    prjDocSettingSecurity.IsViewable = false;
                    // Every save in the loop shares one transaction. Commit is only reached after
                    // the whole loop runs, so the updates are written together.
                    _service.SavePrjDocSettingSecurity(prjDocSettingSecurity);
                    notSyncedPrjDocSetting.Add(prjDocSettingSecurity);
                }              
                tx.Commit();  
            }
            // If no id matched a local row, both counts are left at their defaults.
            if (!notSyncedPrjDocSetting.Any())
            {
                //4 No PrjDocSettingSecurity is set
                return result;
            }
            // Both counts equal the number of rows actually hidden. For example, 3 ids with 2
            // found locally gives ActuallySyncedItems = 2 and FinshedItems = 2.
            result.ActuallySyncedItems = notSyncedPrjDocSetting.Count();
            result.FinshedItems = notSyncedPrjDocSetting.Count();
            return result;
        }
        #endregion
       
        /// <summary>
        /// Resolves a locally stored SelectedDocCode by its id, then fetches the server setting for
        /// that code and stores it as accessible.
        /// </summary>
        public SyncResultItem GetPrjDocsettingsByCode(int selectedDocCodeId)
        {
            SyncResultItem result = new SyncResultItem { IsFailed = false };
            IPrjUserService srv = LORDAVIO.Client.Core.Ioc.Resolve<IPrjUserService>();
            SelectedDocCode selectedDocCode = srv.GetSelectedDocCode(selectedDocCodeId);

            PrjDocSetting item = CXApplication.ServiceManager.GetPrjDocSettingByCode(_requestItem, selectedDocCode.DocCode);
            // A code the server doesn't know still yields a non-failed result; nothing is saved
            // and the counts are not set.
            if (item == null)
            {
                //3 server code = null
                return result;
            }
            // The single item is wrapped in a list so it goes through the same save path as batch
            // downloads, including the form layout download check.
            SaveAccessiblePrjDocSetting(new List<PrjDocSetting>() { item });
            // A successful lookup always counts exactly one item, both as synced and as finished.
            result.ActuallySyncedItems = 1;
            result.IsFailed = false;
            result.FinshedItems = 1;
            return result;
        }
        /// <summary>
        /// Related to GetPrjDocsettingsByCode
        /// </summary>
        public SyncResultItem GetPrjDocSettingByCode(string code)
        {
            SyncResultItem result = new SyncResultItem { IsFailed = false };
            PrjDocSetting item = CXApplication.ServiceManager.GetPrjDocSettingByCode(_requestItem, code);
            if (item == null)
            {
                //3 server code = null
                return result;
            }
            SaveAccessiblePrjDocSetting(new List<PrjDocSetting>() { item });
            result.ActuallySyncedItems = 1;
            result.IsFailed = false;
            result.FinshedItems = 1;
            return result;
        }

        #region
        /// <summary>
        /// Save path used by every download in this class: settings arriving from the server are
        /// stored as viewable.
        /// </summary>
        private IDictionary<string, object> SaveAccessiblePrjDocSetting(IEnumerable<PrjDocSetting> prjDocSettings)
        {
            return SavePrjDocSetting(prjDocSettings, true);
        }
        //Temp no use
        private IDictionary<string, object> SaveNotAccessiblePrjDocSetting(IEnumerable<PrjDocSetting> prjDocSettings)
        {
            return SavePrjDocSetting(prjDocSettings, false);
        }
        /// <summary>
        /// Core save routine. It returns an attribute map whose "HighTimestamp" entry reports the
        /// timestamp reached by this batch.
        /// </summary>
        private IDictionary<string, object> SavePrjDocSetting(IEnumerable<PrjDocSetting> prjDocSettings, bool isViewable = true)
        {
            IDictionary<string, object> attibutes = new Dictionary<string, object>();
            // A null or empty batch writes nothing and reports "HighTimestamp" as 0.
            if (prjDocSettings == null || !prjDocSettings.Any())
            {
                attibutes.Add("HighTimestamp", 0);
                return attibutes;
            }

            // Only settings that carry a user field list have their stored copies loaded. Later,
            // those copies are compared with the server list to find user fields that were
            // removed.
            List<int> UfIds = prjDocSettings.Where(x => x.PrjDocSettingUserFieldList != null).Select(x => x.Id).ToList();
            IList<PrjDocSetting> existUfPrjDocSettings = _service.GetPrjDocSettings(UfIds);
            // Collects the distinct doc-status ids across the whole batch. This lets the local
            // actions for all of them be loaded in one query instead of one query per status.
            IEnumerable<int> statusIdList = prjDocSettings.SelectMany(x => x.PrjDocSettingDocStatusList).Select(x => x.Id).Distinct();
            List<StatusAction> existActions = _service.GetStatusActions(statusIdList, _requestItem.Session.PrjUserId);
            List<StatusAction> updatedActions = new List<StatusAction>();
            List<StatusActionSecurity> updatedActionSecurities = new List<StatusActionSecurity>();
            List<PrjDocSettingDocStatusSecurity> updatedStatusSecurities = new List<PrjDocSettingDocStatusSecurity>();
            List<PrjDocSettingUFSecurity> updatedUFSecurity = new List<PrjDocSettingUFSecurity>();
            List<PrjDocSettingDocStatusApprover> updatedApprovers = new List<PrjDocSettingDocStatusApprover>();
            List<DocumentStatusGroup> updatedStatusGroups = new List<DocumentStatusGroup>();
            // The lists below queue changes during the first pass. Nothing is written until the
            // transaction after the loop.
            List<FormWorkflow> existingFormWorkflow = new List<FormWorkflow>();
            List<UserfieldDefaultValue> defaults = new List<UserfieldDefaultValue>();
            List<UserfieldFormatRule> formatRules = new List<UserfieldFormatRule>();
            // Ids of user fields whose stored default values and format rules are deleted before
            // the downloaded ones are saved.
            List<int> ufids = new List<int>();
            LoggerUtility.Log(SyncManager.Current.Logger,
                String.Format("Saving prjDocSettings by Downloading all prjDocSettings,prjDocSetting Id={0}"
                , string.Join(",", prjDocSettings.Select(x => x.Id))));

            // These two buffers are reused for every setting and cleared at the start of each one,
            // so split strings never carry over from the previous setting.
            List<string> addCodeList = new List<string>();
            List<string> customCodeList = new List<string>();
            foreach (var prjDocSetting in prjDocSettings)
            {
                //Action
                foreach (var docStatus in prjDocSetting.PrjDocSettingDocStatusList)
                {
                    // Local actions already stored for this doc status, compared by Id against the
                    // actions the server sent for it.
                    IEnumerable<StatusAction> existingActionList = existActions.Where(x => x.PrjDocSettingDocStatusId == docStatus.Id);
                    //Delete not exit action in server
                    if (existingActionList.Any())
                    {
                        List<int> SAID = docStatus.Actions.Select(x => x.Id).ToList();                        
                        // A local action the server no longer lists is marked Deleted. For
                        // example, with local actions 10, 11 and 12 and server actions 10 and 12,
                        // only action 11 is marked Deleted.
                        List<StatusAction> deletedActions = existingActionList.Where(x => !SAID.Contains(x.Id)).ToList();
                        foreach(StatusAction statusAction in deletedActions)
                        {
                            statusAction.Status = RowStatusType.Deleted;
                            updatedActions.Add(statusAction);
                        }
                    }
                    //Add action from server
                    if (docStatus.Actions.Any())
                    {
                        // Server actions are reset and queued after any deletions, each paired
                        // with its own security row.
                        foreach (StatusAction statusAction in docStatus.Actions)
                        {
                            statusAction.ResetStatusAction();
                            updatedActions.Add(statusAction);
                            updatedActionSecurities.Add(statusAction.statusActionSecurity);                           
                        }
                    }
                    // The status group's Id is copied into the status's DocumentStatusGroupId. The
                    // group itself is also queued to be saved.
                    if (docStatus.DocumentStatus.DocumentStatusGroup != null)
                    {
                        docStatus.DocumentStatus.DocumentStatusGroupId = docStatus.DocumentStatus.DocumentStatusGroup.Id;
                        updatedStatusGroups.Add(docStatus.DocumentStatus.DocumentStatusGroup);
                    }
                }
                //User Filed
                if (prjDocSetting.PrjDocSettingUserFieldList != null)
                {
                    foreach (var pduf in prjDocSetting.PrjDocSettingUserFieldList)
                    {
                        // For mapping user fields, each option records the PrjEntity code of its
                        // first mapping that has a PrjEntity. Options with no such mapping keep
                        // whatever MappingPrjEntityCode they already had.
                        if (pduf.UserField is SelectableUserField)
                        {
                            var su = pduf.UserField as SelectableUserField;
                            if (su.IsMappingUserField)
                            {
                                foreach (var option in su.OptionList)
                                {
                                    if (option.UserFieldOptionMappings.Any(x => x.PrjEntity != null))
                                    {
                                        option.MappingPrjEntityCode = option.UserFieldOptionMappings.First(x => x.PrjEntity != null).PrjEntity.Code;
                                    }
                                };
                            }
                        }
                        if (pduf.UserField.Type == UserFieldType.Calculation)
                        {
                            CalculationField cf = pduf.UserField as CalculationField;
                            // A tenure calculation takes its date from the lowest OrderIndex
                            // factor that is a Date-type user field. For example, factors
                            // (OrderIndex 1, number field) and (OrderIndex 2, date field 40) give
                            // DateFactorUserfieldId = 40. If there is no such factor, it is 0.
                            if ((cf != null) && (cf.DisplayAs == CalculationDisplayAs.Tenure))
                            {
                                CalculationFieldFactor factor = cf.Factors.OrderBy(x => x.OrderIndex).FirstOrDefault(x => x.FieldType == CalculationFieldType.UserField && x.Userfield != null && x.Userfield.Type == UserFieldType.Date);
                                cf.DateFactorUserfieldId = factor == null ? 0 : factor.Userfield.Id; //For calculation tenure
                            }
                        }
                        // Defaults and format rules are gathered from every user field. Only
                        // fields added to ufids have their old stored rows removed first.
                        defaults.AddRange(pduf.UserField.UserfieldDefaultValues);
                        formatRules.AddRange(pduf.UserField.UserfieldFormatRules);
                        // A user field qualifies for that delete-then-save refresh if it has a
                        // table name or is a calculation field.
                        if (!string.IsNullOrEmpty(pduf.TableName) || pduf.UserField.Type == UserFieldType.Calculation)
                        {
                            ufids.Add(pduf.UserField.Id);
                        }
                    }
                }

                // Visibility comes from the caller's flag and overrides whatever the server sent.
                prjDocSetting.PrjDocSettingSecurity.IsViewable = isViewable;

                #region  prjDocSetting Permission Mapping
                // Each permission key present in UserPermissions overwrites the matching flag on
                // the security object. Keys that are absent leave that flag as it arrived from the
                // server.
                if (prjDocSetting.PrjDocSettingSecurity.UserPermissions != null)
                {
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanEditTitle"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanEditTitle = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanEditTitle"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanEditTitleAuthor"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanEditTitleAuthor = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanEditTitleAuthor"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanEditTitleNotAuthor"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanEditTitleNotAuthor = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanEditTitleNotAuthor"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanEditDueDate"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanEditDueDate = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanEditDueDate"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanEditDueDateAuthor"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanEditDueDateAuthor = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanEditDueDateAuthor"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanEditDueDateNotAuthor"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanEditDueDateNotAuthor = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanEditDueDateNotAuthor"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanCloseReopen"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanCloseReopen = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanCloseReopen"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanCloseReopenAuthor"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanCloseReopenAuthor = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanCloseReopenAuthor"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanCloseReopenNotAuthor"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanCloseReopenNotAuthor = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanCloseReopenNotAuthor"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("CanRespondByPass"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.CanRespondByPass = prjDocSetting.PrjDocSettingSecurity.UserPermissions["CanRespondByPass"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsAuthorCanChangeNonClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsAuthorCanChangeNonClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsAuthorCanChangeNonClosedStatus"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsAttCanChangeNonClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsAttCanChangeNonClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsAttCanChangeNonClosedStatus"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsCcCanChangeNonClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsCcCanChangeNonClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsCcCanChangeNonClosedStatus"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsUserChangeNonClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsUserChangeNonClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsUserChangeNonClosedStatus"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsAuthorCanChangeClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsAuthorCanChangeClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsAuthorCanChangeClosedStatus"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsAttCanChangeClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsAttCanChangeClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsAttCanChangeClosedStatus"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsCcCanChangeClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsCcCanChangeClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsCcCanChangeClosedStatus"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsUserChangeClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsUserChangeClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsUserChangeClosedStatus"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsAuthorCompanyAdminChangeClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsAuthorCompanyAdminChangeClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsAuthorCompanyAdminChangeClosedStatus"];
                    }
                    if (prjDocSetting.PrjDocSettingSecurity.UserPermissions.ContainsKey("IsAuthorCompanyAdminChangeNonClosedStatus"))
                    {
                        prjDocSetting.PrjDocSettingSecurity.IsAuthorCompanyAdminChangeNonClosedStatus = prjDocSetting.PrjDocSettingSecurity.UserPermissions["IsAuthorCompanyAdminChangeNonClosedStatus"];
                    }

                }
                #endregion

                #region Settings

                // CanUseListControlsType and Version are copied up from the nested
                // UserformSetting. The copied Version later decides whether a form layout download
                // is queued.
                prjDocSetting.DocumentSetting.CanUseListControlsType = prjDocSetting.DocumentSetting.UserformSetting.CanUseListControlsType;
                prjDocSetting.DocumentSetting.Version = prjDocSetting.DocumentSetting.UserformSetting.Version;

                // Every doc status security of this setting is queued together with the setting.
                if (prjDocSetting.PrjDocSettingDocStatusList != null && prjDocSetting.PrjDocSettingDocStatusList.Any())
                {
                    updatedStatusSecurities.AddRange(prjDocSetting.PrjDocSettingDocStatusList.Select(x => x.PrjDocSettingDocStatusSecurity));
                }
                #endregion


                #region Restrict DocList User Field
                if (prjDocSetting.PrjDocSettingUserFieldList != null && prjDocSetting.PrjDocSettingUserFieldList.Any())
                {
                    // Compares the stored copy of this setting with the server list of user
                    // fields. Stored fields missing from the server list get IsViewable cleared on
                    // their security row.
                    PrjDocSetting existItem = existUfPrjDocSettings.FirstOrDefault(x => x.Id == prjDocSetting.Id);
                    if ((existItem != null) && (existItem.PrjDocSettingUserFieldList != null))
                    {
                        List<int> UFID = prjDocSetting.PrjDocSettingUserFieldList.Select(x => x.Id).ToList();
                        // For example, stored user fields 1, 2 and 3 against server fields 1 and 3
                        // selects field 2 to be hidden.
                        List<PrjDocSettingUserField> UFExisting = existItem.PrjDocSettingUserFieldList.Where(x => !UFID.Contains(x.Id)).ToList();
                        if (UFExisting != null)
                        {
                            foreach (PrjDocSettingUserField x in UFExisting)
                            {
                                if (x.PrjDocSettingUfSecurity != null)
                                {
                                    x.PrjDocSettingUfSecurity.IsViewable = false;
                                    updatedUFSecurity.Add(x.PrjDocSettingUfSecurity);
                                }
                            }
                        }
                    }
                    // Each server user field's security is queued. Before that, the status ids of
                    // its SecurityStatuses are joined into SercurityStatusIds, for example "4,7".
                    updatedUFSecurity.AddRange(prjDocSetting.PrjDocSettingUserFieldList.Select(x =>
                        {
                            if (x.SecurityStatuses != null && x.SecurityStatuses.Any())
                            {
                                if (x.PrjDocSettingUfSecurity != null)
                                {
                                    x.PrjDocSettingUfSecurity.SercurityStatusIds = String.Join(",", x.SecurityStatuses.Select(y => y.StatusId).ToArray());
                                }
                            }
                            return x.PrjDocSettingUfSecurity;
                        }));

                    //Restrict DocList User Field
                    foreach (var userfield in prjDocSetting.PrjDocSettingUserFieldList.Where(x => x.UserField.Type == UserFieldType.DocList))
                    {
                        if (userfield.UserField is DocListUserField)
                        {
                            var dlUserField = userfield.UserField as DocListUserField;
                            if ((dlUserField != null) && (dlUserField.listRestrictPrjDocSetting != null) && (dlUserField.listRestrictPrjDocSetting.Any()))
                            {
                                dlUserField.RestrictPrjDocSettingIdStr = string.Join(",", dlUserField.listRestrictPrjDocSetting.Select(x => x.PrjDocSettingId));
                            }
                        }
                    }
                }
                #endregion
                //Document Approver
                if (prjDocSetting.PrjDocSettingDocStatusApproverList != null)
                {
                    // Approvers are queued as they come; no comparison with local approvers is
                    // made here.
                    foreach (PrjDocSettingDocStatusApprover approver in prjDocSetting.PrjDocSettingDocStatusApproverList)
                    {
                        updatedApprovers.Add(approver);
                    }
                }

                // Custom split and dociment status list
                customCodeList.Clear();
                addCodeList.Clear();

                // Only active splits that have a CustomSplit produce entries. Each entry has the
                // form "targetSettingId:statusIds".
                foreach (PrjDocSettingCustomSplit prjDocSettingCustomSplit in prjDocSetting.PrjDocSettingCustomSplitList)
                {
                    if ((prjDocSettingCustomSplit.RowStatus == RowStatusType.Active)
                        && (prjDocSettingCustomSplit.CustomSplit != null))
                    {
                        if (prjDocSettingCustomSplit.CustomSplit.ShowDocList)
                        {
                            // The status part is the comma list of PrjDocSettingDocStatusId, or
                            // "All" when the split lists no statuses.
                            string sdsIds = prjDocSettingCustomSplit.CustomSplit.CustomSplitDocStatuses.Any() ? String.Join(",", prjDocSettingCustomSplit.CustomSplit.CustomSplitDocStatuses.Select(x => x.PrjDocSettingDocStatusId).ToArray()) : "All";

                            // ShowInStatus set to All forces "All" even when statuses are listed.
                            if (prjDocSettingCustomSplit.CustomSplit.ShowInStatus.HasValue)
                            {
                                if (prjDocSettingCustomSplit.CustomSplit.ShowInStatus.Value == ShowInStatus.All)
                                {
                                    sdsIds = "All";
                                }
                            }
                            // A split that has both ShowDocList and ShowCustomSplit set adds the
                            // same entry to both lists.
                            addCodeList.Add(String.Format("{0}:{1}", prjDocSettingCustomSplit.SplitToPrjDocSettingId.ToString(), sdsIds));
                        }
                        if (prjDocSettingCustomSplit.CustomSplit.ShowCustomSplit)
                        {
                            string sdsIds = prjDocSettingCustomSplit.CustomSplit.CustomSplitDocStatuses.Any() ? String.Join(",", prjDocSettingCustomSplit.CustomSplit.CustomSplitDocStatuses.Select(x => x.PrjDocSettingDocStatusId).ToArray()) : "All";

                            if (prjDocSettingCustomSplit.CustomSplit.ShowInStatus.HasValue)
                            {
                                if (prjDocSettingCustomSplit.CustomSplit.ShowInStatus.Value == ShowInStatus.All)
                                {
                                    sdsIds = "All";
                                }
                            }
                            customCodeList.Add(String.Format("{0}:{1}", prjDocSettingCustomSplit.SplitToPrjDocSettingId.ToString(), sdsIds));
                        }
                    }
                }
                // Entries are joined with ';'. For example, a split to 30 with statuses 5 and 6
                // plus a split to 31 with none gives "30:5,6;31:All".
                prjDocSetting.PrjDocSettingDocListSplitIdStr = String.Join(";", addCodeList);
                prjDocSetting.PrjDocSettingCustomSplitIdStr = String.Join(";", customCodeList);


                if (prjDocSetting.FormWorkflowList != null && prjDocSetting.FormWorkflowList.Any())
                {
                    existingFormWorkflow.AddRange(prjDocSetting.FormWorkflowList);
                }
                // The number 7 is passed through to DownloadFormLayouts unchanged; the request is
                // keyed by this setting's Id.
                if (!isFullSync && prjDocSetting.DocumentSetting.Version == FormLayoutVersion.New)
                {
                    SyncFactory.DownloadFormLayouts(null, prjDocSetting.Id, SyncRequestSourceType.Background, 7); // By prjDocSetting id
                }                
            }

            updatedStatusGroups.Distinct();
            //Save in Database
            using (ITransactionWrapper tx = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // Everything queued is written in one transaction. The order is: actions, action
                // securities, settings with their securities, status securities, user field
                // securities, approvers, status groups, then workflows.
                updatedActions.ForEach(x => { _service.SaveStatusAction(x); });
                updatedActionSecurities.ForEach(x => { _service.SaveStatusActionSecurity(x); });
                // Each setting's security is saved right after the setting, carrying the
                // IsViewable and permission flags set above.
                prjDocSettings.ForEach(x => 
                    {
                        _service.SavePrjDocSetting(x);
                        _service.SavePrjDocSettingSecurity(x.PrjDocSettingSecurity);
                    });
                updatedStatusSecurities.ForEach(x =>
                    {
                        _service.SavePrjDocSettingDocStatusSecurity(x);
                    });
                updatedUFSecurity.ForEach(x =>
                    {
                        _service.SavePrjDocSettingUFSecurity(x);
                    });
                updatedApprovers.ForEach(x =>
                    {
                        _service.SaveStatusApprover(x);
                    });

                updatedStatusGroups.ForEach(x =>
                    {
                        _service.SaveDocumentStatusGroup(x);
                    });

                existingFormWorkflow.ForEach(x =>
                    {
                        _service.SaveFormWorkflow(x);
                    });

                // Stored defaults are deleted for the listed user fields before the downloaded
                // ones are saved. Reversing these two steps would delete the rows just written.
                ufids.ForEach(x =>
                {
                    _service.DeleteUserfieldDefaultValueByUserfieldId(x);
                });

                defaults.ForEach(x =>
                {
                    _service.SavePrjUserFieldDefaultValues(x);
                });

                // Format rules follow the same delete-then-save order as defaults, for the same
                // user field ids.
                ufids.ForEach(x =>
                {
                    _service.DeletePrjUserfieldFormatRuleByUserfieldId(x);
                });
                formatRules.ForEach(x =>
                {
                    _service.SavePrjUserfieldFormatRule(x);
                });
                // Commit is reached only after every delete and save above has returned.
                tx.Commit();
            }
            updatedActions = null;
            updatedActionSecurities = null;
            updatedStatusSecurities = null;
            updatedUFSecurity = null;
            updatedApprovers = null;
            updatedStatusGroups = null;
            defaults = null;
            // "HighTimestamp" is the Timestamp of the last setting in the order the batch was
            // enumerated.
            attibutes.Add("HighTimestamp", prjDocSettings.Last().Timestamp);
            return attibutes;
        }

        #endregion

        /// <summary>
        /// Releases the service reference. Any later call that uses _service would then fail, so
        /// Dispose should come after the last sync call.
        /// </summary>
        public void Dispose()
        {
            _service = null;
        }
    }
}
