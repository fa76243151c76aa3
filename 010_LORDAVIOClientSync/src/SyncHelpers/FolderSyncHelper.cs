/*
 * Pulls folders from the server and stores them in the local database together with a rights row
 * for the session's project user. Three public fetch methods hand different ServiceManager calls
 * to SyncServiceObject with SaveFolder as the save callback. SetNotAccessibleFolders hands
 * ItemSyncs to SyncObjectSecurity with a callback that marks folders not viewable.
 * GetFoldersExtension updates only a few fields of folders already stored. The callbacks write
 * inside one transaction per batch and return a dictionary whose "HighTimestamp" entry is 0 for an
 * empty batch. They all share one IFolderService.
 */
#region

using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace LORDAVIO.Client.Sync.SyncHelpers
{
	public class FolderSyncHelper : SyncHelperBase, IDisposable
	{
		#region Constructors

		public FolderSyncHelper(RequestItem requestItem)
			: base(requestItem)
		{ }


        /// <summary>
        /// The flag given here is copied into every rights row that SaveFolder writes.
        /// </summary>
        public FolderSyncHelper(RequestItem requestItem, bool IsGetCount)
			: base(requestItem)
		{
			this.IsGetCount = IsGetCount;
		}

		#endregion

        /// <summary>
        /// Left false when the one-argument constructor is used.
        /// </summary>
        bool IsGetCount;
		#region IFolderSyncHelper Members

		public SyncResultItem GetFolders(IEnumerable<int> ids)
		{
			return
				base.SyncServiceObject<Folder>(ids, CXApplication.ServiceManager.GetFolders,
				                               SaveFolder);
		}

        public SyncResultItem GetSavedSearchFolder(IEnumerable<int> ids)
        {
            return
                base.SyncServiceObject<Folder>(ids, CXApplication.ServiceManager.GetSavedSearchFolders,
                                               SaveFolder);
        }

        public SyncResultItem GetFoldersWithCount(IEnumerable<int> ids)
        {
            return
                base.SyncServiceObject<Folder>(ids, CXApplication.ServiceManager.GetFoldersWithCount,
                                               SaveFolder);
        }

		/// <summary>
		/// Resolved once when the helper is built and shared by every save callback below.
		/// </summary>
		IFolderService service = Ioc.Resolve<IFolderService>();

		private IDictionary<string, object> SaveFolder(IEnumerable<Folder> folders)
		{
			//增加返回下次获取的起始Timestamp,0表示服务端没有任何元素了
			var rets = new Dictionary<string, object>();
			// An empty or null batch commits nothing and reports HighTimestamp 0.
			if (folders == null || !folders.Any())
			{
				rets.Add("HighTimestamp", 0);
				return rets;
			}

			using (var ts = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (Folder folder in folders)
				{
					service.SaveFolder(folder);
					// The existing row is read only so its LastSyncTimestamp survives. A folder
					// with no row yet starts at 0.
					FolderSecurity sec = service.GetFolderSecurity(folder.Id, this._requestItem.Session.PrjUserId);

					// Every other field is replaced with the server's counts and upload right, and
					// IsViewable is set to true.
					service.SaveFolderSecurity(new FolderSecurity
					                           	{
					                           		IsViewable = true,
					                           		FolderId = folder.Id,
					                           		PrjUserId = this._requestItem.Session.PrjUserId,
					                           		SubDocCount = folder.SubDocCount,
                                                    RegisterDocCount = folder.RegisterDocCount,
                                                    SubFolderCount = folder.SubFolderCount,
                                                    IsGetCount=this.IsGetCount,
					                           		IsCanUpload = folder.IsCanUpload,
					                           		LastSyncTimestamp = sec == null ? 0 : sec.LastSyncTimestamp
					                           	});
				}
				ts.Commit();
				// Taken from the last folder as enumerated, not from a computed maximum.
				rets.Add("HighTimestamp", folders.Last().Timestamp);
				return rets;
			}
		}

		public SyncResultItem SetNotAccessibleFolders(IEnumerable<ItemSync> itemSyncs)
		{
			return SyncObjectSecurity(itemSyncs, SaveNotAccesibleFolderIds);
		}

		private IDictionary<string, object> SaveNotAccesibleFolderIds(IEnumerable<ItemSync> folderIds)
		{
			var rets = new Dictionary<string, object>();
			if (folderIds == null || !folderIds.Any())
			{
				rets.Add("HighTimestamp", 0);
				return rets;
			}

			using (var ts = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (ItemSync folderId in folderIds)
				{
					// Only the ids, IsViewable false and a zero doc count are set. Other fields,
					// including LastSyncTimestamp, keep their defaults in the saved row.
					service.SaveFolderSecurity(new FolderSecurity
					                           	{
					                           		IsViewable = false,
					                           		FolderId = (int) folderId.Id,
					                           		PrjUserId = this._requestItem.Session.PrjUserId,
					                           		SubDocCount = 0
					                           	});
				}
				ts.Commit();
			}
			// Added after the transaction has been committed, from the last item in the batch.
			rets.Add("HighTimestamp", folderIds.Last().Timestamp);
			return rets;
		}

        /// <summary>
        /// Same server call as GetFolders, but the result goes to UpdateFolder, which never inserts
        /// new folders.
        /// </summary>
        public SyncResultItem GetFoldersExtension(IEnumerable<int> ids)
		{
			return
				base.SyncServiceObject<Folder>(ids, CXApplication.ServiceManager.GetFolders,
											   UpdateFolder);
		}

		private IDictionary<string, object> UpdateFolder(IEnumerable<Folder> folders)
		{
			//增加返回下次获取的起始Timestamp,0表示服务端没有任何元素了
			var rets = new Dictionary<string, object>();
			if (folders == null || !folders.Any())
			{
				rets.Add("HighTimestamp", 0);
				return rets;
			}

			using (var ts = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (Folder folder in folders)
				{
					var f = service.GetFolder(folder.Id);

					// Folders the server sends that are not stored locally are skipped.
					if (f != null)
					{
						f.Order = folder.Order;
						f.DisplayType = folder.DisplayType;
						f.Status = folder.Status;
						service.SaveFolder(f);

						// The existing rights row is kept so the counts, upload right and
						// LastSyncTimestamp stay as they are; only IsViewable is set.
						FolderSecurity sec = service.GetFolderSecurity(folder.Id, this._requestItem.Session.PrjUserId)
							?? new FolderSecurity
							{
								FolderId = (int)f.Id,
								PrjUserId = this._requestItem.Session.PrjUserId,
							};
						sec.IsViewable = true;
						service.SaveFolderSecurity(sec);
					}
					
				}
				ts.Commit();

				// When the batch has items, the dictionary is returned without a HighTimestamp
				// entry.
				return rets;
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Holds no resources, so there is nothing to release.
		/// </summary>
		public void Dispose()
		{}

		#endregion
	}
}
