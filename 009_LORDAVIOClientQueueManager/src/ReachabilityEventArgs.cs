/*
 * Event data holding a single ReachabilityStatus, fixed in the constructor and readable only
 * through Status.
 */
using System;

namespace LORDAVIO.Client.QueueManager
{
    public class ReachabilityEventArgs : EventArgs
    {
        private readonly ReachabilityStatus _status;

        public ReachabilityStatus Status
        {
            get { return _status; }
        }

        public ReachabilityEventArgs(ReachabilityStatus status)
        {
            _status = status;
        }
    }
}
