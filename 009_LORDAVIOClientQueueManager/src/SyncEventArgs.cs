/*
 * Event-data classes for the queue manager whose setters are internal, so only this assembly fills
 * them. They build on each other by inheritance: task data adds a SyncTask to the request and
 * result, the exception class adds an Exception, and the network class only marks network
 * failures.
 */
using System;

namespace LORDAVIO.Client.QueueManager
{
    public class SyncRequestEventArgs : EventArgs
    {
        public SyncResultItem SyncResult { get; internal set; }
        public SyncRequest SyncRequest { get; internal set; }
    }

    public class OtherExceptionEventArgs : SyncTaskEventArgs
    {
        public Exception Exception { get; internal set; }
    }

    public class NetworkExceptionEventArgs : OtherExceptionEventArgs
    {
    }

	public class SyncTaskEventArgs : SyncRequestEventArgs
	{
        public SyncTask SyncTask { get; internal set; }
    }

	public class SyncProcessorEventArgs : EventArgs
	{
		public bool IsRunning { get; internal set; }
	}

}
