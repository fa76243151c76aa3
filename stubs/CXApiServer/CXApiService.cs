// The stand-in for the remote CXApi service: each operation that a job reaches, doing its work on
// the in-memory Store. `…Ids` operations give id and timestamp of what the caller may see, newer
// than the timestamp asked; record operations give those records; `Save…` stores, gives new ids
// and moves the timestamp on; files go out and come in by chunks.
using System.Collections.Generic;
using System.ServiceModel;
using LORDAVIO.Client.Connector.CXApi;
using Microsoft.AspNetCore.Http;

namespace LORDAVIO.Stubs.CXApiServer
{
    public class CXApiService : ICXApiService
    {
        private readonly Store _store;
        private readonly IHttpContextAccessor _http;
        // Documents each project user has opened, for CheckIsFirstViewDoc.
        private readonly HashSet<(int, long)> _viewed = new HashSet<(int, long)>();
        // Attachments being uploaded part by part, keyed by document and file name.
        private readonly Dictionary<(long, string), (int Id, List<byte[]> Parts)> _uploads = new Dictionary<(long, string), (int, List<byte[]>)>();

        public CXApiService(Store store, IHttpContextAccessor http)
        {
            _store = store;
            _http = http;
        }

        #region caller, access and id lists

        private class Caller
        {
            public ProjectData Data;
            public PrjUser User;
            public Access Access;
        }

        /// <summary>The project and project user that the request's session names.</summary>
        private Caller Who(RequestItem requestItem)
        {
            var session = requestItem?.Session;
            var data = _store.Projects.FirstOrDefault(p => p.Project.Id == session?.ProjectId);
            var user = data?.PrjUsers.FirstOrDefault(u => u.Id == session.PrjUserId);
            if (user == null)
            {
                throw new FaultException("Invalid session");
            }
            data.Access.TryGetValue(user.Id, out var access);
            return new Caller { Data = data, User = user, Access = access ?? new Access() };
        }

        private static bool MaySee(List<int> allowed, int id)
        {
            return allowed == null || allowed.Contains(id);
        }

        private static bool MaySeeDocument(Caller c, CxDocument d)
        {
            return MaySee(c.Access.PrjDocSettingIds, d.PrjDocSettingId);
        }

        private static bool MaySeeRevision(Caller c, Revision r)
        {
            return MaySee(c.Access.FolderIds, RegisterFolderId(r));
        }

        /// <summary>The register folder that holds a revision's document: the parent of the document's own folder.</summary>
        private static int RegisterFolderId(Revision r)
        {
            return r.RegisterDoc?.Folder?.ParentId ?? r.RegisterDoc?.FolderId ?? 0;
        }

        /// <summary>
        /// Id and timestamp of the items newer than the request's LastSyncTimestamp, oldest first;
        /// with LowSyncTimestamp set, of the items older than it, newest first (paging back); and
        /// with no timestamp but a ResultLimit, the newest ones. At most ResultLimit of them;
        /// inaccessible ones are kept (IsAccessible false) only when asked.
        /// </summary>
        private static List<ItemSync> Ids<T>(RequestItem requestItem, IEnumerable<T> items, Func<T, long> id, Func<T, long> timestamp, Func<T, bool> mayAccess, bool withInaccessible = false)
        {
            var all = items.Select(x => new ItemSync { Id = id(x), Timestamp = timestamp(x), IsAccessible = mayAccess(x) })
                .Where(x => withInaccessible || x.IsAccessible);
            IEnumerable<ItemSync> result;
            if (requestItem.LowSyncTimestamp > 0)
            {
                result = all.Where(x => x.Timestamp < requestItem.LowSyncTimestamp).OrderByDescending(x => x.Timestamp);
            }
            else if (requestItem.LastSyncTimestamp <= 0 && requestItem.ResultLimit > 0)
            {
                result = all.OrderByDescending(x => x.Timestamp);
            }
            else
            {
                result = all.Where(x => x.Timestamp > requestItem.LastSyncTimestamp).OrderBy(x => x.Timestamp);
            }
            return (requestItem.ResultLimit > 0 ? result.Take(requestItem.ResultLimit) : result).ToList();
        }

        #endregion

        #region login

        public bool TestIsOnline()
        {
            return true;
        }

        public LoginResponse LoginUser(string projectName, string userCode, string password, ApiClientType clientType)
        {
            lock (_store)
            {
                var data = _store.Projects.FirstOrDefault(p => string.Equals(p.Project.Name, projectName, StringComparison.OrdinalIgnoreCase));
                var user = data?.PrjUsers.FirstOrDefault(u => string.Equals(u.PrjUserCode, userCode, StringComparison.OrdinalIgnoreCase));
                var account = _store.Accounts.FirstOrDefault(a => user != null && a.GlobalUserId == user.GlobalUserId);
                return Login(account, password, projectName, clientType, true);
            }
        }

        public LoginResponse LoginUserByEmail(string email, string password, ApiClientType clientType)
        {
            lock (_store)
            {
                return Login(_store.FindAccount(email), password, null, clientType, true);
            }
        }

        public LoginResponse LoginUserByEmailToProject(string email, string password, ApiClientType clientType, bool includeUserList, string projectName)
        {
            lock (_store)
            {
                return Login(_store.FindAccount(email), password, projectName, clientType, true);
            }
        }

        /// <summary>
        /// The token comes in the Authorization header as "Bearer {token}"; the stand-in Identity
        /// service issues the signed-in account's e-mail address as its token.
        /// </summary>
        private static int _lastSessionId;

        public LoginResponse LoginUserByToken(ApiClientType clientType)
        {
            string header = _http.HttpContext?.Request.Headers.Authorization.ToString() ?? string.Empty;
            string token = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
            lock (_store)
            {
                var account = string.IsNullOrEmpty(token) ? null : _store.FindAccount(token);
                if (account == null)
                {
                    return new LoginResponse { Validated = false, ValidationType = ValidationType.InvalidOrMissingToken };
                }
                return Login(account, null, null, clientType, false);
            }
        }

