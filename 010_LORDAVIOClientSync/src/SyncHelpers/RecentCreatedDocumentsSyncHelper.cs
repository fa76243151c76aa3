/*
 * Fetches the user's recently created document ids through SyncServiceObject. The save callback
 * stores up to five of them, comma-joined, for the session's user and project, queues a download
 * of the returned documents and reports a HighTimestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
	public class RecentCreatedDocumentsSyncHelper : SyncHelperBase, IDisposable
	{
		public RecentCreatedDocumentsSyncHelper(RequestItem requestItem)
			: base(requestItem)
		{
		}

		public SyncResultItem GetRecentCreatedDocuments()
		{
			return SyncServiceObject<ItemSync>(CXApplication.ServiceManager.GetRecentCreatedDocumentIds, SaveRecentCreatedDocumentIds);
		}

		private IDictionary<string, object> SaveRecentCreatedDocumentIds(IEnumerable<ItemSync> itemSyncs)
		{
			IDictionary<string, object> dictionary = new Dictionary<string, object>();
			if (itemSyncs == null || !itemSyncs.Any())
			{
				// With no items, nothing is stored or queued and HighTimestamp is 0.
				dictionary.Add("HighTimestamp", 0);
			}
			else
			{
				using (global::LORDAVIO.Client.Database.ITransactionWrapper transactionWrapper = global::LORDAVIO.Client.Database.CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
				{
					Ioc.Resolve<IDocumentService>().SaveRecentlyCreateDocumentIds(new RecentlyCreateDocumentIds
					{
						PrjUserId = _requestItem.Session.PrjUserId,
						ProjectId = _requestItem.Session.ProjectId,
						DocumentIds = string.Join(",", from x in itemSyncs.Take(5)
							select x.Id)
					});
					transactionWrapper.Commit();
				}
				// Every returned item is passed on, not just the five stored above. The download
				// is queued at priority 5 with a SyncRequestListComparable, after the ids are
				// committed.
				global::LORDAVIO.Client.Sync.SyncFactory.DownloadDoucmentByIds(null, itemSyncs.ToArray(), global::LORDAVIO.Client.QueueManager.SyncRequestSourceType.Sync, 5, null, new global::LORDAVIO.Client.QueueManager.SyncRequestListComparable());
				// Reports the request item's LastSyncTimestamp as the high timestamp.
				dictionary.Add("HighTimestamp", _requestItem.LastSyncTimestamp);
			}
			return dictionary;
		}

		public void Dispose()
		{
		}
	}
}
