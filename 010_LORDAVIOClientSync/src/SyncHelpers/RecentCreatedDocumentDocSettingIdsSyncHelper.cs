/*
 * Fetches the user's recently created document setting ids through SyncServiceObject, which hands
 * the fetched ItemSyncs to the save callback. The callback stores up to five ids for the session's
 * user and project and returns the HighTimestamp entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
	public class RecentCreatedDocumentDocSettingIdsSyncHelper : SyncHelperBase, IDisposable
	{
		public RecentCreatedDocumentDocSettingIdsSyncHelper(RequestItem requestItem)
			: base(requestItem)
		{
		}

		public SyncResultItem GetRecentCreatedDocumentDocSettingIds()
		{
			return SyncServiceObject<ItemSync>(CXApplication.ServiceManager.GetRecentCreatedDocumentDocSettingIds, SaveRecentCreatedDocumentDocSettingIds);
		}

		private IDictionary<string, object> SaveRecentCreatedDocumentDocSettingIds(IEnumerable<ItemSync> itemSyncs)
		{
			IDictionary<string, object> dictionary = new Dictionary<string, object>();
			// An empty or null reply saves nothing and reports a HighTimestamp of 0.
			if (itemSyncs == null || !itemSyncs.Any())
			{
				dictionary.Add("HighTimestamp", 0);
				return dictionary;
			}
			using (global::LORDAVIO.Client.Database.ITransactionWrapper transactionWrapper = global::LORDAVIO.Client.Database.CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				// Only the first five ids are kept, joined with commas; for example, ids 7, 9, 12,
				// 15, 20 and 31 are stored as "7,9,12,15,20".
				Ioc.Resolve<IDocumentSettingService>().SaveRecentlyCreateDocumentSetting(new RecentlyCreatePrjDocSettingIds
				{
					PrjUserId = _requestItem.Session.PrjUserId,
					ProjectId = _requestItem.Session.ProjectId,
					PrjDocSettingIds = string.Join(",", from x in itemSyncs.Take(5)
						select x.Id)
				});
				transactionWrapper.Commit();
			}
			// The timestamp comes from the request item's LastSyncTimestamp, not from the fetched
			// items.
			dictionary.Add("HighTimestamp", _requestItem.LastSyncTimestamp);
			return dictionary;
		}

		public void Dispose()
		{
		}
	}
}
