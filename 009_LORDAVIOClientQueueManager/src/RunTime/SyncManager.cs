/*
 * Holds the single sync runtime. Startup creates it once from a StartupOption, wiring in the
 * service factory, network detector, settings, logger and error handler. The constructor creates
 * one request processor and one task processor. SaveRequest writes a request in a transaction and
 * then starts the request processor. OnSyncStop fires when a processor stops while neither is
 * running and Start is not in progress; Current is null until Startup runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.QueueManager.RunTime
{
	public class SyncManager
	{
		private bool isStarting = false;

		private static SyncManager _instance;

		private static readonly object _syncRoot = new object();

		public static SyncManager Current
		{
			get { return _instance; }
		}

		internal IQueueManagerErrorHandler ErrorHandler { get; private set; }

		public event EventHandler OnSyncStop;

		public event EventHandler<CommunicationException> ApiCommunicationInValidated;

		#region AuthorizeSyncTimes

		/// <summary>
		/// Authorizes more sync attempts for a request inside one transaction. The callback, when
		/// the service runs it, marks a cached splitter's request as TasksGenerated so that a
		/// splitter already in memory matches the stored status. When no splitter is cached for the
		/// id, the callback does nothing.
		/// </summary>
		public void AuthorizeRequestSyncTimes(int requestId, int times, int priority = 5)
		{
			//  Try to use RequestSplitter instance saved on processor to avoid TaskComplete Action can't be finished
			using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				SyncManager.Current.SyncService.AuthorizeRequestSyncTimes(requestId, times, priority,
					() =>
					{
						// Read under the cache's own lock, as BuildRequest and RequestFinished change it.
						lock (QueueManagerUtilities._syncRoot)
						{
							if (!QueueManagerUtilities.RequestSplittersDictionary.ContainsKey(requestId))
							{
								return;
							}
							var requestSplitter = QueueManagerUtilities.RequestSplittersDictionary[requestId];
							requestSplitter.SyncRequest.Status = SyncRequestStatusType.TasksGenerated;
						}
					});
				trans.Commit();
			}
		}

		#endregion

		#region SaveRequest

		/// <summary>
		/// With a comparer, a request that already exists is saved again only when a failed request
		/// with the same ObjectId and splitter type exists, and those failed requests are deleted
		/// first. Without a comparer, the request is saved and the request processor is started.
		/// </summary>
		public bool SaveRequest(SyncRequest request, ISyncRequestComparable comparer = null)
		{
			bool bSave = true;

			if (comparer != null)
			{
				if (comparer.IsExist(request))
				{
					// check if request is Completed with Error
					IEnumerable<SyncRequest> sameRequests = this.SyncService.GetFailedRequests().Where(x => x.ObjectId == request.ObjectId && x.SplitterObjectType == request.SplitterObjectType);
					// Example: an existing request with no failed twin gives bSave false, and the
					// method returns false without writing anything.
					bSave = sameRequests.Any();

					{
						// remove failed request on db.
						if (sameRequests.Any())
						{
							using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
							{
								foreach (var sameRequest in sameRequests.ToList())
								{
									this.SyncService.DeleteRequestCompletedWithError(sameRequest);
								}
								trans.Commit();
							}
						}
					}
				}
			}

			if (!bSave)
			{
				request = null;
				return false;
			}

			using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				this.SyncService.SaveRequest(request);
				trans.Commit();
			}
			// Start returns at once if the processor is running; the processor's completion step
			// then picks up requests saved in the meantime.
			RequestProcessor.Start();

			return true;
		}

		#endregion

		#region Processor

		public SyncRequestProcessor RequestProcessor { get; private set; }

		public SyncTaskProcessor TaskProcessor { get; private set; }

		#endregion

		#region Service

		/// <summary>
		/// A service is requested from the factory on every read; whether the same instance comes
		/// back depends on the factory.
		/// </summary>
		public ISyncService SyncService
		{
			get { return SyncServiceFactory.Create(); }
		}

		internal ISyncServiceFactory SyncServiceFactory { get; private set; }

		internal IUnsycedTaskChecker UnsynedTaskChecker { get; private set; }

		#endregion

		#region NetworkDetector

		public INetworkDetector NetworkDetector { get; private set; }

		#endregion

		#region SyncSetting

		public SyncSetting SyncSetting { get; private set; }

		#endregion

		public ILogger Logger { get; private set; }

		public bool IsForCurrentSessionOnly { get; private set; }

		public QueueMode QueueMode { get; private set; }

		public ExternalUserDownloadState ExterUserDownloadState = ExternalUserDownloadState.NotStarted;

		public DocSearchMigrationState DocSearchMigrationState = DocSearchMigrationState.NotStarted;

		private SyncManager()
		{
			RequestProcessor = new SyncRequestProcessor();

			TaskProcessor = new SyncTaskProcessor();

			RequestProcessor.ProcessorStop += HandleProcessorStop;
			TaskProcessor.ProcessorStop += HandleProcessorStop;
		}

		internal void InitializeRequest()
		{
			using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				Current.SyncService.InitalRequest();
				Current.SyncService.MaintainRequestStatus();
				trans.Commit();
			}
		}

		internal void InitializeTask()
		{
			using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				Current.SyncService.InitalTask();
				trans.Commit();
			}
		}

		public void Start()
		{
			// isStarting holds back OnSyncStop while both processors start, so a processor that
			// stops early is not reported while the other is still being started.
			isStarting = true;
			RequestProcessor.Start();
			TaskProcessor.Start();
			isStarting = false;
		}

		public virtual void HandleOwnerlessQueueItems(params int[] currentAcitvitePrjUsers)
		{
			using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				this.SyncService.DeleteOwnerlessRequest(currentAcitvitePrjUsers);
				this.SyncService.DeleteOwnerlessTask(currentAcitvitePrjUsers);
				trans.Commit();
			}
		}

		public static void Startup(StartupOption startupOption)
		{
			// The unlocked check skips the lock once an instance exists, and the locked check
			// keeps two callers from both creating one.
			if (_instance != null) return;

			lock (_syncRoot)
			{
				if (_instance == null)
				{
					// The processors are created here before the option properties below are set,
					// so their constructors see none of them.
					_instance = new SyncManager();

					Current.UnsynedTaskChecker = startupOption.UnsynedTaskChecker;
					Current.SyncServiceFactory = startupOption.SyncServiceFactory;

					Current.SyncSetting = startupOption.SyncSetting;
					Current.NetworkDetector = startupOption.NetworkDetector;

					Current.ErrorHandler = startupOption.ErrorHandler;
					Current.Logger = startupOption.Logger;

					Current.IsForCurrentSessionOnly = startupOption.IsForCurrentSessionOnly;
					Current.QueueMode = startupOption.QueueMode;
				}
			}
		}

		private void HandleProcessorStop(object sender, SyncProcessorEventArgs e)
		{
			// OnSyncStop is raised only when both processors are idle, so the first of two stops
			// does not report the end of syncing.
			if (OnSyncStop != null && !isStarting && !RequestProcessor.IsRunning && !TaskProcessor.IsRunning)
			{
				OnSyncStop.Invoke(this, null);
			}
		}

		internal virtual void HandleApiCommunicationInvalidated(CommunicationException exception)
		{
			// Failures in logging and in subscribers both go to the error handler through
			// TryCatch.
			this.TryCatch(() =>
			{
				if (Logger != null)
				{
					Logger.Error("ApiCommunicationInvalidated", exception);
				}

				if (ApiCommunicationInValidated != null)
				{
					ApiCommunicationInValidated(this, exception);
				}

			});
		}
	}
}
