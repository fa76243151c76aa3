/*
 * Base for the request and task processors. It owns a running flag guarded by its own lock, and
 * changing that flag is what starts or stops a processor from the outside's view. Setting the flag
 * logs the change and raises ProcessorStart or ProcessorStop, while subclasses implement Start to
 * launch their workers. Stop only clears the flag, and workers notice the change on their next
 * IsRunning check.
 */
using System;
using System.Linq.Expressions;
using System.Security.Cryptography;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.QueueManager.RunTime
{
	public abstract class SyncProcessor
	{
		private bool _isRunning;
		protected readonly object _syncIsRunning = new object();

		protected SyncProcessor()
		{
		}

		public abstract string GetDetails();

		public event EventHandler<SyncProcessorEventArgs> ProcessorStart;

		public event EventHandler<SyncProcessorEventArgs> ProcessorStop;

		public bool IsRunning
		{
			get
			{
				lock (_syncIsRunning)
				{
					return _isRunning;
				}
			}
			protected set
			{
				lock (_syncIsRunning)
				{
					// A repeated value returns here, so each change is logged and announced once.
					if (_isRunning == value) return;
					_isRunning = value;
				}

				if (value) // IsRunning = true, which means Start the processor.
				{
					LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Start Processor:{0}", GetDetails()));
					if (ProcessorStart == null) return;
					this.TryCatch(() => ProcessorStart(this, new SyncProcessorEventArgs() { IsRunning = true }));
				}
				else // IsRunning = false, which means Stop the processor.
				{
					LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Stop Processor:{0}", GetDetails()));

					// When a processor stops with no network, the service's record of taken tasks
					// is cleared.
					if (!SyncManager.Current.NetworkDetector.IsNetworkAvailable())
					{
						SyncManager.Current.SyncService.ClearTakenTaskIds();
					}
					if (ProcessorStop == null) return;
					this.TryCatch(() => ProcessorStop(this, new SyncProcessorEventArgs() { IsRunning = false }));
				}
			}
		}

		public abstract void Start();

		/// <summary>
		/// Static, so one lock is shared by every processor instance of every subclass.
		/// </summary>
		protected static readonly object _syncRoot = new object();

		public void Stop()
		{
			IsRunning = false;
		}
	}
}