        private LoginResponse Login(Account account, string password, string projectName, ApiClientType clientType, bool checkPassword)
        {
            if (account == null)
            {
                return new LoginResponse { Validated = false, ValidationType = ValidationType.InvalidUser };
            }
            if (checkPassword && password != Store.EncodePassword(account.Password))
            {
                return new LoginResponse { Validated = false, ValidationType = ValidationType.InvalidPassword };
            }
            var prjUsers = _store.Projects.SelectMany(p => p.PrjUsers).Where(u => u.GlobalUserId == account.GlobalUserId).ToList();
            if (!prjUsers.Any())
            {
                return new LoginResponse { Validated = false, ValidationType = ValidationType.NotEnableInPcMobile };
            }
            var prjUser = prjUsers.FirstOrDefault(u => string.Equals(u.Project?.Name, projectName, StringComparison.OrdinalIgnoreCase)) ?? prjUsers.First();
            var session = new CxSession
            {
                Id = System.Threading.Interlocked.Increment(ref _lastSessionId),
                PrjUserId = prjUser.Id,
                ProjectId = prjUser.ProjectId,
                PrjUser = prjUser,
                UserProjects = prjUsers.Select(u => new UserProject { PrjUserId = u.Id, ProjectId = u.ProjectId, PrjUser = u, ProjectName = u.Project?.Name, ProjectTitle = u.Project?.Title }).ToList(),
                ApiClientType = clientType,
                IsActive = true,
                LoginDate = DateTime.Now,
                ExpireDate = DateTime.Now.AddDays(1),
                LoginInfo = new LoginInfo
                {
                    Email = account.Email,
                    UserCode = prjUser.PrjUserCode,
                    ProjectName = prjUser.Project?.Name,
                    ProjectTitle = prjUser.Project?.Title,
                    ServerVersionId = 1,
                    ServerVersion = new CxServerVersion { Id = 1, ApiUrl = $"{_http.HttpContext?.Request.Scheme}://{_http.HttpContext?.Request.Host}/api/{_store.Versions.Api}/CXApi.svc", ClientSchemaVersion = 2408.3 }
                }
            };
            return new LoginResponse { Validated = true, Session = session, PrjUsers = prjUsers };
        }

        #endregion

        #region project, contacts and settings

