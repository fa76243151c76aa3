/*
 * Declares the storage contract for folders, folder security records and project document
 * settings. Most lookups are keyed by a project id plus a project-user id, and some also take a
 * folder id, parent id or path string. Writes take whole Folder or FolderSecurity objects.
 * GetMaxTimestamp returns one long per project.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
namespace LORDAVIO.Client.Core.Folders
{
    public interface IFolderRepository
    {
        Folder GetFolder(int folderId);
        Folder GetFolder(int projectId, int prjUserId, int folderId);
        IList<Folder> GetFolders(IList<int> folderIds);
        IList<Folder> GetTopLevelFolders(int projectId, int prjUserId);
        IList<Folder> GetRegisterDocFolders(int projectId, int prjUserId);
        /// <summary>
        /// IsIncludeNotViewable is optional and defaults to false.
        /// </summary>
        IList<Folder> GetSubFolders(int projectId, int prjUserId, int parentId, bool IsIncludeNotViewable = false);
        IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId, string fullPath);
        IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId);
        int GetSubFolderCount(int projectId, int userId, string path, bool hasParentId = false);
        int GetFolderDocTypeCount(int projectId, int userId, string path);
        /// <summary>
        /// The onlyRegisterFolders flag is one method here, but the service contract offers it as
        /// two separate methods.
        /// </summary>
        IList<int> GetAllFolderIds(int projectId, bool onlyRegisterFolders);
        void SaveFolder(Folder folder);
        void SaveFolderSecurity(FolderSecurity security);
        Folder GetFolderByRegisterDocId(int docID);
        IList<int> GetAllSavedSearchFolderIds(int projectId);
        FolderSecurity GetFolderSecurity(int folderId, int prjUserId);
        long GetMaxTimestamp(int projectId);
    }
}
