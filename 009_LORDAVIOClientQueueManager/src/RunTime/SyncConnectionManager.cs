/*
 * Keeps the sync processors in step with network state. Losing the network sets the offline flag
 * and stops both processors. A reachability change, or a connection check once the network is
 * back, tests connectivity and restarts them. Session expiry is a separate flag that blocks
 * ConnectAllowed without stopping anything. All static members act on one private instance that
 * subscribes to the network detector when it is created, so SyncManager.Startup must have run
 * first.
 */
using System.Threading;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.QueueManager.RunTime
{
	public class SyncConnectionManager
	{
		public const float LOW_BATTERY = 0.2f;
		/// <summary>
		/// Created by the static initializer, which reads SyncManager.Current.NetworkDetector;
		/// Current is null before Startup, so the first use of this class must come after it.
		/// </summary>
		private static SyncConnectionManager _instance = new SyncConnectionManager();

		private bool _isOffline = false;

		private bool _isSessionExpired = false;

		private object _lockObject = new object();

		private SyncConnectionManager()
		{
			SyncManager.Current.NetworkDetector.ReachabilityUpdated += ReachabilityChanged;
		}

		public void ReachabilityChanged(object sender, ReachabilityEventArgs e)
		{
			// The connection test runs on a pool thread, so the detector's event thread is not
			// held up by TestIsOnline.
			ThreadPool.QueueUserWorkItem(async =>
			{
				DoTestConnection();
			});
		}

		private void SetMeOffline()
		{
			// The flag is set under the lock that SetMeOnline clears it under, so a restart running
			// at the same time cannot leave it false once the processors are stopped; it is still set
			// before they stop.
			lock (_lockObject)
			{
				_isOffline = true;
				SyncManager.Current.RequestProcessor.Stop();
				SyncManager.Current.TaskProcessor.Stop();
			}
		}

		private void DoTestConnection()
		{
			if (!IsNetworkConnected())
				return;

			this.TryCatch(() =>
			{
				if (SyncManager.Current.NetworkDetector.TestIsOnline())
				{
					SetMeOnline();
				}
			});

		}

		private void SetMeOnline()
		{
			// Returns without taking the lock when already online, so repeated successful tests do
			// not restart the processors.
			if (!_isOffline)
				return;

			lock (_lockObject)
			{
				_isOffline = false;
				SyncManager.Current.RequestProcessor.Start();
				SyncManager.Current.TaskProcessor.Start();
			}
		}

		private bool IsNetworkConnected()
		{
			return SyncManager.Current.NetworkDetector.IsNetworkAvailable();
		}

		private bool IsAllowConnect()
		{
			if (!IsNetworkConnected())
			{
				if (!_isOffline)
				{
					SetMeOffline();
				}
			}
			else if (_isOffline && !_isSessionExpired)
			{
				DoTestConnection();
			}

			// Network availability is read again after the steps above, since a test may have just
			// set the instance online.
			return IsNetworkConnected() && !_isSessionExpired && !_isOffline;
		}

		public static void SetSessionExpired()
		{
			_instance._isSessionExpired = true;
		}

		public static void SetSessionAlive()
		{
			_instance._isSessionExpired = false;
		}

		public static void SetOffline()
		{
			_instance.SetMeOffline();
		}

		public static bool NetworkConnected
		{
			get
			{
				return _instance.IsNetworkConnected();
			}
		}

		public static bool ConnectAllowedSwitchOff
		{
			get; set;
		}

		public static bool ConnectAllowed
		{
			get
			{
				return _instance.IsAllowConnect() && !ConnectAllowedSwitchOff; //Temp disable synchroization 'InternetConnection offline!'
			}
		}


	}
}
