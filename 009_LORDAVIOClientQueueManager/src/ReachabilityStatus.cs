/*
 * Network reachability states, where ViaWifi and ViaCarrierDataNetwork are aliases that share the
 * values 1 and 2.
 */
namespace LORDAVIO.Client.QueueManager
{
    public enum ReachabilityStatus
    {
        NotReachable = 0,
        ViaWiFi,
        ViaWWAN,
        ViaWifi = ViaWiFi,
        ViaCarrierDataNetwork = ViaWWAN
    };
}
