/*
 * Declares the service-level contract for folders, folder security and project document settings.
 * It mirrors the folder repository member for member, except that the all-folder-ids query is
 * split into two methods. Callers use the same project, project-user, folder and path keys here as
 * in the repository.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Core.Folders
{
    public interface IFolderService
    {
        Folder GetFolder(int folderId);
        Folder GetFolder(int projectId, int prjUserId, int folderId);
        IList<Folder> GetFolders(IList<int> folderIds);
        IList<Folder> GetTopLevelFolders(int projectId, int prjUserId);
        IList<Folder> GetRegisterDocFolders(int projectId, int prjUserId);
        IList<Folder> GetSubFolders(int projectId, int prjUserId, int parentId, bool IsIncludeNotViewable = false);
        IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId, string fullPath);
        IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId);
        int GetSubFolderCount(int projectId, int userId, string path, bool hasParentId = false);
        int GetFolderDocTypeCount(int projectId, int userId, string path);
        /// <summary>
        /// Takes only a project id, unlike the repository overload, which also takes a boolean
        /// flag.
        /// </summary>
        IList<int> GetAllFolderIds(int projectId);
        IList<int> GetAllRegisterFolderIds(int projectId);
        void SaveFolder(Folder folder);
        void SaveFolderSecurity(FolderSecurity security);
        Folder GetFolderByRegisterDocId(int docID);
        IList<int> GetAllSavedSearchFolderIds(int projectId);
        FolderSecurity GetFolderSecurity(int folderId, int prjUserId);
        long GetMaxTimestamp(int projectId);
    }
}
