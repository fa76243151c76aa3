// The Android stand-in: Android.Net — Uri, and connectivity that follows the device's network setting.
using Android.Device;

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        public static readonly Uri Empty = new StringUri(string.Empty);
        public static Uri Parse(string uriString) => new StringUri(uriString);
        public static Uri FromParts(string scheme, string ssp, string fragment) => new StringUri(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));
        public static Uri FromFile(Java.IO.File file) => new StringUri("file://" + file.AbsolutePath);
        public abstract string Scheme { get; }
        public abstract string Path { get; }
        public abstract string Host { get; }
        public abstract string Authority { get; }
        public abstract string LastPathSegment { get; }
        public abstract IList<string> PathSegments { get; }
        public abstract string GetQueryParameter(string key);
        public abstract string EncodedPath { get; }

        private sealed class StringUri : Uri
        {
            private readonly string text;
            private readonly System.Uri uri;
            public StringUri(string text)
            {
                this.text = text;
                System.Uri.TryCreate(text, UriKind.Absolute, out uri);
            }
            public override string Scheme => uri?.Scheme;
            public override string Path => uri == null ? text : System.Uri.UnescapeDataString(uri.AbsolutePath);
            public override string EncodedPath => uri?.AbsolutePath ?? text;
            public override string Host => uri?.Host;
            public override string Authority => uri?.Authority;
            public override IList<string> PathSegments => Path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            public override string LastPathSegment { get { var s = PathSegments; return s.Count == 0 ? null : s[s.Count - 1]; } }
            public override string GetQueryParameter(string key) => uri == null ? null : System.Web.HttpUtility.ParseQueryString(uri.Query)[key];
            public override string ToString() => text;
            public override bool Equals(object obj) => obj is StringUri o && o.text == text;
            public override int GetHashCode() => text.GetHashCode();
        }
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1, Ethernet = 9 }
    public enum TransportType { Cellular = 0, Wifi = 1, Bluetooth = 2, Ethernet = 3, Vpn = 4, WifiAware = 5 }

    public class Network : Java.Lang.Object { }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type) { Type = type; }
        public ConnectivityType Type { get; }
    }

    public class NetworkCapabilities : Java.Lang.Object
    {
        private readonly TransportType transport;
        internal NetworkCapabilities(TransportType transport) { this.transport = transport; }
        /// <summary>
        /// A capabilities object here carries exactly one transport, so HasTransport is true for
        /// one type only. On Android one network can report several transports, such as VPN
        /// together with Wi-Fi.
        /// </summary>
        public bool HasTransport(TransportType transportType) => transportType == transport;
    }

    /// <summary>Connectivity as the device's network setting says (AndroidDevice.SetNetwork).</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";
        private static readonly Network network = new Network();
        private static AndroidDevice Device => AndroidDevice.Current;
        public NetworkInfo ActiveNetworkInfo => Device.NetworkOn ? new NetworkInfo(Device.NetworkIsWifi ? ConnectivityType.Wifi : ConnectivityType.Mobile) : null;
        /// <summary>
        /// This stub lists at most one network, the same object each time, while Android can list
        /// several at once.
        /// </summary>
        public Network[] GetAllNetworks() => Device.NetworkOn ? new[] { network } : new Network[0];
        public NetworkCapabilities GetNetworkCapabilities(Network n) => Device.NetworkOn && n == network ? new NetworkCapabilities(Device.NetworkIsWifi ? TransportType.Wifi : TransportType.Cellular) : null;
    }
}
