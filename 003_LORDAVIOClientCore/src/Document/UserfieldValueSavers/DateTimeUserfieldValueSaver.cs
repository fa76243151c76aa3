/*
 * Parses a date/time string into the nullable DateTime of a userfield value and records whether it
 * differs from the value held before.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class DateTimeUserfieldValueSaver : UserfieldValueSaverBase
    {
        public DateTimeUserfieldValueSaver(UserfieldValue ufValue, string sourceValue) : base(ufValue, sourceValue)
        {
        }

        public override void AssignValue()
        {
            var oldValue = _ufValue.DateTimeValue;
            // DateTime.TryParse uses the current culture. Text it can't read clears the value
            // rather than keeping the old one.
            if (!DateTime.TryParse(_sourceValue, out DateTime casting))
            {
                _ufValue.DateTimeValue = null;
            }
            else
            {
                _ufValue.DateTimeValue = casting;
            }
            if (!HasValueChanged)
            {
                // Nullable comparison: null against null is no change, while null against a date
                // is a change.
                HasValueChanged = oldValue != _ufValue.DateTimeValue;
            }
        }

        public override string GetValueForHistory()
        {
            if (!_ufValue.DateTimeValue.HasValue)
                return string.Empty;

            // Formatted with the current culture's default date pattern.
            return _ufValue.DateTimeValue.Value.ToString();
        }

        public override bool HasValue => _ufValue.DateTimeValue.HasValue;

    }
}
