/*
 * Reads and writes folder and project document setting records in a local SQLite store, limited by
 * project and by per-user security rows that mark what each user may view. Most reads start from a
 * security entity, use LoadOther and CreateQueryPart to load the related folder or setting, filter
 * on fields of both, and then return only the loaded folder or setting. The two count methods
 * instead build SQL text and run it through SqliteClient.Current.ExecuteScalar. GetTopLevelFolders
 * calls GetTransmittalPath to add an in-memory placeholder folder. The save methods log failures
 * rather than throw.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class FolderRepository : IFolderRepository
    {
        #region public methods
        public Folder GetFolder(int folderId)
        {
            // FirstOrDefault returns null when no folder has this Id, and no security row is
            // checked, unlike the three-argument overload.
            return SqliteSession.Query<Folder>(x => x.Id == folderId).FirstOrDefault();
        }
        public IList<Folder> GetFolders(IList<int> folderIds)
        {
            // Ids that match no row are simply absent from the result, and a repeated id still
            // matches its folder only once.
            return SqliteSession.Query<Folder>(x => folderIds.Contains(x.Id)).ToList();
        }
        /// <summary>
        /// Counts active folders of FolderType 1 that sit below path and that this user may view,
        /// returning 0 on any failure.
        /// </summary>
        public int GetSubFolderCount(int projectId, int userId, string path, bool hasParentId = false)
        {
            try
            {
                StringBuilder sbQuery = new StringBuilder();

                sbQuery.Append("SELECT COUNT(1) FROM TblDir_Folder T1");
                // The WHERE clause tests T2 columns, so folders without a security row for this
                // user drop out, and the LEFT JOIN acts like an inner join.
                sbQuery.Append(" LEFT JOIN TblDir_Folder_Security T2 ON T1.Id = T2.FolderId");
                sbQuery.AppendFormat(" WHERE T2.IsViewable = 1 AND T2.PrjUserId = {0}", userId);
                sbQuery.Append(" AND T1.Status = 1 AND T1.FolderType = 1");
                sbQuery.AppendFormat(" AND T1.ProjectId = {0}", projectId);
                // Doubling single quotes keeps the path inside the SQL literal, and a null path
                // becomes empty. The <> test excludes the folder at path itself, so with path "A/"
                // the folder "A/B" is counted but "A/" is not. An empty path makes LIKE match
                // every path.
                sbQuery.AppendFormat(" AND T1.FullPath <> '{0}' AND T1.FullPath LIKE '{0}%'", (path ?? string.Empty).Replace("'", "''"));
                if(hasParentId)
                {
                    // Drops folders whose ParentId is zero or lower, so folders with no parent are
                    // not counted.
                    sbQuery.AppendFormat(" AND T1.ParentId>0");
                }
                var folderCount = SqliteClient.Current.ExecuteScalar(sbQuery.ToString());

                sbQuery.Clear();

                // The count comes back from ExecuteScalar as an object, and Convert.ToInt32 turns
                // it into the return value.
                return Convert.ToInt32(folderCount);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Counts viewable, active document settings whose folderPath starts with path. Unlike
        /// GetSubFolderCount, this count includes an exact path match, and exceptions are not
        /// caught.
        /// </summary>
        public int GetFolderDocTypeCount(int projectId, int userId, string path)
        {
            StringBuilder sbQuery = new StringBuilder();

            sbQuery.Append("SELECT COUNT(1) FROM TblDs_PrjDocSetting T1");
            sbQuery.Append(" LEFT JOIN TblDs_PrjDocSetting_Security T2 ON T1.Id = T2.PrjDocSettingId");
            sbQuery.AppendFormat(" WHERE T2.IsViewable = 1 AND T2.PrjUserId = {0}", userId);
            sbQuery.AppendFormat(" AND T1.ProjectId = {0} AND T1.Status = 1 AND T1.folderPath LIKE '{1}%'", projectId, (path ?? string.Empty).Replace("'", "''"));

            // Keeps only settings that have at least one row in TblDs_PrjDocSettingDocStatus. The
            // LEFT JOIN to TblDs_DocumentStatus does not narrow that set.
            sbQuery.Append(" AND T1.Id  IN");
            sbQuery.Append(" (SELECT T3.PrjDocSettingId FROM TblDs_PrjDocSettingDocStatus T3");
            sbQuery.Append(" LEFT JOIN TblDs_DocumentStatus T4 ON T3.DocumentStatusId = T4.Id");
            sbQuery.Append(" )");

            var folderCount = SqliteClient.Current.ExecuteScalar(sbQuery.ToString());

            sbQuery.Clear();

            return Convert.ToInt32(folderCount);
        }
        /// <summary>
        /// Returns every register doc folder the user may view. There is no Status filter, so
        /// inactive folders are returned too.
        /// </summary>
        public IList<Folder> GetRegisterDocFolders(int projectId, int prjUserId)
        {
            // Each FolderSecurity row pairs one user with one folder. Loading the Folder part lets
            // the Where test folder fields, and the Select then returns only the folder.
            return SqliteSession.Query(SqliteSession.CreateQuery<FolderSecurity>()
                .LoadOther(x =>
                {
                    x.CreateQueryPart(y => y.Folder);
                })
                .Where(y => y.Folder.ProjectId == projectId
                    && y.PrjUserId == prjUserId
                    && y.Folder.FolderType == FolderType.RegisterDoc
                    && y.IsViewable == true)
                ).Select(x =>
                {
                    return x.Folder;
                }).ToList();
        }
        /// <summary>
        /// Returns the FolderPath of the first viewable, active setting whose DocumentSetting code
        /// is "TX", or an empty string when there is none. The nested LoadOther reaches
        /// DocumentSetting through PrjDocSetting so that the Code test can run.
        /// </summary>
        public string GetTransmittalPath(int projectId, int prjUserId)
        {
            var settingSecurity = SqliteSession.Query(SqliteSession.CreateQuery<PrjDocSettingSecurity>()
                .LoadOther(x =>
                {
                    x.CreateQueryPart(m => m.PrjDocSetting).LoadOther(y =>
                    {
                        y.CreateQueryPart(t => t.DocumentSetting);
                    });
                })
                .Where(m => m.PrjDocSetting.ProjectId == projectId 
                && m.PrjDocSetting.DocumentSetting.Code == "TX"
                && m.PrjDocSetting.Status == RowStatusType.Active 
                && m.PrjUserId == prjUserId
                && m.IsViewable == true)).Select(x =>
                {
                    return x.PrjDocSetting;
                }).FirstOrDefault();
            // Despite its name, settingSecurity holds the PrjDocSetting chosen by the Select.
            if (settingSecurity == null)
            {
                return string.Empty;
            }
            return settingSecurity.FolderPath;
        }
        /// <summary>
        /// all viewable top level folders, including the transmittal folder
        /// </summary>
        public IList<Folder> GetTopLevelFolders(int projectId, int prjUserId)
        {            
            // Level 0 picks root folders, and the result list stays mutable so the transmittal
            // entry can be appended.
            var folders = SqliteSession.Query(SqliteSession.CreateQuery<FolderSecurity>()
                .LoadOther(x =>
                {
                    x.CreateQueryPart(y => y.Folder);
                })
                .Where(y => y.Folder.ProjectId == projectId
                    && y.PrjUserId == prjUserId 
                    && y.Folder.Level == 0
                    && y.Folder.Status == RowStatusType.Active
                    && y.IsViewable == true)
                ).Select(x =>
                {
                    return x.Folder;
                }).ToList();

            // add the transmittal folder when it is not in the list
            var txPath = GetTransmittalPath(projectId, prjUserId);
            // C# string == compares case-sensitively, so a folder at "tx" would not stop a "TX"
            // transmittal entry from being added.
            if (!string.IsNullOrEmpty(txPath) && !folders.Any(x => x.FullPath == txPath))
            {
                // The entry exists only in memory, with Id -1, and Level 0 places it among the
                // top-level folders.
                folders.Add(new Folder()
                {
                    Id = -1,
                    FullPath = txPath,
                    Description = "Transmittals",
                    Name = "TRANSMITTALS",
                    Level = 0,
                    Status = RowStatusType.Active
                });
            }
            return folders;
        }
        /// <summary>
        /// for both normal floder and register doc folder
        /// </summary>
        public IList<Folder> GetSubFolders(int projectId, int prjUserId, int parentId, bool IsIncludeNotViewable = false)
        {
            // For parentId 0, the method returns every folder in the project that has a security
            // row for this user. No level, status or viewable filter applies, and
            // IsIncludeNotViewable is ignored.
            if (parentId == 0)
            {
                return SqliteSession.Query(SqliteSession.CreateQuery<FolderSecurity>()
                    .LoadOther(x =>
                    {
                        x.CreateQueryPart(y => y.Folder);
                    })
                .Where(y => y.Folder.ProjectId == projectId
                    && y.PrjUserId == prjUserId)).Select(x =>
                    {
                        return x.Folder;
                    }).ToList();
            }

            // The query is built once, filtered to active children of parentId, and reused by both
            // branches below.
            var queryPart = SqliteSession.CreateQuery<FolderSecurity>()
                    .LoadOther(x =>
                    {
                        x.CreateQueryPart(y => y.Folder);
                    }).Where(y => y.Folder.ProjectId == projectId
                    && y.PrjUserId == prjUserId
                    && y.Folder.ParentId == parentId
                    && y.Folder.Status == RowStatusType.Active);

            if (IsIncludeNotViewable)
            {
                return SqliteSession.Query(queryPart).Select(x =>
                {
                    return x.Folder;
                }).ToList();
            }

            // The viewable filter runs on the query's results rather than inside the query
            // definition.
            return SqliteSession.Query(queryPart).Where(y => y.IsViewable == true).Select(x =>
                {
                    return x.Folder;
                }).ToList();
        }
        /// <summary>
        /// Returns the folder only if it is active and viewable by this user, otherwise null.
        /// </summary>
        public Folder GetFolder(int projectId, int prjUserId, int folderId)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<FolderSecurity>()
                .LoadOther(x =>
                {
                    x.CreateQueryPart(y => y.Folder);
                })
                .Where(y => y.Folder.ProjectId == projectId
                       && y.PrjUserId == prjUserId
                       && y.IsViewable == true
                       && y.Folder.Id == folderId
                       && y.Folder.Status == RowStatusType.Active)).Select(x =>
                {
                    return x.Folder;
                }).FirstOrDefault();
        }
        /// <summary>
        /// Loads each viewable, active setting with its DocumentSetting, that setting's defaults
        /// and details, and its status list with each DocumentStatus.
        /// </summary>
        public IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<PrjDocSettingSecurity>()
                .LoadOther(x =>
                {
                   x.CreateQueryPart(m => m.PrjDocSetting).LoadOther(y =>
                   {
                       y.CreateQueryPart(t => t.DocumentSetting)
                       .Load(z => z.DocumentDefaults)
                       .Load(z => z.DocumentSettingDetails);
                   }).LoadOther(y =>
                   {
                       y.CreateListPropertyQueryPart(s => s.PrjDocSettingDocStatusList)
                       .Load(d => d.DocumentStatus);
                   });
                })
                .Where(m => m.PrjDocSetting.ProjectId == projectId
                && m.PrjDocSetting.Status == RowStatusType.Active
                && m.PrjUserId == prjUserId
                && m.IsViewable == true)).Select(x =>
                {
                    // Links each setting back to the security row it matched through, so callers
                    // holding only the setting can reach that row.
                    x.PrjDocSetting.PrjDocSettingSecurity = x;
                    x = x.PrjDocSetting.PrjDocSettingSecurity;
                    return x.PrjDocSetting;
                }).ToList();
        }
        /// <summary>
        /// The path match runs in memory after all of the user's active settings are loaded, and
        /// ToLower makes it case-insensitive, so "Docs/A" matches "docs/a". A null fullPath throws
        /// when ToLower is called on it.
        /// </summary>
        public IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId, string fullPath)
        {
            return  SqliteSession.Query(SqliteSession.CreateQuery<PrjDocSettingSecurity>()
                .LoadOther(x =>
                {
                    x.CreateQueryPart(m => m.PrjDocSetting).LoadOther(y =>
                    {
                        y.CreateQueryPart(t => t.DocumentSetting);
                    }).LoadOther(y =>
                    {
                        y.CreateListPropertyQueryPart(s => s.PrjDocSettingDocStatusList)
                        .Load(d => d.DocumentStatus);
                    });
                })
                .Where(m => m.PrjDocSetting.ProjectId == projectId
                && m.PrjDocSetting.Status == RowStatusType.Active
                && m.PrjUserId == prjUserId
                && m.IsViewable == true)).Select(x =>
                {
                    return x.PrjDocSetting;
                }).ToList().Where(x => x.FolderPath.ToLower() == fullPath.ToLower()).ToList();
        }
        /// <summary>
        /// The user comes from the current session and falls back to 0 when there is no session, so
        /// only security rows with PrjUserId 0 match in that case. The folder type test runs on the
        /// loaded results.
        /// </summary>
        public IList<int> GetAllFolderIds(int projectId, bool onlyRegisterFolders)
        {
            // onlyRegisterFolders keeps the register folders of the project only.
            return SqliteSession.Query(SqliteSession.CreateQuery<FolderSecurity>()
                .LoadOther(x =>
                {
                    x.CreateQueryPart(y => y.Folder);
                })
                .Where(y => y.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId)
                    && y.Folder.ProjectId == projectId)
                ).Where(x => !onlyRegisterFolders || x.Folder.FolderType == FolderType.RegisterDoc).Select(x => x.FolderId).ToList();
        }
        /// <summary>
        /// Exceptions are logged together with the folder and then dropped, so the caller gets no
        /// signal that the save failed.
        /// </summary>
        public void SaveFolder(Folder folder)
        {
            try
            {
                SqliteSession.SaveOrUpdate(folder);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { folder });
            }
        }
        public void SaveFolderSecurity(FolderSecurity security)
        {
            try
            {
                // The condition finds an existing row by the FolderId and PrjUserId pair rather
                // than by the entity's own key. Failures are logged and dropped as in SaveFolder.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.FolderId == security.FolderId && x.PrjUserId == security.PrjUserId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { security });
            }
        }
        public Folder GetFolderByRegisterDocId(int docID)
        {
            return null;
        }
        #endregion
        public IList<int> GetAllSavedSearchFolderIds(int projectId)
        {
            IList<int> folderIds = new List<int>();
            return folderIds;
        }
        /// <summary>
        /// Has no IsViewable test, so the row is returned whether or not the folder is viewable,
        /// and null is returned when no row exists.
        /// </summary>
        public FolderSecurity GetFolderSecurity(int folderId, int prjUserId)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<FolderSecurity>()
                .Where(y => y.PrjUserId == prjUserId && y.FolderId == folderId)).FirstOrDefault();
        }

        /// <summary>
        /// Takes the largest Timestamp over all of the project's folders, whatever their status and
        /// whichever users they belong to.
        /// </summary>
        public long GetMaxTimestamp(int projectId)
        {
            // A project with no stored folders yet gives 0.
            return SqliteSession.Query(SqliteSession.CreateQuery<Folder>().Where(x => x.ProjectId == projectId)).Select(x => x.Timestamp).DefaultIfEmpty().Max();
        }
    }
}
