/*
 * Turns a GCJ-02 position into WGS-84 by subtracting a computed offset. Positions outside a
 * latitude/longitude box are passed through unchanged. The offset comes from two
 * polynomial-plus-sine series, evaluated relative to the point (35°N, 105°E) and then scaled from
 * distances to degrees at the point's latitude.
 */
using LORDAVIO.Client.Android.UIHelper.UIManagers;

namespace LORDAVIO.Client.Android.Manager;

/// <summary>
/// Converts between the GCJ-02 datum (the offset coordinates used inside China) and WGS-84 (GPS).
/// Positions outside China are the same in both and come back unchanged.
/// </summary>
public static class MapLocationConverter
{
    /// <summary>
    /// A and EE are read only in Offset, where they set the curvature radii used for that scaling.
    /// </summary>
    private const double A = 6378245.0;
    private const double EE = 0.00669342162296594323;

    /// <summary>
    /// GCJ-02 to WGS-84: the offset at the point is computed and taken off.
    /// </summary>
    public static ConverterLatLng GCj02ToWgs84(ConverterLatLng latLng)
    {
        // Example: London (51.5, -0.12) has a longitude below 72.004, so it comes back as a new
        // object with the same values.
        if (OutOfChina(latLng.Latitude, latLng.Longitude))
        {
            return new ConverterLatLng(latLng.Latitude, latLng.Longitude);
        }
        // The offset is evaluated at the input point itself, and the result comes from a single
        // subtraction with no iteration.
        var offset = Offset(latLng.Latitude, latLng.Longitude);
        return new ConverterLatLng(latLng.Latitude - offset.Latitude, latLng.Longitude - offset.Longitude);
    }

    private static bool OutOfChina(double lat, double lng)
    {
        // This is a plain rectangle test; a point is inside only when both coordinates fall within
        // their ranges.
        return lng < 72.004 || lng > 137.8347 || lat < 0.8293 || lat > 55.8271;
    }

    private static ConverterLatLng Offset(double lat, double lng)
    {
        // Both series take x = lng − 105 and y = lat − 35.
        double dLat = TransformLat(lng - 105.0, lat - 35.0);
        double dLng = TransformLng(lng - 105.0, lat - 35.0);
        // magic is 1 − EE·sin²(lat). The latitude term is divided by the meridian radius
        // A(1−EE)/magic^1.5 and the longitude term by the parallel radius A/√magic·cos(lat); each
        // is then multiplied by 180/π to turn it into degrees.
        double radLat = lat / 180.0 * Math.PI;
        double magic = Math.Sin(radLat);
        magic = 1 - EE * magic * magic;
        double sqrtMagic = Math.Sqrt(magic);
        dLat = (dLat * 180.0) / ((A * (1 - EE)) / (magic * sqrtMagic) * Math.PI);
        dLng = (dLng * 180.0) / (A / sqrtMagic * Math.Cos(radLat) * Math.PI);
        return new ConverterLatLng(dLat, dLng);
    }

    private static double TransformLat(double x, double y)
    {
        // TransformLat's base polynomial is led by y, and TransformLng's by x; the sine terms add
        // periodic ripple on top.
        double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
        ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
        ret += (20.0 * Math.Sin(y * Math.PI) + 40.0 * Math.Sin(y / 3.0 * Math.PI)) * 2.0 / 3.0;
        ret += (160.0 * Math.Sin(y / 12.0 * Math.PI) + 320 * Math.Sin(y * Math.PI / 30.0)) * 2.0 / 3.0;
        return ret;
    }

    private static double TransformLng(double x, double y)
    {
        double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
        ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
        ret += (20.0 * Math.Sin(x * Math.PI) + 40.0 * Math.Sin(x / 3.0 * Math.PI)) * 2.0 / 3.0;
        ret += (150.0 * Math.Sin(x / 12.0 * Math.PI) + 300.0 * Math.Sin(x / 30.0 * Math.PI)) * 2.0 / 3.0;
        return ret;
    }
}
