using Android.Locations;

namespace LORDAVIO.Client.Android.Manager;

/// <summary>
/// Listener for the fused location provider: raises LocationChanged with each fix it receives.
/// </summary>
public class LocationListener : Java.Lang.Object, global::Android.Gms.Location.ILocationListener
{
    public event Action<Location> LocationChanged;

    public void OnLocationChanged(Location location)
    {
        LocationChanged?.Invoke(location);
    }
}
