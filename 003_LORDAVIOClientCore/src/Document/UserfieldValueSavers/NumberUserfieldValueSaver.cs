/*
 * Parses currency-like text into the nullable decimal of a userfield value and records whether it
 * differs from the old number.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class NumberUserfieldValueSaver : UserfieldValueSaverBase
    {
        public NumberUserfieldValueSaver(UserfieldValue ufValue, string sourceValue) : base(ufValue, sourceValue)
        {
        }

        public override void AssignValue()
        {
            var oldValue = _ufValue.NumberValue;
            var source   = _sourceValue;
            // Dollar signs, commas and spaces are removed, so "$1,234.50" becomes "1234.50".
            source       = source.Replace("$", "").Replace(",", "").Replace(" ", "");
            // Only text that is empty after stripping clears the number.
            if (string.IsNullOrEmpty(source))
            {
                _ufValue.NumberValue = null;
            }
            else
            {
                var casting = 0.0m;
                // A failed parse leaves casting at 0, so "abc" stores 0 rather than null.
                decimal.TryParse(source, out casting);
                _ufValue.NumberValue = casting;
            }
            if (!HasValueChanged)
            {
                // A stored 5 replaced by "5.00" compares equal as decimals, so it is no change.
                HasValueChanged = oldValue != _ufValue.NumberValue;
            }
        }

        public override string GetValueForHistory()
        {
            if (!_ufValue.NumberValue.HasValue)
                return string.Empty;

            // Formatted with the current culture.
            return _ufValue.NumberValue.Value.ToString();
        }

        public override bool HasValue => _ufValue.NumberValue.HasValue;

    }
}
