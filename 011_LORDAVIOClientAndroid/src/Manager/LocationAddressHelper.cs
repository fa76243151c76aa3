/*
 * Turns a latitude and longitude into readable address text. The web service path sends a
 * synchronous request to the OpenStreetMap Nominatim reverse endpoint through a shared
 * OkHttpClient. It then reads suburb, city, state and country from the JSON "address" object and
 * joins them into two lines. A device Geocoder path also exists; it depends on
 * InitLocationAddressHelper having set the static geocoder first.
 */
using System.Text;
using Android.Gms.Maps.Model;
using Android.Content;
using Android.Locations;
using AndroidX.Core.Content;
using Java.Util;
using Square.OkHttp3;

namespace LORDAVIO.Client.Android.Manager;

/// <summary>
/// location helper.
/// </summary>
public class LocationAddressHelper
{
    /// <summary>
    /// Static and set only by InitLocationAddressHelper; GetAddress uses it without a null check.
    /// </summary>
    private static Geocoder geocoder;
    private static OkHttpClient httpClient;
    /// <summary>
    /// initialization.
    /// </summary>
    /// <param name="context"></param>
    public static void InitLocationAddressHelper(Context context)
    {
        // Uses the application context, so the geocoder does not keep a reference to the calling
        // activity.
        geocoder = new Geocoder(context.ApplicationContext, Locale.Default);
    }

    /// <summary>
    /// get address by latlng. note that should be call on background thread.
    /// </summary>
    /// <param name="latlng"></param>
    /// <returns></returns>
    private string[] GetAddress(LatLng latlng)
    {
        string[] addresslist = new string[3];
        // Asks for one result; the code below reads index 0 without checking, so an empty result
        // throws.
        var addresses = geocoder.GetFromLocation(latlng.Latitude, latlng.Longitude, 1);

        // The result is, in order: postal code, then "country admin-area locality sub-locality",
        // then the first address line.
        addresslist[0] = addresses[0].PostalCode;
        StringBuilder address = new StringBuilder();
        address.Append(addresses[0].CountryName + " ");
        address.Append(addresses[0].AdminArea + " ");
        address.Append(addresses[0].Locality + " ");
        address.Append(addresses[0].SubLocality);
        addresslist[1] = address.ToString();
        // The first address line is taken only when MaxAddressLineIndex is above 0; otherwise the
        // third entry is empty.
        addresslist[2] = addresses[0].MaxAddressLineIndex > 0 ? addresses[0].GetAddressLine(0) : string.Empty;

        return addresslist;
    }

    /// <summary>
    /// get address by webservice from http://nominatim.openstreetmap.org/reverse?format=json&lat={LATITUDE}&lon={LONGITUDE}&zoom=18&addressdetails=1&accept-language=en-US
    /// basically return city,country
    /// sample: {"place_id":86693195,"licence":"Data © OpenStreetMap contributors, ODbL 1.0. http://www.openstreetmap.org/copyright","osm_type":"way","osm_id":91951690,"lat":"55.6822825","lon":"37.4212987676198","display_name":"Rusyanovka, Тропарёво-Никулино, Троицкий административный округ, Юго-Западный административный округ, Москва, ЦФО, Россия, 108550","address":{"suburb":"Тропарёво-Никулино","neighbourhood":"Rusyanovka","city":"Троицкий административный округ","state_district":"Юго-Западный административный округ","state":"Москва","postcode":"108550","country":"Россия","country_code":"ru"}}
    /// sample: {"place_id":47311250,"osm_type":"way","osm_id":233498601,"lat":"55.741065","lon":"37.552812476907","display_name":"Очаковское шоссе, Москва, 119602, Россия","address":{"road":"Очаковское шоссе","postcode":"119602","country":"Россия","country_code":"ru"}}
    /// note: need to run in asyn
    /// </summary>
    /// <param name="latLng"></param>
    /// <returns></returns>
    public static string GencodeLocationFromWebservice(LatLng latLng)
    {
        // Builds the accept-language value from the device locale, e.g. "en-US".
        string language = Locale.Default.Language + "-" + Locale.Default.Country;
        // Invariant culture keeps the decimal point as "." in the coordinates whatever the device
        // locale is.
        string url = string.Format(System.Globalization.CultureInfo.InvariantCulture, "https://nominatim.openstreetmap.org/reverse?format=json&lat={0}&lon={1}&zoom=18&addressdetails=1&accept-language={2}", latLng.Latitude, latLng.Longitude, language);
        string country = string.Empty;
        string state = string.Empty;
        string city = string.Empty;
        string suburb = string.Empty;
        try
        {
            if (httpClient == null)
            {
                // Created on first use and then reused for every later call.
                httpClient = new OkHttpClient.Builder().Build();
            }
            Request.Builder readRequestBuilder = new Request.Builder();
            readRequestBuilder.Url(url);
            // Execute blocks until the response arrives; any network or parsing error is swallowed
            // by the catch, so the parts keep whatever values they had when it failed.
            Response responsePayload = httpClient.NewCall(readRequestBuilder.Build()).Execute();
            var returnObject = System.Text.Json.Nodes.JsonNode.Parse(responsePayload.Body().String());
            var adressElem = returnObject["address"];
            if (adressElem != null)
            {
                state = (string)adressElem["state"];
                city = (string)adressElem["city"];
                suburb = (string)adressElem["suburb"];
                country = (string)adressElem["country"];

                // When there is no suburb but there is a country, the county field is used in its
                // place.
                if (string.IsNullOrEmpty(suburb) && !string.IsNullOrEmpty(country))// case for Nairobi,Kenya or Mombasa
                {
                    suburb = (string)adressElem["county"];
                }
            }
        }
        catch { }

        //building result address
        if (!string.IsNullOrEmpty(suburb) && !string.IsNullOrEmpty(city))
        {
            // Separators are added only between two present parts, so a missing part leaves no
            // stray comma.
            suburb += " , ";
        }
        if (!string.IsNullOrEmpty(state) && !string.IsNullOrEmpty(country))
        {
            state += " , ";
        }

        string OpenStreetMapRetRes = suburb + city;
        if (!string.IsNullOrEmpty(OpenStreetMapRetRes))
        {
            // The line break appears only when the first line has text; e.g. suburb "A", city "B",
            // state "S", country "C" give "A , B\r\nS , C", and country alone gives "C".
            OpenStreetMapRetRes += "\r\n";
        }
        OpenStreetMapRetRes = OpenStreetMapRetRes + state
                               + country;


        return OpenStreetMapRetRes;
    }

    /// <summary>
    /// generate location from webservice with latitude and longtitude.
    /// </summary>
    /// <param name="latitude"></param>
    /// <param name="longitude"></param>
    /// <returns></returns>
    public static string GencodeLocationFromWebservice(double latitude, double longitude)
    {
        return GencodeLocationFromWebservice(new LatLng(latitude, longitude));
    }

}
