/*
 * Parses a coordinate string into a pin on a userfield value. It looks up the GPS field's display
 * mode through a userfield service resolved from Ioc. AssignValue strips an optional prefix before
 * ':', clears the pin when fewer than two parts remain, and otherwise writes latitude and
 * longitude into the pin for pin-mode fields and rebuilds UFValue. HasValue and GetValueForHistory
 * read _gpsUserField, so AssignValue must run first.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.DocumentConfig;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class CoordinateUserfieldValueSaver : UserfieldValueSaverBase
    {
        /// <summary>
        /// Set by AssignValue and read by HasValue and GetValueForHistory to choose between pin and
        /// polygon.
        /// </summary>
        private GPSUserField _gpsUserField;

        public CoordinateUserfieldValueSaver(UserfieldValue ufValue, string sourceValue) : base(ufValue, sourceValue)
        {
        }

        public override void AssignValue()
        {
            // The field definition is fetched on every call, by the base field's Id.
            _gpsUserField = Ioc.Resolve<IUserfieldService>().GetGpsUserfieldById(_ufBase.Id, 0);
            // The prefix is dropped only when ':' is past position 0. So "12:1.5,2.5" becomes
            // "1.5,2.5", which is the form written to UFValue below, while ":1.5,2.5" keeps its
            // colon and fails the pattern check.
            if (_sourceValue.IndexOf(':') > 0)
            {
                _sourceValue = _sourceValue.Substring(_sourceValue.IndexOf(':') + 1);
            }

            var casting = _sourceValue.TrimedSplit(",");

            // With fewer than two parts the pin and UFValue are cleared, and HasValueChanged is
            // reset to false unless a stored pin is removed.
            if (casting.Count() < 2)
            {
                HasValueChanged = false;
                if (_ufValue.UserfieldPinValue != null)
                {
                    HasValueChanged = true;
                    _ufValue.UserfieldPinValue = null;
                }

                _ufValue.UFValue = string.Empty;
                return;
            }

            // The pattern allows an optional minus, digits, dots and up to 15 trailing digits. If
            // either of the first two parts fails it, nothing is changed and HasValueChanged keeps
            // its earlier value.
            var regex = "^(-?[0-9]*[.]*[0-9]{0,15})$";
            var reg1 = new Regex(regex);
            if (reg1.IsMatch(casting[0]) && reg1.IsMatch(casting[1]))
            {
                // Every part is converted, with the invariant culture, so '.' is the decimal
                // separator whatever the thread culture.
                var values = Array.ConvertAll(casting, s => double.Parse(s, CultureInfo.InvariantCulture));
                // In any other display mode the parsed values are not stored.
                if (_gpsUserField.DisplayMode == GPSFieldMode.Pin)
                {
                    var lat = values[0];
                    var lng = values[1];
                    // A missing pin is created first, so the new coordinates are compared against
                    // the fresh pin's initial values.
                    if (_ufValue.UserfieldPinValue == null)
                        _ufValue.UserfieldPinValue = new UserfieldPinValue();

                    if(!HasValueChanged)
                    {
                        if (lat != _ufValue.UserfieldPinValue.Latitude || lng != _ufValue.UserfieldPinValue.Longitude)
                        {
                            HasValueChanged = true;
                        }
                    }

                    _ufValue.UserfieldPinValue.Latitude = lat;
                    _ufValue.UserfieldPinValue.Longitude = lng;
                    // UFValue holds "id:lat,lng", e.g. a pin with Id 7 at 1.5, 2.5 gives
                    // "7:1.5,2.5". A pin without a positive Id writes 0 as its id.
                    _ufValue.UFValue = string.Format(CultureInfo.InvariantCulture, "{0}:{1},{2}",
                        _ufValue.UserfieldPinValue.Id > 0 ? _ufValue.UserfieldPinValue.Id : 0,
                        _ufValue.UserfieldPinValue.Latitude,
                        _ufValue.UserfieldPinValue.Longitude);
                }
            }
            
        }

        public override string GetValueForHistory()
        {
            if (!HasValue)
                return string.Empty;

            if (_gpsUserField.DisplayMode == GPSFieldMode.Pin)
            {
                if (!HasValue)
                    return string.Empty;

                // The coordinates are formatted with the current culture, unlike UFValue.
                return $"{_ufValue.UserfieldPinValue.Latitude.ToString()}, {_ufValue.UserfieldPinValue.Longitude.ToString()}";
            }

            return string.Empty;
        }

        public override bool HasValue 
        {
            get 
            {
                // Any display mode other than Pin is treated as a polygon field.
                if(_gpsUserField.DisplayMode == GPSFieldMode.Pin)
                {
                    return _ufValue.UserfieldPinValue != null;
                }
                else
                {
                    return _ufValue.UserfieldPolygonValue != null;
                }
            }
        }
    }
}
