/*
 * Network reachability detector built on ConnectivityManager. The shared Current instance comes
 * from the parameterless constructor, which registers itself for connectivity-change broadcasts;
 * each broadcast classifies the connection and raises ReachabilityUpdated. Reachability is judged
 * by scanning all networks for a Wi-Fi, cellular or Wi-Fi Aware transport, while the Wi-Fi versus
 * carrier distinction comes from the active network's type. Dispose unregisters the receiver only
 * if this instance registered it.
 */
using System;
using LORDAVIO.Client.Core;
using global::Android.Content;
using Android.Net;
using Android.App;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Android
{
    public class Reachability : BroadcastReceiver, INetworkDetector
    {
        private static readonly Reachability _instance = new Reachability();
        private ConnectivityManager connManager;
        private bool isRegisterReceiver;
        protected const bool DefaultHasWWAN = true;

        /// <summary>
        /// Stores the manager without registering a broadcast receiver, so isRegisterReceiver stays
        /// false and Dispose skips unregistering.
        /// </summary>
        public Reachability(ConnectivityManager connectivityManager)
        {
            this.connManager = connectivityManager;
        }


        public static Reachability Current { get { return _instance; } }

        /// <summary>
        /// Chains with null, then replaces the manager with the system service and registers for
        /// connectivity broadcasts; the flag lets Dispose undo the registration.
        /// </summary>
        public Reachability() : this(null)
        {
            var connManager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
            this.connManager = connManager;
            var filter = new IntentFilter();
            filter.AddAction(ConnectivityManager.ConnectivityAction);
            Application.Context.RegisterReceiver(this, filter);
            isRegisterReceiver = true;
        }

        public static Reachability ReachabilityForLocalWifi()
        {
            var connManager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
            return new Reachability(connManager);
        }

        public bool IsReachableViaWiFi
        {
            get
            {
                // False when nothing is reachable or there is no active network, since a null
                // ActiveNetworkInfo type compares unequal to Wifi.
                return this.IsReachable && this.connManager.ActiveNetworkInfo?.Type == ConnectivityType.Wifi;
            }
        }

        public bool IsNetworkAvailable()
        {
            return IsReachable;
        }


        public bool TestIsOnline()
        {
            try
            {
                // Any exception from the service check counts as offline.
                return CXApplication.ServiceManager.TestIsOnline();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public event EventHandler<ReachabilityEventArgs> ReachabilityUpdated;
        public override void OnReceive(Context context, Intent intent)
        {
            // With no subscribers, the broadcast is ignored without querying the network.
            if (this.ReachabilityUpdated == null)
            {
                return;
            }

            var reachabilityStatus = ReachabilityStatus.NotReachable;

            if (!this.IsReachable)
            {
                reachabilityStatus = ReachabilityStatus.NotReachable;
            }
            else if (connManager.ActiveNetworkInfo?.Type == ConnectivityType.Mobile)
            {
                reachabilityStatus = ReachabilityStatus.ViaCarrierDataNetwork;
            }
            else
            {
                reachabilityStatus = ReachabilityStatus.ViaWifi;
            }

            if (this.ReachabilityUpdated != null)
            {
                this.ReachabilityUpdated(this, new ReachabilityEventArgs(reachabilityStatus));
            }

        }

        protected bool HasWWAN { get; set; }

        public bool AllowWWAN { get; set; }

        bool IsReachable
        {
            get
            {
                try
                {
                    foreach (var network in connManager.GetAllNetworks())
                    {
                        var networkCapabilities = connManager.GetNetworkCapabilities(network);
                        // Null capabilities are skipped; the first network with one of these
                        // transports makes the result true, while an empty network list or any
                        // exception gives false.
                        if (networkCapabilities != null && (networkCapabilities.HasTransport(TransportType.Wifi)
                                                            || networkCapabilities.HasTransport(TransportType.Cellular)
                                                            || networkCapabilities.HasTransport(TransportType.WifiAware)))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The flag is cleared so that a second Dispose does not unregister again.
            if (isRegisterReceiver)
            {
                Application.Context.UnregisterReceiver(this);
                isRegisterReceiver = false;
            }
            base.Dispose(disposing);
        }

    }
}
