/*
 * Creates sync services by resolving ISyncService from the Ioc container on each Create call.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync
{
	public class SyncServiceFactory:ISyncServiceFactory
	{
		public SyncServiceFactory()
		{
		}

		public ISyncService Create()
		{
			return Ioc.Resolve<ISyncService>();
		}
	}
}
