/*
 * Base for savers that apply a source string to a user field value. TryAssignValue runs the
 * subclass's AssignValue, then stores the raw source string and the subclass's HasValue result on
 * the value.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public abstract class UserfieldValueSaverBase
    {
        protected UserfieldValue _ufValue;
        protected string _sourceValue;
        protected UserFieldBase _ufBase;

        protected UserfieldValueSaverBase(UserfieldValue ufValue, string sourceValue)
        {
            _ufValue = ufValue;
            _ufBase = _ufValue.PrjDocSettingUserField.UserField;
            _sourceValue = sourceValue;
        }

        public void TryAssignValue()
        {
            // A value not yet stored (Id 0) with non-empty input counts as changed before
            // AssignValue runs.
            if (_ufValue.Id == 0 && !string.IsNullOrEmpty(_sourceValue))
            {
                HasValueChanged = true;
            }

            // AssignValue runs while _ufValue.Value still holds the earlier value.
            AssignValue();

            _ufValue.Value = _sourceValue;
            _ufValue.HasValue = HasValue;
        }
        public abstract void AssignValue();
        public abstract string GetValueForHistory();

        public bool HasValueChanged { get; protected set; }
        public abstract bool HasValue { get; }

        public bool IsMigration { get; set; }
    }
}
