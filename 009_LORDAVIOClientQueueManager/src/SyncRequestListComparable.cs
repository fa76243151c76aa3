/*
 * Reports a request as existing when the sync service's list lookup finds it.
 */
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.QueueManager
{
	public class SyncRequestListComparable : ISyncRequestComparable
	{
		public bool IsExist(SyncRequest request)
		{
			return SyncManager.Current.SyncService.IsExistByList(request);
		}
	}
}
