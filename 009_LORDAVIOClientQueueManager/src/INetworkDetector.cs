using System;

namespace LORDAVIO.Client.QueueManager
{
    /// <summary>
    /// Reports network reachability and raises an event when it changes.
    /// </summary>
    public interface INetworkDetector
    {

        /// <summary>Occurs when reachability has changed.</summary>
        event EventHandler<ReachabilityEventArgs> ReachabilityUpdated;

        /// <summary>
        /// Determines whether [is network available].
        /// </summary>
        /// <returns></returns>
        bool IsNetworkAvailable();

        /// <summary>
        /// Separate from IsNetworkAvailable; the processor checks only IsNetworkAvailable before
        /// running a task.
        /// </summary>
        bool TestIsOnline();
    }
}