        public CxProject GetProject(RequestItem requestItem, int projectId)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return c.Data.Project.Id == projectId ? c.Data.Project : null;
            }
        }

        public List<ItemSync> GetAllPrjUserIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.PrjUsers, x => x.Id, x => x.Timestamp, x => true, true);
            }
        }

        public List<PrjUser> GetPrjUsers(RequestItem requestItem, List<int> prjUserIds)
        {
            lock (_store)
            {
                return Who(requestItem).Data.PrjUsers.Where(x => prjUserIds.Contains(x.Id)).ToList();
            }
        }

        public List<ItemSync> GetAllPrjCompanyIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.PrjCompanies, x => x.Id, x => x.Timestamp, x => true, true);
            }
        }

        public List<PrjCompany> GetPrjCompanies(RequestItem requestItem, List<int> prjCompanyIds)
        {
            lock (_store)
            {
                return Who(requestItem).Data.PrjCompanies.Where(x => prjCompanyIds.Contains(x.Id)).ToList();
            }
        }

        public List<PrjRole> GetPrjRoles(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return c.Data.PrjRoles.Where(x => MaySee(c.Access.PrjRoleIds, x.Id)).ToList();
            }
        }

        public List<ItemSync> GetNotAccessiblePrjRoleIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return c.Data.PrjRoles.Where(x => !MaySee(c.Access.PrjRoleIds, x.Id))
                    .Select(x => new ItemSync { Id = x.Id, Timestamp = x.Timestamp, IsAccessible = false }).ToList();
            }
        }

        public List<ItemSync> GetExternalUserIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.ExternalUsers, x => x.Id, x => x.Timestamp, x => true);
            }
        }

        public List<ExternalUser> GetExternalUsers(RequestItem requestItem, List<int> userIds)
        {
            lock (_store)
            {
                return Who(requestItem).Data.ExternalUsers.Where(x => userIds.Contains(x.Id)).ToList();
            }
        }

        public List<PrjEntity> GetUserGroup(RequestItem requestItem)
        {
            lock (_store)
            {
                return Who(requestItem).Data.UserGroups.ToList();
            }
        }

        public List<Distribution> GetDistributionList(RequestItem requestItem)
        {
            lock (_store)
            {
                return Who(requestItem).Data.DistributionList.ToList();
            }
        }

        public List<RevisionStatus> GetRevsionStatus(RequestItem requestItem)
        {
            lock (_store)
            {
                return Who(requestItem).Data.RevisionStatuses.ToList();
            }
        }

        public List<DocRevisionType> GetRevsionType(RequestItem requestItem)
        {
            lock (_store)
            {
                return Who(requestItem).Data.RevisionTypes.ToList();
            }
        }

        public List<RevisionDiscipline> GetRevsionDiscipline(RequestItem requestItem)
        {
            lock (_store)
            {
                return Who(requestItem).Data.RevisionDisciplines.ToList();
            }
        }

        public List<ItemSync> GetAllFolderIds(RequestItem requestItem, int currentFolderId)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var under = Descendants(c.Data, currentFolderId);
                return Ids(requestItem, under, x => x.Id, x => x.Timestamp, x => MaySee(c.Access.FolderIds, x.Id), true);
            }
        }

        public List<ItemSync> GetSubFolderIds(RequestItem requestItem, int currentFolderId, int batchNum, int offset)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var children = c.Data.Folders.Where(x => x.ParentId == currentFolderId).OrderBy(x => x.Id).Skip(offset);
                if (batchNum > 0)
                {
                    children = children.Take(batchNum);
                }
                return Ids(requestItem, children, x => x.Id, x => x.Timestamp, x => MaySee(c.Access.FolderIds, x.Id), true);
            }
        }

        /// <summary>The folders below folderId at any depth (all folders for 0).</summary>
        private static List<Folder> Descendants(ProjectData data, int folderId)
        {
            var result = new List<Folder>();
            var parents = new List<int> { folderId };
            while (parents.Any())
            {
                var children = data.Folders.Where(x => parents.Contains(x.ParentId) && x.Id != x.ParentId).ToList();
                result.AddRange(children);
                parents = children.Select(x => x.Id).ToList();
            }
            return result;
        }

        public List<Folder> GetFolders(RequestItem requestItem, List<int> folderIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return c.Data.Folders.Where(x => folderIds.Contains(x.Id) && MaySee(c.Access.FolderIds, x.Id)).ToList();
            }
        }

        public List<Folder> GetFoldersWithCount(RequestItem requestItem, List<int> folderIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var folders = GetFolders(requestItem, folderIds);
                foreach (var folder in folders)
                {
                    folder.SubDocCount = Latest(c.Data.Revisions).Count(r => RegisterFolderId(r) == folder.Id);
                }
                return folders;
            }
        }

        public List<ItemSync> GetPrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var settings = c.Data.PrjDocSettings.Where(x => currentFolderId == 0 || x.FolderId == currentFolderId);
                return Ids(requestItem, settings, x => x.Id, x => x.Timestamp, x => MaySee(c.Access.PrjDocSettingIds, x.Id));
            }
        }

        /// <summary>All settings in the folder, with the ones the user may not see marked so.</summary>
        public List<ItemSync> GetAllSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, List<string> docTypes)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var settings = c.Data.PrjDocSettings.Where(x => currentFolderId == 0 || x.FolderId == currentFolderId);
                return Ids(requestItem, settings, x => x.Id, x => x.Timestamp, x => MaySee(c.Access.PrjDocSettingIds, x.Id), true);
            }
        }

        public List<PrjDocSetting> GetPrjDocSettings(RequestItem requestItem, List<int> prjDocSettingIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var settings = c.Data.PrjDocSettings.Where(x => prjDocSettingIds.Contains(x.Id) && MaySee(c.Access.PrjDocSettingIds, x.Id)).ToList();
                settings.ForEach(x => GrantTo(c.User, x));
                return settings;
            }
        }

        public PrjDocSetting GetPrjDocSettingByCode(RequestItem requestItem, string prjDocSettingCode)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var setting = c.Data.PrjDocSettings.FirstOrDefault(x => string.Equals(x.DocumentSetting?.Code, prjDocSettingCode, StringComparison.OrdinalIgnoreCase) && MaySee(c.Access.PrjDocSettingIds, x.Id));
                if (setting != null)
                {
                    GrantTo(c.User, setting);
                }
                return setting;
            }
        }

        /// <summary>
        /// A setting goes out with the asking user's rights on it, its statuses, actions and user
        /// fields: a user who may see the setting may see and edit all of them.
        /// </summary>
        private static void GrantTo(PrjUser user, PrjDocSetting setting)
        {
            setting.PrjDocSettingSecurity = new PrjDocSettingSecurity { Id = setting.Id, PrjUserId = user.Id, PrjDocSettingId = setting.Id, IsViewable = true, CanEditTitle = true, CanEditDueDate = true, CanCloseReopen = true };
            foreach (var status in setting.PrjDocSettingDocStatusList ?? new List<PrjDocSettingDocStatus>())
            {
                status.PrjDocSettingDocStatusSecurity = new PrjDocSettingDocStatusSecurity { Id = status.Id, PrjUserId = user.Id, PrjDocSettingDocStatusId = status.Id, IsViewable = true, CanViewAuthor = true, CanViewNotAuthor = false };
                foreach (var action in status.Actions ?? new List<StatusAction>())
                {
                    action.statusActionSecurity = new StatusActionSecurity { Id = action.Id, PrjUserId = user.Id, StatusActionId = action.Id, IsViewable = true, CanViewAuthor = true, CanViewNotAuthor = false };
                }
            }
            foreach (var field in setting.PrjDocSettingUserFieldList ?? new List<PrjDocSettingUserField>())
            {
                field.PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity { Id = field.Id, PrjUserId = user.Id, PrjDocSettingUFId = field.Id, IsViewable = true, IsEditable = true, CanViewAuthor = true, CanViewNotAuthor = false, CanEditAuthor = true, CanEditNotAuthor = false };
            }
        }

        /// <summary>The form layouts of the settings the user may see, by setting id.</summary>
        public List<ItemSync> GetFormLayoutIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.FormLayouts, x => x.PrjDocSettingId, x => x.Timestamp, x => MaySee(c.Access.PrjDocSettingIds, x.PrjDocSettingId));
            }
        }

        public List<FormLayout> GetFormLayoutsByIds(RequestItem requestItem, List<int> prjDocSettingIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return c.Data.FormLayouts.Where(x => prjDocSettingIds.Contains(x.PrjDocSettingId) && MaySee(c.Access.PrjDocSettingIds, x.PrjDocSettingId)).ToList();
            }
        }

        public PlanSetting GetPlanSetting(RequestItem requestItem)
        {
            lock (_store)
            {
                return Who(requestItem).Data.PlanSetting;
            }
        }

        #endregion

        #region signatures

        public List<UserSignature> GetUserSignature(RequestItem requestItem, int globaUserId)
        {
            lock (_store)
            {
                Who(requestItem);
                return _store.Signatures.Where(x => x.GlobalUserId == globaUserId).ToList();
            }
        }

        public FileResponse GetSignatureFile(RequestItem requestItem, int signatureId)
        {
            lock (_store)
            {
                Who(requestItem);
                return Chunk(_store.GetFile("signature/" + signatureId), signatureId, "signature_" + signatureId + ".png", CxFileType.Other, 0);
            }
        }

        public int SaveSignatureFile(RequestItem requestItem, int globalUserId, SignatureFormatType signatureType, AttachmentInfo fileInfo)
        {
            lock (_store)
            {
                Who(requestItem);
                var signature = new UserSignature { Id = _store.NextId(), Status = RowStatusType.Normal, GlobalUserId = globalUserId, SignatureType = (SignatureType)(int)signatureType };
                _store.Signatures.Add(signature);
                _store.PutFile("signature/" + signature.Id, fileInfo.Content);
                return signature.Id;
            }
        }

        #endregion

        #region documents

        public List<ItemSync> GetDocumentIds(RequestItem requestItem, int prjDocSettingId)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var docs = c.Data.Documents.Where(x => x.PrjDocSettingId == prjDocSettingId);
                return Ids(requestItem, docs, x => x.Id, x => x.Timestamp, x => MaySeeDocument(c, x));
            }
        }

        /// <summary>
        /// Documents matching the filter's criteria: the setting (PROJECTDOCUMENTSETTINGID,
        /// ProjectDocSettingId, DOCUMENT_SETTING_ID), DOCUMENTSTATUS (PCR_OUTSTANDING: not closed),
        /// MultiState (status names, PCR_OUTSTANDING: not closed, PCR_OVERDUE: not closed and past due),
        /// PRJDOCCODE (the author's code, "ABC-*" for codes starting "ABC-"), SearchString (reference
        /// or title), Code (reference) and usr_{id} (a user field's value); at most MaxNumber of them.
        /// </summary>
        public List<ItemSync> GetFilteredDocumentIdsForDownloading(RequestItem requestItem, Filter filter)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var docs = c.Data.Documents.Where(x => MaySeeDocument(c, x));
                foreach (var criterion in filter?.CriterionList ?? new Dictionary<string, string>())
                {
                    string value = criterion.Value ?? string.Empty;
                    switch (criterion.Key)
                    {
                        case "PROJECTDOCUMENTSETTINGID":
                        case "ProjectDocSettingId":
                        case "DOCUMENT_SETTING_ID":
                            docs = docs.Where(x => x.PrjDocSettingId.ToString() == value);
                            break;
                        case "DOCUMENTSTATUS":
                            if (value == "PCR_OUTSTANDING")
                            {
                                docs = docs.Where(x => !(StatusOf(c, x)?.DocumentStatus?.IsClose ?? false));
                            }
                            break;
                        case "MultiState":
                            var states = value.ToUpper().Split(',');
                            docs = docs.Where(x => states.Contains((StatusOf(c, x)?.DocumentStatus?.Name ?? string.Empty).ToUpper())
                                || (states.Contains("PCR_OUTSTANDING") || states.Contains("PCR_OVERDUE") && x.DueDate > DateTime.MinValue && x.DueDate < DateTime.UtcNow) && !(StatusOf(c, x)?.DocumentStatus?.IsClose ?? false));
                            break;
                        case "PRJDOCCODE":
                            docs = docs.Where(x => value.EndsWith("*") ? (x.AuthorPrjUserCode ?? string.Empty).StartsWith(value.TrimEnd('*'), StringComparison.OrdinalIgnoreCase)
                                : string.Equals(x.AuthorPrjUserCode, value, StringComparison.OrdinalIgnoreCase));
                            break;
                        case "SearchString":
                            docs = docs.Where(x => Contains(x.Reference, value) || Contains(x.Title, value));
                            break;
                        case "Code":
                            docs = docs.Where(x => Contains(x.Reference, value));
                            break;
                        default:
                            if (criterion.Key.StartsWith("usr_") && int.TryParse(criterion.Key.Substring(4), out int ufId))
                            {
                                docs = docs.Where(x => x.UserFieldValues.Any(v => (v.PrjDocSettingUserFieldId == ufId || v.PrjDocSettingUserField?.UserFieldBaseId == ufId) && (Contains(v.UFValue, value) || Contains(v.TextValue, value))));
                            }
                            break;
                    }
                }
                var result = Ids(requestItem, docs, x => x.Id, x => x.Timestamp, x => true);
                return filter != null && filter.MaxNumber > 0 ? result.Take(filter.MaxNumber).ToList() : result;
            }
        }

        private static PrjDocSettingDocStatus StatusOf(Caller c, CxDocument doc)
        {
            return c.Data.PrjDocSettings.FirstOrDefault(x => x.Id == doc.PrjDocSettingId)?.PrjDocSettingDocStatusList?.FirstOrDefault(x => x.Id == doc.PrjDocSettingDocStatusId);
        }

        private static bool Contains(string text, string part)
        {
            return text != null && text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>The hotlist: documents with an open notification for the user, of the given settings.</summary>
        public List<ItemSync> GetHolistCxDocumentIDs(RequestItem requestItem, List<int> doctypeIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var open = c.Data.Notifications.Where(n => n.PrjUserId == c.User.Id && !n.DoneDate.HasValue).Select(n => n.DocumentId).ToList();
                var docs = c.Data.Documents.Where(x => open.Contains(x.Id) && (doctypeIds == null || !doctypeIds.Any() || doctypeIds.Contains(x.PrjDocSettingId)));
                return Ids(requestItem, docs, x => x.Id, x => x.Timestamp, x => MaySeeDocument(c, x));
            }
        }

        private IEnumerable<CxDocument> CreatedBy(Caller c)
        {
            return c.Data.Documents.Where(x => x.AuthorPrjUserCode == c.User.PrjUserCode && MaySeeDocument(c, x));
        }

        public List<ItemSync> GetRecentCreatedDocumentIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return CreatedBy(c).OrderByDescending(x => x.CreatedDate).Take(5)
                    .Select(x => new ItemSync { Id = x.Id, Timestamp = x.Timestamp, IsAccessible = true }).ToList();
            }
        }

        public List<ItemSync> GetRecentCreatedDocumentDocSettingIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return CreatedBy(c).GroupBy(x => x.PrjDocSettingId)
                    .Select(g => new ItemSync { Id = g.Key, Timestamp = g.Max(x => x.Timestamp), IsAccessible = true }).ToList();
            }
        }

        /// <summary>The asked documents whose server copy is newer than the timestamp the client holds.</summary>
        public List<CxDocument> GetUpdatedDocuments(RequestItem requestItem, Dictionary<long, long> requestedDocs)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return c.Data.Documents.Where(x => requestedDocs.TryGetValue(x.Id, out long held) && x.Timestamp > held && MaySeeDocument(c, x)).Select(x => WithLogs(c, x)).ToList();
            }
        }

        /// <summary>The document with its logs, which the client reads from its FilteredLogs.</summary>
        private static CxDocument WithLogs(Caller c, CxDocument doc)
        {
            if (doc != null)
            {
                doc.FilteredLogs = c.Data.DocumentLogs.Where(x => x.DocumentId == doc.Id).OrderBy(x => x.Id).ToList();
            }
            return doc;
        }

        public CxDocument GetDocument(RequestItem requestItem, long docId)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return WithLogs(c, c.Data.Documents.FirstOrDefault(x => x.Id == docId && MaySeeDocument(c, x)));
            }
        }

        public List<CxRelatedDocument> GetCxRelatedDocuments(RequestItem requestItem, List<int> docIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return c.Data.Documents.Where(x => docIds.Contains((int)x.Id) && MaySeeDocument(c, x)).SelectMany(x => x.RelatedDocuments).ToList();
            }
        }

        public List<CxDocumentLog> GetDocumentLogs(RequestItem requestItem, long docId)
        {
            lock (_store)
            {
                return Who(requestItem).Data.DocumentLogs.Where(x => x.DocumentId == docId).OrderBy(x => x.Id).ToList();
            }
        }

        /// <summary>For each document, its comments after the comment id the client holds.</summary>
        public List<CxDocumentLog> GetDocumentComments(RequestItem requestItem, Dictionary<long, int> documents)
        {
            lock (_store)
            {
                return Who(requestItem).Data.DocumentLogs.Where(x => documents.TryGetValue(x.DocumentId, out int held) && x.Id > held && !string.IsNullOrEmpty(x.Note)).OrderBy(x => x.Id).ToList();
            }
        }

        public bool CheckIsFirstViewDoc(RequestItem requestItem, long docId)
        {
            lock (_store)
            {
                return _viewed.Add((Who(requestItem).User.Id, docId));
            }
        }

        /// <summary>The document printed as a one-page PDF: reference, title, status and user field values.</summary>
        public FileResponse GetDocumentAsPdf(RequestItem requestItem, long documentId)
        {
            lock (_store)
            {
                var doc = GetDocument(requestItem, documentId);
                if (doc == null)
                {
                    return new FileResponse { Type = FileResponseType.FileNotExist };
                }
                var lines = new List<string> { doc.Reference, doc.Title };
                lines.AddRange(doc.UserFieldValues.Select(v => v.UFValue ?? v.TextValue));
                return Chunk(Pdf.FromLines(lines), (int)doc.Id, doc.Reference + ".pdf", CxFileType.Document, 0);
            }
        }

        public List<Notification> GetNotifications(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return c.Data.Notifications.Where(x => x.PrjUserId == c.User.Id && x.Timestamp > requestItem.LastSyncTimestamp).OrderBy(x => x.Timestamp).ToList();
            }
        }

        /// <summary>Ticks off the given notifications, then gives the user's new, done or both notifications newer than asked.</summary>
        public List<Notification> SyncNotifications(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, List<long> tickOffNotificationIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                // The client sends the documents of the notifications it has ticked off (its notifications are keyed by document).
                foreach (var n in c.Data.Notifications.Where(x => x.PrjUserId == c.User.Id && tickOffNotificationIds != null && tickOffNotificationIds.Contains(x.DocumentId)))
                {
                    n.DoneDate = DateTime.Now;
                    n.Timestamp = _store.NextTimestamp();
                }
                var result = c.Data.Notifications.Where(x => x.PrjUserId == c.User.Id && x.Timestamp > requestItem.LastSyncTimestamp
                    && (todoItemType == ToDoItemType.Both || (todoItemType == ToDoItemType.Done) == x.DoneDate.HasValue)).OrderBy(x => x.Timestamp);
                return (requestItem.ResultLimit > 0 ? result.Take(requestItem.ResultLimit) : result).ToList();
            }
        }

        public bool TickOffNotifications(RequestItem requestItem, List<long> documentIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                foreach (var n in c.Data.Notifications.Where(x => x.PrjUserId == c.User.Id && documentIds.Contains(x.DocumentId) && !x.DoneDate.HasValue))
                {
                    n.DoneDate = DateTime.Now;
                    n.Timestamp = _store.NextTimestamp();
                }
                return true;
            }
        }

        #endregion

        #region revisions

        private IEnumerable<Revision> Latest(IEnumerable<Revision> revisions)
        {
            return revisions.GroupBy(x => x.RegisterDocId).Select(g => g.OrderByDescending(x => x.RevisionTime).ThenByDescending(x => x.Id).First());
        }

        public List<ItemSync> GetAccessibleRevisionIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.Revisions, x => x.Id, x => x.Timestamp, x => MaySeeRevision(c, x));
            }
        }

        public List<ItemSync> GetAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.Revisions.Where(x => RegisterFolderId(x) == folderId), x => x.Id, x => x.Timestamp, x => MaySeeRevision(c, x));
            }
        }

        public List<ItemSync> GetAllRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.Revisions.Where(x => RegisterFolderId(x) == folderId), x => x.Id, x => x.Timestamp, x => MaySeeRevision(c, x), true);
            }
        }

        public List<ItemSync> GetLatestAccessibleRevisionIds(RequestItem requestItem, List<int> folderIds, List<int> revisionIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var revisions = Latest(c.Data.Revisions).Where(x => (folderIds == null || !folderIds.Any() || folderIds.Contains(RegisterFolderId(x)))
                    && (revisionIds == null || !revisionIds.Any() || revisionIds.Contains(x.Id)));
                return Ids(requestItem, revisions, x => x.Id, x => x.Timestamp, x => MaySeeRevision(c, x));
            }
        }

        public List<ItemSync> GetLatestAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, Latest(c.Data.Revisions).Where(x => RegisterFolderId(x) == folderId), x => x.Id, x => x.Timestamp, x => MaySeeRevision(c, x));
            }
        }

        public List<ItemSync> GetLatestUploadedAccessibleRevisionIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var revisions = c.Data.Revisions.Where(x => MaySeeRevision(c, x) && x.Timestamp > requestItem.LastSyncTimestamp).OrderByDescending(x => x.UploadedDate);
                return (requestItem.ResultLimit > 0 ? revisions.Take(requestItem.ResultLimit) : revisions)
                    .Select(x => new ItemSync { Id = x.Id, Timestamp = x.Timestamp, IsAccessible = true }).ToList();
            }
        }

        public List<Revision> GetRevisions(RequestItem requestItem, List<int> revisionIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return c.Data.Revisions.Where(x => revisionIds.Contains(x.Id) && MaySeeRevision(c, x)).ToList();
            }
        }

        public Revision GetLatestAccessibleRevision(RequestItem requestItem, long registerDocId)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Latest(c.Data.Revisions.Where(x => x.RegisterDocId == registerDocId && MaySeeRevision(c, x))).FirstOrDefault();
            }
        }

        /// <summary>Latest revisions in the folder whose document reference or title holds the search text (what the client's list keeps).</summary>
        public List<ItemSync> GetSearchRevisions(RequestItem requestItem, int folderId, string searchString)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var revisions = Latest(c.Data.Revisions).Where(x => (folderId == 0 || RegisterFolderId(x) == folderId) && RevisionHas(x, searchString ?? string.Empty));
                return Ids(requestItem, revisions, x => x.Id, x => x.Timestamp, x => MaySeeRevision(c, x), true);
            }
        }

        public List<ItemSync> GetSearchRevisionIdsByFilter(RequestItem requestItem, Filter filter)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                IEnumerable<Revision> revisions = c.Data.Revisions;
                if (filter?.CriterionList != null && filter.CriterionList.TryGetValue("SearchString", out string text))
                {
                    revisions = revisions.Where(x => RevisionHas(x, text ?? string.Empty));
                }
                return Ids(requestItem, revisions, x => x.Id, x => x.Timestamp, x => MaySeeRevision(c, x), true);
            }
        }

        private static bool RevisionHas(Revision r, string text)
        {
            return Contains(r.RegisterDoc?.Document?.Reference, text) || Contains(r.RegisterDoc?.Document?.Title, text);
        }

        public FileResponse GetRevisionFile(RequestItem requestItem, int revisionId, int chunkId)
        {
            lock (_store)
            {
                var revision = GetRevisions(requestItem, new List<int> { revisionId }).FirstOrDefault();
                if (revision?.FileInfo == null)
                {
                    return new FileResponse { Type = FileResponseType.FileNotExist };
                }
                // Served under the name and in the folder that the client files a revision by: "REF [VALUE] D-MMM-YY.ext" in the
                // register folder that holds the revision's document folder.
                var name = string.Format("{0} [{1}] {2}.{3}", revision.RegisterDoc.Document.Reference, revision.Value,
                    revision.RevisionTime.ToLocalTime().ToString("d-MMM-yy", System.Globalization.CultureInfo.InvariantCulture).ToUpper(), revision.FileInfo.Extension.TrimStart('.'));
                var response = Chunk(_store.GetFile("revision/" + revision.FileInfo.Id), revision.FileInfo.Id, name, CxFileType.Register, chunkId);
                var folder = revision.RegisterDoc.Folder;
                if (response.FileInfo != null && folder?.FullPath != null)
                {
                    int cut = folder.Name == null ? -1 : folder.FullPath.LastIndexOf(folder.Name);
                    response.FileInfo.FilePath = (cut < 0 ? folder.FullPath : folder.FullPath.Substring(0, cut)).TrimStart('/');
                }
                return response;
            }
        }

        /// <summary>The thumbnail of an image revision is the image itself (the files here are small).</summary>
        public FileResponse GetRevisionThumbFileByChunk(RequestItem requestItem, int revisionId, int chunkId)
        {
            lock (_store)
            {
                var revision = GetRevisions(requestItem, new List<int> { revisionId }).FirstOrDefault();
                if (revision?.FileInfo == null || !IsImage(revision.FileInfo.Extension))
                {
                    return new FileResponse { Type = FileResponseType.FileNotExist };
                }
                return GetRevisionFile(requestItem, revisionId, chunkId);
            }
        }

        private static bool IsImage(string extension)
        {
            return new[] { ".png", ".jpg", ".jpeg" }.Contains((extension ?? string.Empty).ToLowerInvariant());
        }

        #endregion

        #region attachments and files

        /// <summary>One chunk of a file; chunk 0 also tells the chunk count.</summary>
        private static FileResponse Chunk(byte[] content, int fileId, string fileName, CxFileType type, int chunkId)
        {
            if (content == null)
            {
                return new FileResponse { Type = FileResponseType.FileNotExist, Message = "File not found" };
            }
            int chunkTotal = Math.Max(1, (content.Length + Store.ChunkSize - 1) / Store.ChunkSize);
            if (chunkId < 0 || chunkId >= chunkTotal)
            {
                return new FileResponse { Type = FileResponseType.Error, Message = "No such chunk" };
            }
            return new FileResponse
            {
                Type = FileResponseType.Success,
                FileData = content.Skip(chunkId * Store.ChunkSize).Take(Store.ChunkSize).ToArray(),
                FileInfo = new CxFileInfo
                {
                    Id = fileId,
                    Type = type,
                    Name = System.IO.Path.GetFileNameWithoutExtension(fileName),
                    Extension = System.IO.Path.GetExtension(fileName),
                    ChunkTotal = chunkTotal,
                    Length = content.Length
                }
            };
        }

        private CxAttachment FindAttachment(Caller c, int attachmentId)
        {
            return c.Data.Documents.Where(x => MaySeeDocument(c, x)).SelectMany(x => x.Attachments).FirstOrDefault(x => x.Id == attachmentId);
        }

        public List<ItemSync> GetAttachmentIds(RequestItem requestItem, long documentId, bool excludeDBUPDocument)
        {
            lock (_store)
            {
                var doc = GetDocument(requestItem, documentId);
                return doc == null ? new List<ItemSync>() : doc.Attachments.Select(x => new ItemSync { Id = x.Id, Timestamp = doc.Timestamp, IsAccessible = true }).ToList();
            }
        }

        public FileResponse GetAttachmentFileChunks(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail)
        {
            lock (_store)
            {
                var attachment = FindAttachment(Who(requestItem), attachmentId);
                return Chunk(attachment == null ? null : _store.GetFile("attachment/" + attachmentId), attachmentId, attachment?.Name, CxFileType.Attachment, chunkId);
            }
        }

        public FileResponse GetAttachmentFileChunksWithSize(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height)
        {
            return GetAttachmentFileChunks(requestItem, attachmentId, chunkId, isThumbnail);
        }

        public List<FileResponse> GetAttachmentFiles(RequestItem requestItem, List<int> attachmentIds, bool isThumbnail, int width, int height)
        {
            return attachmentIds.Select(id => GetAttachmentFileChunks(requestItem, id, 0, isThumbnail)).ToList();
        }

        /// <summary>
        /// Takes one part of an attachment (parts are numbered from 1); the attachment gets its id
        /// with the first part and joins its document when the last part is in.
        /// </summary>
        public int SaveAttachment(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var doc = c.Data.Documents.FirstOrDefault(x => x.Id == attachmentInfo.DocumentId && MaySeeDocument(c, x));
                if (doc == null)
                {
                    return -1;
                }
                var key = (doc.Id, attachmentInfo.FileName);
                if (attachmentInfo.PartNumber <= 1 || !_uploads.ContainsKey(key))
                {
                    _uploads[key] = (_store.NextId(), new List<byte[]>());
                }
                var upload = _uploads[key];
                upload.Parts.Add(attachmentInfo.Content ?? new byte[0]);
                if (attachmentInfo.PartNumber >= attachmentInfo.TolatParts)
                {
                    _uploads.Remove(key);
                    _store.PutFile("attachment/" + upload.Id, upload.Parts.SelectMany(x => x).ToArray());
                    doc.Attachments.Add(new CxAttachment { Id = upload.Id, DocumentId = doc.Id, Name = attachmentInfo.FileName, IsIssuing = isIssuing, RowStatus = RowStatusType.Normal });
                    doc.Timestamp = _store.NextTimestamp();
                }
                return upload.Id;
            }
        }

        /// <summary>As SaveAttachment; tableName is "{table}\{user field id}" of the row the file belongs to.</summary>
        public bool SaveAttachmentWithUF(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, int rowIndex, string tableName)
        {
            lock (_store)
            {
                int id = SaveAttachment(requestItem, attachmentInfo, isIssuing);
                var attachment = id < 0 ? null : FindAttachment(Who(requestItem), id);
                if (attachment != null && int.TryParse(tableName?.Split('\\').Last(), out int ufId))
                {
                    attachment.PrjDocSettingUserfieldId = ufId;
                    attachment.UFRowIndex = rowIndex;
                    attachment.UFTableName = tableName.Split('\\').First();
                }
                return id >= 0;
            }
        }

        public bool DeleteAttachments(RequestItem requestItem, long docId, List<int> attachmentIds)
        {
            lock (_store)
            {
                var doc = GetDocument(requestItem, docId);
                if (doc == null)
                {
                    return false;
                }
                doc.Attachments.RemoveAll(x => attachmentIds.Contains(x.Id));
                attachmentIds.ForEach(id => _store.Files.Remove("attachment/" + id));
                doc.Timestamp = _store.NextTimestamp();
                return true;
            }
        }

        #endregion

        #region saving documents

        /// <summary>
        /// Stores a new or changed document. A new one (Id not above 0) gets an id, a reference and
        /// its author; attachments not yet uploaded (Id below 0) come later through SaveAttachment.
        /// A split copies the named attachments ("AT{id},…") of the document it was split from.
        /// </summary>
        public DocumentSyncResponse SaveDocument(RequestItem requestItem, CxDocument document, string relatedDocIds, long splitFromDocId, string udpAttachmentIds)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var setting = c.Data.PrjDocSettings.FirstOrDefault(x => x.Id == document.PrjDocSettingId);
                if (setting == null || !MaySee(c.Access.PrjDocSettingIds, setting.Id))
                {
                    return new DocumentSyncResponse { IsSuccess = false, ErrorType = ResponseErrorType.Validation, ErrorMsg = "Unknown document type" };
                }
                var stored = c.Data.Documents.FirstOrDefault(x => x.Id == document.Id);
                if (document.Id > 0 && (stored == null || !MaySeeDocument(c, stored)))
                {
                    return new DocumentSyncResponse { IsSuccess = false, ErrorType = ResponseErrorType.Validation, ErrorMsg = "Unknown document" };
                }
                var now = DateTime.Now;
                if (stored == null)
                {
                    document.Id = _store.NextId();
                    document.Reference = string.Format("{0}-{1:0000}", setting.DocumentSetting?.Code, c.Data.Documents.Count(x => x.PrjDocSettingId == setting.Id) + 1);
                    document.AuthorPrjUserCode = c.User.PrjUserCode;
                    document.CreatedDate = now;
                    document.Attachments = (document.Attachments ?? new List<CxAttachment>()).Where(x => x.Id > 0).ToList();
                    if (splitFromDocId > 0)
                    {
                        var source = c.Data.Documents.FirstOrDefault(x => x.Id == splitFromDocId);
                        var copied = (udpAttachmentIds ?? string.Empty).Split(',').Select(x => x.Trim().Replace("AT", string.Empty));
                        foreach (var attachment in source?.Attachments.Where(x => copied.Contains(x.Id.ToString())).ToList() ?? new List<CxAttachment>())
                        {
                            int newId = _store.NextId();
                            document.Attachments.Add(new CxAttachment { Id = newId, DocumentId = document.Id, Name = attachment.Name, Description = attachment.Description, RowStatus = RowStatusType.Normal });
                            _store.Files["attachment/" + newId] = _store.Files.GetValueOrDefault("attachment/" + attachment.Id);
                        }
                    }
                    c.Data.Documents.Add(document);
                    stored = document;
                }
                else
                {
                    var attachments = stored.Attachments;
                    var related = stored.RelatedDocuments;
                    c.Data.Documents[c.Data.Documents.IndexOf(stored)] = document;
                    document.Attachments = attachments;
                    document.RelatedDocuments = related;
                    document.Reference = stored.Reference;
                    document.AuthorPrjUserCode = stored.AuthorPrjUserCode;
                    document.CreatedDate = stored.CreatedDate;
                    stored = document;
                }
                c.Data.Complete(stored);
                foreach (var value in stored.UserFieldValues)
                {
                    value.DocumentId = stored.Id;
                    if (value.Id <= 0)
                    {
                        value.Id = _store.NextId();
                    }
                }
                foreach (var addressee in stored.Addresses)
                {
                    addressee.DocumentId = stored.Id;
                    if (addressee.Id <= 0)
                    {
                        addressee.Id = _store.NextId();
                    }
                }
                AddRelated(c, stored, relatedDocIds);
                if (!string.IsNullOrEmpty(stored.NewComment))
                {
                    c.Data.DocumentLogs.Add(new CxDocumentLog
                    {
                        Id = _store.NextId(), DocumentId = stored.Id, AddedDate = now, Note = stored.NewComment, LogType = DocLogType.ReceivedNoFwdIn,
                        PrjUserCode = c.User.PrjUserCode, DisplayUserName = c.User.GlobalUser?.DisplayName, StatusName = stored.PrjDocSettingDocStatus?.DocumentStatus?.Name
                    });
                    stored.NewComment = null;
                }
                stored.LastModifiedDate = now;
                stored.Timestamp = _store.NextTimestamp();
                return new DocumentSyncResponse { IsSuccess = true, ErrorType = ResponseErrorType.None, LatestDocument = stored };
            }
        }

        /// <summary>Links the documents in a comma list of ids (or "code|id" items) to the document, both ways.</summary>
        private void AddRelated(Caller c, CxDocument doc, string linkList)
        {
            foreach (var item in (linkList ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var related = long.TryParse(item.Split('|').Last(), out long relatedId) && relatedId != doc.Id ? c.Data.Documents.FirstOrDefault(x => x.Id == relatedId) : null;
                if (related != null && !doc.RelatedDocuments.Any(x => x.RelatedDocumentId == relatedId))
                {
                    doc.RelatedDocuments.Add(new CxRelatedDocument { Id = _store.NextId(), DocumentId = doc.Id, RelatedDocumentId = relatedId, Code = item.Contains('|') ? item.Split('|').First() : null });
                }
                if (related != null && !related.RelatedDocuments.Any(x => x.RelatedDocumentId == doc.Id))
                {
                    related.RelatedDocuments.Add(new CxRelatedDocument { Id = _store.NextId(), DocumentId = relatedId, RelatedDocumentId = doc.Id, Code = item.Contains('|') ? item.Split('|').First() : null });
                    related.Timestamp = _store.NextTimestamp();
                }
            }
        }

        public bool SaveRelatedDoc(RequestItem requestItem, long docId, string linkList)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var doc = c.Data.Documents.FirstOrDefault(x => x.Id == docId && MaySeeDocument(c, x));
                if (doc == null)
                {
                    return false;
                }
                AddRelated(c, doc, linkList);
                doc.Timestamp = _store.NextTimestamp();
                return true;
            }
        }

        public bool DeleteAssociations(RequestItem requestItem, long docId, string linkList)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var doc = c.Data.Documents.FirstOrDefault(x => x.Id == docId && MaySeeDocument(c, x));
                if (doc == null)
                {
                    return false;
                }
                var ids = (linkList ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('|').Last().Trim()).ToList();
                doc.RelatedDocuments.RemoveAll(x => ids.Contains(x.RelatedDocumentId.ToString()));
                foreach (var related in c.Data.Documents.Where(x => ids.Contains(x.Id.ToString())))
                {
                    related.RelatedDocuments.RemoveAll(x => x.RelatedDocumentId == doc.Id);
                    related.Timestamp = _store.NextTimestamp();
                }
                doc.Timestamp = _store.NextTimestamp();
                return true;
            }
        }

        /// <summary>
        /// Each line is "{table}\t{value}\t{user field code}\t{row index}"; the value of that field and
        /// row is set (isAdded adds the row when it is missing).
        /// </summary>
        public bool SaveUserFields(RequestItem requestItem, long docId, string docCode, string statusName, List<string> userFieldList, bool isAdded)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var doc = c.Data.Documents.FirstOrDefault(x => x.Id == docId && MaySeeDocument(c, x));
                if (doc == null)
                {
                    return false;
                }
                foreach (var line in userFieldList)
                {
                    var parts = line.Split('\t');
                    if (parts.Length < 4 || SetUserField(c, doc, parts[0], parts[2], int.Parse(parts[3]), parts[1], isAdded) == null)
                    {
                        return false;
                    }
                }
                doc.Timestamp = _store.NextTimestamp();
                return true;
            }
        }

        /// <summary>
        /// Each line is "{table}\t0\t{user field code}\t{row index}\t{file name}": the uploaded
        /// attachment of that name joins the field's row; gives the attachment's id.
        /// </summary>
        public int SaveUserFieldsByUploadAttached(RequestItem requestItem, long docId, string docCode, string statusName, List<string> userFieldList, bool isAdded)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var doc = c.Data.Documents.FirstOrDefault(x => x.Id == docId && MaySeeDocument(c, x));
                int attachmentId = -1;
                foreach (var parts in userFieldList.Select(x => x.Split('\t')).Where(x => x.Length >= 5 && doc != null))
                {
                    var attachment = doc.Attachments.LastOrDefault(x => x.Name == parts[4]);
                    var value = attachment == null ? null : SetUserField(c, doc, parts[0], parts[2], int.Parse(parts[3]), parts[4], isAdded);
                    if (value == null)
                    {
                        return -1;
                    }
                    value.UserfieldAttachmentValues = value.UserfieldAttachmentValues ?? new List<UserfieldAttachmentValue>();
                    value.UserfieldAttachmentValues.Add(new UserfieldAttachmentValue { Id = _store.NextId(), AttachmentId = attachment.Id, UserfieldValueId = value.Id });
                    attachmentId = attachment.Id;
                }
                if (attachmentId >= 0)
                {
                    doc.Timestamp = _store.NextTimestamp();
                }
                return attachmentId;
            }
        }

        private UserfieldValue SetUserField(Caller c, CxDocument doc, string table, string code, int rowIndex, string text, bool isAdded)
        {
            var setting = c.Data.PrjDocSettings.FirstOrDefault(x => x.Id == doc.PrjDocSettingId);
            var field = setting?.PrjDocSettingUserFieldList?.FirstOrDefault(x => x.UserField?.Code == code);
            if (field == null)
            {
                return null;
            }
            var value = doc.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserFieldId == field.Id && x.RowIndex == rowIndex);
            if (value == null)
            {
                if (!isAdded && rowIndex > 0)
                {
                    return null;
                }
                value = new UserfieldValue { Id = _store.NextId(), RowStatus = RowStatusType.Normal, DocumentId = doc.Id, PrjDocSettingUserFieldId = field.Id, RowIndex = rowIndex, TableName = table };
                doc.UserFieldValues.Add(value);
            }
            value.UFValue = text;
            value.TextValue = text;
            value.HasValue = !string.IsNullOrEmpty(text);
            return value;
        }

        public bool ReportError(RequestItem requestItem, ClientError clientError)
        {
            Console.Error.WriteLine("Client error from user {0}: {1}", clientError?.PrjUserId, clientError?.ErrorMessage);
            return true;
        }

        #endregion

        #region markup and plans

        public bool AddAnnotationOnRevision(RequestItem requestItem, int revisionId, List<CxAnnotation> annotations)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                c.Data.Annotations.RemoveAll(x => x.RevisionId == revisionId && x.DocumentId == 0 && x.PrjUserId == c.User.Id);
                SaveAnnotations(c, revisionId, 0, annotations);
                return true;
            }
        }

        public bool AddAnnotationOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, List<CxAnnotation> annotations)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                c.Data.Annotations.RemoveAll(x => x.RevisionId == revisionId && x.DocumentId == documentId);
                SaveAnnotations(c, revisionId, documentId, annotations);
                return true;
            }
        }

        private void SaveAnnotations(Caller c, int revisionId, long documentId, List<CxAnnotation> annotations)
        {
            long timestamp = _store.NextTimestamp();
            foreach (var annotation in annotations ?? new List<CxAnnotation>())
            {
                annotation.Id = _store.NextId();
                annotation.RevisionId = revisionId;
                annotation.DocumentId = documentId;
                annotation.PrjUserId = c.User.Id;
                annotation.Timestamp = timestamp;
                c.Data.Annotations.Add(annotation);
            }
        }

        /// <summary>The annotations of each revision newer than the timestamp the client holds for it.</summary>
        public List<CxAnnotation> GetAnnotations(RequestItem requestItem, Dictionary<int, long> Revisions)
        {
            lock (_store)
            {
                return Who(requestItem).Data.Annotations.Where(x => Revisions.TryGetValue(x.RevisionId, out long held) && x.Timestamp > held).ToList();
            }
        }

        public List<CxAnnotation> GetAnnotationOnRevisions(RequestItem requestItem, List<int> revisionIds)
        {
            lock (_store)
            {
                return Who(requestItem).Data.Annotations.Where(x => revisionIds.Contains(x.RevisionId)).ToList();
            }
        }

        public List<ItemSync> GetAllPlanIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.RevisionPlans, x => x.Id, x => x.Timestamp, x => true, true);
            }
        }

        public List<RevisionPlan> GetRevisionPlans(RequestItem requestItem, List<int> planIds)
        {
            lock (_store)
            {
                return Who(requestItem).Data.RevisionPlans.Where(x => planIds.Contains(x.Id)).ToList();
            }
        }

        public List<ItemSync> GetPlanRevisionIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var revisionIds = c.Data.RevisionPlans.Select(x => x.RevisionId).ToList();
                return Ids(requestItem, c.Data.Revisions.Where(x => revisionIds.Contains(x.Id)), x => x.Id, x => x.Timestamp, x => MaySeeRevision(c, x), true);
            }
        }

        /// <summary>Revisions that carry pinned (document-linked) annotations.</summary>
        public List<ItemSync> GetAllPinRevisionIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                var revisionIds = c.Data.Annotations.Where(x => x.DocumentId != 0).Select(x => x.RevisionId).ToList();
                return Ids(requestItem, c.Data.Revisions.Where(x => revisionIds.Contains(x.Id)), x => x.Id, x => x.Timestamp, x => MaySeeRevision(c, x), true);
            }
        }

        #endregion

        #region saved searches

        public List<ItemSync> GetSavedSearchIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.SavedSearches, x => x.Id, x => x.Timestamp, x => true, true);
            }
        }

        public List<SavedSearch> GetSavedSearchByIds(RequestItem requestItem, List<long> savedSearchIds)
        {
            lock (_store)
            {
                return Who(requestItem).Data.SavedSearches.Where(x => savedSearchIds.Contains(x.Id)).ToList();
            }
        }

        public List<ItemSync> GetSavedSearchFolderIds(RequestItem requestItem)
        {
            lock (_store)
            {
                var c = Who(requestItem);
                return Ids(requestItem, c.Data.SavedSearchFolders, x => x.Id, x => x.Timestamp, x => true, true);
            }
        }

        public List<Folder> GetSavedSearchFolders(RequestItem requestItem, List<int> folderIds)
        {
            lock (_store)
            {
                return Who(requestItem).Data.SavedSearchFolders.Where(x => folderIds.Contains(x.Id)).ToList();
            }
        }

        #endregion
    }
}
