// The Android stand-in: Google Play services' fused location provider and its API client, as the app calls them.
// A fix comes from the device's location setting (AndroidDevice.Location); with no setting there is no fix.
using Android.Device;
using Android.OS;

namespace Android.Gms.Common.Apis
{
    public class Api : Java.Lang.Object { }

    public class GoogleApiClient : Java.Lang.Object
    {
        private Action<Bundle> connected;
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Unlike Play services, which connects asynchronously and can fail, this stub marks the
        /// client connected at once and always posts onConnected with a null hint.
        /// </summary>
        public void Connect()
        {
            IsConnected = true;
            var c = connected;
            new Handler(Looper.MainLooper).Post(() => c?.Invoke(null));
        }

        public void Disconnect() { IsConnected = false; Android.Gms.Location.LocationServices.FusedLocationApi.RemoveAll(this); }

        public class Builder
        {
            private readonly GoogleApiClient client = new GoogleApiClient();
            public Builder(Android.Content.Context context) { }
            public Builder AddApi(Api api) => this;
            public Builder AddConnectionCallbacks(Action<Bundle> onConnected, Action<int> onSuspended) { client.connected = onConnected; return this; }
            public Builder AddOnConnectionFailedListener(Action<ConnectionResult> onFailed) => this;
            public GoogleApiClient Build() => client;
        }
    }
}

namespace Android.Gms.Location
{
    using Android.Gms.Common.Apis;

    public interface ILocationListener
    {
        void OnLocationChanged(Android.Locations.Location location);
    }

    public class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;
        public long Interval { get; private set; }
        public LocationRequest SetInterval(long millis) { Interval = millis; return this; }
        /// <summary>
        /// The fastest interval and the priority are ignored here, while Play services keeps both
        /// in the request.
        /// </summary>
        public LocationRequest SetFastestInterval(long millis) => this;
        public LocationRequest SetPriority(int priority) => this;
    }

    public class FusedLocationProviderApi
    {
        private readonly List<(GoogleApiClient Client, ILocationListener Listener)> listeners = new List<(GoogleApiClient, ILocationListener)>();

        /// <summary>Reports the device's fix to the listener on the given looper (once now; the device has one fix).</summary>
        public void RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener, Looper looper)
        {
            lock (listeners) listeners.Add((client, listener));
            var fix = AndroidDevice.Current.CurrentFix("fused");
            if (fix != null) new Handler(looper ?? Looper.MainLooper).Post(() => { lock (listeners) if (!listeners.Contains((client, listener))) return; listener.OnLocationChanged(fix); });
        }

        public void RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener) { lock (listeners) listeners.Remove((client, listener)); }

        internal void RemoveAll(GoogleApiClient client) { lock (listeners) listeners.RemoveAll(x => x.Client == client); }
    }

    public static class LocationServices
    {
        public static Api API { get; } = new Api();
        public static FusedLocationProviderApi FusedLocationApi { get; } = new FusedLocationProviderApi();
    }
}
