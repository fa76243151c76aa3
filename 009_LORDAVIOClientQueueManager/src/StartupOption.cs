/*
 * Holds the services and settings the queue manager is started with. Only two properties get
 * defaults in the constructor: IsForCurrentSessionOnly is true and QueueMode is Default. Every
 * other property starts null until the caller sets it.
 */
namespace LORDAVIO.Client.QueueManager
{
	using QueueManager.RunTime;
	using LORDAVIO.Client.Database;

	public class StartupOption
	{
		public StartupOption()
		{
			this.IsForCurrentSessionOnly = true;
			this.QueueMode = Client.QueueManager.QueueMode.Default;
		}

		public IUnsycedTaskChecker UnsynedTaskChecker { get; set; }

		public ISyncServiceFactory SyncServiceFactory { get; set; }

		public SyncSetting SyncSetting { get; set; }

		public INetworkDetector NetworkDetector { get; set; }

		public IQueueManagerErrorHandler ErrorHandler { get; set; }

		public ILogger Logger { get; set; }

		public bool IsForCurrentSessionOnly { get; set; }

		public QueueMode QueueMode { get; set; }
	}
}
