/*
 * A mutable latitude and longitude pair held in public fields; the parameterless constructor
 * leaves both at 0.
 */
namespace LORDAVIO.Client.Android.UIHelper.UIManagers
{
    public class ConverterLatLng
    {
        public double Latitude;
        public double Longitude;

        public ConverterLatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public ConverterLatLng()
        {

        }
    }
}
