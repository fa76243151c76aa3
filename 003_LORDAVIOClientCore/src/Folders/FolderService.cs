/*
 * Folder access for the client core. Almost every method forwards its arguments unchanged to the
 * injected IFolderRepository and returns that result. SaveFolder adds the only local rule: it
 * keeps a publication folder's stored HighTimestamp from being overwritten with zero. The two
 * folder-id listings share one repository call and differ only in the boolean they pass.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;



namespace LORDAVIO.Client.Core.Folders
{
    public class FolderService : IFolderService
    {
        #region instance fields

        /// <summary>
        /// This is set once by the constructor and is not reassigned in this class. Every method,
        /// and subclasses through Repository, uses this same instance.
        /// </summary>
        private IFolderRepository _folderRepository;

        protected IFolderRepository Repository
        {
            get
            {
                return this._folderRepository;
            }

        }
        #endregion  instance fields

        #region constructor

        public FolderService(IFolderRepository folderRepository)
        {
            this._folderRepository = folderRepository;
        }

        #endregion constructor


        #region IFolderService 成员

        public Folder GetFolder(int folderId)
        { 
            return _folderRepository.GetFolder(folderId);
        }
        /// <summary>
        /// This overload scopes the lookup to a project and project user, whereas the
        /// single-argument overload passes only the folder id.
        /// </summary>
        public Folder GetFolder(int projectId, int prjUserId, int folderId)
        {
            return _folderRepository.GetFolder(projectId, prjUserId, folderId); 
        }

        public IList<Folder> GetFolders(IList<int> folderIds)
        {
            return _folderRepository.GetFolders(folderIds);
        }

        public IList<Folder> GetTopLevelFolders(int projectId, int prjUserId)
        {
            return _folderRepository.GetTopLevelFolders(projectId, prjUserId);
        }

		/// <summary>
		/// Non-viewable folders are left out unless the caller asks for them, because the default
		/// false is passed through explicitly.
		/// </summary>
		public IList<Folder> GetSubFolders( int projectId, int prjUserId, int parentId, bool IsIncludeNotViewable = false )
		{
            return _folderRepository.GetSubFolders(projectId, prjUserId, parentId, IsIncludeNotViewable);
        }

        public IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId, string fullPath)
        {
            return _folderRepository.GetPrjDocSettings(projectId, prjUserId, fullPath);
        }

        public IList<PrjDocSetting> GetPrjDocSettings(int projectId, int prjUserId)
        {
            return _folderRepository.GetPrjDocSettings(projectId, prjUserId);
        }

        public IList<Folder> GetRegisterDocFolders(int projectId, int prjUserId)
        {
            return _folderRepository.GetRegisterDocFolders(projectId,prjUserId);
        }

        public int GetSubFolderCount(int projectId, int userId, string path,bool hasParentId=false)
        {
            return _folderRepository.GetSubFolderCount(projectId, userId, path, hasParentId);
        }

        public int GetFolderDocTypeCount(int projectId, int userId, string path)
        {
           return  _folderRepository.GetFolderDocTypeCount(projectId, userId, path);
        }

        public IList<int> GetAllFolderIds(int projectId)
        {
            // Passing false here and true in GetAllRegisterFolderIds is the only difference
            // between the two listings.
            return _folderRepository.GetAllFolderIds(projectId,false);
        }

        public IList<int> GetAllRegisterFolderIds(int projectId)
        {
            return _folderRepository.GetAllFolderIds(projectId,true);
        }

        public void SaveFolder(Folder folder)
        {
            // A null folder is ignored without error, so nothing reaches the repository.
            if (folder == null)
                return;

			// A publication folder that arrives with HighTimestamp 0 takes the stored record's
			// positive value before saving. For example, if the stored value is 5000 and the
			// incoming value is 0, the folder is saved with 5000. Any other folder, or one with a
			// nonzero HighTimestamp, is saved as given.
			if( folder.IsPublicationFolder && folder.HighTimestamp == 0 )
			{
				var existsFolder = _folderRepository.GetFolder( folder.Id );
				if( existsFolder != null
				 && existsFolder.HighTimestamp > 0 )
					folder.HighTimestamp = existsFolder.HighTimestamp;
			}

            _folderRepository.SaveFolder(folder);
        }

        public void SaveFolderSecurity(FolderSecurity security) {
            _folderRepository.SaveFolderSecurity(security);
        
        }

        public Folder GetFolderByRegisterDocId(int docID) {
            return _folderRepository.GetFolderByRegisterDocId(docID);
        
        }

        public IList<int> GetAllSavedSearchFolderIds(int projectId)
        {
            return _folderRepository.GetAllSavedSearchFolderIds(projectId);
        }

        public FolderSecurity GetFolderSecurity(int folderId, int prjUserId) {
            return _folderRepository.GetFolderSecurity(folderId,prjUserId);
        }
        #endregion

        public long GetMaxTimestamp(int projectId)
        {
            return _folderRepository.GetMaxTimestamp(projectId);
        }
    }
}
