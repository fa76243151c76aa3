// The Android stand-in: Android.Locations — the platform location manager and its listener. A fix comes from the
// device's location setting (AndroidDevice.Location); with no setting there is no fix. The geocoder finds no address.
using Android.Device;
using Android.OS;

namespace Android.Locations
{
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }
    public enum Accuracy { NoRequirement = 0, Fine = 1, Coarse = 2 }
    public enum Power { NoRequirement = 0, Low = 1, Medium = 2, High = 3 }

    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public float Accuracy { get; set; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
        public Power PowerRequirement { get; set; }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        private readonly List<ILocationListener> listeners = new List<ILocationListener>();

        /// <summary>
        /// The criteria are ignored in this stub. It gives the GPS provider when the device has a
        /// location or enabledOnly is false, and null otherwise. Android chooses among its
        /// providers by the criteria.
        /// </summary>
        public string GetBestProvider(Criteria criteria, bool enabledOnly) => AndroidDevice.Current.Location != null || !enabledOnly ? GpsProvider : null;

        /// <summary>Reports the device's fix to the listener on the main looper (once now; the device has one fix).</summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            // minTime and minDistance are ignored here. Android uses them to space out repeated
            // updates.
            lock (listeners) listeners.Add(listener);
            var fix = AndroidDevice.Current.CurrentFix(provider);
            if (fix != null) new Handler(Looper.MainLooper).Post(() => { lock (listeners) if (!listeners.Contains(listener)) return; listener.OnLocationChanged(fix); });
        }

        public void RemoveUpdates(ILocationListener listener) { lock (listeners) listeners.Remove(listener); }
    }

    public class Address : Java.Lang.Object
    {
        public string PostalCode { get; set; }
        public string CountryName { get; set; }
        public string AdminArea { get; set; }
        public string Locality { get; set; }
        public string SubLocality { get; set; }
        public int MaxAddressLineIndex => -1;
        public string GetAddressLine(int index) => null;
    }

    public class Geocoder : Java.Lang.Object
    {
        public Geocoder(Android.Content.Context context, Java.Util.Locale locale) { }
        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => new List<Address>();
    }
}
