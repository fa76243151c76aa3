/*
 * Stores and reads a user's project document settings in the local SQLite database, along with the
 * per-user security rows, status approvers, status actions, form layout grids, form workflows,
 * status groups and userfield default and format rules that hang off them. Most reads query the
 * per-user security row, join in the PrjDocSetting and its nested parts, and return the settings,
 * so a setting is only found for a user who has a security row for it. Writes mostly upsert by a
 * natural key through SaveOrUpdateByConditions, and the save and delete methods log exceptions
 * instead of rethrowing them. Several methods take the current user from
 * CXApplication.Current.Session rather than a parameter. GetPrjDocSetting goes through the id-list
 * GetPrjDocSettings, and GetPrjDocSettingWithApprovers builds on GetPrjDocSetting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.DB;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    /// <summary>
    /// Implements IDocumentSettingRepository over SqliteSession. It has no fields, so every call
    /// works only from its arguments, the session user and the database.
    /// </summary>
    public class DocumentSettingRepository : IDocumentSettingRepository
    {
        #region IDocumentSettingRepository Members
                
        #region SELECT METHOD
        /// <summary>
        /// Update document setting includes PrjDocSettingUserFields, docStatus
        /// </summary>
        /// <param name="prjDocSetting"></param>
        public void SavePrjDocSetting(PrjDocSetting prjDocSetting)
        {
            // A null setting is ignored, so nothing is deleted or saved.
            if (prjDocSetting == null)
            {
                return;
            }
            try
            {
           
                // The ids come from the setting's own userfield list. Any() runs the projection,
                // and an empty list skips the option cleanup entirely.
                var ufIds = prjDocSetting.PrjDocSettingUserFieldList.Select(x => x.UserFieldBaseId);
                if (ufIds.Any())
                {
                    var ui = CXMappings.Get<UserFieldOption>().Table as TblDs_UserfieldOption;
                    // The ids are joined into raw SQL text against the T1_-prefixed column name.
                    // For example, userfields 4 and 9 give "T1_<column> in (4,9)".
                    var customCondition = new CustomCondition(ui.ColSelectableUserFieldId, "", string.Format("T1_{0} in ({1})", ui.ColSelectableUserFieldId.Name, string.Join(",", ufIds)));
                    // Existing options of these userfields are loaded and deleted one by one
                    // before the setting is written back.
                    foreach (var item in SqliteSession.Query<UserFieldOption>(SqliteSession.CreateQuery<UserFieldOption>().Where(customCondition)))
                    {
                        // Each option row is removed individually through the session.
                        SqliteSession.Delete(item);
                    }
                }
                //Delete Approvers
                SqliteSession.DeleteByConditions<PrjDocSettingDocStatusApprover>(x => x.PrjDocSettingId == prjDocSetting.Id);
                // Each status's Order is copied into DocumentStatus.Sequence before saving.
                // GetPrjDocSettingWithApprovers later sorts the approval status list by Sequence,
                // so this step keeps that ordering in line with Order.
                foreach (var docSettingStatus in prjDocSetting.PrjDocSettingDocStatusList)
                {
                    docSettingStatus.DocumentStatus.Sequence = docSettingStatus.DocumentStatus.Order; 
                }
                // Approver rows for this setting were deleted just above. This call only writes
                // the setting object graph as SaveOrUpdate handles it, so approvers must be saved
                // again separately, for example through SaveStatusApprover.
                SqliteSession.SaveOrUpdate(prjDocSetting);               
            }
            catch (Exception ex)
            { 
                // The error and the setting are logged and swallowed, so a caller cannot tell a
                // failed save from a successful one.
                LogHelper.Error(this, ex, new object[] { prjDocSetting });                
            }
        }

        /// <summary>
        /// Returns the id of the first setting whose DocumentSetting.Code equals docCode and which
        /// the current session user has a security row for, or 0 when there is none.
        /// </summary>
        public int GetPrjDocSettingId(string docCode)
        {
            // Security, PrjDocSetting and DocumentSetting are chained with LoadOther so the Where
            // can filter on the nested Code. Session is dereferenced directly here, so a current
            // session is required.
            var prjDocSetting = SqliteSession.Query<PrjDocSettingSecurity>(SqliteSession.CreateQuery<PrjDocSettingSecurity>().LoadOther(x =>
              {
                  x.CreateQueryPart<PrjDocSetting>(m => m.PrjDocSetting).LoadOther(y =>
                      {
                          y.CreateQueryPart<DocumentSetting>(t => t.DocumentSetting);
                      });
              }).Where(m => m.PrjDocSetting.DocumentSetting.Code == docCode && m.PrjUserId == CXApplication.Current.Session.PrjUserId))
                .Select(x => x.PrjDocSetting).FirstOrDefault();
            if (prjDocSetting != null)
            {
                return prjDocSetting.Id;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Get document setting
        /// </summary>
        /// <param name="prjDocSettingId"></param>
        /// <returns></returns>
        public PrjDocSetting GetPrjDocSetting(int prjDocSettingId)
        {
            // The single-id lookup goes through the list overload. A null result can therefore
            // mean not found, no matching user row, or an exception.
            try
            {
                // A one-element list is passed. Because the list overload falls back to rows of
                // other users when the current user has none, the result may belong to another
                // user's security row.
                return GetPrjDocSettings(new List<int> { prjDocSettingId }).FirstOrDefault();                
            }
            catch (Exception)
            {                
                // Any exception is turned into null without logging.
                return null;
            }
        }


        /// <summary>
        /// Loads every approver row for one setting within one company. The result can contain
        /// several rows per user, one for each status they approve.
        /// </summary>
        private IList<PrjDocSettingDocStatusApprover> GetStutasApprovers(int prjDocSettingId, int companyID)
        {
            return SqliteSession.Query<PrjDocSettingDocStatusApprover>(x => x.CompanyId == companyID && x.PrjDocSettingId == prjDocSettingId).ToList();
        }

        /// <summary>
        /// Wraps the approver overload and, when isIncludeNoVisableStatus is false, trims the
        /// status list to statuses the current user may view. A null result from the inner call is
        /// returned unchanged.
        /// </summary>
        public PrjDocSetting GetPrjDocSettingWithApprovers(int prjDocSettingId, int companyID, bool isIncludeNoVisableStatus, PrjDocSetting prjDocSetting = null)
        {
            var result = GetPrjDocSettingWithApprovers(prjDocSettingId, companyID, prjDocSetting);
            if (!isIncludeNoVisableStatus && result != null)
            {
                var docStatusList = result.PrjDocSettingDocStatusList;
                // The status security table supplies the column objects used to build the
                // visibility condition.
                var dssCps = CXMappings.Get<PrjDocSettingDocStatusSecurity>().Table as TblDs_PrjDocSettingDocStatus_Security;
                if (docStatusList != null && docStatusList.Any())
                {
                    // The condition is IsViewable = true AND PrjUserId = current user AND (status
                    // id = a OR status id = b ...). Without a session the user id is 0.
                    var wrapper = new ConditionWrapper("AND");
                    wrapper.Add(SimpleCondition.Equal(dssCps.ColIsViewable, true));
                    wrapper.Add(SimpleCondition.Equal(dssCps.ColPrjUserId, CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));

                    var innerWrapper = new ConditionWrapper("OR");
                    foreach (var docStatus in docStatusList)
                    {
                        // Null entries in the status list are left out of the OR group.
                        if (docStatus != null)
                        {
                            innerWrapper.Add(SimpleCondition.Equal(dssCps.ColPrjDocSettingDocStatusId, docStatus.Id));
                        }
                    }
                    wrapper.Add(innerWrapper);
                    // A single query fetches the viewable security rows for all listed statuses at
                    // once instead of one query per status.
                    var queryStatus = SqliteSession.CreateQuery<PrjDocSettingDocStatusSecurity>()
                    .Where(wrapper);
                    var docStatusList1 = SqliteSession.Query<PrjDocSettingDocStatusSecurity>(queryStatus);

                    // A status is kept only if a viewable row exists for it and its RowStatus is
                    // Active. For example, statuses 11, 12 and 13 with viewable rows for 11 and 13
                    // keep 11 and 13, provided both are Active.
                    result.PrjDocSettingDocStatusList = result.PrjDocSettingDocStatusList.Where(x => docStatusList1.Any(y => y.PrjDocSettingDocStatusId == x.Id) && x.RowStatus == RowStatusType.Active).ToList();
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the approval view of a setting. It loads the approvers and their user objects,
        /// then expands each for-approval status into one entry per approver into
        /// ForApprovalDocSettingDocStatus.
        /// </summary>
        public PrjDocSetting GetPrjDocSettingWithApprovers(int prjDocSettingId, int companyID, PrjDocSetting prjDocSetting = null)
        {
            // A caller that already holds the setting can pass it in to skip reloading it. The
            // passed object is modified in place.
            if (prjDocSetting == null) 
            {
                prjDocSetting = GetPrjDocSetting(prjDocSettingId);
            }
            // Returns null when the setting cannot be loaded, before any approver query runs.
            if (prjDocSetting == null) return null;

            var approvers = GetStutasApprovers(prjDocSettingId, companyID);
            var userIds = approvers.Select(x => x.PrjUserId).ToArray();
            // Approver user ids go to IPrjUserService, resolved from the Ioc container, to get the
            // user objects.
            var users = Ioc.Resolve<IPrjUserService>().GetPrjUsers(userIds);

            // The users are appended to any existing ForApprovalUsers, not replacing them. Calling
            // this again on the same instance appends them again.
            prjDocSetting.ForApprovalUsers = prjDocSetting.ForApprovalUsers.Concat(users).ToList();

            // Statuses come from IPrjDocSettingDocStatusService, not from the setting's own list.
            // This list is edited below and becomes the result.
            var docStatuses = Ioc.Resolve<IPrjDocSettingDocStatusService>().GetStatuses(prjDocSetting.Id, true);
            if (docStatuses.Count() > 0)
            {
                // Only statuses whose DocumentStatus is flagged IsForApproval get expanded. All
                // others pass through unchanged.
                var docStatusesForApproval = docStatuses.Where(x => x.DocumentStatus.IsForApproval).ToList();
                if (docStatusesForApproval.Any())
                {
                    foreach (var approval in docStatusesForApproval)
                    {
                        // Matches approver rows to this status by PrjDocSettingDocStatusId. A
                        // for-approval status with no approvers stays in the list as it is.
                        var apps = approvers.Where(x => x.PrjDocSettingDocStatusId == approval.Id).ToList();
                        if (apps.Any())
                        {
                            // The original entry is removed and replaced by per-approver copies.
                            // This is safe during the loop because the loop walks the separate
                            // docStatusesForApproval list, not docStatuses.
                            docStatuses.Remove(approval);
                            foreach (var appr in apps)
                            {
                                // The user is looked up in ForApprovalUsers, which now includes
                                // the users resolved above.
                                var user = prjDocSetting.ForApprovalUsers.FirstOrDefault(x => x.Id == appr.PrjUserId);
                                // Each approver gets its own cloned entry, so the name and
                                // ForApprovalUser can differ per approver.
                                var docSettingStatus = approval.Clone();
                                if (user != null)
                                {
                                    // The status name gets the approver's display name appended.
                                    // For example, a status "Review" with approvers Ann and Bob
                                    // becomes two entries, "Review by Ann" and "Review by Bob". If
                                    // the user is not found, the clone keeps the plain name and no
                                    // user.
                                    docSettingStatus.DocumentStatus.Name = string.Format("{0} by {1}", docSettingStatus.DocumentStatus.Name, user.GlobalUser.DisplayName);
                                    docSettingStatus.ForApprovalUser = user;
                                }
                                docStatuses.Add(docSettingStatus);

                            }                            
                        }
                    }
                }
                // The final list is ordered by DocumentStatus.Sequence, which SavePrjDocSetting
                // fills from Order. When the service returns no statuses,
                // ForApprovalDocSettingDocStatus is left as it was.
                prjDocSetting.ForApprovalDocSettingDocStatus = docStatuses.OrderBy(x => x.DocumentStatus.Sequence).ToList();
            }
            return prjDocSetting;
        }
        #endregion SELECT METHOD

        #region INSERT METHOD
        /// <summary>
        /// Insert or update dstdoc security       
        /// </summary>
        /// <param name="security"></param>
        public void SavePrjDocSettingSecurity(PrjDocSettingSecurity security)
        {
            try
            {
                // The upsert key is (PrjDocSettingId, PrjUserId), keeping one security row per
                // user per setting.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.PrjDocSettingId == security.PrjDocSettingId && x.PrjUserId == security.PrjUserId);                
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { security });
            }
        }

        /// <summary>
        /// Insert or update dstdoc status security
        /// </summary>
        /// <param name="security"></param>
        public void SavePrjDocSettingDocStatusSecurity(PrjDocSettingDocStatusSecurity security)
        {
            try
            {
                // The upsert key is (PrjDocSettingDocStatusId, PrjUserId), one row per user per
                // setting status. These rows drive the visibility filter in
                // GetPrjDocSettingWithApprovers.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.PrjDocSettingDocStatusId == security.PrjDocSettingDocStatusId && x.PrjUserId == security.PrjUserId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { security });
            }
        }

        /// <summary>
        /// Insert or update dstdoc Userfield security
        /// </summary>
        /// <param name="security"></param>
        public void SavePrjDocSettingUFSecurity(PrjDocSettingUFSecurity security)
        {
            try
            {
                // The upsert key is (PrjDocSettingUFId, PrjUserId). The mobile GetPrjDocSettings
                // attaches these rows to each userfield.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.PrjDocSettingUFId == security.PrjDocSettingUFId && x.PrjUserId == security.PrjUserId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { security });
            }
        }

        /// <summary>
        /// Insert or update StatusApprover
        /// </summary>
        /// <param name="approver"></param>
        public void SaveStatusApprover(PrjDocSettingDocStatusApprover approver)
        {
            try
            {
                // The upsert key has four parts: setting, user, company and status. The same user
                // can approve several statuses of one setting as separate rows.
                SqliteSession.SaveOrUpdateByConditions(approver, x => x.PrjDocSettingId == approver.PrjDocSettingId && x.PrjUserId == approver.PrjUserId && x.CompanyId == approver.CompanyId && x.PrjDocSettingDocStatusId == approver.PrjDocSettingDocStatusId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { approver });
            }
        }

        /// <summary>
        /// GetExistPrjDocSettingIds
        /// </summary>
        /// <param name="prjDocSettingIds"></param>
        /// <returns></returns>
        public IEnumerable<ItemSync> GetExistPrjDocSettingIds(IEnumerable<ItemSync> prjDocSettingIds)
        {
            // Returns the subset of the given items for which the current user has a security row
            // whose setting loads. Input order is kept and duplicates are kept.
            IList<ItemSync> result = new List<ItemSync>();
            if (prjDocSettingIds == null)
            {
                // Null input gives an empty list rather than null.
                return result;
            }
            foreach (var prjDocSettingId in prjDocSettingIds)
            {
                // One query runs per item, so cost grows with the input size. Without a session
                // the user id is 0.
                if (SqliteSession.Query<PrjDocSettingSecurity>(SqliteSession.CreateQuery<PrjDocSettingSecurity>().LoadOther(x => x.CreateQueryPart<PrjDocSetting>(m => m.PrjDocSetting)).Where(x => x.PrjDocSettingId == prjDocSettingId.Id && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId))).Select(x => x.PrjDocSetting).FirstOrDefault() != null)
                {
                    result.Add(prjDocSettingId);
                }
            }
            return result;
        }

        #endregion INSERT METHOD

        #region For Recently Created Document Setting

        /// <summary>
        /// Get all document settings of project associated to the PrjUser
        /// </summary>
        /// <param name="projectId">the id of the project</param>
        /// <param name="prjUserId">id of the PrjUser</param>
        /// <returns>List of document settings.</returns>
        public IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId, bool isViewable = true, bool isForPdfBackup = false)
        {
            // The predicate runs in memory after the database query, on the loaded settings and
            // their status lists.
            Func<PrjDocSetting, bool> predicate = null;
            if (!isForPdfBackup)
            {
                // Outside PDF backup, a setting is dropped when any of its statuses is for
                // approval or when it is not Active.
                predicate = x => x.PrjDocSettingDocStatusList.FirstOrDefault(y => y.DocumentStatus.IsForApproval) == null &&
                                 x.Status == RowStatusType.Active;
            }
            else
            {
                // For PDF backup the predicate is always true, so every setting the query returns
                // is kept, including inactive ones and ones with approval statuses.
                predicate = x => isForPdfBackup;
            }
            // Loads the full graph: DocumentSetting with type, defaults, details, addressing and
            // special settings, the userfields with their base userfield, and the statuses with
            // their DocumentStatus. It filters on project, user and the isViewable flag.
            return SqliteSession.Query<PrjDocSettingSecurity>(SqliteSession.CreateQuery<PrjDocSettingSecurity>().LoadOther(x =>
            {
                x.CreateQueryPart<PrjDocSetting>(m => m.PrjDocSetting).
                    LoadOther(y =>y.CreateQueryPart<DocumentSetting>(t => t.DocumentSetting)
                        .Load<DocumentType>(z => z.DocumentType)
                        .Load<DocumentDefaults>(z => z.DocumentDefaults)
                        .Load<DocumentSettingDetails>(z => z.DocumentSettingDetails)
                        .Load<AddressingSetting>(z => z.AddressingSetting)
                        .Load<SpecialSetting>(z => z.SpecialSetting))
                    .LoadOther(y =>
                               y.CreateListPropertyQueryPart<PrjDocSettingUserField>(t => t.PrjDocSettingUserFieldList)
                               .Load<UserFieldBase>(u => u.UserField))
                    .LoadOther(y =>
                               y.CreateListPropertyQueryPart<PrjDocSettingDocStatus>(s => s.PrjDocSettingDocStatusList)
                               .Load<DocumentStatus>(d => d.DocumentStatus));
            }).Where(m => m.PrjDocSetting.ProjectId == projectId && m.PrjUserId == prjUserId && m.IsViewable == isViewable)).Select(x => x.PrjDocSetting).Where(predicate).ToList();
        }

        /// <summary>
        /// Get simple info of PrjDocSetting(Doesn't contain PrjDocSettingUserFields, PrjDocSettingDocStatus)
        /// </summary>
        /// <param name="projectId">the id of the project</param>
        /// <param name="prjUserId">id of the PrjUser</param>
        /// <returns>List of document settings.</returns>
        public IList<PrjDocSetting> GetSimplePrjDocSettings(int projectId, int prjUserId, bool isViewable = true, IEnumerable<int> prjDocSettingIds = null)
        {
            // Builds a lighter query that loads only DocumentSetting with DocumentType and the
            // statuses with DocumentStatus, with no userfields, for the given project, user and
            // viewability.
            var queryPart = SqliteSession.CreateQuery<PrjDocSettingSecurity>().LoadOther(x =>
                                                        {
                                                            x.CreateQueryPart<PrjDocSetting>(m => m.PrjDocSetting).
                                                                LoadOther(y =>
                                                                          y.CreateQueryPart<
                                                            DocumentSetting>(t => t.DocumentSetting).LoadOther(n => n.CreateQueryPart<DocumentType>(d => d.DocumentType)))
                                                                                    .LoadOther(y =>
                                                                                               y.
                                                                                                   CreateListPropertyQueryPart
                                                                                                   <PrjDocSettingDocStatus
                                                                                                   >(
                                                                                                   s =>
                                                                                                   s.PrjDocSettingDocStatusList)
                                                                                                   .Load
                                                                                                   <DocumentStatus>(
                                                                                                   d =>
                                                                                                   d.
                                                                                                       DocumentStatus));
                                                        }).Where(m => m.PrjDocSetting.ProjectId == projectId && m.PrjUserId == prjUserId && m.IsViewable == isViewable);
            // The id filter is added only when ids are given. Null or empty means every matching
            // setting of the project is returned. The ids are joined into raw SQL text as in
            // SavePrjDocSetting.
            if (prjDocSettingIds != null && prjDocSettingIds.Any())
            {
                var tblPrjDocSettingSecurity = CXMappings.Get<PrjDocSettingSecurity>().Table as TblDs_PrjDocSetting_Security;
                var customCondition = new CustomCondition(tblPrjDocSettingSecurity.ColPrjDocSettingId, "", string.Format("T1_{0} in ({1})", tblPrjDocSettingSecurity.ColPrjDocSettingId.Name, string.Join(",", prjDocSettingIds)));
                queryPart.Where(customCondition);
                // Each returned setting gets a back-reference to the security row it was loaded
                // through, and only Active settings are kept.
                return
                    SqliteSession.Query<PrjDocSettingSecurity>(queryPart).Select(x => { x.PrjDocSetting.PrjDocSettingSecurity = x; return x.PrjDocSetting; }).Where(x => x.Status == RowStatusType.Active).ToList();
            }
            // Same projection and Active filter as the id-filtered branch, but without the id
            // restriction.
            return
                    SqliteSession.Query<PrjDocSettingSecurity>(queryPart).Select(x => { x.PrjDocSetting.PrjDocSettingSecurity = x; return x.PrjDocSetting; }).Where(x => x.Status == RowStatusType.Active).ToList();
        }

        /// <summary>
        /// Returns the viewable, Active settings whose ids appear in the user's stored
        /// recently-created list for the project.
        /// </summary>
        public IList<PrjDocSetting> GetRecentlyCreatedPrjDocSettings(int projectId, int prjUserId)
        {
            var recentlyCreated = GetRecentlyCreateDocumentSetting(projectId, prjUserId);
            // No stored record, or an empty id string, gives an empty list without querying
            // settings.
            if (recentlyCreated == null || string.IsNullOrEmpty(recentlyCreated.PrjDocSettingIds))
            {
                return new List<PrjDocSetting>();
            }
            // The stored ids are a comma-separated string. For example, "5,8,13" becomes the
            // strings "5", "8" and "13", which are passed to InCondition as objects without
            // parsing.
            var prjDocSettingIds = recentlyCreated.PrjDocSettingIds.Split(',').ToList();

            // Loads DocumentSetting and the statuses with DocumentStatus, but no userfields, for
            // viewable rows of this project and user.
            var queryPart = SqliteSession.CreateQuery<PrjDocSettingSecurity>().LoadOther(x =>
                                                                                         {
                                                                                             x.CreateQueryPart<
                                                            PrjDocSetting>(
                                                                                                 m => m.PrjDocSetting).
                                                                                                 LoadOther(y =>
                                                                                                           y.
                                                                                                               CreateQueryPart
                                                                                                               <DocumentSetting
                                                                                                               >(
                                                                                                               t =>
                                                                                                               t.
                                                                                                                   DocumentSetting)).LoadOther(y =>
                                                                                                               y.CreateListPropertyQueryPart<PrjDocSettingDocStatus>(s => s.PrjDocSettingDocStatusList).Load<DocumentStatus>(d => d.DocumentStatus));
                                                                                         }).Where(m => m.PrjDocSetting.ProjectId == projectId && m.PrjUserId == prjUserId && m.IsViewable == true);
            // Unlike the other id filters in this file, this one uses InCondition with values
            // instead of a raw SQL string.
            var inCondition = new InCondition((CXMappings.Get<PrjDocSettingSecurity>().Table as TblDs_PrjDocSetting_Security).ColPrjDocSettingId, "",
                                              prjDocSettingIds.Select(x => x as object).ToArray());
            queryPart.Where(inCondition);

            // Each setting gets its security back-reference, and only Active settings are
            // returned. The order comes from the query, not from the stored id string.
            return SqliteSession.Query<PrjDocSettingSecurity>(queryPart).Select(x => { x.PrjDocSetting.PrjDocSettingSecurity = x; return x.PrjDocSetting; }).Where(x => x.Status == RowStatusType.Active).ToList();
        }

        public PrjDocSettingSecurity GetPrjDocSettingSecurity(int prjUserId, int prjDocSettingId)
        {
            // Returns the user's security row for one setting, or null when there is none.
            return
                SqliteSession.Query<PrjDocSettingSecurity>(
                    x => x.PrjDocSettingId == prjDocSettingId && x.PrjUserId == prjUserId).FirstOrDefault();
        }

        /// <summary>
        /// Support Find & RecentlyCreated
        /// </summary>
        /// <param name="prjDocSettingId"></param>
        /// <returns></returns>
        public PrjDocSetting GetPrjDocSettingIncludeFoder(int prjDocSettingId)
        {
            return null;
        }

        #endregion For Recently Created Document Setting

        #region For StatusAction

        /// <summary>
        /// Insert or update StatusActionSecurity
        /// </summary>
        /// <param name="security"></param>
        public void SaveStatusActionSecurity(StatusActionSecurity security)
        {
            try
            {
                // The upsert key is (StatusActionId, PrjUserId), one security row per user per
                // status action.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.StatusActionId == security.StatusActionId && x.PrjUserId == security.PrjUserId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { security });
            }
        }
        /// <summary>
        /// Insert or update StatusActions
        /// </summary>
        /// <param name="action"></param>
        public void SaveStatusAction(StatusAction action)
        {
            try
            {
                // Saved with plain SaveOrUpdate and no key conditions. Errors are logged with the
                // action.
                SqliteSession.SaveOrUpdate(action);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { action });
            }
        }

        /// <summary>
        /// Returns the Active status actions of one setting status that the given user has a
        /// security row for.
        /// </summary>
        public List<StatusAction> GetStatusActions(int prjDocSettingStatusId, int prjUserId)
        {
            var tblStatusActionSecurity = CXMappings.Get<StatusActionSecurity>().Table as TblDs_StatusAction_Security;
            var tblStatusAction = CXMappings.Get<StatusAction>().Table as TblDs_StatusAction;
            // The query starts from StatusActionSecurity and joins StatusAction, so the user
            // filter and the status filters apply to different tables in one query.
            var queryPart = SqliteSession.CreateQuery<StatusActionSecurity>().LoadOther(x =>
            {
                x.CreateQueryPart<StatusAction>(m => m.statusAction);
            }).Where(
               SimpleCondition.Equal(tblStatusActionSecurity.ColPrjUserId, prjUserId),
               SimpleCondition.Equal(tblStatusAction.ColStatus, (int)RowStatusType.Active),
               SimpleCondition.Equal(tblStatusAction.ColPrjDocSettingDocStatusId, prjDocSettingStatusId));
            // Each action gets a back-reference to its security row, which the multi-status
            // overload below does not set.
            return SqliteSession.Query<StatusActionSecurity>(queryPart).Select(x => { x.statusAction.statusActionSecurity = x; return x.statusAction; }).ToList();
        }

        public List<StatusAction> GetStatusActions(IEnumerable<int> prjDocSettingStatusIds, int prjUserId)
        {
            // Null or empty ids return an empty list without querying, and this check also avoids
            // building an empty IN list.
            if (prjDocSettingStatusIds == null || !prjDocSettingStatusIds.Any())
            {
                return new List<StatusAction>();
            }
            var tblStatusActionSecurity = CXMappings.Get<StatusActionSecurity>().Table as TblDs_StatusAction_Security;
            var tblStatusAction = CXMappings.Get<StatusAction>().Table as TblDs_StatusAction;
            // This IN condition names the column with a T2_ prefix because the column is
            // StatusAction's. Conditions on the queried root table use T1_ elsewhere in this file.
            // The ids are joined into raw SQL text.
            var cc = new CustomCondition(tblStatusAction.ColPrjDocSettingDocStatusId, "", string.Format("T2_{0} in ({1}) ", tblStatusAction.ColPrjDocSettingDocStatusId.Name, string.Join(",", prjDocSettingStatusIds)));
            var queryPart = SqliteSession.CreateQuery<StatusActionSecurity>().LoadOther(x =>
            {
                x.CreateQueryPart<StatusAction>(m => m.statusAction);
            }).Where(
               SimpleCondition.Equal(tblStatusActionSecurity.ColPrjUserId, prjUserId),
               SimpleCondition.Equal(tblStatusAction.ColStatus, (int)RowStatusType.Active),
               cc);
            // Returns the actions only, without setting statusActionSecurity on them.
            return SqliteSession.Query<StatusActionSecurity>(queryPart).Select(x => { return x.statusAction; }).ToList();
        }
        #endregion For StatusAction

        #region For Mobile
        /// <summary>
        /// Loads full settings by id for any user's security rows, then narrows them to the current
        /// user when possible and attaches approvers, Active statuses and userfield security.
        /// </summary>
        public IList<PrjDocSetting> GetPrjDocSettings(IList<int> prjDocSettingIds)
        {
            if (prjDocSettingIds == null || !prjDocSettingIds.Any())
            {
                // Null or empty ids return an empty list without querying.
                return new List<PrjDocSetting>();
            }
            var tbl = CXMappings.Get<PrjDocSettingSecurity>().Table as TblDs_PrjDocSetting_Security;
            var cc = new CustomCondition(tbl.ColPrjDocSettingId, "", string.Format("T1_{0} in ({1})", tbl.ColPrjDocSettingId.Name, string.Join(",", prjDocSettingIds)));
            // Loads the same full graph as the project-level GetPrjDocSettings. The only filter is
            // the id list, so rows of every user for these settings come back.
            var queryPart = SqliteSession.CreateQuery<PrjDocSettingSecurity>().LoadOther(x =>
                                                        {
                                                            x.CreateQueryPart<PrjDocSetting>(m => m.PrjDocSetting).
                                                                LoadOther(y =>
                                                                          y.CreateQueryPart<DocumentSetting>(t => t.DocumentSetting).Load<DocumentType>(z => z.DocumentType).Load<DocumentDefaults>(z => z.DocumentDefaults).Load<DocumentSettingDetails>(z => z.DocumentSettingDetails).Load<AddressingSetting>(z => z.AddressingSetting).Load<SpecialSetting>(z => z.SpecialSetting))
                                                                                    .LoadOther(y =>
                                                                                               y.
                                                                                                   CreateListPropertyQueryPart
                                                                                                   <PrjDocSettingUserField
                                                                                                   >(
                                                                                                   t =>
                                                                                                   t.
                                                                                                       PrjDocSettingUserFieldList)
                                                                                                   .Load<UserFieldBase>
                                                                                                   (
                                                                                                   u =>
                                                                                                   u.UserField))
                                                                        .LoadOther(y =>
                               y.CreateListPropertyQueryPart<PrjDocSettingDocStatus>(s => s.PrjDocSettingDocStatusList)
                               .Load<DocumentStatus>(d => d.DocumentStatus));
                                                        }).Where(cc);

            // Each setting gets the security row it was loaded through as its back-reference.
            var result =
                SqliteSession.Query<PrjDocSettingSecurity>(queryPart).Select(x => { x.PrjDocSetting.PrjDocSettingSecurity = x; return x.PrjDocSetting; }).ToList();

            if (!result.Any())
            {
                return new List<PrjDocSetting>(); 
            }
            // Preferred result: Active settings whose security row belongs to the current user, or
            // to user 0 without a session. This is a lazy sequence over result.
            var disPlayResult = result.Where(x => x.Status == RowStatusType.Active && x.PrjDocSettingSecurity.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));
            // If the current user has no Active row, every loaded setting is used instead,
            // whatever its user and status, and each of their security rows is marked with
            // IsaAuthor set to false.
            if (!disPlayResult.Any())
            {
                disPlayResult = result;
                disPlayResult.ForEach(x => x.PrjDocSettingSecurity.IsaAuthor = false);
            }

            var tblStatusApprover = CXMappings.Get<PrjDocSettingDocStatusApprover>().Table as TblDs_StatusApprover;
            cc = new CustomCondition(tblStatusApprover.ColPrjDocSettingId, "", string.Format("T1_{0} in ({1})", tblStatusApprover.ColPrjDocSettingId.Name, string.Join(",", prjDocSettingIds)));
            // One query loads approver rows for all requested settings, and they are then split
            // per setting in memory.
            var statusApprovers = SqliteSession.Query<PrjDocSettingDocStatusApprover>(SqliteSession.CreateQuery<PrjDocSettingDocStatusApprover>().Where(cc));

            var hash = new Hashtable();
            var approverList = new List<PrjDocSettingDocStatusApprover>();
            foreach (var prjDocSetting in disPlayResult)
            {
                // The hash and list are reused for each setting, so they are cleared at the start
                // of every pass.
                hash.Clear();
                approverList.Clear();
                foreach (var at in statusApprovers.Where(x => x.PrjDocSettingId == prjDocSetting.Id))
                {
                    // The key is user plus setting. Since the setting is fixed within a pass, this
                    // keeps one approver row per user, the first one met. For example, rows (user
                    // 7, status 1), (user 7, status 2) and (user 9, status 1) keep the first user
                    // 7 row and the user 9 row.
                    var key = string.Format("{0}-{1}", at.PrjUserId, at.PrjDocSettingId);
                    if (!hash.ContainsKey(key))
                    {
                        hash.Add(key, at);
                        approverList.Add(at);
                    }
                }
                // ToList copies the list, so each setting keeps its own approvers even though
                // approverList is cleared for the next setting.
                prjDocSetting.PrjDocSettingDocStatusApproverList = approverList.ToList();
                // Inactive statuses are removed from each returned setting.
                prjDocSetting.PrjDocSettingDocStatusList = prjDocSetting.PrjDocSettingDocStatusList.Where(x=> x.RowStatus == RowStatusType.Active).ToList();
            }

            var prjUserId = CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId;
            var tblPrjDocSettingUFSecurity = CXMappings.Get<PrjDocSettingUFSecurity>().Table as TblDs_PrjDocSettingUF_Security;
            var cp = SimpleCondition.Equal(tblPrjDocSettingUFSecurity.ColPrjUserId, prjUserId);
            // Collects the distinct userfield ids of every returned setting for one batched
            // security query.
            var ids =
                disPlayResult.SelectMany(x => x.PrjDocSettingUserFieldList).Select(x => x.Id).Distinct();
            cc = new CustomCondition(tblPrjDocSettingUFSecurity.ColPrjDocSettingUFId, "", string.Format("T1_{0} in ({1})", tblPrjDocSettingUFSecurity.ColPrjDocSettingUFId.Name, string.Join(",", ids)));
            // Loads the current user's security rows for those userfields, with both the user
            // condition and the raw IN condition applied.
            var ufSecrities = SqliteSession.Query<PrjDocSettingUFSecurity>(SqliteSession.CreateQuery<PrjDocSettingUFSecurity>().Where(cp, cc));
            foreach (var prjDocSettingUF in disPlayResult.SelectMany(x => x.PrjDocSettingUserFieldList))
            {
                // Attaches the matching security row to each userfield, or null when the user has
                // none.
                prjDocSettingUF.PrjDocSettingUfSecurity = ufSecrities.FirstOrDefault(x => x.PrjDocSettingUFId == prjDocSettingUF.Id);
            }

            return disPlayResult.ToList();
        }
        #endregion

        #region For Recently Create Document Setting Ids

        /// <summary>
        /// Insert or update the recently created document setting ids of a user in a project
        /// </summary>
        /// <param name="recentlyCreateDocumentSetting"></param>
        public void SaveRecentlyCreateDocumentSetting(RecentlyCreatePrjDocSettingIds recentlyCreateDocumentSetting)
        {
            // A null record is ignored.
            if (recentlyCreateDocumentSetting == null)
            {
                return;
            }
            try
            {
                // The upsert key is (PrjUserId, ProjectId), one recently-created record per user
                // per project. This matches the lookup in GetRecentlyCreateDocumentSetting.
                SqliteSession.SaveOrUpdateByConditions(recentlyCreateDocumentSetting, x => x.PrjUserId == recentlyCreateDocumentSetting.PrjUserId && x.ProjectId == recentlyCreateDocumentSetting.ProjectId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { recentlyCreateDocumentSetting });
            }
        }

        public RecentlyCreatePrjDocSettingIds GetRecentlyCreateDocumentSetting(int projectId, int prjUserId)
        {
            // Returns the user's record for the project, or null. GetRecentlyCreatedPrjDocSettings
            // reads its comma-separated PrjDocSettingIds.
            return SqliteSession.Query<RecentlyCreatePrjDocSettingIds>(SqliteSession.CreateQuery<RecentlyCreatePrjDocSettingIds>().Where(x => x.PrjUserId == prjUserId && x.ProjectId == projectId)).FirstOrDefault();
        }

        #endregion For Recently Create Document Setting Ids

        #region For handling form layout grid

        /// <summary>
        /// Update form layout grid on local
        /// </summary>
        /// <param name="formLayoutGrid"></param>
        public void SaveFormLayoutGrid(FormLayoutGrid formLayoutGrid)
        {
            // A null grid is ignored.
            if (formLayoutGrid == null)
            {
                return;
            }
            try
            {
                // The upsert key is (PrjUserId, PrjDocSettingId), one grid per user per setting.
                SqliteSession.SaveOrUpdateByConditions(formLayoutGrid, x => x.PrjUserId == formLayoutGrid.PrjUserId && x.PrjDocSettingId == formLayoutGrid.PrjDocSettingId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { formLayoutGrid });
            }
        }

        /// <summary>
        /// Returns the user's viewable grid for a setting. A setting id of 0 means no particular
        /// setting.
        /// </summary>
        public FormLayoutGrid GetFormLayoutGrid(int prjDocSettingId, int prjUserId)
        {
            var query = SqliteSession.CreateQuery<FormLayoutGrid>().Where(x => x.PrjUserId == prjUserId &&
                                                                               x.PrjDocSettingId == prjDocSettingId &&
                                                                               x.IsViewable == true);
            // With id 0 the setting filter is dropped and the newest viewable grid of the user by
            // Timestamp is returned. For example, grids stamped at times 10 and 20 return the one
            // at 20.
            if (prjDocSettingId == 0)
            {
                query = SqliteSession.CreateQuery<FormLayoutGrid>().Where(x => x.PrjUserId == prjUserId &&
                                                                               x.IsViewable == true);
                return SqliteSession.Query<FormLayoutGrid>(query).OrderByDescending(x => x.Timestamp).FirstOrDefault();
            }
            // For a real setting id, the first viewable match is returned, or null.
            return SqliteSession.Query<FormLayoutGrid>(query).FirstOrDefault();
        }

        #endregion For handling form layout grid

        #region For Document Status Group

        /// <summary>
        /// Save document status group
        /// </summary>
        /// <param name="documentStatusGroup"></param>
        public void SaveDocumentStatusGroup(DocumentStatusGroup documentStatusGroup)
        {
            try
            {
                // Saved with SaveOrUpdate and two extra flags, without key conditions. Failures
                // are logged with the group.
                SqliteSession.SaveOrUpdate(documentStatusGroup, false, true);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { documentStatusGroup });
            }
        }

        /// <summary>
        /// Gets Document Status Groups
        /// </summary>
        /// <param name="documentStatusGroupIds"></param>
        /// <returns></returns>
        public List<DocumentStatusGroup> GetDocumentStatusGroups(IList<long> documentStatusGroupIds)
        {
            // Null or empty ids return an empty list without querying.
            if (documentStatusGroupIds == null || !documentStatusGroupIds.Any())
            {
                return new List<DocumentStatusGroup>();
            }
            var tbl = CXMappings.Get<DocumentStatusGroup>().Table as TblDs_DocumentStatusGroup;
            // The ids are written as raw SQL text against T1_Id. For example, 3 and 7 give "T1_Id
            // in (3,7)".
            var cc = new CustomCondition(tbl.ColId, "", string.Format("T1_Id in ({0})", string.Join(",", documentStatusGroupIds)));
            return SqliteSession.Query<DocumentStatusGroup>(SqliteSession.CreateQuery<DocumentStatusGroup>().Where(cc)).ToList();
        }

        #endregion For Document Status Group

        #region For formworkflow

        /// <summary>
        /// Saves a workflow and a security row for the current session user that mirrors the
        /// workflow's setting id and IsViewable flag.
        /// </summary>
        public void SaveFormWorkflow(FormWorkflow formWorkflow)
        {
            // A null workflow is ignored before the session is read.
            if (formWorkflow == null)
            {
                return;
            }
            try
            {
                // Session is dereferenced directly. Because this is inside the try, a missing
                // session ends in a logged exception and nothing is saved.
                var security = new FormWorkflowSecurity
                {
                    FormWorkflowId = formWorkflow.Id,
                    PrjDocSettingId = formWorkflow.PrjDocSettingId,
                    PrjUserId = CXApplication.Current.Session.PrjUserId,
                    IsViewable = formWorkflow.IsViewable
                };
                // The workflow is upserted by setting id plus workflow id before its security row.
                SqliteSession.SaveOrUpdateByConditions(formWorkflow, x => x.PrjDocSettingId == formWorkflow.PrjDocSettingId && x.Id == formWorkflow.Id);
                // The security row is keyed by user, workflow and setting, so each user has one
                // row per workflow.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.PrjUserId == security.PrjUserId && x.FormWorkflowId == security.FormWorkflowId && x.PrjDocSettingId == security.PrjDocSettingId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { formWorkflow });
            }
        }

        /// <summary>
        /// Gets Form workflows viewable
        /// </summary>
        /// <param name="prjDocSettingId"></param>
        /// <returns></returns>
        public List<FormWorkflow> GetFormWorkflows(int prjDocSettingId)
        {
            // Returns the Active workflows of a setting that the current session user may view,
            // sorted by Name. The session must be present here.
            return
                SqliteSession.Query<FormWorkflowSecurity>(SqliteSession.CreateQuery<FormWorkflowSecurity>().LoadOther(x =>
                    {
                        x.CreateQueryPart<FormWorkflow>(m => m.FormWorkflow);
                    }).Where(x => x.PrjDocSettingId == prjDocSettingId && x.PrjUserId == CXApplication.Current.Session.PrjUserId && x.IsViewable == true)).Select(x => x.FormWorkflow).Where(
                        x => x.Status == RowStatusType.Active).OrderBy(x => x.Name).ToList();
        }
        #endregion For formworkflow
        #region For UserfieldDefaultValue and PrjUserfieldFormatRule
        /// <summary>
        /// Delete UserfieldDefaultValue By UserfieldId
        /// </summary>
        /// <param name="userfieldBaseId"></param>
        public void DeleteUserfieldDefaultValueByUserfieldId(int userfieldBaseId)
        {
            try
            {
                // Removes every default-value row of the userfield. Errors are logged with the id
                // and the method name.
                SqliteSession.DeleteByConditions<UserfieldDefaultValue>(x => x.UserfieldBaseId == userfieldBaseId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { userfieldBaseId }, "DeleteUserfieldDefaultValueByUserfieldId");
            }
        }
        /// <summary>
        /// Save UserfieldDefaultValue
        /// </summary>
        /// <param name="userfieldDefaultValue"></param>
        public void SavePrjUserFieldDefaultValues(UserfieldDefaultValue userfieldDefaultValue)
        {
            // A null value is ignored.
            if (userfieldDefaultValue == null)
            {
                return;
            }
            try
            {
                // Plain SaveOrUpdate without key conditions, so any uniqueness depends on the
                // entity itself.
                SqliteSession.SaveOrUpdate(userfieldDefaultValue);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { userfieldDefaultValue });
            }
        }
        /// <summary>
        /// Save UserfieldFormatRule
        /// </summary>
        /// <param name="userfieldFormatRule"></param>
        public void SavePrjUserfieldFormatRule(UserfieldFormatRule userfieldFormatRule)
        {
            // A null rule is ignored.
            if (userfieldFormatRule == null)
            {
                return;
            }
            try
            {
                // Plain SaveOrUpdate without key conditions. Errors are logged with the rule.
                SqliteSession.SaveOrUpdate(userfieldFormatRule);

            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { userfieldFormatRule });
            }
        }
        /// <summary>
        /// Delete PrjUserfieldFormatRule by UserfieldId
        /// </summary>
        /// <param name="userfieldBaseId"></param>
        public void DeletePrjUserfieldFormatRuleByUserfieldId(int userfieldBaseId)
        {
            try
            {
                // Removes every format-rule row of the userfield. Errors are logged with the id
                // and the method name.
                SqliteSession.DeleteByConditions<UserfieldFormatRule>(x => x.UserfieldBaseId == userfieldBaseId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { userfieldBaseId }, "DeletePrjUserfieldFormatRuleByUserfieldId");
            }
        }
        #endregion
        #endregion IDocumentSettingRepository Members      
    }
}
